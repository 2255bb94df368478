/*
 * Spawns an effect prefab as a child of this object, lays it out through Event.S.SetThePostion and
 * schedules its Destroy one second later. CreatLight, CreatKeng and UploadingShow.Kanimi choose
 * which prefab is used.
 */
using UnityEngine;
// 写作时的小特效，一秒后自己消失
public class WriteEff : MonoBehaviour
{
    public static WriteEff S;
    public GameObject LightEff;
    public GameObject KengEff;
    void Awake()
    {
        S = this;
    }
    public void CreatLight()
    {
        Creat(LightEff);
    }
    public void CreatKeng()
    {
        Creat(KengEff);
    }
    public void Creat(GameObject eff)
    {
        GameObject e = Instantiate(eff);
        e.GetComponent<RectTransform>().SetParent(transform);
        Event.S.SetThePostion(e, 0, 0, 0, 0);
        Destroy(e, 1f);
    }
}
