// Scene 0 and its prefabs, as Unity's scene and prefab files would give them: the objects that the
// scripts find, the inspector values a designer sets, and each button wired to its handler.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the whole of scene 0 in code. It resets the engine, then creates the root objects, a
/// hidden Prefabs holder for window templates, the canvas UI shown from the start, and the
/// GameManager object that carries most scripts. Each section adds a script component, fills its
/// inspector fields with objects made here, and wires buttons to that script's methods, so a
/// template has to exist before the field that holds it is set. Templates stay inactive under the
/// holder until a script instantiates them elsewhere. Engine.Wake is the last call, made after
/// every field and listener below is set.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Holder for templates. Build creates it anew each time, and it must exist before the first
    /// Prefab call, since Prefab parents each template to it.
    /// </summary>
    static GameObject prefabs;

    static GameObject Go(string name, GameObject parent)
    {
        var g = new GameObject(name);
        // With a null parent the object stays at the scene root, as the camera, Canvas,
        // GameManager and Prefabs holder do; the check uses Unity's bool conversion of GameObject.
        if (parent) g.transform.SetParent(parent.transform);
        return g;
    }

    /// <summary>
    /// Creates a fresh object carrying one component and returns the component, so callers reach
    /// the object through its gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component => Go(name, parent).AddComponent<T>();

    static Text Txt(string name, GameObject parent, string text = "")
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>
    /// Each button gets an Image and a child named Text that holds its label. Player.Show prints a
    /// button's active Text children as its label, and Player.Find can locate the button by that
    /// label text. Listeners are added in the order given, so a click runs them in that order.
    /// </summary>
    static Button Btn(string name, GameObject parent, string label, params UnityAction[] calls)
    {
        var b = Add<Button>(name, parent);
        b.gameObject.AddComponent<Image>();
        Txt("Text", b.gameObject, label);
        foreach (var c in calls) b.onClick.AddListener(c);
        return b;
    }

    /// <summary>A prefab: kept under the inactive holder; a Close on its root for its close button.</summary>
    static GameObject Prefab(string name, bool closable = false)
    {
        // Sitting under the inactive holder keeps the template out of Player's active object
        // walks; with closable set, the root gets the Close component that CloseBtn needs.
        var g = Go(name, prefabs);
        if (closable) g.AddComponent<Close>();
        return g;
    }

    /// <summary>
    /// The window must come from Prefab with closable true; otherwise GetComponent returns null and
    /// reading CloseIt throws.
    /// </summary>
    static void CloseBtn(string name, GameObject window) => Btn(name, window, "关闭", window.GetComponent<Close>().CloseIt);

    /// <summary>
    /// Adds a child Text named Text and returns the template itself, so the result can go straight
    /// into a script field, as with WriteEff and the letter and shop items.
    /// </summary>
    static GameObject Label(GameObject prefab, string text)
    {
        Txt("Text", prefab, text);
        return prefab;
    }

    public static void Build()
    {
        // Player points the engine's scene builder at this method for any index, so every rebuild
        // starts from Engine.Reset before anything is created.
        Engine.Reset();
        Engine.Loading = true;
        Add<AudioSource>("Main Camera", null);
        var canvas = Go("Canvas", null);
        var gm = Go("GameManager", null);
        prefabs = Go("Prefabs", null);
        // Deactivating the holder keeps every template below it inactive, so Player.Find and
        // Player.Show, which only walk active objects, skip them.
        prefabs.SetActive(false);

        // 通知与对话框
        var eventM = Prefab("Event_m");
        var back = Go("EventBack", eventM);
        Txt("EventText", back);
        // The confirm button starts with an empty label; it and the cancel button go to the Event
        // script below as Confirm and Close.
        var confirm = Btn("CloseAdd", back, "");
        var cancel = Btn("Abondon", back, "取消");
        var tongzhi = Prefab("TongzhiPre");
        var tong = tongzhi.AddComponent<Tong>();
        tong.tongs = Txt("TongText", tongzhi).gameObject;
        Btn("TongNext", tongzhi, "继续", tong.Clseo);

        // HUD
        var hud = Go("HUD", canvas);
        Txt("TimeShow", hud);
        Txt("DayShow", hud);
        var work = Btn("WorkTypeBtn", hud, "");
        // Child 0 is the Text made by Btn; renaming it makes the label reachable by the name
        // WorkType, while the button itself is WorkTypeBtn.
        work.transform.GetChild(0).gameObject.name = "WorkType";
        Txt("Money", hud);
        var getMoney = Go("GetMoney", hud);
        Txt("getMoney", getMoney);
        var pinjiang = Go("Pinjiang", hud);
        Txt("Jiangcount", pinjiang);
        foreach (var n in new[] { "Speed", "Envir", "Rolecri", "Story", "Pen", "LightText", "Fansnumber", "power" }) Txt(n, hud);
        // Think1 to Think3 in order, matching the three strings ThinkandCom gets further down.
        var thinks = new[] { Txt("Think1", hud).gameObject, Txt("Think2", hud).gameObject, Txt("Think3", hud).gameObject };
        var hotImage = Add<Image>("HotImage", hud).gameObject;
        var hot = Txt("Hottttext", hotImage);

        Go("HouseLive", canvas);
        Add<Image>("night", canvas);
        var role = Go("Role", canvas);
        role.AddComponent<AudioSource>();
        var roleS = role.AddComponent<Role>();

        // 草稿面板
        var creating = Go("TheCreating", canvas);
        creating.AddComponent<Image>();
        var theCreating = creating.AddComponent<TheCreating>();
        // The panel itself is clickable and calls CreatingInfo; the three buttons inside it all
        // call Draft.
        creating.AddComponent<Button>().onClick.AddListener(theCreating.CreatingInfo);
        Add<Image>("CreatingType", creating);
        Add<Image>("CreatingTheme", creating);
        Txt("TT", creating);
        for (int i = 0; i < 4; i++) Txt("Num" + i, creating);
        Txt("Jindu", Go("RT", creating));
        Btn("Dragt", creating, "写稿", theCreating.Draft);
        Btn("Rest", creating, "暂停", theCreating.Draft);
        Btn("Upload", creating, "上传", theCreating.Draft);

        var messageBox = Go("MessageBox", canvas);
        messageBox.AddComponent<Image>();
        var messageText = messageBox.AddComponent<MessageText>();
        // The message text is a template under the holder, not a child of the message box.
        messageText.Message_text = Add<Text>("Message_text", prefabs).gameObject;
        var writeEff = Go("WriteEff", canvas).AddComponent<WriteEff>();
        writeEff.LightEff = Label(Prefab("LightEff"), "灵感+1");
        writeEff.KengEff = Label(Prefab("KengEff"), "挖了一个坑");

        Go("Menupos", canvas);
        var menuControl = Btn("MenuControl", canvas, "菜单");
        var event2 = Go("Event2", canvas);
        Go("Event2Back", event2).AddComponent<Image>();
        var eventMake = Go("EventMake", canvas).AddComponent<EventMake>();
        Go("Events", eventMake.gameObject);
        Go("Tongzhis", eventMake.gameObject);
        // The Event script sits on its own canvas object and receives the notification template
        // and its two buttons made at the top of this method.
        var eventS = Go("EventManerge", canvas).AddComponent<Event>();
        eventS.Event_m = eventM;
        eventS.Confirm = confirm;
        eventS.Close = cancel;

        // 标题菜单
        var mainMenu = Go("MainMenu", canvas);
        Txt("Title", mainMenu, "网文作家");
        var startNew = gm.AddComponent<StartNew>();
        var setting = gm.AddComponent<Setting>();
        Btn("StartBtn", mainMenu, "开始", startNew.CheckSaves);
        Btn("SettingBtn", mainMenu, "设置", setting.OpenSetting);
        // The score component is added to the button after Btn made it, so its Creat listener is
        // attached separately.
        var highest = Btn("HighScore", mainMenu, "最高分").gameObject.AddComponent<HighestScoer>();
        highest.GetComponent<Button>().onClick.AddListener(highest.Creat);
        highest.List = Prefab("List", true);
        Txt("Text", highest.List, "最高分：\n");
        CloseBtn("ListClose", highest.List);

        // 管理脚本
        var main = gm.AddComponent<Main>();
        // One entry per role activity: rest +2, sleep +6, working and writing -4 each.
        main.roleMods = new[]
        {
            new RoleMod { type = RoleType.Rest, enegy = 2 },
            new RoleMod { type = RoleType.Working, enegy = -4 },
            new RoleMod { type = RoleType.Write, enegy = -4 },
            new RoleMod { type = RoleType.Sleep, enegy = 6 },
        };
        work.onClick.AddListener(main.ChangeWorkType);
        var fitness = gm.AddComponent<Fitness>();
        fitness.HotImage = hotImage;
        fitness.Hottttext = hot;
        gm.AddComponent<Bookmanerge>();
        gm.AddComponent<Book>();
        gm.AddComponent<Guide>();
        gm.AddComponent<Rank>();
        gm.AddComponent<SavesManage>();
        gm.AddComponent<HouseManage>().Houses = Houses();
        gm.AddComponent<LevelUp>();
        gm.AddComponent<TheUpdatingBook>();
        gm.AddComponent<ADBanner>().AdUnitId = "banner";
        gm.AddComponent<ADreward>().AdUnitId = "rewarded";
        gm.AddComponent<ADscreen>().AdUnitId = "interstitial";
        // The clip order follows the indices AuditionManage.Play receives; each clip is one sample
        // long, one channel, at 44100 Hz.
        gm.AddComponent<AuditionManage>().Clips = new[]
        {
            AudioClip.Create("menu", 1, 1, 44100, false), AudioClip.Create("click", 1, 1, 44100, false), AudioClip.Create("notice", 1, 1, 44100, false)
        };
        var think = gm.AddComponent<ThinkandCom>();
        think.Speed = 10;
        // Three empty strings, one per Think object.
        think.Tstring = new List<string> { "", "", "" };
        think.Ttexts = thinks;

        var menumanerge = gm.AddComponent<Menumanerge>();
        menumanerge.Speed = 20;
        menuControl.onClick.AddListener(menumanerge.OpenMenu);

        startNew.RoleCreat = Prefab("RoleCreat");
        Txt("Pname", startNew.RoleCreat);
        // The sex buttons pass 1 or 2 to Role.ChoseSex.
        Btn("Male", startNew.RoleCreat, "男", () => roleS.ChoseSex(1));
        Btn("Female", startNew.RoleCreat, "女", () => roleS.ChoseSex(2));
        Btn("RoleOK", startNew.RoleCreat, "确定", roleS.CreatRole);
        startNew.AskPre = Prefab("AskPre", true);
        Txt("Exit", startNew.AskPre);
        Btn("Continue", startNew.AskPre, "继续游戏", startNew.LoadSaves);
        // A NewRole click first closes the question window and then starts a new author, because
        // listeners run in the order added.
        Btn("NewRole", startNew.AskPre, "新作者", startNew.AskPre.GetComponent<Close>().CloseIt, startNew.CreatNew);

        // The settings template has two sliders starting at 1, a button that calls Event.End, and
        // a close button.
        setting.Set = Prefab("Set", true);
        var setImage = Go("Image", setting.Set);
        Add<Slider>("BgmCon", setImage).value = 1;
        Add<Slider>("FBXcon", setImage).value = 1;
        Btn("BackMain", setImage, "回到标题", eventS.End);
        CloseBtn("SetClose", setting.Set);

        // 创作
        var creatBook = gm.AddComponent<CreatBook>();
        // The chained assignment stores the template in CreatBook and keeps a local for the
        // children added below.
        var creatNew = creatBook.CreatNew = Prefab("CreatNew");
        var bic = creatNew.AddComponent<BookImageCreat>();
        Add<Image>("BookTypeImage", creatNew);
        Add<Image>("BookTheme", creatNew);
        // BookImageCreat.Start looks up these two groups by the names Types and Themes and fills
        // them with toggle copies.
        Add<ToggleGroup>("Types", creatNew);
        Add<ToggleGroup>("Themes", creatNew);
        Btn("CreatOK", creatNew, "确定", () => eventS.CreatDraft(true));
        Btn("CreatClose", creatNew, "关闭", eventS.CloseCreat);
        // The theme toggle template has no label of its own; BookImageCreat gives each copy a
        // Themename text instead.
        bic.ThemeToggle = Prefab("ThemeToggle");
        bic.ThemeToggle.AddComponent<Toggle>();
        bic.ThemeToggle.AddComponent<ListenToggle>();
        bic.Themename = Add<Text>("Themename", prefabs).gameObject;
        bic.TypeToggle = Prefab("TypeToggle");
        bic.TypeToggle.AddComponent<Toggle>();
        // BookImageCreat finds this child by the name Label to write the type name.
        Txt("Label", bic.TypeToggle);

        // 发布与连载
        var netMessage = gm.AddComponent<NetMessage>();
        var bookNet = gm.AddComponent<BookNet>();
        bookNet.NetWin = Prefab("NetWin", true);
        // Adds the netMessage child with five texts, which BookNet.Creat collects for NetMessage.
        NetTexts(bookNet.NetWin);
        Btn("NetNext", bookNet.NetWin, "下一个", netMessage.Next);
        Btn("NetLast", bookNet.NetWin, "上一个", netMessage.Last);
        // BookNet.CloseNet reads the new book's name from this Text in the open window.
        Txt("BookNameIn", bookNet.NetWin);
        Btn("UploadOK", bookNet.NetWin, "发布", eventS.Upload);
        CloseBtn("NetClose", bookNet.NetWin);
        netMessage.Nets = Prefab("Nets", true);
        // The site list window reuses the same five texts as the publishing window.
        NetTexts(netMessage.Nets);
        Btn("Next", netMessage.Nets, "下一个", netMessage.Next);
        Btn("Last", netMessage.Nets, "上一个", netMessage.Last);
        CloseBtn("NetsClose", netMessage.Nets);

        var shouru = gm.AddComponent<ShouruList>();
        // Six slots, as many as the income rows built below.
        shouru.Slist = new GameObject[6];
        shouru.Shouru = Prefab("Shouru", true);
        Txt("S_Name", shouru.Shouru);
        string[] rows = { "S_U", "S_F", "S_K", "S_T", "S_M", "S_Total" };
        string[] rowNames = { "稿费", "分成", "出版", "电视剧", "电影", "总计" };
        // The inner call makes the row with its caption, e.g. S_U with the first caption; the
        // outer call adds an empty child Text named t under that row.
        for (int i = 0; i < 6; i++) Txt("t", Txt(rows[i], shouru.Shouru, rowNames[i]).gameObject);
        CloseBtn("ShouruClose", shouru.Shouru);

        // TheUpdatingBook was already added to GameManager above, so it is fetched here rather
        // than added again.
        var updating = gm.GetComponent<TheUpdatingBook>();
        var uploadingShow = gm.AddComponent<UploadingShow>();
        var up = uploadingShow.TheUploading = Prefab("TheUploading");
        foreach (var n in new[] { "BookName", "Process", "BookRank", "BookScore", "BookUsers", "Hot" }) Txt(n, up);
        // Each of these three is an Image holding a child Text named Text.
        foreach (var n in new[] { "Keng", "Piaof", "Sales" }) Txt("Text", Add<Image>(n, up).gameObject);
        // Alpha 0 makes both status images fully transparent at first.
        Add<Image>("Zhuangtai", up).color = new Color(1, 1, 1, 0);
        Add<Image>("Zhuangtai2", up).color = new Color(1, 1, 1, 0);
        // The update button's label child is renamed Upload1, as the WorkType label was.
        Btn("Update", up, "更新", updating.Button_UpDate).transform.GetChild(0).gameObject.name = "Upload1";
        Btn("Finsh", up, "完结", eventS.FinshBook);
        Btn("Income", up, "收入", shouru.CreatList);
        // 读者评论随连载面板出现，完结时与它一起销毁
        var fans = up.AddComponent<FansComment>();
        // Five empty strings and five texts, Comment1 to Comment5.
        fans.Tstring = new List<string> { "", "", "", "", "" };
        fans.Ttexts = new GameObject[5];
        for (int i = 0; i < 5; i++) fans.Ttexts[i] = Txt("Comment" + (i + 1), up).gameObject;
        uploadingShow.Tian = Label(Prefab("TianEff"), "填了一个坑");

        var lightSlider = event2.AddComponent<LightSlider>();
        var lightCost = lightSlider.LightCost = Prefab("LightCost", true);
        Txt("LightCostNum", lightCost);
        Add<Slider>("Slider", lightCost);
        var lcImage = Go("Image", lightCost);
        foreach (var n in new[] { "Bname", "Chapters", "Goal", "Lcom" }) Txt(n, lcImage);
        // Confirming runs ChnageLight, then CreatConfirm, then closes the window.
        Btn("LightOK", lightCost, "确定", updating.ChnageLight, updating.CreatConfirm, lightCost.GetComponent<Close>().CloseIt);
        CloseBtn("LightCancel", lightCost);

        // 信件、合同与事件
        var letters = gm.AddComponent<LetterManerge>();
        letters.Mailbox = Prefab("Mailbox", true);
        Go("List", letters.Mailbox);
        CloseBtn("MailClose", letters.Mailbox);
        // The letter item is an inactive template with one Text, and a Button is added to it
        // afterwards.
        letters.LetterItem = Label(Prefab("LetterItem"), "");
        letters.LetterItem.AddComponent<Button>();
        var hetong = event2.AddComponent<Hetong>();
        hetong.hetong = Prefab("hetong", true);
        Add<Image>("PenSign", hetong.hetong);
        foreach (var n in new[] { "hetong", "Text1", "Text2", "Text3" }) Txt(n, hetong.hetong);
        Btn("SignBtn", hetong.hetong, "签字", letters.Qianzi);
        CloseBtn("HetongClose", hetong.hetong);
        eventMake.TongzhiPre = tongzhi;
        // Five flags, one per event template that Events returns.
        eventMake.Bevent = new bool[5];
        eventMake.Events = Events();

        // 外出、学习与商店
        var las = gm.AddComponent<LightandStudy>();
        las.LAS = Prefab("LAS", true);
        var group = Add<ToggleGroup>("jm", las.LAS);
        // Five toggles Study1 to Study5, tagged study and sharing the jm group, so at most one is
        // on.
        for (int i = 1; i <= 5; i++)
        {
            var study = Add<Toggle>("Study" + i, las.LAS);
            study.gameObject.tag = "study";
            study.group = group;
            Txt("Label", study.gameObject);
        }
        var jsMessage = Go("Jsmessage", las.LAS);
        for (int i = 1; i <= 3; i++) Txt("Js" + i, jsMessage);
        Btn("LASStart", las.LAS, "开始", las.CreatWorking);
        Btn("LASAd", las.LAS, "看广告双倍", las.Double);
        CloseBtn("LASClose", las.LAS);
        las.Jlab = Prefab("Jlab");
        las.Jlab.AddComponent<Toggle>();
        Txt("Label", las.Jlab);
        las.Working = Prefab("Working", true);
        Add<Image>("Jindutiao", las.Working);
        Go("Anim", las.Working);
        Txt("WorkingAdd", las.Working);
        CloseBtn("Confirm", las.Working);
        Txt("Text", Add<Image>("Success", las.Working).gameObject, "双倍成功！");
        // Eleven image templates, Work0 to Work10, kept directly under the holder.
        las.Workings = new GameObject[11];
        for (int i = 0; i < 11; i++) las.Workings[i] = Add<Image>("Work" + i, prefabs).gameObject;
        var move = gm.AddComponent<Move>();
        move.Mo = Prefab("Motive");
        Btn("GoLAS", move.Mo, "工作与学习", las.CreatLAS);
        Btn("MoClose", move.Mo, "回家", move.CloseMove);

        var buy = gm.AddComponent<BuyWinOpen>();
        buy.BuyWin = Prefab("BuyWin", true);
        Go("List", buy.BuyWin);
        CloseBtn("BuyClose", buy.BuyWin);
        buy.Item = Label(Prefab("Item"), "");
        buy.Item.AddComponent<Button>();

        // 资料窗口
        var finsh = gm.AddComponent<FinshBook>();
        finsh.Finshed = Prefab("Finshed", true);
        var booklist = Go("Booklist", finsh.Finshed);
        // F1 to F14: F10 and F11 are images, F12 and F13 are texts with fixed captions, and the
        // rest are empty texts.
        for (int i = 1; i <= 14; i++)
        {
            if (i == 10 || i == 11) Add<Image>("F" + i, booklist);
            else Txt("F" + i, booklist, i == 12 ? "签约作品" : i == 13 ? "上架作品" : "");
        }
        Btn("BookLast", finsh.Finshed, "上一本", finsh.LastShow);
        Btn("BookNext", finsh.Finshed, "下一本", finsh.NextShow);
        CloseBtn("FinshedClose", finsh.Finshed);
        var roleMessage = gm.AddComponent<RoleMessage>();
        roleMessage.Role_message = Prefab("Role_message", true);
        Txt("RoleText", Go("role1", roleMessage.Role_message));
        var role2 = Go("role2", roleMessage.Role_message);
        // Twenty-two empty texts, R1 to R22.
        for (int i = 1; i <= 22; i++) Txt("R" + i, role2);
        CloseBtn("RoleClose", roleMessage.Role_message);

        // 菜单
        var menu = menumanerge.Menu = Prefab("Menu");
        Btn("CreatBtn", menu, "创作", creatBook.Creat);
        Btn("OutBtn", menu, "外出", move.CreatMo);
        Btn("ShopBtn", menu, "商店", buy.Open);
        // MailBtn gets a second Text, LetterNum, starting at "0", so Show prints both active texts
        // after the button's name.
        Txt("LetterNum", Btn("MailBtn", menu, "信箱", letters.OpenBox).gameObject, "0");
        var info = Btn("InfoBtn", menu, "资料").gameObject.AddComponent<MenuMessage>();
        info.GetComponent<Button>().onClick.AddListener(info.MakeShow);
        Btn("SetBtn", menu, "设置", setting.OpenSetting);
        // The info submenu template goes to the MenuMessage component on the info button.
        info.Sonmenus = Prefab("InfoMenu", true);
        Btn("ProfileBtn", info.Sonmenus, "作者资料", roleMessage.CreatWin);
        Btn("BooksBtn", info.Sonmenus, "完成的作品", finsh.Creat);
        Btn("NetsBtn", info.Sonmenus, "网站介绍", netMessage.Creat);
        CloseBtn("InfoClose", info.Sonmenus);

        // Called last, once every field and listener above is set.
        Engine.Wake();
    }

    static void NetTexts(GameObject window)
    {
        // Shared by the publishing window and the site list window, which both get the same
        // netMessage child.
        var net = Go("netMessage", window);
        foreach (var n in new[] { "NetName", "NetDes", "NetWords", "NetPay", "NetUsers" }) Txt(n, net);
    }

    static GameObject[] Houses()
    {
        // Five houses; entry i becomes the template House(i+1), captioned with the name at that
        // index.
        string[] names = { "地下室", "出租屋", "单身公寓", "两居室", "别墅" };
        var houses = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            houses[i] = Prefab("House" + (i + 1));
            houses[i].AddComponent<Image>();
            Txt("HouseName", houses[i], names[i]);
        }
        return houses;
    }

    /// <summary>EventMake.Events: 0 score reveal, 1 print sales, 2 five-year summary, 3 film, 4 award.</summary>
    static GameObject[] Events()
    {
        // The templates are returned in this order, which is the index order EventMake.Events
        // uses.
        var scoer = Prefab("E_Scoer");
        var es = scoer.AddComponent<E_Scoer>();
        Txt("ET", scoer);
        Txt("ST", Go("S", scoer));
        Btn("ScoerNext", scoer, "继续", es.CloseIt);

        var sale = Prefab("E_Sale", true);
        var esale = sale.AddComponent<E_Sale>();
        // Ninety-one images, Fig1 to Fig91.
        for (int i = 1; i <= 91; i++) Add<Image>("Fig" + i, sale);
        esale.Shu = Txt("Shu", sale).gameObject;
        esale.Smen = new[] { Add<Image>("Smen1", sale).gameObject, Add<Image>("Smen2", sale).gameObject };
        // Accepting runs Tongzhi before the window's own Close.
        Btn("SaleOK", sale, "收下", esale.Tongzhi, sale.GetComponent<Close>().CloseIt);

        var tv = Prefab("E_Tv");
        var etv = tv.AddComponent<E_Tv>();
        for (int i = 1; i <= 9; i++) Txt("M" + i, tv);
        Btn("TvClose", tv, "关闭", etv.Close);

        var movie = Prefab("E_Movie");
        var em = movie.AddComponent<E_Movie>();
        em.P = Txt("P", movie).gameObject;
        Btn("MovieClose", movie, "关闭", em.Close);

        var jiang = Prefab("E_Jiang");
        var ej = jiang.AddComponent<E_Jiang>();
        ej.Jname = Txt("Jname", jiang).gameObject;
        ej.Jci = Txt("Jci", jiang).gameObject;
        ej.Bname = Txt("Bname", jiang).gameObject;
        ej.Talk = Go("Talk", jiang);
        ej.Ttext = Txt("Ttext", ej.Talk);
        Btn("JiangNext", jiang, "继续", ej.Close);
        return new[] { scoer, sale, tv, movie, jiang };
    }
}
