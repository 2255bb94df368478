/*
 * Runs the work-and-study screen: a choice of paid work, inspiration work or skill training, a
 * timed progress bar, and the payout. Awake loads job and study records from the JS resource with
 * LitJson. CreatLAS builds the panel and wires toggles so that MakeToggle stores the choice in
 * Newlight or Newstudy. CreatWorking checks money and energy and starts the bar, and Update
 * advances it through JD, which applies the rewards when it finishes. Double runs the same money
 * and energy checks but requests a rewarded ad instead; if Beishu is not 1 at completion, the
 * result is boosted.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class LightandStudy : MonoBehaviour
{
    public static LightandStudy S;
    public GameObject LAS;
    public GameObject Jlab;
    public LaS las;
    /// <summary>
    /// Number of job toggles built, and the height of their container at 80 per row; fixed at 3 in
    /// Awake.
    /// </summary>
    public int Level;
    public Transform[] Textsshow;
    public Text[] texts = new Text[3];
    public Lights Newlight = new Lights();
    public Studys Newstudy = new Studys();
    public GameObject Working;
    public GameObject Jindutiao;
    /// <summary>
    /// Remaining width of the progress bar: 325 at the start, lowered by 2 each frame.
    /// </summary>
    public float JinX = 0;
    public bool Bworking = false;
    public bool Bbuy = false;
    public GameObject Tbuy;
    public GameObject Bconfirm;
    public GameObject Success;
    public GameObject[] Workings;
    /// <summary>
    /// Slot in Workings whose animation plays during the task: the job's position in las.Jobs, or
    /// 10 for every study.
    /// </summary>
    public int Index;
    /// <summary>
    /// Reward multiplier read by JD: 1 gives the plain result, and any other value takes the
    /// boosted branches and shows the Success badge.
    /// </summary>
    public int Beishu;
    /// <summary>
    /// Scaled, signed money change for the selected study; set in MakeToggle and added to
    /// Main.Money when the study completes.
    /// </summary>
    private int StudyCost;
    private void Awake()
    {
        S = this;
        //加载JSON数据
        TextAsset js = Resources.Load<TextAsset>("JS");
        // Records are parsed later with int.Parse on their Money, Power, Light and skill fields,
        // so non-numeric text there throws at that point.
        las = JsonMapper.ToObject<LaS>(js.text);
        Level = 3;
        print(this.gameObject.name);
    }

    // Update is called once per frame
    void Update()
    {
        // The bar advances once per frame, so how long a task takes depends on the frame rate.
        JD();
    }

    public void CreatLAS()
    {
        GameObject g = Instantiate(LAS);
        g.GetComponent<RectTransform>().SetParent(GameObject.Find("Canvas").transform);
        Event.S.SetThePostion(g, 0, 0, 0, 0);
        GameObject.Find("jm").GetComponent<RectTransform>().sizeDelta = new Vector2(0, 80 * Level);
        StudyCreat();
        JobsCreat();
        // GetComponentsInChildren returns the Jsmessage transform itself at index 0, hence the i +
        // 1 offset; at least three children are needed.
        Textsshow = GameObject.Find("Jsmessage").GetComponentsInChildren<Transform>();
        texts = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            texts[i] = Textsshow[i + 1].GetComponent<Text>();
            texts[i].text = "";
        }
        // Nothing is selected when the panel opens, so CreatWorking refuses until a toggle is
        // picked.
        Newstudy = null;
        Newlight = null;
        Beishu = 1;

    }

    public void JobsCreat()
    {
        for (int i = 0; i < Level; i++)
        {
            GameObject gj = Instantiate(Jlab);
            gj.GetComponent<RectTransform>().SetParent(GameObject.Find("jm").transform);
            Event.S.SetThePostion(gj, 0, 0, 0, 0);
            // Rows stack downward 80 apart: i = 0 sits at -40 and i = 1 at -120, and the height of
            // 70 leaves a gap of 10.
            gj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, i * -80 - 40);
            gj.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 70);
            gj.GetComponent<Toggle>().group = GameObject.Find("jm").GetComponent<ToggleGroup>();
            gj.transform.Find("Label").GetComponent<Text>().text = las.Jobs[i].Name;
            // Copied into a local on each pass, so every lambda reports its own job name.
            string job = las.Jobs[i].Name;
            gj.GetComponent<Toggle>().onValueChanged.AddListener((bool on) => { if (on) MakeToggle(job); });
        }
    }

    public void StudyCreat()
    {
        // Ordered by sibling index so the nth record lands on the nth toggle in the hierarchy;
        // there must be at least as many tagged objects as there are records.
        GameObject[] studies = GameObject.FindGameObjectsWithTag("study").OrderBy(g => g.transform.GetSiblingIndex()).ToArray();

        for (int i = 0; i < las.Study.Count; i++)
        {
            studies[i].transform.Find("Label").GetComponent<Text>().text = las.Study[i].Name;
            string study = las.Study[i].Name;
            studies[i].GetComponent<Toggle>().onValueChanged.AddListener((bool on) => { if (on) MakeToggle(study); });
        }
    }

    public void MakeToggle(string Name)
    {
        // Index keeps its previous value when Name is not a job; the study branch below replaces
        // it with 10.
        for (int i = 0; i < las.Jobs.Count; i++)
        {
            if (Name == las.Jobs[i].Name)
            {
                Index = i;
                break;
            }
        }
        foreach (var item in las.Jobs)
        {
            if (Name == item.Name)
            {
                Newlight = item;
                Newstudy = null;
            }
        }
        // Studies are searched after jobs, so a name present in both lists ends up selected as a
        // study.
        foreach (var item in las.Study)
        {
            if (Name == item.Name)
            {
                Newstudy = item;
                Newlight = null;
            }
        }

        if (Newlight != null)
        {
            texts[0].text = "体力" + Newlight.Power;
            texts[1].text = "资产" + Newlight.Money;
            if (Newlight.Name != "撰稿")
            {
                texts[2].text = "灵感++";
            }
            else
            {
                texts[2].text = "";
            }
        }
        if (Newstudy != null)
        {
            Index = 10;
            texts[0].text = "体力" + Newstudy.Power;
            texts[1].text = "资产" + Newstudy.Money;
            switch (Newstudy.Name)
            {
                case "速度练习":
                    texts[2].text = "速度++";
                    // The price scales with the stat under whole-number division: Money -500 and
                    // Speed 250 give -500 * 2 = -1000, while Speed under 100 makes the study free.
                    texts[1].text = "资产" + int.Parse(Newstudy.Money) * (Role.Speed / 100);
                    StudyCost = int.Parse(Newstudy.Money) * (Role.Speed / 100);
                    break;
                case "环境描写":
                    texts[2].text = "环境++";
                    // Skill stats use a divisor of 10, so Skill[0] 35 gives a factor of 3.
                    texts[1].text = "资产" + int.Parse(Newstudy.Money) * (Role.Skill[0] / 10);
                    StudyCost = int.Parse(Newstudy.Money) * (Role.Skill[0] / 10);
                    break;
                case "角色塑造":
                    texts[2].text = "角色++";
                    texts[1].text = "资产" + int.Parse(Newstudy.Money) * (Role.Skill[1] / 10);
                    StudyCost = int.Parse(Newstudy.Money) * (Role.Skill[1] / 10);
                    break;
                case "故事构架":
                    texts[2].text = "故事++";
                    texts[1].text = "资产" + int.Parse(Newstudy.Money) * (Role.Skill[2] / 10);
                    StudyCost = int.Parse(Newstudy.Money) * (Role.Skill[2] / 10);
                    break;
                case "文笔学习":
                    texts[2].text = "文笔++";
                    texts[1].text = "资产" + int.Parse(Newstudy.Money) * (Role.Skill[3] / 10);
                    StudyCost = int.Parse(Newstudy.Money) * (Role.Skill[3] / 10);
                    break;
                default:
                    break;
            }
        }
    }

    public void CreatWorking()
    {
        if (Newstudy == null && Newlight == null)
        {
            Tongzhi.S.CreatTongzhi("请选择一个待办事项");
            return;
        }

        if (Newstudy == null)
        {
            // Money and Power are signed changes added to the current values; money may fall to
            // exactly zero, but energy must stay above zero.
            if (Main.Money + int.Parse(Newlight.Money) < 0 || Role.Enegy + int.Parse(Newlight.Power) <= 0)
            {
                Tongzhi.S.CreatTongzhi("金钱或体力不够");
                return;
            }

        }
        if (Newstudy != null)
        {
            if (Main.Money + StudyCost < 0 || Role.Enegy + int.Parse(Newstudy.Power) <= 0)
            {
                Tongzhi.S.CreatTongzhi("金钱或体力不够");
                return;
            }
            // A cost of -20000 or lower is reported as the skill being at its maximum; because the
            // price grows with the stat, this caps training.
            if (StudyCost <= -20000)
            {
                Tongzhi.S.CreatTongzhi("该技能已达到最大值。");
                return;
            }

        }

        GameObject G = Instantiate(Working);
        G.GetComponent<RectTransform>().SetParent(GameObject.Find("Canvas").transform);
        Event.S.SetThePostion(G, 0, 0, 0, 0);
        Jindutiao = GameObject.Find("Jindutiao").gameObject;
        Event.S.SetThePostion(Jindutiao, 0, 0, 0, 325);
        GameObject GG = Instantiate(Workings[Index]);
        GG.GetComponent<RectTransform>().SetParent(GameObject.Find("Anim").transform);
        Event.S.SetThePostion(GG, 0, 0, 0, 0);
        // Setting Bworking and JinX here is what lets JD start counting the bar down.
        Bworking = true;
        JinX = 325;
        Tbuy = GameObject.Find("WorkingAdd");
        // The result text, the confirm button and the success badge stay hidden until JD shows
        // them at completion.
        Tbuy.SetActive(false);
        Bconfirm = GameObject.Find("Confirm").gameObject;
        Bconfirm.SetActive(false);
        Success = GameObject.Find("Success");
        Success.SetActive(false);
        ADBanner.S.bannerView.Show();





    }

    public void JD()
    {

        if (Bworking && JinX > 0)
        {
            // Starting from 325, the 163rd step takes JinX from 1 to -1, so the completion block
            // runs once; later frames then fail the JinX > 0 test and do nothing.
            JinX -= 2;
            // offsetMax.x moves from -325 toward zero, so the bar's right edge slides out as JinX
            // falls.
            Jindutiao.GetComponent<RectTransform>().offsetMax = new Vector2(-JinX, 0);
            if (JinX <= 0)
            {
                Tbuy.SetActive(true);
                if (Newlight != null)
                {
                    if (Newlight.Name == "撰稿")
                    {
                        // With a boost, one theme always moves from BookThemelistPre to
                        // BookThemeList if any remain. Without one, Random.Range(1, 21) yields 1
                        // to 20, so an unlock has a 1 in 20 chance.
                        if (Beishu != 1 && Bookmanerge.S.BookThemelistPre.Count > 0)
                        {
                            int pick = Random.Range(0, Bookmanerge.S.BookThemelistPre.Count);
                            Bookmanerge.S.BookThemeList.Add(Bookmanerge.S.BookThemelistPre[pick]);
                            string JSS = "解锁“" + Bookmanerge.S.BookThemelistPre[pick] + "”";
                            Tbuy.GetComponent<Text>().text = "+" + int.Parse(Newlight.Money) * Beishu + "元\n" + JSS;
                            Bookmanerge.S.BookThemelistPre.RemoveAt(pick);
                        }
                        else if (Beishu == 1 && Bookmanerge.S.BookThemelistPre.Count > 0)
                        {
                            int roll = Random.Range(1, 21);
                            if (roll == 1)
                            {
                                int pick = Random.Range(0, Bookmanerge.S.BookThemelistPre.Count);
                                Bookmanerge.S.BookThemeList.Add(Bookmanerge.S.BookThemelistPre[pick]);
                                string JSS = "解锁“" + Bookmanerge.S.BookThemelistPre[pick] + "”";
                                Tbuy.GetComponent<Text>().text = "+" + int.Parse(Newlight.Money) * Beishu + "元\n" + JSS;
                                Bookmanerge.S.BookThemelistPre.RemoveAt(pick);
                            }
                            else
                            {
                                Tbuy.GetComponent<Text>().text = "+" + int.Parse(Newlight.Money) * Beishu + "元";
                            }
                        }
                        else
                        {
                            Tbuy.GetComponent<Text>().text = "+" + int.Parse(Newlight.Money) * Beishu + "元";
                        }


                        // Paid writing multiplies the money by Beishu, whereas the other jobs
                        // below multiply only the inspiration gain.
                        Main.Money += int.Parse(Newlight.Money) * Beishu;
                    }
                    else
                    {
                        // The cast truncates before the multiplier applies: Light 20 and a roll of
                        // 0.75 give 15, then 30 when Beishu is 2.
                        int Add = (int)(int.Parse(Newlight.Light) * Random.Range(0.5f, 1.2f)) * Beishu;
                        if (Beishu != 1 && Bookmanerge.S.BookThemelistPre.Count > 0)
                        {
                            int pick = Random.Range(0, Bookmanerge.S.BookThemelistPre.Count);
                            Bookmanerge.S.BookThemeList.Add(Bookmanerge.S.BookThemelistPre[pick]);
                            string JSS = "解锁“" + Bookmanerge.S.BookThemelistPre[pick] + "”";
                            Tbuy.GetComponent<Text>().text = "灵感+" + Add + "\n" + JSS;
                            Bookmanerge.S.BookThemelistPre.RemoveAt(pick);
                        }
                        else if(Beishu == 1 && Bookmanerge.S.BookThemelistPre.Count > 0)
                        {
                            int roll = Random.Range(1, 21);
                            if(roll == 1)
                            {
                                int pick = Random.Range(0, Bookmanerge.S.BookThemelistPre.Count);
                                Bookmanerge.S.BookThemeList.Add(Bookmanerge.S.BookThemelistPre[pick]);
                                string JSS = "解锁“" + Bookmanerge.S.BookThemelistPre[pick] + "”";
                                Tbuy.GetComponent<Text>().text = "灵感+" + Add + "\n" + JSS;
                                Bookmanerge.S.BookThemelistPre.RemoveAt(pick);
                            }
                            else
                            {
                                Tbuy.GetComponent<Text>().text = "灵感+" + Add;
                            }
                        }
                        else
                        {
                            Tbuy.GetComponent<Text>().text = "灵感+" + Add;
                        }
                        Role.Light += Add;
                        Main.Money += int.Parse(Newlight.Money);
                    }
                    Role.Enegy += int.Parse(Newlight.Power);
                }

                if (Newstudy != null)
                {
                    // The gain factor is random between 0.5 and 1.2, or a fixed 2 when boosted.
                    float a = Random.Range(0.5f, 1.2f);
                    if (Beishu != 1)
                    {
                        a = 2;
                    }
                    switch (Newstudy.Name)
                    {
                        case "速度练习":
                            Tbuy.GetComponent<Text>().text = "打字速度：+" + (int)(int.Parse(Newstudy.Speed) * a);
                            break;
                        case "环境描写":
                            Tbuy.GetComponent<Text>().text = "环境描写：+" + (int)(int.Parse(Newstudy.En) * a);
                            break;
                        case "角色塑造":
                            Tbuy.GetComponent<Text>().text = "角色塑造：+" + (int)(int.Parse(Newstudy.RO) * a);
                            break;
                        case "故事构架":
                            Tbuy.GetComponent<Text>().text = "故事框架：+" + (int)(int.Parse(Newstudy.St) * a);
                            break;
                        case "文笔学习":
                            Tbuy.GetComponent<Text>().text = "文笔水平：+" + (int)(int.Parse(Newstudy.Pe) * a);
                            break;
                        default:
                            break;
                    }
                    print(int.Parse(Newstudy.Money));
                    Main.Money += StudyCost;
                    print(Main.Money + "!!!!" + Main.S.MoneyIncres);
                    Role.Enegy += int.Parse(Newstudy.Power);
                    // Every stat rises by its own field of the study record times a, even though
                    // the result text names only the stat being studied.
                    Role.Speed += (int)(int.Parse(Newstudy.Speed) * a);
                    Role.Skill[0] += (int)(int.Parse(Newstudy.En) * a);
                    Role.Skill[1] += (int)(int.Parse(Newstudy.RO) * a);
                    Role.Skill[2] += (int)(int.Parse(Newstudy.St) * a);
                    Role.Skill[3] += (int)(int.Parse(Newstudy.Pe) * a);
                }
                Bconfirm.SetActive(true);
                if (Beishu != 1)
                {
                    Success.SetActive(true);
                }
                // The multiplier is reset so the next task starts unboosted.
                Beishu = 1;
                Newstudy = null;
            }
        }
    }

    public void Double()
    {
        if (Newstudy == null && Newlight == null)
        {
            Tongzhi.S.CreatTongzhi("请选择一个待办事项");
            return;
        }
        if (Newlight != null)
        {
            if (Main.Money + int.Parse(Newlight.Money) < 0 || Role.Enegy + int.Parse(Newlight.Power) <= 0)
            {
                Tongzhi.S.CreatTongzhi("金钱或体力不够");
                return;
            }

        }
        if (Newstudy != null)
        {
            if (Main.Money + StudyCost < 0 || Role.Enegy + int.Parse(Newstudy.Power) <= 0)
            {
                Tongzhi.S.CreatTongzhi("金钱或体力不够");
                return;
            }
        }
        // The reward type tells ADreward which payout the ad grants; a study overrides a job
        // because it is checked last.
        if (Newlight != null)
        {
            if (Newlight.Name == "撰稿")
            {
                ADreward.S.RewardType = "EarnMoney";
            }
            else
            {
                ADreward.S.RewardType = "LightUP";
            }
        }
        if (Newstudy != null)
        {
            ADreward.S.RewardType = "SkillUP";
        }
        ADreward.S.UserOptToWatchAd();
    }
}
