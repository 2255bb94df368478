/*
 * Runs a timed award ceremony. Start picks the award name from the month, grades the player's
 * current book and writes its title into the last slot of bName. Update advances Shunxu about
 * every 3.3 seconds. On every frame it applies the texts and panels for the current step, rolling
 * random titles during steps 2, 6 and 10 and settling on a winner in steps 3, 7 and 11. Close lets
 * the player skip ahead one step. From step 13 on, Close destroys the ceremony, pays out the
 * graded reward, posts a notice and ends the event.
 */
using UnityEngine;
using UnityEngine.UI;

public class E_Jiang : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject Jname;
    public GameObject Jci;
    public GameObject Bname;
    public GameObject Talk;
    public Text Ttext;
    /// <summary>
    /// Award titles picked by Name: indices 0–2 are the quarterly awards and 3 is the year-end one.
    /// </summary>
    public string[] jName = new string[] { "三月梨花奖", "六月夏荷奖", "九月秋菊奖", "年终奖" };
    /// <summary>
    /// 31 candidate titles; index 30 is overwritten in Start with the player's book title.
    /// </summary>
    public string[] bName = new string[] { "《三个诸葛亮》","《海瑞中举》", "《梨花记》", "《仲夏夜之梦》","《一米高的老鼠》", "《四体》", "《退后的巨人》", "《骑士信条》", "《人吹鬼》", "《古墓突击者》", "《地图未标记》", "《海拉尔绿帽》", "《方块下的红帽》", "《天际省的抓根宝》", "《致远星》", 
                                            "《三男一狗》", "《神界》", "《太阳表明的战争》", "《杀人的香蕉》", "《匡扶汉室》", "《死亡鸽潜》", "《最后的幸存者》", "《开罗漫画道场》", "《关门狗》", "《XCUM》", "《野蛮6》", "《血与酒》", "《恶魔五月哭》", "《超级食素男孩》", "《饕餮》","《无字书》"};
    /// <summary>
    /// Host lines, shown in order at steps 0, 1, 4, 5, 8, 9, 12 and 13.
    /// </summary>
    public string[] Ttalk = new string[] { "欢迎来到", "本次获得三等奖的是", "恭喜！", "接下来二等奖的是", "恭喜！", "最后获得一等奖的是", "恭喜！", "我们下次再见！" };
    /// <summary>
    /// Current ceremony step. Update and Close both advance it, and no step past 13 changes the
    /// display.
    /// </summary>
    public int Shunxu;
    /// <summary>
    /// Time accumulated in the current step; reaching 1 moves to the next step.
    /// </summary>
    public float Tpass;
    /// <summary>
    /// Title index drawn during each rolling step and read by the following step when the player's
    /// book did not win that tier.
    /// </summary>
    public int Huojiang;
    /// <summary>
    /// Reassigns the arrays so that values serialized in the Inspector don't replace these lists.
    /// </summary>
    void Awake()
    {
        Tpass = 0f;
        Shunxu = 0;
        jName = new string[] { "三月梨花奖", "六月夏荷奖", "九月秋菊奖", "年终奖" };
        bName = new string[] { "《三个诸葛亮》","《海瑞中举》", "《梨花记》", "《仲夏夜之梦》","《一米高的老鼠》", "《四体》", "《退后的巨人》", "《骑士信条》", "《人吹鬼》", "《古墓突击者》", "《地图未标记》", "《海拉尔绿帽》", "《方块下的红帽》", "《天际省的抓根宝》", "《致远星》", 
                                "《三男一狗》", "《神界》", "《太阳表明的战争》", "《杀人的香蕉》", "《匡扶汉室》", "《死亡鸽潜》", "《最后的幸存者》", "《开罗漫画道场》", "《关门狗》", "《XCUM》", "《野蛮6》", "《血与酒》", "《恶魔五月哭》", "《超级食素男孩》", "《饕餮》","《无字书》"};
    }
    void Start()
    {
        ADBanner.S.bannerView.Show();
        // Main.Moonn is passed as a month number; Name maps it to an award title.
        Name(Main.Moonn);
        // If reading the current book throws, the catch restores the default last title and no new
        // grade is written.
        try
        {
            bName[30] = "《" + TheUpdatingBook.S.UpdatingBook.Name + "》";

            // Grades are tested top down and the first match wins. A score of 9.6 with 25 chapters
            // fails the 30-chapter test and gets "二". A score of 8.2 with 5 chapters falls through
            // to "空". Both the 8.5 rule and the 8-plus-over-10-chapters rule give "三".
            if (TheUpdatingBook.S.UpdatingBook.GoalScoer >= 9.5 && TheUpdatingBook.S.UpdatingBook.Chapter >= 30)
            {
                TheUpdatingBook.S.UpdatingBook.Reward = "一";
            }
            else if (TheUpdatingBook.S.UpdatingBook.GoalScoer >= 9 && TheUpdatingBook.S.UpdatingBook.Chapter > 20)
            {
                TheUpdatingBook.S.UpdatingBook.Reward = "二";
            }
            else if (TheUpdatingBook.S.UpdatingBook.GoalScoer >= 8.5)
            {
                TheUpdatingBook.S.UpdatingBook.Reward = "三";
            }
            else if (TheUpdatingBook.S.UpdatingBook.GoalScoer >= 8 && TheUpdatingBook.S.UpdatingBook.Chapter > 10)
            {
                TheUpdatingBook.S.UpdatingBook.Reward = "三";
            }
            else
            {
                TheUpdatingBook.S.UpdatingBook.Reward = "空";
            }

        }
        catch
        {
            bName[30] = "《无字书》";
        }
       
    }

    // Update is called once per frame
    void Update()
    {
        // Close also zeroes this timer, so a skipped-to step still gets its full time.
        Tpass += Time.deltaTime * 0.3f;
        if (Tpass >= 1f)
        {
            Shunxu++;
            Tpass = 0f;

        }

        // Each block below runs on every frame while its step is current, so its texts are
        // reapplied continuously.
        if(Shunxu == 0)
        {
            Jci.SetActive(false);
            Bname.SetActive(true);
            Talk.SetActive(true);
            Ttext.text = Ttalk[0] + Jname.GetComponent<Text>().text;
        }

        if(Shunxu == 1)
        {
            Ttext.text = Ttalk[1];
        }

        if(Shunxu == 2)
        {
            Jci.SetActive(true);
            Jci.GetComponent<Text>().text = "三等奖";
            Talk.SetActive(false);
            // A new random title is drawn every frame, which makes the name roll. This draw can
            // include index 30, the player's book.
            Bname.GetComponent<Text>().text = bName[Random.Range(0, 31)];
            // Third-prize fallback winner, from titles 0–9; Random.Range excludes its upper bound
            // for ints.
            Huojiang = Random.Range(0, 10);
        }
        if(Shunxu == 3)
        {
            // The player's book wins this tier only when its grade is "三". Otherwise the last
            // Huojiang drawn during step 2 is shown.
            if (TheUpdatingBook.S.UpdatingBook?.Reward == "三")
            {
                Bname.GetComponent<Text>().text = bName[30];
            }
            else
            {
                Bname.GetComponent<Text>().text = bName[Huojiang];
            }
            
        }
        if(Shunxu == 4)
        {
            Talk.SetActive(true);
            Ttext.text = Ttalk[2];
        }

        if(Shunxu == 5)
        {
            Ttext.text = Ttalk[3];
        }

        if (Shunxu == 6)
        {
            Jci.GetComponent<Text>().text = "二等奖";
            Talk.SetActive(false);
            // Unlike step 2, this roll stops at index 29.
            Bname.GetComponent<Text>().text = bName[Random.Range(0, 30)];
            // Second-prize fallback comes from titles 10–19.
            Huojiang = Random.Range(10, 20);
        }
        if (Shunxu == 7)
        {
            if (TheUpdatingBook.S.UpdatingBook?.Reward == "二")
            {
                Bname.GetComponent<Text>().text = bName[30];
            }
            else
            {
                Bname.GetComponent<Text>().text = bName[Huojiang];
            }
        }
        if (Shunxu == 8)
        {
            Talk.SetActive(true);
            Ttext.text = Ttalk[4];
        }

        if (Shunxu == 9)
        {
            Ttext.text = Ttalk[5];
        }
        if (Shunxu == 10)
        {
            Jci.GetComponent<Text>().text = "一等奖";
            Talk.SetActive(false);
            Bname.GetComponent<Text>().text = bName[Random.Range(0,30)];
            // First-prize fallback comes from titles 20–29.
            Huojiang = Random.Range(20, 30);
        }
        if (Shunxu == 11)
        {
            if (TheUpdatingBook.S.UpdatingBook?.Reward == "一")
            {
                Bname.GetComponent<Text>().text = bName[30];
            }
            else
            {
                Bname.GetComponent<Text>().text = bName[Huojiang];
            }
        }
        if (Shunxu == 12)
        {
            Talk.SetActive(true);
            Ttext.text = Ttalk[6];
        }

        if (Shunxu == 13)
        {
            Ttext.text = Ttalk[7];
        }
    }
    /// <summary>
    /// Integer division groups the months: 4–6 give index 0, 7–9 give 1 and 10–12 give 2. For
    /// example, 8 gives 7/3 − 1 = 1. Month 1 takes index 1 + 2 = 3, the year-end award.
    /// </summary>
    public void Name(int month)
    {
        if(month != 1)
        {
            Jname.GetComponent<Text>().text = jName[(month - 1) / 3 - 1];
        }
        else
        {
            Jname.GetComponent<Text>().text = jName[month + 2];
        }
    }

    /// <summary>
    /// Before step 13 a press skips to the next step and restarts its timer; at step 13 or later it
    /// ends the ceremony.
    /// </summary>
    public void Close()
    {
        if (Shunxu < 13)
        {
            Shunxu++;
            Tpass = 0f;
        }
        else
        {
            // Destroy takes effect at the end of the frame, so the payout below still runs.
            Destroy(gameObject);

            // A missing book is treated the same as no award.
            if ((TheUpdatingBook.S.UpdatingBook?.Reward ?? "空") != "空")
            {
                int Moneynum = 0;
                // Every grade adds 100 heat; the switch then adds the tier's bonus.
                TheUpdatingBook.S.UpdatingBook.Hot += 100;
                switch (TheUpdatingBook.S.UpdatingBook.Reward)
                {
                    case "三":
                        TheUpdatingBook.S.UpdatingBook.Users += 1000;
                        // Fans grow by a percentage first and then by a flat amount: 10000 fans
                        // become 11000, then 12000. Second and first prize use 20% + 3000 and 30%
                        // + 5000.
                        Role.Fans *= 1f + 0.1f;
                        Role.Fans += 1000;
                        Main.Money += 2000;
                        Moneynum = 2000;
                        break;
                    case "二":
                        TheUpdatingBook.S.UpdatingBook.Users += 3000;
                        Role.Fans *= 1f + 0.2f;
                        Role.Fans += 3000;
                        Main.Money += 6000;
                        Moneynum = 6000;
                        break;
                    case "一":
                        TheUpdatingBook.S.UpdatingBook.Users += 5000;
                        Role.Fans *= 1f + 0.3f;
                        Role.Fans += 5000;
                        Main.Money += 10000;
                        Moneynum = 10000;
                        break;

                }
                // Counts the awards this book has won.
                TheUpdatingBook.S.UpdatingBook.Jiang += 1;
                string[] group = new string[] { "太棒了！\n" + "《" + TheUpdatingBook.S.UpdatingBook.Name + "》获得了" + TheUpdatingBook.S.UpdatingBook.Reward + "等奖！", "您还将获得" + Moneynum + "元的奖励。\n预计小说的订阅和热度也会有较大程度的增长！" };
                EventMake.S.CreatTongzhi(group, -1);
            }
            else
            {
                string[] group2 = new string[] { "很遗憾。\n没有获得任何奖项奖！", "希望作者你再接再厉！" };
                EventMake.S.CreatTongzhi(group2, -1);
            }

            // Resets the grade to no award once it has been paid out.
            TheUpdatingBook.S.UpdatingBook?.Reward = "空";
            ADBanner.S.bannerView.Hide();

            ADscreen.S.EventOver();
        }
    }
}
