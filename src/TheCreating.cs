/*
 * Runs the book-writing panel: it rolls four starting stats and skill-based targets, then moves
 * each stat toward its target by a fixed step every time the shared game clock changes. Each
 * frame, Update checks the clock, plays a small rise animation on any stat label whose integer
 * value grew, pulses the progress text, and swaps the draft, rest and upload buttons. After 30
 * clock changes the writing stops and upload becomes available. The static flags Working and
 * Drafting must both be true for progress to advance. Creating must run after CreatType(true) has
 * filled E, and CreatNum must run before Creating so that TheNum has start values and targets to
 * work from.
 */
using UnityEngine;
using UnityEngine.UI;
//-------------------------------------------------------------------------------------
//创作时的界面
public class TheCreating : MonoBehaviour
{
    public static TheCreating S;
    public GameObject CreatingType;
    public GameObject CreatingTheme;
    public static bool CreatingBook=false;

    /// <summary>
    /// Current value of each of the four stats, kept as a double so that increments under 1 still
    /// add up.
    /// </summary>
    public double[] TheCreatNum = new double[4];
    /// <summary>
    /// Target value of each stat, rolled from the player's skills by Fuze.
    /// </summary>
    public int[] TheEndNum= new int[4];
    private string[] TheN = new string[]
    {
        "环境","角色","情节","文笔"
    };
    public Text[] TheCreatingText;
    public GameObject TheCreatingDraft;//草稿纸
    public int Tim;
    public int Tim2;
    public static bool Drafting = false;//是否处于草稿阶段
    public static bool Working = false;//是否处于写作中

    /// <summary>
    /// TTN[0] holds the theme name and TTN[1] the type name; both are shown on the panel and passed
    /// to the fitness check.
    /// </summary>
    public string[] TTN = new string[]
    {
        "",""
    };
    public float Change;//备用变化值

    /// <summary>
    /// Per-tick step for each stat, truncated to one decimal place by TheNum.
    /// </summary>
    public double[] Increase = new double[4];
    /// <summary>
    /// Last integer value shown for each stat, used to detect when the integer part increases.
    /// </summary>
    private double[] old = new double[4];
    /// <summary>
    /// Set when a stat's integer part grows; tells ChangeNumA to ChangeNumD to play the rise
    /// animation for that label.
    /// </summary>
    private bool[] BeBig = new bool[4];
    private float[] speed = new float[] {25,25,25,25 };
    /// <summary>
    /// Current top offset of each stat label during its animation; it goes up to just over 5 and
    /// then back down to 0.
    /// </summary>
    public float[] Num = new float[4];

    public Transform[] E;
    //--------
    //挂起按钮
    public GameObject Rest;
    //-------
    //进度改变
    public int Process;
    public GameObject ProsessShow;//进度条的坐标
    public GameObject prosessLetter;//进度条百分比文字
    private float PPC;//用来透明度变化的
    private float PP = 1;

