/*
 * Drives the game clock and the economy each frame: Update redraws the money label, sets the hour
 * length and role state for waking or sleeping hours, advances the clock, and tints the night
 * overlay. An in-game hour lasts timeSpeed real seconds, a day has 24 hours, a month 10 days and a
 * year 12 months, and the rollovers happen in the TimeShow getter and DayPlaus. Money holds the
 * true balance and MoneyIncres the shown balance, which a popup moves toward Money. Awake must run
 * before Start, because Start uses the mood table that Awake builds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
// 控制游戏的主要流程的管理脚本。
public class Main : MonoBehaviour
{
    /// <summary>
    /// Singleton set in Awake; other scripts reach the clock and the labels through it.
    /// </summary>
    static public Main S; //建立的静态变量
    static public float BirthTime;  // 开始年份
    public int HouseLevel; //房屋状态
    //时间设定
    public int time = 20;
    /// <summary>
    /// Fractional hour counter: real seconds build up here, and the whole hour in time moves on
    /// once time2 runs more than timeSpeed past it.
    /// </summary>
    public float time2;
    public float timeSpeed;
    public Text ShowTime;
    public Text ShowDay;
    public Text ShowWork;
    public Text ShowMoney;
    public GameObject Night;
    public RoleMod[] roleMods;
    public RoleType[] roleTypes;
    /// <summary>
    /// Maps each RoleType to its RoleMod; if roleMods repeats a type, the later entry wins.
    /// </summary>
    public Dictionary<RoleType,RoleMod> R_type;
    static public int Day;
    static public int Moon;
    public string[] Workstype;
    public string Work_t;
    private int SleepTime;
    private int WakeTime;
    public RoleMod Themod;
    static public int Money; //更新金钱
    static public bool TimeFlow;
    public int MoneyIncres;
    public int moneyincres;
    public float IncresTime;
    public static bool Payment;
    //钱币
    public GameObject ShowIncres; // 加钱特效
    public GameObject Jiang; // 每季度末的倒计时
    void Awake()
    {
        S = this;
        TimeFlow = true;
        Payment = false;
        Money = 3000;// 初始金币
        Day = 1;
        Moon = 1;
        Jiang = GameObject.Find("Pinjiang");
        //工作状态初始

        Workstype = new string[] {"普通","刻苦"};
        Work_t = Workstype[0];

        Night = GameObject.Find("night").gameObject;
        // The clock starts at 8:00, and time2 is synced so that the first hour counts from zero.
        time = 8;
        time2 = time;
        // 心情模式对应表。
        roleTypes = new RoleType[roleMods.Length];
        for(int i = 0; i < roleMods.Length; i++){
            roleTypes[i] = roleMods[i].type;
        }
        R_type = new Dictionary<RoleType, RoleMod> ();
        foreach (RoleMod _mod in roleMods){
            R_type[_mod.type] = _mod;
        }

        // The default mode 普通 gives waking hours 8 to 21 (see SetWorkType).
        SetWorkType(Work_t);
        MoneyIncres = Money;
        IncresTime = 0;
        ShowIncres = GameObject.Find("GetMoney").gameObject;
        ShowIncres.SetActive(false);
    }
    void Start()
    {
        Role.S.NowMod = Getmod(RoleType.Rest);
        //时间&日期&工作类型
        var T = GameObject.Find("TimeShow");
        ShowTime = T.GetComponent<Text>();
        ShowTime.text = time+":00";

        var D = GameObject.Find("DayShow");
        ShowDay = D.GetComponent<Text>();
        ShowDay.text = Moonn + "月" + Dayn + "日";

        ShowWork = GameObject.Find("WorkType").GetComponent<Text>();
        ShowWork.text = Work_t;

        ShowMoney = GameObject.Find("Money").GetComponent<Text>();
        ShowMoney.text = Money.ToString();
    }
    void Update()
    {
        UpdateMoney();
        TimeSpeedChange();
        TimePlus();
        Nighthere(time);
        // Balance popup: IncresTime grows by 0.2 per second, so the shown amount counts up over 5
        // s and holds, and at 7 s (1.4) the label catches up. Example: Money 3500 and MoneyIncres
        // 3000 show 0 to 500元, then MoneyIncres becomes 3500, because Lerp clamps t = 14 to 1.
        if(Money != MoneyIncres && TimeFlow ){
            ShowIncres.SetActive(true);
            IncresTime += Time.deltaTime*0.2f;
            ShowIncres.transform.Find("getMoney").GetComponent<Text>().text = (int)Mathf.Lerp(0,Money - MoneyIncres,IncresTime)+"元";
            if(IncresTime >= 1.4 ){
                MoneyIncres += (int)Mathf.Lerp(0,Money - MoneyIncres,IncresTime*10f);
                IncresTime =0;
                ShowIncres.SetActive(false);
            }
        }
        // 月初交付基本生活费
        if(Payment && Dayn == 1 && TimeShow == 0){
            string[] message = {"上月账单已经出来了！\n扣除基本生活费："+HouseManage.S.HouseLevel * 200 + "元"};
            EventMake.S.CreatTongzhi(message,-1);
            Money -= HouseManage.S.HouseLevel * 200;
            Payment = false;
        }
        // Payment re-arms on any later day, so the fee is charged once per month at 0:00 of day 1.
        // The fee is 200 per house level, so level 3 costs 600.
        if(!Payment && Dayn != 1 && TimeShow != 0){
            Payment = true;
        }
        // 经济破产
        if(Money < 0){
            Money = 0;
            // If guide step 12 is already marked, the loss prompt is asked; otherwise that guide
            // step is shown and the balance is reset to 1000.
            if(Guide.S.Guides[12] == 1){
                Event.S.AskLose();
            }else{
                Guide.S.GuideCharge(12);
                Money = 1000;
            }
            
        }
        //季度末倒计时
        if(Moonn == 3 || Moonn == 6 || Moonn == 9 || Moonn == 12){
            Jiang.SetActive(true);
            Jiang.transform.Find("Jiangcount").GetComponent<Text>().text = "还剩" +(11-Dayn) + "天";
        }else if(GameObject.Find("Pinjiang") == true){
            Jiang.SetActive(false);
        }
        
    }

    //金钱更新
    public void UpdateMoney(){
        ShowMoney.text = MoneyIncres.ToString()+"元";
    }
    //时间设置
    // 时间显示
    public int TimeShow{
        // The getter has a side effect: at hour 24 it wraps to 0, advances the date and redraws
        // the date label. Reading it is how the day rolls over.
        get{
        if(time == 24){
            time = 0 ;
            time2 = time;
            DayPlaus();
            ShowDay.text = Moonn + "月" + Dayn + "日";
        }
        return time;
        }
    }
    //秒数计数
    public void TimePlus()
    {
        if (TimeFlow){
           time2 += Time.deltaTime;
           // An in-game hour lasts timeSpeed real seconds: 1 s while awake and 0.4 s while asleep.
           if(time2 - time > timeSpeed){
            time +=1;
            time2 = time;
            ShowTime.text = TimeShow + ":00";
            Role.S.CreaseLight(); // 每小时检测点奖励
            // Exceptions from the upgrade checks are caught and logged, so the clock keeps
            // running.
            try{
                LevelUp.S.HouseUp(); // 检测房屋升级状态
            }
            catch{
                print("还没升级房屋");
            }
            try{
                LevelUp.S.JiaUp(); // 检测家具升级情况
            }
            catch{
                print("没有购买家具");
            }
           }
        }
    }
    // 时间速度变化代码
    public void TimeSpeedChange(){
        // Both bounds are exclusive. In 普通 mode (7, 22) the role is awake at hours 8 to 21; in 刻苦
        // mode (6, 24) at hours 7 to 23.
        if (time > WakeTime && time < SleepTime){
            timeSpeed = 1;
            // Rest is forced only when neither writing nor uploading is under way, so those
            // activities keep their own mode.
            if(!TheCreating.Working && !TheUpdatingBook.UpWriting){
                Role.S.NowMod = Getmod(RoleType.Rest);
            }
        }else{
            timeSpeed = 0.4f;
            Role.S.NowMod = Getmod(RoleType.Sleep);
            TheCreating.Working = false; // 睡着了就会打断工作了
            TheUpdatingBook.UpWriting = false;
        }
    }
    // 夜晚开灯代码
    public void Nighthere(float now){
        Color color = Night.GetComponent<Image>().color;
        // Overlay alpha: 18:00 gives 0.33 and 20:00 gives 1. From 6:00 the alpha is (8 - hour)/3,
        // so 7:00 gives 0.33 and 8:00 gives 0. Hours 0 to 5 keep the alpha set the night before.
        if(now >=18){
            color.a = (now - 17f)/3;
        }else if(now >= 6 ){
            color.a = (8 - now)/3;
        }
        Night.GetComponent<Image>().color = color;
    }
    public RoleMod Getmod(RoleType type)
    {
        // Throws KeyNotFoundException if roleMods has no entry for the type.
        return  R_type[type]; // 获取心情状态
    }
    // 日期初始化
    public static int Dayn{
        get{
            return Day;
        }
        set
        {
            Day = value;
        }
    }

    public static int Moonn{
        get{
            return Moon;
        }
        set{
            Moon = value;
        }
    }
    public static void DayPlaus()
    {
        Dayn++;
        // An active upload also advances its own daily counter.
        if(TheUpdatingBook.Uploading){
            TheUpdatingBook.S.DayPlus();
        }
        // Day 11 wraps to day 1 of the next month. After month 12 the age rises by one, and the
        // year shown is Age minus 19, so age 20 reads 第1年.
        if(Dayn > 10){
            Dayn = 1;
            Moonn++;
            if (Moonn > 12)
            {
                Role.S.Age += 1;
                MessageText.S.CreatMessage("已经进入第" + (Role.S.Age - 19) + "年了。");
                //毕业时需要调用判断
                if(Role.S.Age == 25){
                    FinshBook.S.CreatEE();
                }
                Moonn = 1;
            }
        }
        
    }
    public void ChangeWorkType()
    {
        // Toggles between the two modes and applies the new waking hours at once.
        if (Work_t == "普通")
        {
            Work_t = Workstype[1];
            ShowWork.text = Work_t;
            SetWorkType(Work_t);
        }
        else{
            Work_t = Workstype[0];
            ShowWork.text = Work_t;
            SetWorkType(Work_t);
        }
        

    }
    public void SetWorkType(string worktype)
    {
       if (worktype == Workstype[0] ){
           SleepTime = 22;
           WakeTime = 7;
       }else
       {
           SleepTime = 24;
           WakeTime = 6;
       }
    }

    /// <summary>
    /// Finds the date label again and redraws it; the save loader calls this after restoring Day
    /// and Moon.
    /// </summary>
    public void UpdateDay(){
        var D = GameObject.Find("DayShow");
        ShowDay = D.GetComponent<Text>();
        ShowDay.text = Moonn + "月" + Dayn + "日";
    }
}
