/*
 * Spawns the movement-trail prefab under Event2. CloseMove destroys an active object named
 * Motive(Clone), which is the name Instantiate gives a copy of a prefab named Motive.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    static public Move S;
    public GameObject Mo;
    
    private void Awake(){
        S = this;
    }
    // 调整记录行走轨迹的预置体初始化。
    public void CreatMo()
    {
        GameObject m = Instantiate(Mo);
        m.GetComponent<RectTransform>().SetParent(GameObject.Find("Event2").transform);
        Event.S.SetThePostion(m,0,0,0,0);
    }
    // 关闭记录行走轨迹的预置体
    public void CloseMove()
    {
        Destroy(GameObject.Find("Motive(Clone)"));
    }
}