    /// <summary>
    /// Number of clock ticks written so far; 30 means the draft is finished and 20 triggers the fit
    /// notice.
    /// </summary>
    public int PPS;//计算次数
    //寄送按钮
    public GameObject Dragt;
    //上传按钮
    public GameObject UpLoad;
    //------
    void Awake()
    {
        // Other scripts reach the panel through this singleton. The panel then hides itself until
        // CreatType(true) is called.
        S = this;
        CreatingBook =false;
        Drafting = false;
        Working = false;
        CreatType(CreatingBook);
    }
    void Start()
    {
        Tim = Main.S.TimeShow;
        Tim2 = Tim; 
    }
    void Update()
    {
        Tim = Main.S.TimeShow;
        
        UpdateBook(Tim, Tim2);
        ChangeNumA();
        ChangeNumB();
        ChangeNumC();
        ChangeNumD();
        ChargeButton();
        Processing();
    }
    //创作
    public void Creating(Sprite type,Sprite theme)//书籍的题材，风格
    {
        CreatingType = GameObject.Find("CreatingType");
        CreatingTheme = GameObject.Find("CreatingTheme");
        CreatingType.GetComponent<Image>().sprite = type;
        CreatingTheme.GetComponent<Image>().sprite = theme;
        TheNum();
        ProsessShow = GameObject.Find("RT").gameObject;
        prosessLetter= GameObject.Find("Jindu").gameObject;
        
    }
    //是否创作的菜单
    public void CreatType(bool TF)
    {
       
        if (TF == false)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            // Child transforms are collected in hierarchy order and E[0] is this object itself.
            // Later code treats E[3] as the title label and E[4] to E[7] as the four stat labels,
            // so the child order must stay the same.
            E = this.GetComponentsInChildren<Transform>();
        }
    }
    public void ThemeName(string name)
    {
       
        TTN[0] = name;
    }
    public void TypeName(string name)
    {
      
        TTN[1] = name;
    }
    //点击时调用创作信息
    public void CreatingInfo()
    {
        ChargeMenu();//显示菜单
    }

    public void ChargeMenu()
    {
        Event.S.TheCreatingUI(true);
    }
    //---------更新创作面板
    public int [] Fuze()
    {
        int[] targets = new int[] { 0, 0, 0, 0 };
        for (int i = 0; i < 4;i++)
        {
            targets[i] =Thenum(Role.Skill[i]);
        }
        return targets;
    }
    public int Thenum(int num)
    {
        // Both operands are ints, so this is integer division; for example, 37 gives 3.
        int des = Mathf.FloorToInt(num / 10);//基数
        int surplus = des + 1;//剩余
        // The int overload of Random.Range excludes the maximum, so the target lands in the decade
        // above the skill: 37 gives a value from 40 to 49.
        num = Random.Range(des * 10 + 10, surplus * 10 + 10);
        return num;
    }
    public void CreatNum()
    {
        // Int overload with an exclusive max, so each stat starts between 1 and 9.
        TheCreatNum = new double[] {   Random.Range(1, 10), Random.Range(1, 10), Random.Range(1, 10), Random.Range(1, 10)   };
        TheEndNum = Fuze();//主角每个技能进行缩小倍数后的结果
    }

    public void UpdateBook( int time,int time2)
    {
        
        // Progress only advances while the player is writing and the draft stage is active.
        if (Working == false||Drafting==false)
        {
            return;
        }
        if (time != time2)
        {
            Change = 0;
            Tim2 = Tim;
            Tim = Main.S.TimeShow;
            for (int i = 0; i < 4; i++)
            {
                TheCreatNum[i] += Increase[i];
                E[i+4].GetComponent<Text>().text = TheN[i] + ": " + (int)TheCreatNum[i];
                // Compares integer parts, so a stat growing from 5.9 to 7.2 triggers a single
                // animation and old becomes 7.
                if ((int)TheCreatNum[i] - old[i] >= 1)
                {
                    BeBig[i] = true;
                    old[i] = (int)TheCreatNum[i];
                }
            }
            PPS += 1;
            // Integer arithmetic: at PPS 20 this shows 66%, and at 30 it shows 100%.
            prosessLetter.GetComponent<Text>().text = ((PPS * 100 / 30).ToString())+"%";
            if(PPS == 20)
            {
                double FitScore = Fitness.S.Fit(TTN[1], TTN[0]);
                string[] info = new string[] { };
                // Exact double comparisons; if Fit returns any other value, info stays empty and
                // the notice is sent with no message.
                if(FitScore==0.4)
                {
                    info = new string[] { "“"+TTN[1]+"”与“"+TTN[0]+"”的搭配是真的是太糟糕了！这可能会给作品带来不好的影响！" };
                }
                if (FitScore == 0.35)
                {
                    info = new string[] { "“"+ TTN[1] + "”与“"+ TTN[0] + "”并不是好的搭配！这可能需要您在后续的更新中投入更多的灵感！" };
                }
                if (FitScore == 0.3)
                {
                    info = new string[] { "“"+TTN[1]+"”与“"+TTN[0]+ "”的搭配比较一般！虽然不会太影响作品的评价，但想要成为一个好作品就需要更大的投入了。" };
                }
                if (FitScore == 0.25)
                {
                    info = new string[] { "“"+TTN[1]+"”与“"+TTN[0]+ "”的搭配很不错！如果在后续更新中加把劲，它一定会成为一个很棒的作品！" };
                }
                if (FitScore == 0.2)
                {
                    info = new string[] { "“"+TTN[1]+"”与“"+TTN[0]+ "”的搭配真是太好了！这一定能吸引很多读者，保持不错的更新，它会成为风靡全网的作品！" };
                }
                EventMake.S.CreatTongzhi(info, -1);
                return;
           }
            // At 30 ticks each stat has received 30 steps, which is close to its target but
            // slightly below it because of the truncation in TheNum.
            if (PPS >= 30)
            {
                ChargePP();
                return;
            }
        }
        // Keeps Tim2 in step with the clock so the next change is noticed.
        Tim2 = Tim;
    }
    public void TheNum()
    {

        int a = 0;
        for (int i = 4; i <8; i++)
        {
            E[i].GetComponent<Text>().text = TheN[a] + ": " + (int)TheCreatNum[a];
            a++;
        }
            E[3].GetComponent<Text>().text= TTN[0]+"/"+TTN[1];
        for (int i = 0; i < 4; i++)
        {
            // Spreads the gap over 30 ticks and drops everything past the first decimal. For
            // example, start 5 and target 45 give 1.333, which becomes 1.3, so the stat reaches 44
            // after 30 ticks.
            Increase[i] = (TheEndNum[i] - TheCreatNum[i]) / 30;
            int num = (int)(Increase[i] * 10);
            Increase[i] = (double)num / 10;
        }
        for (int i = 0; i < 4; i++)
        {
            old[i] = (int)TheCreatNum[i];
        }
    }
    public void ChangeNumA()
    {
        // Shrinks the label back to 0 at 25 units per second once it is not rising. The clamp
        // below stops it from overshooting below zero.
        if (BeBig[0] == false && E[4].GetComponent<RectTransform>().offsetMax.y > 0)
        {
            Num[0] += (-speed[0] ) *Time.deltaTime;//渐小
            E[4].GetComponent<RectTransform>().offsetMax = new Vector2(0, Num[0]);
            if (E[4].GetComponent<RectTransform>().offsetMax.y <= 0)
            {
               
                Num[0] = 0; E[4].GetComponent<RectTransform>().offsetMax = new Vector2(0, Num[0]);
            }
        }
        else
        {
            if (BeBig[0] == true)
            {

                // Rises at 25 units per second, so it takes about 0.2 seconds to pass 5, after
                // which the shrink branch takes over.
                Num[0] += ( speed[0] )*Time.deltaTime;//渐大
                E[4].GetComponent<RectTransform>().offsetMax= new Vector2(0, Num[0]);
                if(E[4].GetComponent<RectTransform>().offsetMax.y > 5)
                {
                    BeBig[0] = false;
                }
            }
        }
    }
    
    /// <summary>
    /// Same rise-and-fall animation as ChangeNumA, for the second stat label E[5].
    /// </summary>
    public void ChangeNumB()
    {


        if (BeBig[1] == false && E[5].GetComponent<RectTransform>().offsetMax.y > 0)
        {
            Num[1] += (-speed[1] ) * Time.deltaTime;//渐小
            E[5].GetComponent<RectTransform>().offsetMax = new Vector2(0, Num[1]);
            if (E[5].GetComponent<RectTransform>().offsetMax.y <= 0)
            {
              
                Num[1] = 0; E[5].GetComponent<RectTransform>().offsetMax = new Vector2(0, Num[1]);
            }
        }
        else
        {
            if (BeBig[1] == true)
            {

                Num[1] += ( speed[1])*Time.deltaTime;//渐大
                E[5].GetComponent<RectTransform>().offsetMax = new Vector2(0, Num[1]);
                if (E[5].GetComponent<RectTransform>().offsetMax.y > 5)
                {
                    BeBig[1] = false;
                }
            }
        }
    }

    /// <summary>
    /// Same animation for the third stat label E[6].
    /// </summary>
    public void ChangeNumC()
    {


        if (BeBig[2] == false && E[6].GetComponent<RectTransform>().offsetMax.y > 0)
        {
            Num[2] += (-speed[2] ) * Time.deltaTime;//渐小
            E[6].GetComponent<RectTransform>().offsetMax = new Vector2(0, Num[2]);
            if (E[6].GetComponent<RectTransform>().offsetMax.y <= 0)
            {
               
                Num[2] = 0; E[6].GetComponent<RectTransform>().offsetMax = new Vector2(0, Num[2]);
            }
        }
        else
        {
            if (BeBig[2] == true)
            {

                Num[2] += ( speed[2] ) * Time.deltaTime;//渐大
                E[6].GetComponent<RectTransform>().offsetMax = new Vector2(0, Num[2]);
                if (E[6].GetComponent<RectTransform>().offsetMax.y > 5)
                {
                    BeBig[2] = false;
                }
            }
        }
    }
    /// <summary>
    /// Same animation for the fourth stat label E[7].
    /// </summary>
    public void ChangeNumD()
    {


        if (BeBig[3] == false && E[7].GetComponent<RectTransform>().offsetMax.y > 0)
        {
            Num[3] += (- speed[3] ) * Time.deltaTime;//渐小
            E[7].GetComponent<RectTransform>().offsetMax = new Vector2(0, Num[3]);
            if (E[7].GetComponent<RectTransform>().offsetMax.y <= 0)
            {
               
                Num[3] = 0; E[7].GetComponent<RectTransform>().offsetMax = new Vector2(0, Num[3]);
            }
        }
        else
        {
            if ( BeBig[3]== true)
            {

                Num[3] += ( speed[3] ) * Time.deltaTime;//渐大
                E[7].GetComponent<RectTransform>().offsetMax = new Vector2(0, Num[3]);
                if (E[7].GetComponent<RectTransform>().offsetMax.y > 5)
                {
                    BeBig[3] = false;
                }
            }
        }
    }
    //-------
    //草稿纸按钮
    public void Draft()
    {
        // Does nothing while the character is asleep.
        if (Role.S.NowMod.type == RoleType.Sleep)
        {
            print("睡觉呢！");
            return;
        }
        // Once the draft is complete, this same button press triggers the upload instead of
        // toggling work.
        if (PPS == 30)
        {
            print("上传咯！");
            BookNet.S.Creat();
            return;
        }
        // Otherwise the button toggles between writing and resting, and the character's mode is
        // switched to match.
        if (Working == false)
        {
            print("开始写稿子工作！");
            Working = true;
            Role.S.NowMod = Main.S.Getmod( RoleType.Working);
            return;
        }
        if (Working == true)
        {
            print("写稿暂停！");
            Working = false;
            Role.S.NowMod = Main.S.Getmod(RoleType.Rest);
            return;
        }
    }
    public void Processing()
    {
        Color TextColor = prosessLetter.GetComponent<Text>().color;

        // When writing is paused or game time is stopped, the text is forced to opaque white. PPC
        // keeps its value, so the pulse resumes from where it left off.
        if (Working == false||Main.TimeFlow==false)
        {
            prosessLetter.GetComponent<Text>().color = new Vector4(1,1,1,1.0f);//变不透明了
            return;
        }

        // Alpha climbs and falls at one unit per second and reverses at 1 and at 0, giving a fade
        // cycle of about 2 seconds.
        PPC += PP * Time.deltaTime;
        TextColor.a = PPC;
        prosessLetter.GetComponent<Text>().color = TextColor;
        if (TextColor.a >= 1)
        {
            PP = -1;
        }
        if (TextColor.a <= 0)
        {
            PP = 1;
        }
    }

    public void ChargeButton()
    {
        // A finished draft shows only the upload button.
        if (PPS == 30)
        {
            Dragt.SetActive(false);
            Rest.SetActive(false);
            UpLoad.SetActive(true);
            return;
        }
        if (Working == true)
        {
            
            Dragt.SetActive(false);
            Rest.SetActive(true);
           
        }
        else
        {
           
            Dragt.SetActive(true);
            Rest.SetActive(false);
        }

    }
    //此方法在达到某种情况上暂停写作
    
    public void ChargePP()
    {
        // Called when PPS reaches 30: it ends writing, sets the character to rest and advances the
        // guide with step 4.
        Working = false;
        Role.S.NowMod = Main.S.Getmod(RoleType.Rest);
        print("写作结束");
        Guide.S.GuideCharge(4);
    }
    }
