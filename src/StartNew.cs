/*
 * Handles the title-menu save. Six JSON files under persistentDataPath hold the role, draft,
 * house, themes, current upload and finished books. CheckSaves opens the new-role panel when the
 * person file is missing; otherwise it asks whether to continue and names the saved author.
 * LoadSaves writes each file back into the game's singletons in a fixed order, so the letter list
 * and the current upload exist before the letters are rebuilt. It then restarts the ads, sets the
 * clock to 8:00, redraws the date and house and destroys the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System.IO;

public class StartNew:MonoBehaviour
{
    static public StartNew S;
    public GameObject AskPre;
    public GameObject RoleCreat;
    //存档的文件
    private string[] files = new string[6];
    private void Awake()
    {
        S = this;
        files[0] = Application.persistentDataPath+"/JsonPerson.json";
        files[1] = Application.persistentDataPath+"/DraftFile.json";
        files[2] = Application.persistentDataPath+"/HouseFile.json";
        files[3] = Application.persistentDataPath+"/ThemeFile.json";
        files[4] = Application.persistentDataPath+"/UpdateFile.json";
        files[5] = Application.persistentDataPath+ "/FinshLits.json";
    }
    // 检查是否已经存档了。
    public void CheckSaves(){
        if(!File.Exists(files[0])){
            CreatNew();
        }
        else{
            JsonData people = JsonMapper.ToObject(File.ReadAllText(files[0]));
            Ask(people["Name"]);
        }
    }
    // 打开新建角色界面
    public void CreatNew()
    {
        GameObject roleN = Instantiate(RoleCreat);
        roleN.GetComponent<RectTransform>().SetParent(GameObject.Find("MainMenu").transform);
        Event.S.SetThePostion(roleN,0,0,0,0);
    }
    // 覆盖存档
    public void DeleteFile()
    {
        for(int i = 0; i < files.Length;i++){
            // File.Delete does not throw when a file is absent, so a partial save is cleared as
            // well.
            File.Delete(files[i]);
        }
    }
    public void Ask(JsonData name)
    {
        GameObject asking = Instantiate(AskPre);
        asking.GetComponent<RectTransform>().SetParent(GameObject.Find("MainMenu").transform);
        Event.S.SetThePostion(asking,0,0,0,0);
        // The author name comes from the Name field of the person file.
        GameObject.Find("Exit").GetComponent<Text>().text = "已有作者："+ name.ToString();
    }
    /// 读取存档
    public void LoadSaves(){
        // 清除底部的信息框
        GameObject x = GameObject.Find("Events").gameObject;
        if(x.GetComponent<Transform>().childCount > 0)
        {
            // Destroy takes effect after the frame, so childCount stays fixed during the loop and
            // every child is removed.
            for(int i = 0; i < x.GetComponent<Transform>().childCount;i++){
                Destroy(x.GetComponent<Transform>().GetChild(i).gameObject);
            }
        }

        // Without the person file nothing is loaded, and a notice is shown instead.
        if(File.Exists(files[0]))
        {
          JsonData people = JsonMapper.ToObject(File.ReadAllText(files[0]));
          // 保存文件内容对应输入
          Role.Name = people["Name"].ToString();
          Role.S.Age = (int)people["Age"];
          Role.Light = (int)people["Light"];
          Role.Fans = (int)people["Fans"];
          Role.Sex = (int)people["Sex"];

          Main.Money = (int)people["Money"];
          // Setting the shown balance equal to the loaded one keeps Main's balance popup from
          // firing after loading.
          Main.S.MoneyIncres = Main.Money ;
          Main.Day = (int)people["Day"];
          Main.Moon = (int)people["Moon"];
          Role.Enegy = (int)people["Enegy"];
          Fitness.S.Hots[0] = people["HotType"].ToString();
          Fitness.S.Hots[1] = people["HotTheme"].ToString();
          Role.S.HighestDingyue = (int)people["Higest"];
          LightandStudy.S.Level = (int)people["Level"];

          // The saved arrays must hold at least 3 entries for Days and Moons, as many entries as
          // Guides has for the guide flags, and 4 for Skills.
          for(int i = 0; i < 3; i++)
          {
              EventMake.S.Days[i] = (int) people["Days"][i];
              EventMake.S.Moon[i] = (int) people["Moons"][i];
          }
          for(int i = 0; i < Guide.S.Guides.Length;i++) // 加载新手引导
          {
              Guide.S.Guides[i] = (int) people["Guides"][i];
          }
          for(int i=  0;i < 4; i++)
          {
              Role.Skill[i] = (int)people["Skills"][i];
          }
          
          Role.Speed= (int)people["Speed"];
        }
        else{
            Tongzhi.S.CreatTongzhi("没有存档");
            return ;
        }
        // House信息
        JsonData houser = JsonMapper.ToObject(File.ReadAllText(files[2]));
        HouseManage.S.HouseLevel = (int)houser["HouseLevel"];
        HouseManage.S.DeskLevel = (int)houser["DeskLevel"];
        HouseManage.S.BedLevel = (int)houser["BedLevel"];
        HouseManage.S.BookCase = (int)houser["BookcaseLevel"];
        HouseManage.S.AirControl = (int)houser["AircontrolLevel"];
        HouseManage.S.TVlevel = (int)houser["TVLevel"];
        LevelUp.S.HouseJindu = (int)houser["HouseJindu"];
        LevelUp.S.JiajuJindu = (int)houser["JiajuJindu"];
        // 信件接受情况.
        foreach(var d in houser["LetterList"])
        {
            LetterManerge.S.Lelist.Add(d.ToString());
        }
        // 家具更新情况.
        for(int i = 0; i < houser["Up"].Count;i++)
        {
            print("家具列表");
            LevelUp.S.JiajuUPlist.Add((houser["Up"][i]).ToString());
        }
        // Flags are stored as strings: T means true, and any other value means false.
        if(houser["JL"].ToString() == "T")
        {
            LevelUp.S.JiajuUp = true;
        }else
        {
            LevelUp.S.JiajuUp = false;
        }
        if(houser["HL"].ToString() == "T")
        {
            LevelUp.S.HouseLevel = true;
        }else{
            LevelUp.S.HouseLevel = false;
        }

        // 发稿专栏---题材&&构思情况
        JsonData themer = JsonMapper.ToObject(File.ReadAllText(files[3]));
        if(themer["ThemeList"].Count != 0){
            // Each saved theme moves from the pre list into the active theme list.
            for(int i = 0; i < themer["ThemeList"].Count; i++)
            {
                Bookmanerge.S.BookThemeList.Add(themer["ThemeList"][i].ToString());
                Bookmanerge.S.BookThemelistPre.Remove(themer["ThemeList"][i].ToString());
            }
        }

        //书稿进度
        if(File.Exists(files[1])){
            // Any failure while restoring the draft deletes its file and posts a message, so a
            // broken draft does not stop the rest of loading.
            try{
                JsonData drafter =  JsonMapper.ToObject(File.ReadAllText(files[1]));
                for(int i = 0; i < 4; i++)
                {
                    TheCreating.S.TheCreatNum[i] = double.Parse(drafter["NowNum"][i].ToString());
                    TheCreating.S.TheEndNum[i] = (int)drafter["EndNum"][i];
                }
                TheCreating.S.PPS = (int) drafter["Process"];
                TheCreating.S.CreatType(true);
                TheCreating.S.Rest = GameObject.Find("Rest").gameObject;
                TheCreating.S.Dragt = GameObject.Find("Dragt").gameObject;
                TheCreating.S.UpLoad = GameObject.Find("Upload").gameObject;
                TheCreating.S.UpLoad.SetActive(false);
                TheCreating.S.Rest.SetActive(false);
                TheCreating.S.TTN[0] = drafter["TTt"].ToString();
                TheCreating.S.TTN[1] = drafter["TTa"].ToString();
                // Both book entries are looked up by the TTa and TTt keys saved with the draft.
                TheCreating.S.Creating(Book.S.BookDic[drafter["TTa"].ToString()],Book.S.BookDic[drafter["TTt"].ToString()]);
                TheCreating.Working = false;
                TheCreating.Drafting = true;
                CreatBook.IsWriting = true;
                TheCreating.S.Process = 30;
                TheCreating.S.ProsessShow.SetActive(true);
                TheCreating.S.TheNum();
                // Progress is out of 30: a saved Process of 15 shows 50%, with integer division.
                TheCreating.S.prosessLetter.GetComponent<Text>().text = ((int)drafter["Process"]*100/30).ToString()+"%";
                MessageText.S.CreatMessage("你正在创作新的书稿");
            }catch{
                File.Delete(files[1]);
                MessageText.S.CreatMessage("因为一些不知名的原因，你在创的书稿被两个黑衣人带走销毁了。");
            }
            
        }
            
        // 发布专栏-发布书目
        if(File.Exists(files[4]))
        {
            // The upload file holds a TheUpdateingBookItem, and its Users value becomes the user
            // goal.
            TheUpdatingBook.S.UpdatingBook = JsonMapper.ToObject<TheUpdateingBookItem>(File.ReadAllText(files[4])) ;
            TheUpdatingBook.Uploading = true;
            UploadingShow.S.CreatUpload(TheUpdatingBook.S.UpdatingBook);
            CreatBook.IsWriting = true;
            TheUpdatingBook.S.UserGoal = TheUpdatingBook.S.UpdatingBook.Users;
            UploadingShow.S.Hot.text = TheUpdatingBook.S.UpdatingBook.Hot.ToString("#0.0")+"°";
            // 签约爆炸事件
            if(TheUpdatingBook.S.UpdatingBook.Sign5 >= 2){
                TheUpdatingBook.S.SaleBook = TheUpdatingBook.S.UpdatingBook.Name;
                EventMake.S.Bevent[3] = true;
            }
        }
        // 存档信件
        foreach(string Letters in LetterManerge.S.Lelist)
        {
            // Each code rebuilds one letter template. The first two name the current upload's
            // platform, so they rely on the upload loaded above. Unknown codes only print.
            switch(Letters)
            {
                case "A126SD":
                LetterManerge.S.CreatLetter(LetterManerge.S.Letterjson.Qianyue,TheUpdatingBook.S.UpdatingBook.Net,Role.Name);
                break;
                case "GS5123":
                LetterManerge.S.CreatLetter(LetterManerge.S.Letterjson.Shangjia,TheUpdatingBook.S.UpdatingBook.Net,Role.Name);
                break;
                case "KA6554":
                LetterManerge.S.CreatLetter(LetterManerge.S.Letterjson.Chuban,"春雨",Role.Name);
                break;
                case "GE2333":
                LetterManerge.S.CreatLetter(LetterManerge.S.Letterjson.TV,"网走",Role.Name);
                break;
                case "VSA235":
                LetterManerge.S.CreatLetter(LetterManerge.S.Letterjson.Movie,"环宇",Role.Name);
                break;
                default:
                print("没有信件");
                break;
            }
        }
        // FinshBook 载入信息
        FinshBook.S.LoadFinshList();
        ADBanner.S.StartAD();
        ADreward.S.StartAD();
        ADscreen.S.StartAD();//重新开启广告

        // The clock restarts at 8:00, and the date label is redrawn from the loaded Day and Moon.
        Main.S.time = 8;
        Main.S.UpdateDay();
        HouseManage.S.CreatHouse();
        Destroy(GameObject.Find("MainMenu").gameObject);
        
    }
}
