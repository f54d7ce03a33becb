using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a callback after a delay, for classes that have no MonoBehaviour of their own.
/// </summary>
public class InvokeManager
{
    private InvokeRunner runner;

    private InvokeManager() { }

    public void Invoke(float _delay, Action _callback)
    {
        if (runner == null)
        {
            GameObject go = new GameObject("InvokeManager");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<InvokeRunner>();
        }
        runner.StartCoroutine(runner.Run(_delay, _callback));
    }

    public class InvokeRunner : MonoBehaviour
    {
        public IEnumerator Run(float _delay, Action _callback)
        {
            yield return new WaitForSeconds(_delay);
            _callback();
        }
    }
}
