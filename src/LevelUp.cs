/*
 * HouseUp and JiaUp each add one to their progress counter per call while their flag is set. When
 * the counter reaches HouseHours or JiajuHours, the work completes: the flag and counter are
 * cleared, the HouseManage levels rise and the house view is rebuilt. With the defaults, a
 * renovation takes 24 calls and a delivery takes 6.
 */
using System.Collections.Generic;
using UnityEngine;
// 房屋装修和家具送达，每个小时由 Main 检查一次
public class LevelUp : MonoBehaviour
{
    public static LevelUp S;
    public bool HouseLevel; // 房屋正在升级
    public int HouseJindu;
    public bool JiajuUp; // 家具正在送来
    public int JiajuJindu;
    /// <summary>
    /// Furniture names queued for the next delivery. A name listed twice adds two levels, and names
    /// not in the switch are ignored.
    /// </summary>
    public List<string> JiajuUPlist = new List<string>();
    public int HouseHours = 24;
    public int JiajuHours = 6;
    void Awake()
    {
        S = this;
    }
    public void HouseUp()
    {
        if (!HouseLevel)
        {
            return;
        }
        HouseJindu++;
        if (HouseJindu >= HouseHours)
        {
            HouseLevel = false;
            HouseJindu = 0;
            HouseManage.S.HouseLevel++;
            HouseManage.S.CreatHouse();
            MessageText.S.CreatMessage("新房子装修好了，搬进去吧！");
        }
    }
    public void JiaUp()
    {
        if (!JiajuUp)
        {
            return;
        }
        JiajuJindu++;
        if (JiajuJindu < JiajuHours)
        {
            return;
        }
        // 书柜从3级开始，电视和空调从4级开始
        foreach (string jia in JiajuUPlist)
        {
            switch (jia)
            {
                case "Pad":
                    HouseManage.S.DeskLevel++;
                    break;
                case "Bed":
                    HouseManage.S.BedLevel++;
                    break;
                case "Bookcase":
                    // Max with 3 means a bookcase at 0 becomes 3 on its first delivery (0+1=1,
                    // raised to 3), while one at 3 becomes 4. TV and Air do the same with 4.
                    HouseManage.S.BookCase = Mathf.Max(HouseManage.S.BookCase + 1, 3);
                    break;
                case "TV":
                    HouseManage.S.TVlevel = Mathf.Max(HouseManage.S.TVlevel + 1, 4);
                    break;
                case "Air":
                    HouseManage.S.AirControl = Mathf.Max(HouseManage.S.AirControl + 1, 4);
                    break;
            }
        }
        JiajuUPlist.Clear();
        JiajuUp = false;
        JiajuJindu = 0;
        HouseManage.S.CreatHouse();
        MessageText.S.CreatMessage("新家具已经送到了！");
    }
}
