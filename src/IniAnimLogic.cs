/*
 * Plays the tiger and tomatoes intro clips with their sounds. After each clip's length, it
 * switches that character to its follow-up clip.
 */
using UnityEngine;

public class IniAnimLogic : MonoBehaviour {
    public Animation TigerAnim;
    public Animation TomatoesAnim;

    public void Invoke_Tiger() {
        TigerAnim.Play("InitTigerAnim");
        SoundController.m_pIns.PlaySoundByName("Tiger");
        // Invoke schedules the method by its string name, so renaming tigerPlayIdle would stop the
        // follow-up clip without a compile error.
        Invoke("tigerPlayIdle", TigerAnim["InitTigerAnim"].length);
    }

    private void tigerPlayIdle() {
        TigerAnim.Play("InitTigerAnim1");
    }

    public void Invoke_Tomatoes() {
        TomatoesAnim.Play("InitTomatoesAnim");
        SoundController.m_pIns.PlaySoundByName("Suger");
        Invoke("tomatoesPlayIdle", TomatoesAnim["InitTomatoesAnim"].length);
    }

    private void tomatoesPlayIdle() {
        TomatoesAnim.Play("InitTomatoesAnim1");
    }
}
