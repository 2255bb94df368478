/*
 * Drives the game's confirmation dialogs and whether game time runs. CreatEvent instantiates one
 * dialog, stores it and its two buttons in shared fields and pauses time. Each Creat or Ask method
 * then adds its own confirm handler, which must come after CreatEvent because that is where
 * Confirm is set. Only one dialog is tracked at a time, since every call overwrites Event_On,
 * Confirm and Close. While enabled, Update recomputes Main.TimeFlow on every frame, so assignments
 * elsewhere hold only until the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;
public class Event : MonoBehaviour {
    public GameObject Event_m;
    public GameObject Event_On;
    /// <summary>
    /// Set in Awake so other scripts can reach the instance.
    /// </summary>
    public static Event S;
    public bool ___________________;
    public Sprite[] Events;
    public Button Confirm;
    public Button Close;
    public GameObject Mainmenu;

    void Awake() {
        S = this;
    }

    // Update is called once per frame
    void Update() {
        if(Role.Name == null)
        {
            Main.TimeFlow = false;
        }
        else
        {
            // Time stops while a menu is open, this object has any child, Event2 has more than one
            // child, or Events or Tongzhis has any child. These objects must exist, or Find
            // returns null and the check throws.
            if (Menumanerge.Open_Menu || gameObject.GetComponent<Transform>().childCount > 0 || GameObject.Find("Event2").GetComponent<Transform>().childCount > 1 || GameObject.Find("Events").GetComponent<Transform>().childCount > 0 || GameObject.Find("Tongzhis").GetComponent<Transform>().childCount > 0)
            {
                Main.TimeFlow = false;
            }
            else
            {
                Main.TimeFlow = true;
            }
        }
        
    }
    public void CreatEvent(string tex,string button,bool pause)
    {
        Event_On = Instantiate(Event_m);
        // SetParent keeps the world position by default, so SetThePostion below resets the offsets
        // and scale.
        Event_On.GetComponent<RectTransform>().SetParent(GameObject.Find("EventManerge").transform);
        SetThePostion(Event_On, 0, 0, 0, 0);
        Confirm = Event_On.transform.Find("EventBack").Find("CloseAdd").GetComponent<Button>();
        Close = Event_On.transform.Find("EventBack").Find("Abondon").GetComponent<Button>();
        Main.TimeFlow = false;
        // Depth-first order puts the dialog root at index 0. The prefab must keep its message text
        // at index 2 and its button label at index 4.
        Transform[] ces = Event_On.GetComponentsInChildren<Transform>();
        ces[2].GetComponent<Text>().text = tex;
        ces[4].GetComponent<Text>().text = button;
        // ThinkTwice closes without resuming time; Think closes and also sets TimeFlow back to
        // true.
        if(pause)
        {
            Close.onClick.AddListener(ThinkTwice);
        }
        else
        {
            Close.onClick.AddListener(Think);
        }
        SetCengJi();
    }
    public void AskLose()
    {
        string tex = "很遗憾，您破产了。";
        string button = "广告补助";
        CreatEvent(tex, button,false);
        // Confirm offers an ad for funds. Close runs Think and then End, which reloads scene 0.
        Confirm.onClick.AddListener(BuzhuConfirm);
        Close.onClick.AddListener(End);
    }
    public void BuzhuConfirm()
    {
        // The reward type must be set before the ad is requested.
        ADreward.S.RewardType = "MoneyHelp";
        ADreward.S.UserOptToWatchAd();
    }        
    public void End()
    {
        CloseAsk();
        SceneManager.LoadScene(0);
    }
    public void CloseAsk()
    {
        Confirm.onClick.RemoveAllListeners();
        Close.onClick.RemoveAllListeners();
        Destroy(Event_On);
    }
    public void CreatDraft(bool pause)
    {
       
        string tex = "确定以这样的搭配创建小说吗？";
        string button = "确定";
        CreatEvent(tex, button,pause);
        Confirm.onClick.AddListener(CreatConfirm);
    }
    public void ThinkTwice()
    {
        Confirm.onClick.RemoveAllListeners();
        Close.onClick.RemoveAllListeners();
        Destroy(Event_On);
    }
    public void Think()
    {
        Confirm.onClick.RemoveAllListeners();
        Main.TimeFlow = true;
        Close.onClick.RemoveAllListeners();
        Destroy(Event_On);
    }
    public void SetCengJi()
    {
        transform.SetAsLastSibling();
    }
    /// <summary>
    /// Starts a new draft. It spends 50 Light, builds the book from the two chosen sprites, closes
    /// the creation window and menu, and puts the creating state into drafting at 0%.
    /// </summary>
    public void CreatConfirm()
    {
        Role.Light -= 50;
        Sprite b = GameObject.Find("BookTypeImage").GetComponent<Image>().sprite;
        Sprite c = GameObject.Find("BookTheme").GetComponent<Image>().sprite;
        TheCreating.S.CreatType(true);
        TheCreating.S.CreatNum();
        TheCreating.S.Creating(b, c);
        CloseCreat();
        CloseMenu();
        CreatBook.IsWriting = true;
        Destroy(Event_On);
        S.Confirm.onClick.RemoveAllListeners();
        // GameObject.Find can't see inactive objects, and these three are deactivated below, so
        // each one is looked up only while still unset.
        if (TheCreating.S.Rest == null)
        {
            TheCreating.S.Rest = GameObject.Find("Rest").gameObject;
        }
        if (TheCreating.S.Dragt == null)
        {
            TheCreating.S.Dragt = GameObject.Find("Dragt").gameObject;
        }
        if (TheCreating.S.UpLoad == null)
        {
            TheCreating.S.UpLoad = GameObject.Find("Upload").gameObject;
        }
        TheCreating.S.PPS = 0;
        TheCreating.S.UpLoad.SetActive(false);
        TheCreating.S.Rest.SetActive(false);
        TheCreating.Working = false;
        TheCreating.Drafting = true;
        TheCreating.S.Process = 30;
        TheCreating.S.ProsessShow.SetActive(true);
        TheCreating.S.prosessLetter.GetComponent<Text>().text = 0 + "%";

        TheUpdatingBook.S.UserGoal = 0;
        MessageText.S.CreatMessage("你正在创作新的书稿");
        Guide.S.GuideCharge(3);
    }
    public void CloseCreat()
    {
        Destroy(GameObject.Find("CreatNew(Clone)").gameObject);
    }
    public void CloseMenu()
    {
        Menumanerge.S.OpenMenu();
    }
    public void TheCreatingUI(bool pause)
    {
        string tex = "你已经有一本正在创建的小说了";
        string button = "弃坑";
        CreatEvent(tex, button, pause);
        Confirm.onClick.AddListener(Abondon);
    }
    /// <summary>
    /// Swaps the first dialog for a second confirmation. The pending Destroy applies to the old
    /// dialog, since it is called before Event_On is reassigned.
    /// </summary>
    public void Abondon()
    {
        Destroy(Event_On);
        S.Confirm.onClick.RemoveAllListeners();
        string tex = "确定要放弃吗？";
        string button = "确定";
        CreatEvent(tex, button, true);
        Confirm.onClick.AddListener(AbondonConifrm);
    }
    public void AbondonConifrm()
    {
      
        print("弃坑");
        S.Confirm.onClick.RemoveAllListeners();
        CreatBook.IsWriting = false;
        TheCreating.Drafting = false;
        TheCreating.Working = false;
        TheCreating.S.CreatType(false);
        // A sleeping role stays asleep; any other mode becomes Rest.
        if(Role.S.NowMod.type != RoleType.Sleep)
        {
            Role.S.NowMod = Main.S.Getmod(RoleType.Rest);
        }
        // Time resumes only if no menu is open.
        if (!Menumanerge.Open_Menu)
        {
            
            Main.TimeFlow = true;
        }
        Destroy(Event_On);
    }
    public void FinshBook()
    {
        // An End other than -1 means FinshConfirm has already scheduled a finish, so only a notice
        // is shown.
        if (TheUpdatingBook.S.UpdatingBook.End != -1)
        {
            Tongzhi.S.CreatTongzhi("已经进入完结流程");
        }
        else
        {
            string tex = "确定要完结吗？";
            string button = "确定";
            CreatEvent(tex, button, false);
            Confirm.onClick.AddListener(FinshConfirm);
        }
       
    }
    public void FinshConfirm()
    {
        Destroy(Event_On);
        S.Confirm.onClick.RemoveAllListeners();
        // When NowZiShu is -1 the book ends at the next chapter, otherwise one chapter later: at
        // chapter 40 that is 41 or 42.
        if (TheUpdatingBook.S.UpdatingBook.NowZiShu == -1)
        {
            TheUpdatingBook.S.UpdatingBook.End = TheUpdatingBook.S.UpdatingBook.Chapter + 1;
        }
        else
        {
            TheUpdatingBook.S.UpdatingBook.End = TheUpdatingBook.S.UpdatingBook.Chapter + 2;
        }
             
        MessageText.S.CreatMessage("《" + TheUpdatingBook.S.UpdatingBook.Name + "》即将在第" + TheUpdatingBook.S.UpdatingBook.End + "章完结。");
        // Pending letters are cleared once the ending is set.
        LetterManerge.S.Letter_num = 0;
        LetterManerge.S.Lelist.Clear();
        LetterManerge.S.LetterList.Clear();
        // Any exception from adding the fan comment is ignored.
        try
        {
            FansComment.s.AddCom("听说作者要完结这本书了？");
        }
        catch
        {

        }
       
    }
    /// <summary>
    /// Insets the RectTransform from its anchors by the given margins, with the max corner negated.
    /// It also resets scale to 1 and zeroes the z position; with all margins at zero it fills its
    /// anchors.
    /// </summary>
    public void SetThePostion(GameObject a, int top, int buttom, int left, int right)
    {
        a.GetComponent<RectTransform>().offsetMin = new Vector2(left, buttom);
        a.GetComponent<RectTransform>().offsetMax = new Vector2(-right, -top);
        a.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        a.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(a.GetComponent<RectTransform>().anchoredPosition3D.x, a.GetComponent<RectTransform>().anchoredPosition3D.y, 0);
    }
    public void Upload()
    {
        string tex = "确定将书本上传了";
        string button = "确定";
        CreatEvent(tex, button, true);
        Confirm.onClick.AddListener(UploadConfirm);
    }
    public void UploadConfirm()
    {
        BookNet.S.CloseNet();
        // Closes the dialog without resuming time.
        ThinkTwice();

    }
    /// <summary>
    /// Values of 10000 and up are shown in units of 万: 30000 gives "3万" and 12345 gives "1.2万".
    /// Smaller values, including negatives, print as they are.
    /// </summary>
    public string NumShow(int num)
    {
        double value = num;
        if (value >= 10000)
        {
            if (value % 10000 == 0)
            {
                return (value / 10000).ToString() + "万";
            }
            else
            {
                return (value / 10000).ToString("#0.0") + "万";
            }
        }
        else
        {
            return (value).ToString();
        }
    }
    /// <summary>
    /// Opens the standard dialog with its confirm button wired to BuyHouseconfirm; BuyJiajuAsk
    /// below does the same with BuyJiajuConfirm.
    /// </summary>
    public void BuyHouseAsk(string t,string b,bool pause)
    {
        CreatEvent(t, b, pause);
        Confirm.onClick.AddListener(BuyWinOpen.S.BuyHouseconfirm);
    }
    public void BuyJiajuAsk(string t, string b, bool pause)
    {
        CreatEvent(t, b, pause);
        Confirm.onClick.AddListener(BuyWinOpen.S.BuyJiajuConfirm);
    }
}
