/*
 * Builds the end-of-game summary. It fills nine Text children with the author's name, fame title,
 * fans, money and totals over the finished books. It saves a high score of name and fan count as
 * soon as it starts. Close removes the screen and posts a notice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;
public class E_Tv : MonoBehaviour
{
    public Text[] Messages;
    // Start is called before the first frame update
    void Start()
    {
        ADBanner.S.bannerView.Show();
        // Relies on the child order of the Text components; indices 0 to 8 are used, so at least
        // nine are needed.
        Messages = gameObject.GetComponentsInChildren<Text>();
        Messages[0].text = Role.Name;
        Messages[1].text = Mingqi(Role.Fans) + "的作者";
        Messages[2].text = Event.S.NumShow((int)Role.Fans);
        Messages[3].text = Event.S.NumShow(Main.Money);
        Messages[4].text = FinshBook.S.F_books.Count.ToString();
        Messages[5].text = Dai();
        Messages[6].text = JiangNum();
        Messages[7].text = SaleNum();
        Messages[8].text = PiaoNum();
        // The recorded score is the fan count truncated to an int.
        HigestScoer a = new HigestScoer();
        a.Name = Role.Name;
        a.Scoer = (int)Role.Fans;
        FinshBook.S.SaveScoer(a);
    }
    public void Close()
    {
        Destroy(gameObject);
        string[] group = new string[2] { "您的高分已经记录下来了。", "您可以继续游戏，但是分数不再保存。" };
        EventMake.S.CreatTongzhi(group, -1);
        ADBanner.S.bannerView.Hide();
        ADscreen.S.EventOver();
    }
    /// <summary>
    /// Fame title for the fan count. Each higher band replaces the last; a count on a bound takes
    /// the lower band.
    /// </summary>
    public string Mingqi(double num)
    {
        // For example, 5000 passes the >100 and >1000 tests but not >10000, giving the third
        // title.
        string mingqi = "";
        if (num <= 100)
        {
            mingqi = "默默无闻";
        }
        if (num > 100)
        {
            mingqi = "名不见经传";
        }
        if (num > 1000)
        {
            mingqi = "小有名气";
        }
        if (num > 10000)
        {
            mingqi = "声名鹊起";
        }
        if (num > 100000)
        {
            mingqi = "大名鼎鼎";
        }
        if (num > 1000000)
        {
            mingqi = "家喻户晓";
        }
        return mingqi;
    }
    /// <summary>
    /// Returns the finished book with the most Money. On a tie the earliest book keeps the title,
    /// because the comparison is strict.
    /// </summary>
    public string Dai()
    {
        string dai = "";
        try
        {
            // If the first entry can't be read, the catch returns the no-representative-work text.
            int moneydai = FinshBook.S.F_books[0].Money;
            if (FinshBook.S.F_books.Count > 0)
            {
                dai = "《" + FinshBook.S.F_books[0].Name + "》";
                for (int i = 0; i < FinshBook.S.F_books.Count; i++)
                {
                    if (moneydai < FinshBook.S.F_books[i].Money)
                    {
                        moneydai = FinshBook.S.F_books[i].Money;
                        dai = "《" + FinshBook.S.F_books[i].Name + "》";
                    }
                }
            }
        }
        catch
        {
            dai = "没有代表作";
        }


        return dai;
    }

    /// <summary>
    /// Sums Award over the finished books; any exception reports 0.
    /// </summary>
    public string JiangNum()
    {
        int nums = 0;
        try
        {
            for (int i = 0; i < FinshBook.S.F_books.Count; i++)
            {
                nums += FinshBook.S.F_books[i].Award;
            }
        }
        catch
        {
            nums = 0;
        }
        return nums.ToString();
    }

    /// <summary>
    /// Same sum over Chuban, shown in 万 form through NumShow.
    /// </summary>
    public string SaleNum()
    {
        int nums = 0;
        try
        {
            for (int i = 0; i < FinshBook.S.F_books.Count; i++)
            {
                nums += FinshBook.S.F_books[i].Chuban;
            }
        }
        catch
        {
            nums = 0;
        }

        return Event.S.NumShow(nums);
    }

    /// <summary>
    /// Same sum over Piaofang, also formatted by NumShow.
    /// </summary>
    public string PiaoNum()
    {
        int nums = 0;
        try
        {
            for (int i = 0; i < FinshBook.S.F_books.Count; i++)
            {
                nums += FinshBook.S.F_books[i].Piaofang;
            }
        }
        catch
        {
            nums = 0;
        }

        return Event.S.NumShow(nums);
    }
}
