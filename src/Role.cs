/*
 * Holds the writer character's state, mostly in static fields (energy, inspiration, speed, four
 * skills, fans, name, sex), and mirrors it into UI Text objects that Awake looks up by GameObject
 * name. Awake sets the starting values and the singleton S, so other scripts can read the statics
 * from their own Start. Each frame Update refreshes the labels, reads the clock from
 * Main.S.TimeShow, applies one hourly tick of energy and inspiration whenever the clock value
 * changes, and then reloads the per-tick flows from the current mode. CreatRole starts a new game.
 */
using UnityEngine;
using UnityEngine.UI;

public class Role : MonoBehaviour
{
    /// <summary>
    /// Singleton set in Awake; the last Role to wake wins.
    /// </summary>
    public static Role S;

    public int Tim;
    public int Tim2;
    public int Age;
    public GameObject[] arms = new GameObject[2];

    /// <summary>
    /// Kept in the range 0 to 100 by EnegyChange and shown as a percentage by ChangeEnergy.
    /// </summary>
    public static int Enegy;
    public static int Light;

    public static double Fans;
    public Text EnegyShow;

    /// <summary>
    /// Accumulator for CreaseLight; one inspiration point is granted each time it reaches 1.
    /// </summary>
    public float LightCrease;

    public Text EnvirShow;
    public Text RoleShow;
    public Text StoryShow;
    public Text PenShow;

    public RoleMod NowMod;
    /// <summary>
    /// Per-tick energy and inspiration deltas copied from NowMod by BoolRoleType.
    /// </summary>
    public int Enegyflow;
    public int Lightflow;
    public static int Speed;
    public Text SpeedShow;

    public Text LightShow;

    public Text FansShow;
    public static int[] Skill;
    public static string Name;

    public Sprite[] RolePicture;
    public static int Sex;
    public Text PS;
    public int HighestDingyue;
    void Awake()
    {
        S = this;

        Enegy = 100;
        Light = 100;
        Speed = 100;
        // Four skills, each starting between 10 and 19 because the int overload of Random.Range
        // excludes its upper bound; indices 0 to 3 feed the Envir, Rolecri, Story and Pen labels.
        Skill = new int[] { Random.Range(10, 20), Random.Range(10, 20), Random.Range(10, 20), Random.Range(10, 20) };
        Fans = 0;
        Name = null;
        Sex = 0;
        Age = 20;
        HighestDingyue = 100;
        // Each named object must exist in the scene when Awake runs, otherwise GetComponent is
        // called on a null result and throws.
        SpeedShow = GameObject.Find("Speed").GetComponent<Text>();
        EnvirShow = GameObject.Find("Envir").GetComponent<Text>();
        RoleShow = GameObject.Find("Rolecri").GetComponent<Text>();
        StoryShow = GameObject.Find("Story").GetComponent<Text>();
        PenShow = GameObject.Find("Pen").GetComponent<Text>();
        LightShow = GameObject.Find("LightText").GetComponent<Text>();
        FansShow = GameObject.Find("Fansnumber").GetComponent<Text>();        

    }

    void Start()
    {

        NowMod = Main.S.Getmod(RoleType.Rest);


        SpeedShow.text = Speed.ToString() + "字/时";
        EnvirShow.text = Skill[0].ToString();
        RoleShow.text = Skill[1].ToString();
        StoryShow.text = Skill[2].ToString();
        PenShow.text = Skill[3].ToString();
        LightShow.text = Light.ToString();
        FansShow.text = Fans.ToString();
        // Setting Tim2 equal to Tim makes the first EnegyChange call see no clock change, so no
        // tick is applied before the clock first advances.
        Tim = Main.S.TimeShow;
        Tim2 = Tim;
        FindPower();
    }
    void Update()
    {

        // EnegyChange runs before BoolRoleType, so a tick uses the flows copied in the previous
        // frame.
        UpdateSkill();
        Tim = Main.S.TimeShow;
        EnegyChange(Tim, Tim2);
        BoolRoleType();

        ChangeEnergy();

    }
    //记时产生灵感
    public void CreaseLight()
    {
        // Inspiration only builds up in Rest mode and only while HouseLive has at least one child.
        if (NowMod.type != RoleType.Rest || GameObject.Find("HouseLive").transform.childCount == 0)
        {
            return;
        }
        // Each call adds 0.05 to 0.2; for example 0.9 + 0.15 = 1.05 grants one point and resets to
        // 0, dropping the 0.05 surplus.
        LightCrease += Random.Range(0.05f, 0.2f);
        if (LightCrease >= 1)
        {
            JiaLight();
            LightCrease = 0;
        }
    }


