/*
 * Moves the camera forward every frame, adds the distance covered to the run statistics, and turns
 * it 90 degrees when the current road's info reports a turn point for this step.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour 
{
	public float speed = 20.0f;
	// Use this for initialization
	void Start () {
		Debug.Log ("CameraMove");
	}
	
    //逐帧调用
    void Update()
    {
        // cameara move forward
        Vector3 Mypos = gameObject.transform.position;
        // The step scales with frame time, so speed 20 at a 0.02 s frame moves 0.4 units along the
        // camera's forward.
        Vector3 step = this.speed * Time.deltaTime * transform.forward;
        Mypos += step;
        gameObject.transform.position = Mypos;
        RoleRunLogic.m_pIns.CurStatisticsInfo.Length += step.magnitude;
        

        if (null != SceneBuilder.m_pIns)
        {
            Transform roadTran = SceneBuilder.m_pIns.m_CurrentRoad.m_Obj.transform;
            Vector3 localPos = roadTran.InverseTransformPoint(gameObject.transform.position);//世界坐标转换到指定道路的局部坐标。

            RoadInfo info = RoadInfoManager.GetSingleton().GetRoadInfo(SceneBuilder.m_pIns.m_CurrentRoad.m_ID);
            // The turn check gets both the camera's position relative to the current road and this
            // frame's step length.
            if (info != null && info.BReachTurnPoint(localPos, step.magnitude))
            {
                Debug.LogWarning("BBBBBBBBBBBBBB   转弯点");

                float fRotate = 0f;
                if (info.m_type == RoadType.ROAD_LEFT)
                {
                    SceneBuilder.m_pIns.MoveToDirection(ROLE_ACTION.ACTION_TURN_LEFT);
                    fRotate = -90f;
                }
                else
                {
                    SceneBuilder.m_pIns.MoveToDirection(ROLE_ACTION.ACTION_TURN_RIGHT);
                    fRotate = 90f;
                }

                // Left turns rotate by -90 and right turns by +90 about world up, applied on top
                // of the current local rotation.
                Quaternion rotate = Quaternion.AngleAxis(fRotate, Vector3.up);
               gameObject.transform.localRotation = gameObject.transform.localRotation * rotate;
                Debug.LogWarning("CCCCCCCCCCCCCC   " + SceneBuilder.m_pIns.m_CurrentRoad.m_Obj.transform.position);
            }
        }
    }
}
