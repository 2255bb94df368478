/*
 * Checks what survives a save and a new session on the same save folder, then checks the profile,
 * finished-book and platform windows. Tests set state directly on the game's singletons and call
 * MorningSave, which runs the clock across 8:00 until the save files are written. Continue then
 * calls Player.Start again on that folder and resumes the saved author instead of creating a new
 * one. The assertions read the restored UI texts and fields.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests : Play
{
    /// <summary>
    /// The path is inside Play's per-test folder, so a file check sees only this test's save.
    /// </summary>
    string File(string name) => Path.Combine(Saves, name);

    static void MorningSave()
    {
        // Lets the clock pass 9 first; the next line then sets both time fields back to 7, so the
        // following frames cross into 8:00 within the 3 s limit.
        Until(() => Main.S.time >= 9, 3);
        SetHour(7);
        Until(() => Main.S.time == 8, 3);
        // Runs a few more frames after the hour turns before the tests look for the files.
        Run("wait 0.1");
    }

    /// <summary>A new session on the same save folder, continuing the saved author.</summary>
    void Continue()
    {
        Player.Start(Saves);
        Run("click StartBtn");
        // The start screen names the saved author, which proves the save was found before Continue
        // is clicked.
        Assert.Equal("已有作者：小明", TextOf("Exit"));
        Run("click Continue");
    }

    [Fact]
    public void MorningSaveAndContinueRestoreTheSerialBook()
    {
        NewAuthor();
        Publish();
        var book = TheUpdatingBook.S.UpdatingBook;
        // Changes one value in each saved area (book, finished list, letters, themes, house,
        // upgrades, money, day and skill) so that every file has something to restore.
        book.Keng = 2;
        FinshBook.S.SetFinsh(book);
        LetterManerge.S.LetterNew(LetterManerge.S.Letterjson.Qianyue, book.Net, Role.Name);
        Bookmanerge.S.BookThemeList.Add("黑客");
        HouseManage.S.DeskLevel = 2;
        LevelUp.S.HouseHours = LevelUp.S.JiajuHours = 100;
        LevelUp.S.HouseLevel = true;
        LevelUp.S.HouseJindu = 10;
        LevelUp.S.JiajuUp = true;
        LevelUp.S.JiajuUPlist.Add("Bed");
        Main.Money = 4321;
        Main.Day = 3;
        Role.Skill[2] = 77;
        MorningSave();
        foreach (var f in new[] { "JsonPerson.json", "HouseFile.json", "ThemeFile.json", "UpdateFile.json", "FinshLits.json" })
            Assert.True(System.IO.File.Exists(File(f)), f);
        // The draft was published, so there is no draft file, only the serial book.
        Assert.False(System.IO.File.Exists(File("DraftFile.json")));
        // Read after the save rather than reusing the 10 set above, so the comparison holds
        // whatever the MorningSave frames did to these values.
        int houseJindu = LevelUp.S.HouseJindu, jiajuJindu = LevelUp.S.JiajuJindu;

        Continue();
        Run("wait 0.1");
        Assert.False(Has("MainMenu"));
        Assert.Equal("8:00", TextOf("TimeShow"));
        Assert.Equal("1月3日", TextOf("DayShow"));
        Assert.Equal("4321元", TextOf("Money"));
        // Story shows Role.Skill[2], the 77 set before the save.
        Assert.Equal("77", TextOf("Story"));
        Assert.Equal("地下室", TextOf("HouseName"));
        Assert.Equal(2, HouseManage.S.DeskLevel);
        Assert.Equal(new[] { houseJindu, jiajuJindu }, new[] { LevelUp.S.HouseJindu, LevelUp.S.JiajuJindu });
        Assert.True(LevelUp.S.HouseLevel && LevelUp.S.JiajuUp);
        Assert.Equal(new[] { "Bed" }, LevelUp.S.JiajuUPlist);
        // The default themes come back with 黑客 appended, while the pre list stays without it.
        Assert.Equal(new[] { "穿越", "武侠", "玄幻", "都市", "学校", "黑客" }, Bookmanerge.S.BookThemeList);
        Assert.DoesNotContain("黑客", Bookmanerge.S.BookThemelistPre);
        Assert.Equal("《我的书》", TextOf("BookName"));
        Assert.Equal("2", TextOf("Keng/Text"));
        Assert.True(CreatBook.IsWriting);
        Assert.Equal(new[] { "A126SD" }, LetterManerge.S.Lelist);
        Assert.Equal("我的书", FinshBook.S.F_books[0].Name);
        OpenMenu();
        Run("click MailBtn");
        Assert.Equal("签约合同", TextOf("Letter0/Text"));
        // Closing the mail and the menu and waiting 1.1 s moves the clock from 8:00 to 9:00, so
        // time runs again after Continue.
        Run("click MailClose", "click MenuControl", "wait 1.1");
        Assert.Equal("9:00", TextOf("TimeShow"));
    }

    [Fact]
    public void DraftIsRestoredAndABrokenOneDropped()
    {
        NewAuthor();
        Draft();
        Run("click Dragt");
        // Writes until PPS reaches 3, which the restored progress shows as 10%; Rest then stops
        // writing before the save.
        Until(() => TheCreating.S.PPS == 3, 5);
        Run("click Rest");
        MorningSave();
        // With no published book, there is no serial file.
        Assert.False(System.IO.File.Exists(File("UpdateFile.json")));
        Continue();
        Run("wait 0.1");
        // The restored draft lists theme before type, the reverse order of the toggles chosen in
        // Draft.
        Assert.Equal("都市/言情", TextOf("TT"));
        Assert.Equal("10%", TextOf("Jindu"));
        Assert.True(Has("Dragt"));
        Assert.True(CreatBook.IsWriting && TheCreating.Drafting);
        // A file holding only an opening brace cannot be parsed. The next Continue shows text
        // containing 两个黑衣人, opens no creation window and removes the file.
        System.IO.File.WriteAllText(File("DraftFile.json"), "{");
        Continue();
        Assert.Contains("两个黑衣人", Show());
        Assert.False(Has("TheCreating"));
        Assert.False(System.IO.File.Exists(File("DraftFile.json")));
    }

    [Fact]
    public void ContinueAfterMonthStartsWithNoBook()
    {
        NewAuthor();
        // Each of the ten passes sets day 10 and 23:00 and runs 0.6 s. Each pass must raise the
        // 扣除基本生活费 notice and leave every entry of Fitness.S.Hots set.
        for (int i = 0; i < 10; i++)
        {
            Main.Day = 10;
            SetHour(23);
            Run("wait 0.6");
            Assert.Contains("扣除基本生活费", Notices());
            Assert.All(Fitness.S.Hots, Assert.NotNull);
        }
        SetHour(9);
        MorningSave();
        // Captured after the save, so Continue must restore the same entries in the same order.
        string[] hots = Fitness.S.Hots;
        Continue();
        Run("wait 0.1");
        Assert.False(Has("MainMenu"));
        Assert.Equal(hots, Fitness.S.Hots);
    }

    [Fact]
    public void NewAuthorOverASaveWipesIt()
    {
        NewAuthor();
        MorningSave();
        Player.Start(Saves);
        // Choosing NewRole over an existing save leaves no AskPre prompt and empties the save
        // folder.
        Run("click StartBtn", "click NewRole", "type Pname 小红", "click Female", "click RoleOK");
        Assert.Equal("小红", Role.Name);
        Assert.False(Has("AskPre(Clone)"));
        Assert.Empty(Directory.GetFiles(Saves));
    }

    [Fact]
    public void ProfileShowsTheAuthorAndTheRichList()
    {
        NewAuthor();
        // The skills 10, 70, 120 and 170 read back as 差, 一般, 不错 and 好, in that order.
        Role.Skill = new[] { 10, 70, 120, 170 };
        OpenMenu();
        Run("click InfoBtn", "click ProfileBtn");
        string text = TextOf("RoleText");
        Assert.Contains("“<color=#D22F2F>小明</color>”是一个<color=#D22F2F>默默无闻</color>的网络作家。今年<color=#D22F2F>20</color>岁了。", text);
        Assert.Contains("环境描写<color=#D22F2F>差</color>,角色塑造<color=#D22F2F>一般</color>,故事讲述<color=#D22F2F>不错</color>,文笔<color=#D22F2F>好</color>", text);
        Assert.EndsWith("TA没有代表作。", text);
        Assert.Equal("<color=#D22F2F>小明</color>", TextOf("R21"));
        Assert.Equal("3000", TextOf("R22"));
        Run("click RoleClose");
        // At 600000 the author rises to R13/R14, shown as 60万, and R21 then holds another name.
        // The Info menu stayed open, so ProfileBtn is clicked directly.
        Main.Money = 600000;
        Run("click ProfileBtn");
        Assert.Equal("<color=#D22F2F>小明</color>", TextOf("R13"));
        Assert.Equal("60万", TextOf("R14"));
        Assert.Equal("白小白", TextOf("R21"));
    }

    [Fact]
    public void FinishedBooksStepThroughNewestFirst()
    {
        NewAuthor();
        OpenMenu();
        Run("click InfoBtn", "click BooksBtn");
        Assert.Contains("没有完成的作品", Notices());
        Publish("旧书");
        // Finishes the same book object twice, the second time renamed and with both signs set to
        // 2, which gives two entries.
        FinshBook.S.SetFinsh(TheUpdatingBook.S.UpdatingBook);
        TheUpdatingBook.S.UpdatingBook.Name = "新书";
        TheUpdatingBook.S.UpdatingBook.Sign1 = TheUpdatingBook.S.UpdatingBook.Sign2 = 2;
        FinshBook.S.SetFinsh(TheUpdatingBook.S.UpdatingBook);
        OpenMenu();
        Run("click InfoBtn", "click BooksBtn");
        // The window opens on the last book finished. F12 and F13 appear for it but not for 旧书,
        // whose signs were left unchanged.
        Assert.Equal("新书", TextOf("F1"));
        Assert.Equal("星河文学", TextOf("F2"));
        Assert.Equal("共5000字", TextOf("F5"));
        Assert.Equal("未出版", TextOf("F6"));
        Assert.Equal("言情/都市", TextOf("F14"));
        Assert.True(Has("F12") && Has("F13"));
        Run("click BookNext");
        Assert.Equal("旧书", TextOf("F1"));
        Assert.False(Has("F12") || Has("F13"));
        // BookNext from the oldest book wraps to the newest; with two books, two BookLast clicks
        // return to the same one.
        Run("click BookNext");
        Assert.Equal("新书", TextOf("F1"));
        Run("click BookLast", "click BookLast");
        Assert.Equal("新书", TextOf("F1"));
    }

    [Fact]
    public void PlatformsWindowStepsThroughTheFour()
    {
        NewAuthor();
        OpenMenu();
        Run("click InfoBtn");
        Assert.True(Has("InfoMenu(Clone)"));
        Run("click NetsBtn");
        Assert.Equal("星河文学", TextOf("NetName"));
        Assert.Equal("用户：10万", TextOf("NetUsers"));
        Run("click Next");
        Assert.Equal("青竹小说", TextOf("NetName"));
        // From the second platform, two Last clicks pass the first and wrap to the last, 云端阅读.
        Run("click Last", "click Last");
        Assert.Equal("云端阅读", TextOf("NetName"));
        Assert.Equal("300元/章", TextOf("NetPay"));
        Run("click NetsClose", "click InfoClose");
        Assert.False(Has("InfoMenu(Clone)"));
        Assert.False(Has("Nets(Clone)"));
    }
}