    //增加灵感
    public void JiaLight()
    {
        // One base point, then optional furniture bonuses.
        Light++;
        try
        {
            // The bookcase bonus uses index BookCase - 3, so levels below 3 give a negative index;
            // that exception, an out-of-range index or an unparsable Buff is swallowed and adds
            // nothing.
            Light += int.Parse(HouseManage.S.B.Bookcase[HouseManage.S.BookCase - 3].Buff);
        }
        catch
        {

        }
        try
        {
            // Same pattern for the TV, offset by 4.
            Light += int.Parse(HouseManage.S.B.TV[HouseManage.S.TVlevel - 4].Buff);
        }
        catch
        {

        }

        WriteEff.S.CreatLight();
        ThinkandCom.S.Addthink("获得了灵感！");
    }
    //更新体力
    public void EnegyChange(int time, int time2)
    {
        // Runs once per change of the clock value, not once per frame.
        if (time != time2)
        {
            Tim2 = Tim;
            Enegy += Enegyflow;

            if (NowMod.type == RoleType.Sleep)
            {
                // The bed bonus is indexed directly by BedLevel, with no guard, unlike the air and
                // furniture offsets.
                Enegy += int.Parse(HouseManage.S.B.Bed[HouseManage.S.BedLevel].Buff);
            }
            if (NowMod.type == RoleType.Rest)
            {
                if (HouseManage.S.AirControl >= 4)
                {
                    // The air-conditioner bonus applies from level 4 upward, at index AirControl -
                    // 4.
                    Enegy += int.Parse(HouseManage.S.B.Air[HouseManage.S.AirControl - 4].Buff);
                }
            }

            Light += Lightflow;
            LightShow.GetComponent<Text>().text = Light.ToString();
            // The cap is checked after the UI update; the energy is clamped below all the same.
            if (Light > 999)
            {
                Light = 999;
            }

            // Example: energy 95 with a flow of +10 reaches 105 and is clamped to 100.
            if (Enegy >= 100)
            {
                Enegy = 100;
            }
            // Running out stops both writing and creating before the message is posted.
            if (Enegy < 0)
            {
                Enegy = 0;
                TheUpdatingBook.UpWriting = false;
                TheCreating.Working = false;
                ThinkandCom.S.Addthink("没体力了！");
            }
        }
        Tim2 = Tim;
    }
    public void BoolRoleType()
    {
        Enegyflow = NowMod.enegy;
        Lightflow = NowMod.light;
    }
    //界面更新灵感
    public static void ChangeLight()
    {
        GameObject.Find("LightText").GetComponent<Text>().text = Light.ToString();
    }

    public void UpdateSkill()
    {
        // The shown speed adds the desk buff for the current DeskLevel, but the static Speed
        // itself is left unchanged.
        SpeedShow.text = (Speed + int.Parse(HouseManage.S.B.Pad[HouseManage.S.DeskLevel].Buff)).ToString() + "字/时";
        EnvirShow.text = Skill[0].ToString();
        RoleShow.text = Skill[1].ToString();
        StoryShow.text = Skill[2].ToString();
        PenShow.text = Skill[3].ToString();
        LightShow.text = Light.ToString();
        // Fans is a double and is truncated to int for formatting.
        FansShow.text = Event.S.NumShow((int)Fans);
    }

    public void CreatRole()
    {
        string texts = GameObject.Find("Pname").GetComponent<Text>().text;
        if (Sex == 0)
        {
            Tongzhi.S.CreatTongzhi("还没选性别呢！");
            return;
        }
        // Both checks run before the old save is deleted, so a rejected attempt leaves existing
        // saves in place.
        if (texts.Length == 0)
        {
            Tongzhi.S.CreatTongzhi("取个笔名吧！");
            return;
        }
        try
        {
            // Any exception from deleting the save is treated as there being no save to remove.
            StartNew.S.DeleteFile();
        }
        catch
        {
            print("没有存档");
        }
        Name = texts;
        HouseManage.S.CreatHouse();
        Destroy(GameObject.Find("MainMenu").gameObject);
        Main.TimeFlow = true;
        if (Guide.S.Guides[0] == 0)
        {
            Guide.S.GuideCharge(0);
        }
        ADBanner.S.StartAD();
        ADreward.S.StartAD();
        ADscreen.S.StartAD();
        // The new game's clock starts at 8.
        Main.S.time = 8;
    }

    public void ChoseSex(int sex)
    {
        Sex = sex;
    }

    public void FindPower()
    {
        PS = GameObject.Find("power").GetComponent<Text>();
    }
    public void ChangeEnergy()
    {
        // Writes the energy only while PS holds a Text; FindPower assigns it in Start.
        if (PS != null)
        {
            PS.text = Enegy + "%";
        }
    }
}
