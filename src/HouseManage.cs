/*
 * Holds the house and furniture levels, reads the Jiaju JSON resource into B, and rebuilds the
 * house view for the current HouseLevel.
 */
using UnityEngine;
using LitJson;
// 房屋和家具的等级
public class HouseManage : MonoBehaviour
{
    public static HouseManage S;
    public int HouseLevel;
    public int DeskLevel;
    public int BedLevel;
    public int BookCase;
    public int AirControl;
    public int TVlevel;
    public JiajuList B;
    public GameObject[] Houses; // 每个等级的房屋
    void Awake()
    {
        S = this;
        HouseLevel = 1;
        TextAsset jiaju = Resources.Load<TextAsset>("Jiaju");
        B = JsonMapper.ToObject<JiajuList>(jiaju.text);
    }
    // 按当前等级重建房屋
    public void CreatHouse()
    {
        Transform live = GameObject.Find("HouseLive").transform;
        // Destroy takes effect only at the end of the frame, so childCount stays fixed and the
        // loop reaches every old child.
        for (int i = 0; i < live.childCount; i++)
        {
            Destroy(live.GetChild(i).gameObject);
        }
        // Houses[0] is the prefab for level 1.
        GameObject house = Instantiate(Houses[HouseLevel - 1]);
        house.GetComponent<RectTransform>().SetParent(live);
        Event.S.SetThePostion(house, 0, 0, 0, 0);
    }
}
