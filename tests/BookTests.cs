/*
 * Drives a book's whole life through the Play harness. NewAuthor starts a game, and Draft or
 * Publish brings a book to the drafting or serial stage. Run sends scripted clicks, waits, slides
 * and typing, and Until lets time pass until a condition holds. Each fact then checks shared
 * static state (Role, Main.S, TheCreating.S, TheUpdatingBook.S) and texts found by object name.
 * Every fact here begins with NewAuthor and builds its own setup, so no fact depends on another's
 * outcome.
 */
using UnityEngine;
using Xunit;

public class BookTests : Play
{
    [Fact]
    public void DraftWritesToFullThenOffersUpload()
    {
        NewAuthor();
        Draft();
        Assert.Equal(50, Role.Light);
        Assert.Equal("都市/言情", TextOf("TT"));
        Assert.StartsWith("环境: ", TextOf("Num0"));
        Assert.Equal("0%", TextOf("Jindu"));
        // A second new book is refused while a draft exists, and only a notice results.
        Run("click MenuControl", "click CreatBtn");
        Assert.Contains("你已经有一本正在创作的小说了！", Notices());
        Run("click MenuControl", "click Dragt");
        // Clicking Dragt starts writing; once PPS reaches 2, clicking Rest stops it, so three
        // seconds later PPS has not moved.
        Until(() => TheCreating.S.PPS == 2);
        Run("click Rest", "wait 3");
        Assert.Equal(2, TheCreating.S.PPS);
        Assert.True(Has("Dragt"));
        Run("click Dragt");
        // Writing resumes until PPS reaches 20 or work stops; the asserts show that work had
        // already stopped with the clock at 22, so the night ends the session.
        Until(() => TheCreating.S.PPS == 20 || !TheCreating.Working, 30);
        Assert.Equal(22, Main.S.time);
        Assert.False(TheCreating.Working);
        // Work does not restart by itself: the test waits for 8 o'clock and clicks Dragt again to
        // continue.
        Until(() => Main.S.time == 8);
        Run("wait 0.1", "click Dragt");
        Until(() => TheCreating.S.PPS == 20);
        Assert.Contains("“言情”与“都市”", Notices());
        // Setting PPS to 29 skips most of the steps; one more step reaches 30, which shows as 100%
        // and swaps the Dragt button for Upload.
        TheCreating.S.PPS = 29;
        Until(() => TheCreating.S.PPS == 30);
        Run("wait 0.1");
        Assert.Equal("100%", TextOf("Jindu"));
        Assert.True(Has("Upload"));
        Assert.False(Has("Dragt"));
    }

    [Fact]
    public void AbandonClearsTheDraft()
    {
        NewAuthor();
        Draft();
        // Clicking the draft's own panel while a draft exists opens a dialog, and two CloseAdd
        // clicks then abandon the draft.
        Run("click Dragt", "click TheCreating");
        Assert.Contains("你已经有一本正在创建的小说了", Show());
        Run("click CloseAdd", "click CloseAdd");
        Assert.False(Has("TheCreating"));
        Assert.False(CreatBook.IsWriting);
        Assert.False(TheCreating.Drafting);
        Assert.False(TheCreating.Working);
        // After abandoning, the role is back in Rest mode, while Getmod still returns a Working
        // mode, so that mode is not removed.
        Assert.Equal(RoleType.Rest, Role.S.NowMod.type);
        Assert.Equal(RoleType.Working, Main.S.Getmod(RoleType.Working).type);
    }

    [Fact]
    public void PublishMakesTheSerialPanel()
    {
        NewAuthor();
        Draft();
        // PPS of 30 finishes the draft directly, so Upload appears after one short wait.
        TheCreating.S.PPS = 30;
        Run("wait 0.1", "click Upload");
        Assert.Equal("星河文学", TextOf("NetName"));
        Run("click NetNext");
        Assert.Equal("10000字/章", TextOf("NetWords"));
        Run("click NetLast", "click NetLast");
        Assert.Equal("云端阅读", TextOf("NetName"));
        Run("click NetNext", "type BookNameIn 我的书", "click UploadOK", "click CloseAdd", "wait 0.1");
        Assert.False(Has("TheCreating"));
        Assert.Equal("《我的书》", TextOf("BookName"));
        Assert.Equal("共1章", TextOf("Process"));
        Assert.Equal("未入榜", TextOf("BookRank"));
        Assert.Equal("0", TextOf("BookUsers"));
        Assert.EndsWith("°", TextOf("Hot"));
        Run("wait 2.5");
        Assert.Contains(TextOf("Comment5"), new[] { "新书？先收藏了。", "开头还行，看看后面。", "这个设定有点意思。" });
        Assert.Equal("星河文学", TheUpdatingBook.S.UpdatingBook.Net);
        // 5000 is the chosen site's words per chapter; the 10000字/章 shown at 154 belonged to the
        // next site in the list.
        Assert.Equal(5000, TheUpdatingBook.S.UpdatingBook.Zishu);
    }

