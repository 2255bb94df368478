/*
 * Runs the one serialized book the player is currently publishing, through its whole life.
 * CreatNewBook sets up the record from the creation screen. Each frame, Update feeds writing
 * progress, the blinking and status labels, income totals, score easing and hot easing into the
 * UploadingShow panel. Updating completes a chapter once the site's word target is reached, and
 * then rolls payouts, readers, score, rank, offer letters and the Keng count. DayPlus applies
 * daily decay and sale countdowns. The static flags Uploading and UpWriting gate every step, and
 * Button_UpDate moves between rest, writing and finishing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
public class TheUpdatingBook : MonoBehaviour
{
    /// <summary>
    /// Fills the per-site chapter word targets and resets both static flags, because they outlive
    /// any single instance.
    /// </summary>
    private void Awake()
    {
        // Each key must match the value stored in UpdatingBook.Net, since Zishu[Net] is indexed
        // directly with no fallback. The targets run from 5000 to 20000 words per chapter.
        Zishu.Add("星河文学",5000);
        Zishu.Add("青竹小说",10000);
        Zishu.Add("墨香书城",15000);
        Zishu.Add("云端阅读",20000);
        // Static singleton; the static CreatNewBook and other classes reach the live book through
        // S.
        S = this;
        Uploading = false;
        UpWriting = false;
    }
    /// <summary>
    /// Seeds both time slots with the same value so that the first Update sees no change and writes
    /// nothing.
    /// </summary>
    void Start()
    {
        Tim[0] = Main.S.TimeShow;
        Tim[1] = Tim[0];
    }
    void Update()
    {
        // Tim[0] is the current clock value and Tim[1] the value seen last frame. Updating
        // compares them and then copies Tim[0] into Tim[1], so writing advances once per clock
        // change, not once per frame.
        Tim[0] = Main.S.TimeShow;
        Updating(Tim[0], Tim[1]);
        charge();
        Procss();
        Sign();
        // Because == binds tighter than & and &&, this reads as (Uploading & !UpWriting) &&
        // NowZiShu == -1. It shows the chapter count while no chapter is in progress.
        if (Uploading & UpWriting ==false && UpdatingBook.NowZiShu == -1)
        {
            UploadingShow.S.Process.text = "共" + UpdatingBook.Chapter + "章";
        }
        Dingyue();
        ScoerChange();
        if (Uploading )
        {
            // The sold-copy label adds banked sales to the batch that is still counting up in
            // San[1]. It is shown only once Shourus[2] is non-zero.
            if (UpdatingBook.Shourus[2] > 0)
            {
                UploadingShow.S.Sales.transform.Find("Text").GetComponent<Text>().text = (UpdatingBook.Shourus[2] + UpdatingBook.San[1]) + "册";
            }
            
        }
        if (GameObject.Find("Piaof") && Uploading)
        {
            
            if (UpdatingBook.Sign5 == 2)
            {
                // Days left before release, counted from the stored day Days[1]. For example,
                // Days[1]=5 and Dayn=7 gives 10-7+5=8. Days[1]=20 and Dayn=7 gives 23, which is
                // over 10, so it falls back to 20-7=13.
                int day = 10 - Main.Dayn + EventMake.S.Days[1];
                if (day > 10) day = EventMake.S.Days[1] - Main.Dayn;
                UploadingShow.S.Piaofang.transform.Find("Text").GetComponent<Text>().text = "距离上映还有" +day  + "天";
            }
            if (UpdatingBook.Sign5 == 3)
            {
                UploadingShow.S.Piaofang.transform.Find("Text").GetComponent<Text>().text = Event.S.NumShow(UpdatingBook.Shourus[4]) + "元";
            }
        }
    }
    /// <summary>
    /// Static initializer for a fresh book. It copies type, theme and nature values from
    /// TheCreating, then derives the base score, fit score, heat and light requirement through
    /// ScoerCount. It arms Uploading last. Its S.* calls need Awake to have run.
    /// </summary>
    public static void CreatNewBook(string Name,TheUpdateingBookItem UpdatingBook)
    {
        UpdatingBook.Updateday = 0;
        UpdatingBook.Name = Name;
        UpdatingBook.Typetext = TheCreating.S.TTN[1];
        UpdatingBook.Themetext = TheCreating.S.TTN[0];
        UpdatingBook.Natures = TheCreating.S.TheEndNum;
        
        Sprite S1 = GameObject.Find("CreatingType").GetComponent<Image>().sprite;
        Sprite S2 = GameObject.Find("CreatingTheme").GetComponent <Image > ().sprite;

        
        // Starting readers are 20% of the player's fans, so 5000 fans gives 1000 users.
        UpdatingBook.Users = (int)(Role.Fans * 0.2);

        UpdatingBook.Net = BookNet.S.Net;
        // A rank of 999 keeps Rank+Updateday above 20, so the panel shows the book as unranked
        // until the first chapter sets a real rank.
        UpdatingBook.Rank = 999;
        UpdatingBook.Now = S.Zhuangtai[0];
        UpdatingBook.Chapter = 1;
        // -1 is the no-chapter-in-progress sentinel. Update, Button_UpDate and Updating all test
        // for it.
        UpdatingBook.NowZiShu = -1;

        for (int i = 0; i < UpdatingBook.Natures.Length; i++)
        {
            UpdatingBook.Total += UpdatingBook.Natures[i];
        }

        // The base score depends on the chosen site and on the summed nature values computed just
        // above.
        UpdatingBook.JichuScore = BookNet.S.GetScoer(UpdatingBook.Net, UpdatingBook.Total);


        S.ScoerCount(UpdatingBook,UpdatingBook.Total, UpdatingBook.Typetext, UpdatingBook.Themetext,UpdatingBook.Chapter,UpdatingBook.Light);
        UpdatingBook.Zishu = S.Zishu[UpdatingBook.Net];

        print("小说名字:" + UpdatingBook.Name + "。小说类型：" + UpdatingBook.Typetext +
            "。小说题材：" + UpdatingBook.Themetext + "。登录网站:" + UpdatingBook.Net
            + "。登录状态：" + UpdatingBook.Now+
            "。评分:" + UpdatingBook.Scoer
            );
        TheCreating.S.TTN[0] = null;
        Uploading = true;
        // Income slots: 0 is per-chapter pay, 1 is the subscription share, 2 is banked sales, 4 is
        // screening income, and 5 is the running total that Dingyue rebuilds from 0 to 4.
        UpdatingBook.Shourus = new int[6];

        // -1 marks each sale countdown as inactive. Code elsewhere checks for != -1 before
        // advancing a countdown.
        for (int i = 0; i < 3; i++)
        {
            UpdatingBook.Xiaoshou[i] = -1;
        }
    }
    /// <summary>
    /// Daily tick. It runs the screening countdown, decays an idle book after five days without an
    /// update, lowers heat, can grow readers, and advances the print-sales progress by 0.1.
    /// </summary>
    public void DayPlus()
    {
        if (Uploading)
        {
            // Xiaoshou[1] falls by 0.1 each day. While Sign5 is 3, daily income is San[2] times
            // that factor, so a start of 1.0 pays 0.9, 0.8 and so on of San[2]. The run ends once
            // the factor drops below zero.
            if (UpdatingBook.Xiaoshou[1] != -1)
            {
                UpdatingBook.Xiaoshou[1] -= 0.1f;
                if (UpdatingBook.Sign5 == 3)
                {
                    int dayS = (int)(UpdatingBook.San[2] * UpdatingBook.Xiaoshou[1]);
                    UpdatingBook.Shourus[4] += dayS;
                    Main.Money += dayS;
                    if (UpdatingBook.Xiaoshou[1] < 0)
                    {
                        UpdatingBook.Xiaoshou[1] = -1;
                        string[] T = { "电影放映已经结束了！" };
                        EventMake.S.CreatTongzhi(T, -1);
                    }
                }

            }
            UpdatingBook.Updateday ++;
            // Updateday is reset to 0 when a chapter lands. From the sixth idle day on, readers
            // lose 10% and score loses 5% per day.
            if (UpdatingBook.Updateday > 5)
            {
                UpdatingBook.Users *= 0.9f;
                UpdatingBook.Scoer *= 0.95;
            }
            // Called after the day counter rises, so the heat loss already uses the new idle-day
            // count.
            HotDes();
            if (UpdatingBook.Updateday >0)
            {
                // Passive growth needs a displayed score above 6 and readers below the site cap,
                // which is jittered by ±5%. For example, 10000 fans, Hot 50 and Scoer 8 give
                // (10+5)*0.8 = 12 readers.
                if (UpdatingBook.GoalScoer > 6 && UpdatingBook.Users < BookNet.S.HigestUser(UpdatingBook.Net)* Random.Range(0.95f,1.05f))
                {
                    UpdatingBook.Users += ((Role.Fans / 1000)+ (UpdatingBook.Hot / 10)) * (UpdatingBook.Scoer/ 10);
                }
            }
            // Drives the Mathf.Lerp in Dingyue; at 0.1 per day, a print batch takes ten days to
            // reach 1.
            if (S.UpdatingBook.Xiaoshou[0] != -1)
            {
                S.UpdatingBook.Xiaoshou[0]+= 0.1f;
            }
            
        }
        
    }

    /// <summary>
    /// Contract-state labels. Only index 0 is assigned here, at book creation.
    /// </summary>
    public string[] Zhuangtai = { "未签约", "未上架", "上架" };
    public TheUpdateingBookItem UpdatingBook = new TheUpdateingBookItem();
    /// <summary>
    /// Word target per chapter, keyed by site name and filled in Awake.
    /// </summary>
    public Dictionary<string, int> Zishu = new Dictionary<string, int>();
    /// <summary>
    /// [0] is the current clock reading and [1] the previous one; a difference between them lets
    /// Updating add words.
    /// </summary>
    public int[] Tim = new int[2];
    /// <summary>
    /// Blink direction for the progress text: +1 fades in and -1 fades out.
    /// </summary>
    public int Speed = 1;
    public string BookName;
    public static TheUpdatingBook S;
    public static bool Uploading;
    public static bool UpWriting;
    /// <summary>
    /// Reader count as displayed. Dingyue eases it toward the real Users value and uses it to
    /// detect new records.
    /// </summary>
    public double UserGoal;
    public float Changetime;
    public float ScoerTime;
    /// <summary>
    /// Light needed for the current chapter. It is first set in ScoerCount and recomputed after
    /// each chapter.
    /// </summary>
    public double Needscoer;
    public string SaleBook;
    /// <summary>
    /// While writing, each clock change adds words. Reaching the site target finishes the chapter
    /// and triggers every chapter-end effect in sequence. The checks after the score change read
    /// the updated GoalScoer, Rank and Keng, so their order matters.
    /// </summary>
    public void Updating(int time1, int time2)
    {
        if (Uploading)
        {
                if(UpWriting && time1 != time2)
                {
                Tim[1] = Tim[0];
                Tim[0] = Main.S.TimeShow;
                // Words per tick are the role speed plus the desk buff, which is parsed from a
                // string. Below 30 energy the buff is dropped and speed is scaled, so Speed 100 at
                // energy 15 gives 50.
                int thisupdatenum = Role.Speed + int.Parse(HouseManage.S.B.Pad[HouseManage.S.DeskLevel].Buff);
                if (Role.Enegy < 30)
                {
                    thisupdatenum = (int)(Role.Speed * (Role.Enegy / 30f));
                }
                UpdatingBook.NowZiShu += thisupdatenum;
                // Integer percent of the target. For a 5000-word chapter the divisor is 50, so
                // 2500 words shows 50%. The divisor assumes targets of at least 100 words.
                UploadingShow.S.Process.text = "进度:"+ UpdatingBook.NowZiShu / (Zishu[UpdatingBook.Net]/100) + "%";

                // Chapter complete: writing stops and the chapter count rises before any payouts.
                if (UpdatingBook.NowZiShu >= Zishu[UpdatingBook.Net])
                {

                    UpWriting = false;
                    UpdatingBook.Chapter++;
                    
                    // Pay applies only when the contract flag Sign1 reaches 2. The subscription
                    // share is 5% of readers, and only with a displayed score above 6.
                    if (UpdatingBook.Sign1 == 2)
                    {
                        Main.Money += BookNet.S.Money(UpdatingBook.Net);
                        UpdatingBook.Shourus[0] += + BookNet.S.Money(UpdatingBook.Net);
                    }
                    if (UpdatingBook.Sign2 == 2)
                    {
                        if (UpdatingBook.GoalScoer > 6)
                        {
                            Main.Money += (int)(UpdatingBook.Users * 0.05);
                            UpdatingBook.Shourus[1] += (int)(UpdatingBook.Users * 0.05);
                        }
                        else
                        {
                            MessageText.S.CreatMessage("评分过低，没有分成");
                        }
                        
                    }
                    

                    // A book with no contract always gains readers. A contracted book needs a
                    // score of at least 6, otherwise it loses 10% of readers and of fans.
                    if (UpdatingBook.GoalScoer >= 6 || UpdatingBook.Sign1 != 2)
                    {
                        double rankco = 1;
                        // Top-20 ranks multiply growth: rank 1 gives 10 and rank 20 gives 0.5. For
                        // example, Quna 10, score 8, Hot 50 and factor 1 gives 10*10*8/10*50/10 =
                        // 400 new readers.
                        if (UpdatingBook.Rank <= 20 && UpdatingBook.Rank >=1)
                        {
                            rankco = (21 - UpdatingBook.Rank) *0.5f;
                        }
                        double newuser = BookNet.S.Quna(UpdatingBook.Net) * 10 * UpdatingBook.GoalScoer / 10 * UpdatingBook.Hot / 10 * rankco;

                        // Above the jittered site cap, growth drops to a random 0 to 50 readers,
                        // because the int Random.Range excludes its maximum.
                        if (UpdatingBook.Users < BookNet.S.HigestUser(UpdatingBook.Net) * Random.Range(0.95f, 1.05f))
                        {
                            UpdatingBook.Users += newuser;
                            Role.Fans += newuser * UpdatingBook.GoalScoer / 10;
                        }
                        else
                        {
                            UpdatingBook.Users += Random.Range(0, 51);
                        }
                        print("新增用户"+ BookNet.S.Quna(UpdatingBook.Net) * 10 * UpdatingBook.Scoer / 10 * UpdatingBook.Hot / 10);
                    }
                    else if(UpdatingBook.Sign1 == 2 && UpdatingBook.GoalScoer < 6)
                    {
                        UpdatingBook.Users *= 0.9f;
                        Role.Fans *= 0.9f;
                        MessageText.S.CreatMessage("质量太差，订阅减少了");
                    }
                    
                    UpdatingBook.NowZiShu = -1;
                    UploadingShow.S.Process.text = "连载中";
                    Role.S.NowMod = Main.S.Getmod(RoleType.Rest);

                    MessageText.S.CreatMessage("《" + TheUpdatingBook.S.UpdatingBook.Name + "》更新了最新章节！");


                    double high=0;
                    if (UpdatingBook.Rank <= 20 && UpdatingBook.Rank >= 1)
                    {
                        high = 21 - UpdatingBook.Rank;
                    }


                    // Fresh heat is the type/theme heat plus the integer score times 4, plus up to
                    // 20 for rank. The cast applies only to Scoer.
                    UpdatingBook.HotNow = Fitness.S.Hot(UpdatingBook.Typetext, UpdatingBook.Themetext) +(int) UpdatingBook.Scoer * 4 + high;
                    
                    
                    // The light requirement grows with chapter count and fit. For LightScoer 10,
                    // Fit 0.1 and Chapter 5, it is 10 + 0.1*5*10/2 = 12.5.
                    Needscoer = UpdatingBook.LightScoer +  Fitness.S.Fit(UpdatingBook.Typetext, UpdatingBook.Themetext) * UpdatingBook.Chapter * UpdatingBook.LightScoer / 2;

                    double chazhi2 = UpdatingBook.Light / Needscoer;

                    // The score moves by the ratio of invested light to requirement, capped at
                    // ±0.5. Light 30 against 20 gives +0.5, but only while Keng does not exceed
                    // Chapter. Light 10 against 20 gives -0.5.
                    if (UpdatingBook.Light >= Needscoer)
                    {
                        chazhi2 -= 1;
                        if (chazhi2 > 0.5f) chazhi2 = 0.5f;
                        if (UpdatingBook.Keng <= UpdatingBook.Chapter)
                        {
                            UpdatingBook.Scoer += chazhi2;
                        }
                    }
                    else
                    {
                        chazhi2 = 1- chazhi2;
                        if (chazhi2 > 0.5f) chazhi2 = 0.5f;
                        UpdatingBook.Scoer -= chazhi2;
                    }
                    
                    // The score may not exceed base plus fit by more than 2, and never goes above
                    // 10.
                    if (UpdatingBook.Scoer - UpdatingBook.JichuScore - UpdatingBook.FitScoer > 2)
                    {
                        UpdatingBook.Scoer = UpdatingBook.JichuScore + UpdatingBook.FitScoer + 2;
                    }
                    if (UpdatingBook.Scoer > 10)
                    {
                        UpdatingBook.Scoer = 10;
                    }
                    // Resetting idle days here restarts both the DayPlus decay and the rank drift
                    // shown by Dingyue.
                    UpdatingBook.Updateday = 0;
                    
                    // Offer letters move each Sign flag from 0 to 1. Payouts and later offers
                    // check for 2. End == -1 is required by every offer, so no new offers arrive
                    // once an ending chapter is set.
                    if (UpdatingBook.Sign1 == 2 && UpdatingBook.GoalScoer >=7 && UpdatingBook.Sign2==0 && UpdatingBook.End == -1 && UpdatingBook.Chapter >=10)
                    {
                        UpdatingBook.Sign2 = 1;
                        LetterManerge.S.LetterNew(LetterManerge.S.Letterjson.Shangjia, UpdatingBook.Net, Role.Name);
                    }

                    
                    if (UpdatingBook.GoalScoer >=6 && UpdatingBook.End == -1 && UpdatingBook.Sign1 == 0)
                    {
                        if (UpdatingBook.Chapter > 4 || UserGoal >= 100)
                        {
                            LetterManerge.S.LetterNew(LetterManerge.S.Letterjson.Qianyue, UpdatingBook.Net, Role.Name);
                            UpdatingBook.Sign1 = 1;
                        }
                    }
                    
                    if(UpdatingBook.Getscoer == 0 && UpdatingBook.Users > 10 && UpdatingBook.End == -1)
                    {
                        UpdatingBook.Getscoer = 1;
                        string[] T = { "《" + UpdatingBook.Name + "》的首个评分已经出来了！\n我们快一起去看看吧！" };
                        EventMake.S.CreatTongzhi(T, 0);
                    }

                    // Rank comes from the displayed score: 8 gives 20, 9 gives 10, 10 gives 0, and
                    // 7 gives 30 (unranked). Dingyue raises anything below 1 to 1.
                    UpdatingBook.Rank = ((UpdatingBook.GoalScoer -8)* (-10) )+ 20;
                    UploadingShow.S.BookRank.text = ((int)UpdatingBook.Rank).ToString();

                    // Print, TV and film offers unlock at 1000, 9000 and 19000 readers. The film
                    // offer also needs the TV flag at 2.
                    if (UpdatingBook.Users > 1000 && UpdatingBook.Sign2 == 2 && UpdatingBook.Sign3 == 0 && UpdatingBook.Chapter >= 15 && UpdatingBook.End == -1)
                    {
                        UpdatingBook.Sign3 = 1;
                        LetterManerge.S.LetterNew(LetterManerge.S.Letterjson.Chuban, "春雨", Role.Name);
                    } 
                
                    if (UpdatingBook.Users > 9000 && UpdatingBook.Sign4 == 0 && UpdatingBook.End == -1)
                    {
                        UpdatingBook.Sign4 = 1;
                        LetterManerge.S.LetterNew(LetterManerge.S.Letterjson.TV, "网走", Role.Name);
                    }
                    if (UpdatingBook.Users > 19000 && UpdatingBook.Sign4 == 2 && UpdatingBook.Sign5 == 0 && UpdatingBook.End == -1)
                    {
                        UpdatingBook.Sign5 = 1;
                        LetterManerge.S.LetterNew(LetterManerge.S.Letterjson.Movie, "环宇", Role.Name);
                    }
                    // With printing accepted, a reminder to publish fires every tenth chapter.
                    if (UpdatingBook.Sign3 == 2 && UpdatingBook.Chapter % 10 == 0)
                    {
                        string[] T = { "《" + UpdatingBook.Name+"》已经更新了不少的章节了。\n现在我们可以将之前更新的新章节进行出版了！", "快去看看销量吧！" };
                        EventMake.S.CreatTongzhi(T, 1);
                    }
                    float chase;


                    // Sums every skill and multiplies by 0.25, which is the average only if
                    // Role.Skill holds four entries, as Fuze assumes.
                    double skillAverage = 0;
                    double cmp;
                    for (int i = 0; i < Role.Skill.Length; i++)
                    {
                        skillAverage += Role.Skill[i];
                    }
                    skillAverage *= 0.25f;
                    cmp = UpdatingBook.Light / skillAverage * 2;
                    chase = Random.Range(0f, 1f);

                    // The chance of adding Keng is twice the light-to-skill ratio. For skill
                    // average 50 and Light 60, cmp is 2.4, so it always succeeds and adds (int)1.2
                    // = 1. The count is capped at Chapter.
                    if (chase <= cmp)
                    {
                        UpdatingBook.Keng += (int)(UpdatingBook.Light / skillAverage);
                        if (UpdatingBook.Keng >= UpdatingBook.Chapter)
                        {
                            UpdatingBook.Keng = UpdatingBook.Chapter;
                        }
                        WriteEff.S.CreatKeng();
                    }
                    else
                    {
                        // On failure, Keng drops by 1 up to Chapter/10+1, so at chapter 25 the
                        // drop is 1 to 3, floored at 0.
                        UpdatingBook.Keng -= Random.Range(1, UpdatingBook.Chapter / 10 +2);
                        UploadingShow.S.Kanimi();
                        if (UpdatingBook.Keng < 0)
                        {
                            UpdatingBook.Keng = 0;
                        }
                    }

                    print("评价能力：" + skillAverage + "投入：" + Needscoer + "概率：" + cmp + "per:" + chase);

                    // Light demand above twice the skill average triggers guide step 11.
                    if (Needscoer > skillAverage * 2)
                    {
                        print("?????");
                        Guide.S.GuideCharge(11);
                    }


                    // The first positive Keng reveals the counter and guide step 8. After that,
                    // the active counter is only relabelled.
                    if (UpdatingBook.Keng > 0 && !UploadingShow.S.Keng.activeInHierarchy)
                    {
                        UploadingShow.S.Keng.SetActive(true);
                        UploadingShow.S.Keng.transform.Find("Text").GetComponent<Text>().text = UpdatingBook.Keng.ToString();
                        Guide.S.GuideCharge(8);
                    }
                    else if (UploadingShow.S.Keng.activeInHierarchy)
                    {
                        UploadingShow.S.Keng.transform.Find("Text").GetComponent<Text>().text = UpdatingBook.Keng.ToString();
                    }
                    // On the final chapter, each remaining Keng lowers the score in proportion: 4
                    // left over 20 chapters multiplies it by 0.8.
                    if (UpdatingBook.Keng > 1 && UpdatingBook.Chapter == UpdatingBook.End)
                    {
                        double keng = (double)UpdatingBook.Keng / UpdatingBook.Chapter;
                        UpdatingBook.Scoer *= (1 - keng);
                        string[] T = { "哎呀，作者您最后似乎没有填完作品的伏笔呢。","也就是说作品烂尾了，作品评分降低，完结奖励也会减少，下次请一定注意。" };
                        EventMake.S.CreatTongzhi(T, -1);

                    }
                }
            }
            // Syncing here stops the same clock change from being counted again on the next frame.
            Tim[1] = Tim[0];
        }
    }
    /// <summary>
    /// Main action button. It refuses while sleeping, finishes the book on its final chapter,
    /// refuses at zero energy, and otherwise toggles between resting and writing.
    /// </summary>
    public void Button_UpDate()
    {
        if (Role.S.NowMod.type == RoleType.Sleep)
        {
            ThinkandCom.S.Addthink("睡觉呢！");
            return;
        }
        // The completion check runs before the energy check, so a finished book can be closed with
        // no energy left.
        if (UpdatingBook.Chapter == UpdatingBook.End)
        {
            FinshBook.S.SetFinsh(UpdatingBook);
            string[] T = { "恭喜！\n《" + UpdatingBook.Name + "》已经完结，共" + UpdatingBook.Chapter + "章"+ UpdatingBook.Chapter*Zishu[UpdatingBook.Net] +"字。\n"+"为您赚的了"+UpdatingBook.Shourus[5]+"元！","希望作者你再接再厉！"};
            EventMake.S.CreatTongzhi(T, -1);
            if (UpdatingBook.Sign1 == 2)
            {
                Main.Money += (int)(UpdatingBook.Chapter * 100 * ((float)UpdatingBook.GoalScoer / 10));
            }
            GameObject Go = GameObject.Find("TheUploading(Clone)").gameObject;
            if (UpdatingBook.Keng == 0)
            {
                Role.Fans += UpdatingBook.Users;
            }
            else
            {
                // Fans gain all readers when Keng is 0. Otherwise they gain readers scaled by 1
                // minus Keng/Chapter, so 1000 readers with 5 of 20 left gives 750.
                Role.Fans += UpdatingBook.Users * (1-(float)UpdatingBook.Keng/ UpdatingBook.Chapter);
            }

            Destroy(Go);
            // The per-frame methods read UpdatingBook behind the Uploading check, which is why
            // both are cleared together.
            UpdatingBook = null;
            Uploading = false;
            CreatBook.IsWriting = false;
            return;
        }
        if (Role.Enegy == 0)
        {
            ThinkandCom.S.Addthink("没体力了！");
            return;
        }
        // No chapter in progress opens the light slider first, and ChnageLight then supplies the
        // chapter's Light. A chapter in progress just resumes writing.
        if (Role.S.NowMod.type == RoleType.Rest)
        {
            if (UpdatingBook.NowZiShu == -1)
            {
                LightSlider.S.CreatSlider();
            }
            else
            {
                CreatConfirm();
            }
        }else if (Role.S.NowMod.type == RoleType.Working)
        {
            // Pressing while working pauses the chapter. NowZiShu is kept, so the next press
            // resumes it.
            UpWriting = false;
            Role.S.NowMod = Main.S.Getmod(RoleType.Rest);
        }
    }
    /// <summary>
    /// Switching the role to Working with UpWriting set lets Updating count words on the next clock
    /// change.
    /// </summary>
    public void CreatConfirm()
    {
        UpWriting = true;
        Role.S.NowMod = Main.S.Getmod(RoleType.Working);
    }
    /// <summary>
    /// Moves the slider amount out of the role's light pool into the chapter's Light, which drives
    /// the score and Keng outcome. It then zeroes the slider so the amount is not applied twice.
    /// </summary>
    public void ChnageLight()
    {
        Role.Light -= LightSlider.S.LightCut;
        if (Role.Light < 10)
        {
            Guide.S.GuideCharge(10);
        }
        
        Role.ChangeLight();
        UpdatingBook.Light = LightSlider.S.LightCut;
        LightSlider.S.LightCut = 0;
        UploadingShow.S.Process.text = "进度:" + UpdatingBook.NowZiShu / (Zishu[UpdatingBook.Net] / 100) + "%";
    }
    /// <summary>
    /// Picks the main button label each frame: finish, rest while writing, or update.
    /// </summary>
    public void charge()
    {
        if (Uploading)
        {
            if (UpdatingBook.Chapter == UpdatingBook.End)
            {
                GameObject.Find("Upload1").GetComponent<Text>().text = "完结";
            }
            else if (UpWriting)
            {
                GameObject.Find("Upload1").GetComponent<Text>().text = "休息";
            }
            else
            {
                GameObject.Find("Upload1").GetComponent<Text>().text = "更新";
            }
        }
    }
    /// <summary>
    /// While writing and time runs, alpha moves Speed per second, with Speed flipping at 0 and 1 to
    /// make the text pulse. Otherwise it is held fully opaque.
    /// </summary>
    public void Procss()
    {
        if (UpWriting && Main.TimeFlow)
        {
            Color color = UploadingShow.S.Process.color;
            color.a += Speed * Time.deltaTime;
            if (color.a >= 1)
            {
                Speed = -1;
            }else if(color.a <= 0)
            {
                Speed = 1;
            }
            UploadingShow.S.Process.GetComponent<Graphic>().color = new Vector4(1,1,1,color.a);
        }
        else
        {
            if (Uploading)
            {
                UploadingShow.S.Process.GetComponent<Graphic>().color = new Vector4(1, 1, 1, 1);
            }
        }
    }
    /// <summary>
    /// Fades in the contract badge, or the listing badge once Sign2 is 2, by 0.05 alpha per frame
    /// while time runs.
    /// </summary>
    public void Sign()
    {
        if (Uploading)
        {
            if (S.UpdatingBook.Sign1 == 2 && S.UpdatingBook.Sign2 == 0)
            {
                if (!Main.TimeFlow) return;
                GameObject Go = GameObject.Find("Zhuangtai").gameObject;
                Color col = Go.GetComponent<Image>().color;
                col.a+=0.05f;
                Go.GetComponent<Image>().color = new Vector4(1, 1, 1, col.a);
            }
            else if(S.UpdatingBook.Sign2 == 2)
            {
                if (!Main.TimeFlow) return;
                GameObject Go = GameObject.Find("Zhuangtai2").gameObject;
                Color col = Go.GetComponent<Image>().color;
                col.a += 0.05f;
                Go.GetComponent<Image>().color = new Vector4(1, 1, 1, col.a);
            }
        }
        
    }
    /// <summary>
    /// Derives the fit score, starting score and displayed score, initial heat, the site light
    /// requirement and the first Needscoer. It needs JichuScore, Net, Typetext and Themetext set
    /// first, as CreatNewBook does.
    /// </summary>
    public void ScoerCount(TheUpdateingBookItem thisbook, float total, string type, string theme,int chapter,double light)
    {
        print("jichudefen:" + total);
        // A lower fit value scores higher: Fit 0 gives 8 and Fit 0.1 gives 6.
        thisbook.FitScoer = Fitness.S.Fit(type,theme) *(-20) +8 ;
        print("搭配分数：" + UpdatingBook.FitScoer + "书写分数" +
            UpdatingBook.JichuScore);
        UpdatingBook.Scoer = UpdatingBook.JichuScore + thisbook.FitScoer;
        UpdatingBook.GoalScoer = UpdatingBook.Scoer;
        thisbook.HotNow = Fitness.S.Hot(thisbook.Typetext, thisbook.Themetext) + (int)thisbook.JichuScore*4 ;
        print("搭配热度：" + Fitness.S.Hot(thisbook.Typetext, thisbook.Themetext) +"分数热度：" +
        (int)(thisbook.JichuScore * 4));

        thisbook.Hot = thisbook.HotNow ;
        thisbook.LightScoer = BookNet.S.LightNeed(thisbook.Net);

        print(thisbook.Scoer);
        print("基础分数:" + UpdatingBook.JichuScore + "----目标分数:" + UpdatingBook.GoalScoer);
        print("搭配分数：" + UpdatingBook.FitScoer + "书写分数" +
            UpdatingBook.JichuScore);

        // The first requirement omits the LightScoer/2 factor that Updating applies after each
        // chapter.
        Needscoer = UpdatingBook.LightScoer + Fitness.S.Fit(UpdatingBook.Typetext, UpdatingBook.Themetext) * UpdatingBook.Chapter ;



    }
    /// <summary>
    /// Adds a random roll, based on the role's four skills, to the book's nature total.
    /// </summary>
    public void CountTotal()
    {
        S.UpdatingBook.Total += Fuze();

    }
    public int Fuze()
    {
        int total = 0;
        int[] targets = new int[4];
        for (int i = 0; i < 4; i++)
        {
            targets[i] = Thenum(Role.Skill[i]);
        }
        for (int i = 0; i < 4; i++)
        {
            total += targets[i];
        }
        return total;
    }
    /// <summary>
    /// Maps a skill to a random number in a band above its tens value. For a=37, the tens value is
    /// 3 and the result is drawn from 40 to 89.
    /// </summary>
    public int Thenum(int a)
    {
        int numbegin = Mathf.FloorToInt(a / 10);
        int numend = numbegin + 1;

        a = Random.Range((numbegin * 10 + 10), (numend * 10) * 2 + 10);
        return a;
    }
    /// <summary>
    /// The daily loss is the site rate times idle days, so the loss grows: rate r costs r, then 2r,
    /// totalling 3r after two days. Heat is floored at 0.
    /// </summary>
    public void HotDes()
    {
        if (Uploading)
        {
            UpdatingBook.HotNow -= BookNet.S.Hotdes(UpdatingBook.Net) * UpdatingBook.Updateday;
            if (UpdatingBook.HotNow <= 0)
            {
                UpdatingBook.HotNow = 0;
            }
        }

    }
    /// <summary>
    /// Per frame: rebuilds total income, shows rank, eases the displayed reader count and runs
    /// print-sales accounting.
    /// </summary>
    public void Dingyue()
    {

        if (Uploading && Main.TimeFlow)
        {


            // Slot 5 is always recomputed here, so it is never accumulated directly.
            UpdatingBook.Shourus[5] = UpdatingBook.Shourus[0] + UpdatingBook.Shourus[1]+UpdatingBook.Shourus[2]+UpdatingBook.Shourus[3]+UpdatingBook.Shourus[4];


            //榜单显示
            if ((int)(UpdatingBook.Rank + UpdatingBook.Updateday) > 20)
            {
                // The displayed rank drifts down one place per idle day and shows as unranked past
                // 20.
                UploadingShow.S.BookRank.text = "未入榜";
            }
            else
            {
                if (UpdatingBook.Rank < 1) UpdatingBook.Rank = 1;
                UploadingShow.S.BookRank.text = "周榜第：" + ((int)(UpdatingBook.Rank + UpdatingBook.Updateday)) + "位";
            }
            //订阅人数
            if (UpdatingBook.Users != UserGoal)
            {
                // About every 0.6 s of play (deltaTime*5 over 3), the display closes a fifth of
                // the gap: from 0 toward 1000 it shows 200, 360, 488 and so on.
                Changetime += Time.deltaTime * 5;
                if (Changetime > 3)
                {
                    UserGoal += (UpdatingBook.Users - UserGoal) / 5;
                    Changetime = 0;
                }
                DingyueNotice();
                UploadingShow.S.BookUsers.text = Event.S.NumShow((int)UserGoal);
            }
            //销量
            if (UpdatingBook.Shourus[2] != 0)
            {
                // Sales accounting runs only once Shourus[2] is non-zero. The batch counts up
                // toward San[0] as Xiaoshou[0] climbs, and once Xiaoshou[0] reaches 1 the batch is
                // banked into money and slot 2, and the countdown is disarmed.
                if (UpdatingBook.San[1] < UpdatingBook.San[0] && UpdatingBook.Xiaoshou[0] != -1)
                {
                    UpdatingBook.San[1] = (int)Mathf.Lerp(0, UpdatingBook.San[0], (float)UpdatingBook.Xiaoshou[0]);
                }
                else if (UpdatingBook.Xiaoshou[0] >= 1)
                {
                    UpdatingBook.Xiaoshou[0] = -1;
                    string[] xiaoshouend = { "本期销量已经接近尾声了，出版社会马上把剩下的办税发过来。","请继续努力！"};
                    EventMake.S.CreatTongzhi(xiaoshouend, -1);
                    Main.Money += UpdatingBook.San[1];
                    UpdatingBook.Shourus[2] += UpdatingBook.San[1];
                    UpdatingBook.San[1] = 0;
                }
                
            }



        }
    }
    /// <summary>
    /// About every 6 s of play, the displayed score steps 0.1 toward the real score (never past
    /// 10), the real score is floored at 1, and heat steps toward HotNow.
    /// </summary>
    public void ScoerChange()
    {
        if (Uploading  && Main.TimeFlow)
        {

            ScoerTime += Time.deltaTime * 5;


            if (ScoerTime > 30)
            {
                if (UpdatingBook.Scoer > UpdatingBook.GoalScoer && UpdatingBook.GoalScoer < 10)
                {
                    UpdatingBook.GoalScoer += 0.1;
                }
                else if (UpdatingBook.Scoer < UpdatingBook.GoalScoer)
                {
                    UpdatingBook.GoalScoer -= 0.1;
                }
                if (UpdatingBook.Scoer < 1)
                {
                    UpdatingBook.Scoer = 1;
                }

                // The score stays hidden until Updating sets Getscoer after readers pass 10.
                if (UpdatingBook.Getscoer == 1)
                {

                    if (UpdatingBook.GoalScoer < 10)
                    {
                        
                        UploadingShow.S.BookScore.text = UpdatingBook.GoalScoer.ToString("#0.0");

                    }
                    else
                    {
                        UpdatingBook.GoalScoer = 10;
                        UploadingShow.S.BookScore.text = UpdatingBook.GoalScoer.ToString("#0");
                    }
                }
                else
                {
                    UploadingShow.S.BookScore.text = "等待评分";
                }

                // Heat moves by a tenth of HotNow. When the add overshoots, the second check can
                // pull it back in the same tick.
                if (UpdatingBook.Hot < UpdatingBook.HotNow)
                {
                    UpdatingBook.Hot += UpdatingBook.HotNow / 10;
                }
                if (UpdatingBook.Hot > UpdatingBook.HotNow)
                {
                    UpdatingBook.Hot -= UpdatingBook.HotNow / 10;
                }
                UploadingShow.S.Hot.text = (UpdatingBook.Hot).ToString("#0.0") + "°";

                ScoerTime = 0;
            }


        }
    }
    /// <summary>
    /// Each time displayed readers beat the stored record, a notice fires, the study level rises,
    /// and the record threshold moves up the fixed ladder from 100 to 1000000. Any value off the
    /// ladder jumps to int.MaxValue, so no further records are reported.
    /// </summary>
    public void DingyueNotice()
    {
        if (UserGoal > Role.S.HighestDingyue)
        {
            // The message is built before the threshold is raised, so it quotes the level just
            // passed.
            string[] T = {"订阅人数达到新高:" + Role.S.HighestDingyue + "人了！新的外出场景已经可用了！","让我看看它到底能吸引多少读者"};
            EventMake.S.CreatTongzhi(T, -1);
            if (Role.S.HighestDingyue == 100)
            {
                LightandStudy.S.Level = 4;
                Role.S.HighestDingyue = 1000;
            }
            else if (Role.S.HighestDingyue == 1000)
            {
                LightandStudy.S.Level = 5;
                Role.S.HighestDingyue = 5000;
            }
            else if (Role.S.HighestDingyue == 5000)
            {
                LightandStudy.S.Level = 6;
                Role.S.HighestDingyue = 10000;
            }
            else if (Role.S.HighestDingyue == 10000)
            {
                LightandStudy.S.Level = 7;
                Role.S.HighestDingyue = 100000;
            }
            else if (Role.S.HighestDingyue == 100000)
            {
                LightandStudy.S.Level = 8;
                Role.S.HighestDingyue = 200000;
            }
            else if (Role.S.HighestDingyue == 200000)
            {
                LightandStudy.S.Level = 9;
                Role.S.HighestDingyue = 500000;
            }
            else if (Role.S.HighestDingyue == 500000)
            {
                LightandStudy.S.Level = 10;
                Role.S.HighestDingyue = 1000000;
            }
            else
            {
                //一百万之后不再有新高
                Role.S.HighestDingyue = int.MaxValue;
            }


        }
    }

}
