/*
 * Spawns notice panels under the "Tongzhis" child and event panels under the "Events" child, and
 * raises scheduled notices from Update. Days and Moon keep a target day and month at index 1 and
 * the current ones, copied from Main each frame, at index 2. Update compares them to raise the
 * book's film-release notice and, on day 1 of months 1, 4, 7 and 10, the quarterly award notice.
 * Bevent flags keep each notice from repeating. A notice created with a number other than -1 opens
 * Events[number] when its Tong panel is closed.
 */
using UnityEngine;

public class EventMake : MonoBehaviour
{
    public static EventMake S;
    public GameObject[] Events;
    public GameObject TongzhiPre;
    public bool[] Bevent;
    public int[] Days = new int[3] { -1, -1, 0 };
    public int[] Moon = new int[3] { -1, -1, 0 };
    void Awake()
    {
        S = this;
    }

    // Update is called once per frame
    void Update()
    {
        Days[2] = Main.Dayn;
        Moon[2] = Main.Moonn;
        // Fires only when the current day and month equal the stored target at index 1, TimeShow
        // is 0 and flag 3 is still set; flag 3 is cleared after either branch, so the check runs
        // once.
        if (Days[2] == Days[1] && Moon[2] == Moon[1] && Main.S.TimeShow == 0 && Bevent[3])
        {
            try
            {
                if (TheUpdatingBook.S.SaleBook == TheUpdatingBook.S.UpdatingBook.Name)
                {
                    string[] names = { "《" + TheUpdatingBook.S.SaleBook + "》的同名电影已经上映了。\n我们快去看看吧！" };
                    CreatTongzhi(names, 3);
                }
            }
            catch
            {
                // An exception in the comparison above lands here: the target date is reset so it
                // cannot match again until it is set anew, and the notice opens no event (-1).
                string[] names = { "很遗憾，因为一些无法描述的原因。原定于今日上映的《" + TheUpdatingBook.S.SaleBook + "》的电影撤档了。"
                , "重新上映日期不定，对此带来的不便还请原谅。"};
                Days[1] = -1;
                Moon[1] = 0;
                CreatTongzhi(names, -1);
            }
            Bevent[3] = false;
        }
        // Flag 4 is cleared when the award notice fires and set again by the check below once
        // Main.S.time is not 1.
        if (Days[2] == 1 && Main.S.TimeShow == 1 && Bevent[4])
        {
            print(Bevent[4]);
            string[] names = { "今天是季度奖颁发的日子！\n我们快去看看有没有你获得的奖！"};
            if (Moon[2]==4)
            {
                Bevent[4] = false;
                CreatTongzhi(names, 4);
            }
            if (Moon[2] == 7)
            {
                Bevent[4] = false;
                CreatTongzhi(names, 4);
            }
            if (Moon[2] == 10)
            {
                Bevent[4] = false;
                CreatTongzhi(names, 4);
            }
            if (Moon[2] == 1)
            {
                Bevent[4] = false;
                CreatTongzhi(names, 4);
            }


        }
        if (Main.S.time != 1&& !Bevent[4])
        {
            Bevent[4] = true;
        }
    }
    /// <summary>
    /// Index is the number passed with a notice; Tong.Clseo calls this when that notice closes.
    /// </summary>
    public void CreatEvent(int Index)
    {
        GameObject A = GameObject.Instantiate(Events[Index]);
        A.GetComponent<RectTransform>().SetParent(transform.Find("Events"));
        Event.S.SetThePostion(A, 0, 0, 0, 0);
    }
    /// <summary>
    /// Tong.S is read right after Instantiate, so it relies on the new panel's Awake having set it
    /// to that panel.
    /// </summary>
    public void CreatTongzhi(string[] Tongzhi,int num)
    {
        AuditionManage.S.Play(2);
        GameObject A = GameObject.Instantiate(TongzhiPre);
        A.GetComponent<RectTransform>().SetParent(transform.Find("Tongzhis"));
        Event.S.SetThePostion(A, 0, 0, 0, 0);
        Tong.S.Chuanru(Tongzhi,num);
    }
    /// <summary>
    /// Single-page notice that opens no event when closed.
    /// </summary>
    public void CreatTongzhi(string Tongzhi)
    {
        CreatTongzhi(new string[] { Tongzhi }, -1);
    }

}