    [Fact]
    public void ChaptersTakeInspirationAndWriteAtSpeed()
    {
        NewAuthor();
        Publish();
        Run("click Update");
        // At the default slider a chapter costs 25 inspiration; moving the slider to 50 changes
        // the Lcom text, and confirming then leaves Light at 0.
        Assert.Equal("25", TextOf("LightCostNum"));
        Assert.Equal("第2章", TextOf("Bname") == "《我的书》" ? TextOf("Chapters") : "");
        string before = TextOf("Lcom");
        Run("slide Slider 50");
        Assert.NotEqual(before, TextOf("Lcom"));
        Run("click LightOK");
        Assert.Contains("每一章都需要投入灵感。", Notices());
        Assert.Equal(0, Role.Light);
        Assert.True(TheUpdatingBook.UpWriting);
        Until(() => TheUpdatingBook.S.UpdatingBook.NowZiShu > 0);
        // The first writing step adds 99 words of the chapter, which the panel shows as 进度:1%.
        Assert.Equal(99, TheUpdatingBook.S.UpdatingBook.NowZiShu);
        Assert.Equal("进度:1%", TextOf("Process"));
        Run("click Update");
        Assert.False(TheUpdatingBook.UpWriting);
        Run("click Update");
        Assert.True(TheUpdatingBook.UpWriting);
        // Under the work type set here, writing continues past 23:00, and the hour to midnight
        // adds exactly 100 words.
        Run("click WorkTypeBtn");
        SetHour(23);
        Run("wait 0.1");
        int words = TheUpdatingBook.S.UpdatingBook.NowZiShu;
        Until(() => Main.S.time == 0);
        Run("wait 0.1");
        Assert.Equal(words + 100, TheUpdatingBook.S.UpdatingBook.NowZiShu);
        SetHour(10);
        Run("wait 0.1", "click Update");
        // With 4950 words written, one step finishes the chapter, which raises Chapter to 2, gains
        // users and fans, and stops writing.
        TheUpdatingBook.S.UpdatingBook.NowZiShu = 4950;
        Until(() => TheUpdatingBook.S.UpdatingBook.Chapter == 2);
        Run("wait 0.1");
        Assert.Equal("共2章", TextOf("Process"));
        Assert.Contains("《我的书》更新了最新章节！", Show());
        Assert.True(TheUpdatingBook.S.UpdatingBook.Users > 0);
        Assert.True(Role.Fans > 0);
        // Rank is derived from the goal score: a GoalScoer of 8 gives Rank 20, and each point
        // above 8 lowers it by 10. The book still shows 未入榜.
        Assert.Equal((TheUpdatingBook.S.UpdatingBook.GoalScoer - 8) * -10 + 20, TheUpdatingBook.S.UpdatingBook.Rank);
        Assert.Equal("未入榜", TextOf("BookRank"));
        Assert.False(TheUpdatingBook.UpWriting);
        // With no energy, Update opens no cost panel and adds the complaint to the thought list.
        Role.Enegy = 0;
        Run("click Update");
        Assert.False(Has("LightCost(Clone)"));
        Assert.Contains("没体力了！", ThinkandCom.S.Tstring);
    }

    [Fact]
    public void FinishRecordsTheBookAndFreesTheNextDraft()
    {
        NewAuthor();
        Publish();
        var book = TheUpdatingBook.S.UpdatingBook;
        // 500 users and Sign1 of 2 set what the finish pays: 500 fans, and money of 3000 plus 200
        // × GoalScoer / 10.
        book.Users = 500;
        book.Sign1 = 2;
        // The first Finsh sets End to the next chapter, 2; a second press only reports that the
        // book is already finishing.
        Run("click Finsh", "click CloseAdd");
        Assert.Equal(2, book.End);
        Assert.Contains("《我的书》即将在第2章完结。", Show());
        Run("click Finsh");
        Assert.Contains("已经进入完结流程", Notices());
        // Forcing Chapter up to End makes Upload1 read 完结, and Update then closes the book instead
        // of writing.
        book.Chapter = 2;
        Run("wait 0.1");
        Assert.Equal("完结", TextOf("Upload1"));
        Run("click Update");
        Assert.Contains("《我的书》已经完结，共2章10000字。", Notices());
        Assert.False(Has("TheUploading(Clone)"));
        // Five seconds let the closing payouts run, and no exception may reach the log.
        Run("wait 5");
        Assert.DoesNotContain("Exception", Log.ToString());
        Assert.Equal(500, Role.Fans);
        Assert.Equal(3000 + (int)(200 * book.GoalScoer / 10), Main.Money);
        Assert.Equal("我的书", FinshBook.S.F_books[0].Name);
        // Once the book is finished, CreatBtn opens the new-book dialog again.
        Run("click MenuControl", "click CreatBtn");
        Assert.True(Has("CreatNew(Clone)"));
    }

    [Fact]
    public void IncomeListsTheBooksEarnings()
    {
        NewAuthor();
        Publish();
        // Only earnings slot 3 is set, so the slot row and the total both read 800元, and the
        // unsigned book shows no S_K row.
        TheUpdatingBook.S.UpdatingBook.Shourus[3] = 800;
        Run("wait 0.1", "click Income");
        Assert.Equal("《我的书》", TextOf("S_Name"));
        Assert.Equal("未签约", TextOf("S_U/t"));
        Assert.Equal("未上架", TextOf("S_F/t"));
        Assert.False(Has("S_K"));
        Assert.Equal("800元", TextOf("S_T/t"));
        Assert.Equal("800元", TextOf("S_Total/t"));
    }
}
