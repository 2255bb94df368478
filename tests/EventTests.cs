/*
 * Drives the timed events that follow a serial book: letters and signing, the first score reveal,
 * print sales, quarterly awards, the film release and the five-year summary. WriteChapter and
 * AwardDay set the state that triggers an event and wait for it, and SignLetter works the mail
 * dialog. The facts then assert the resulting signs, payouts, lists and texts.
 */
using UnityEngine;
using Xunit;

public class EventTests : Play
{
    /// <summary>
    /// Read anew on each use, so it always refers to the book TheUpdatingBook.S currently holds.
    /// </summary>
    static TheUpdateingBookItem Book => TheUpdatingBook.S.UpdatingBook;

    /// <summary>Writes the rest of the chapter under way, as 更新 does, and waits for it.</summary>
    static void WriteChapter()
    {
        int chapter = Book.Chapter;
        // 4950 words leave one step in the chapter, so the confirm restarts writing and the next
        // step completes the chapter.
        Book.NowZiShu = 4950;
        TheUpdatingBook.S.CreatConfirm();
        // Steps frames of Player.Step for at most 10 seconds of game time, stopping as soon as
        // Chapter moves, and then requires that it moved by exactly one.
        for (float t = 0; t < 10 && Book.Chapter == chapter; t += Player.Step)
        {
            Notices();
            Engine.Frame(Player.Step);
        }
        Assert.Equal(chapter + 1, Book.Chapter);
        Run("wait 0.1");
    }

    /// <summary>Sets the clock to the start of an award day, and waits for its notice.</summary>
    static void AwardDay(int month)
    {
        // Day 1 at hour 0 of months 4, 7 and 10 starts the award ceremonies tested below, and
        // Until waits for the TongNext button of its notice.
        Main.Day = 1;
        Main.Moon = month;
        SetHour(0);
        Until(() => Has("TongNext"));
    }

    static void SignLetter(int index)
    {
        // Opens the letter at the given index, signs it, closes the contract and allows half a
        // second for the signing to apply.
        Run("click Letter" + index, "click SignBtn", "click HetongClose", "wait 0.5");
    }

    [Fact]
    public void SigningLetterArrivesAndSigningPutsItInForce()
    {
        NewAuthor();
        Publish();
        // With Getscoer 1, scores of 7 and chapter 5 moving to 6, the 星河文学 letter A126SD arrives;
        // its arrival sets Sign1 to 1, and signing it sets 2.
        Book.Getscoer = 1;
        Book.GoalScoer = 7;
        Book.Scoer = 7;
        Book.Chapter = 5;
        WriteChapter();
        Assert.Equal(new[] { "A126SD" }, LetterManerge.S.Lelist);
        Assert.Equal(1, Book.Sign1);
        Assert.Equal("1", TextOf("LetterNum"));
        Assert.Contains("收到了星河文学的来信！", Show());
        OpenMenu();
        Run("click MailBtn", "click Letter0");
        Assert.Equal("0", TextOf("LetterNum"));
        Assert.Equal("签约合同", TextOf("hetong"));
        Assert.StartsWith("小明老师您好，这里是星河文学编辑部。我们注意到老师你的作品《我的书》成绩不错", TextOf("Text1"));
        Assert.Equal("甲方：星河文学", TextOf("Text2"));
        // Signing shows the pen first; 2.5 seconds later the author's name fills Text3, and the
        // letter leaves both the list and the mail view.
        Run("click SignBtn");
        Assert.True(Has("PenSign"));
        Run("wait 2.5");
        Assert.Equal("小明", TextOf("Text3"));
        Assert.Equal(2, Book.Sign1);
        Assert.Empty(LetterManerge.S.Lelist);
        Assert.False(Has("Letter0"));
    }

    [Fact]
    public void LaterLettersFollowTheBooksSuccess()
    {
        NewAuthor();
        Publish();
        Book.Getscoer = 1;
        Book.GoalScoer = Book.Scoer = 7;
        // With Sign1 already 2, moving from chapter 10 to 11 with 20000 users brings two letters,
        // in the asserted order.
        Book.Sign1 = 2;
        Book.Chapter = 10;
        Book.Users = 20000;
        WriteChapter();
        Assert.Equal(new[] { "GS5123", "GE2333" }, LetterManerge.S.Lelist);
        OpenMenu();
        Run("click MailBtn");
        SignLetter(0);
        int money = Main.Money;
        int users = (int)Book.Users;
        // The second signing pays the current user count once, both into Shourus[3] and into
        // Money: 20000 each here.
        SignLetter(0);
        Assert.Equal(users, Book.Shourus[3]);
        Assert.Equal(money + users, Main.Money);
        Assert.Equal(2, Book.Sign2);
        Assert.Equal(2, Book.Sign4);
        Run("click MailClose", "click MenuControl");
        // Chapter 15 moving to 16 brings two more letters. Signing them sets Sign3 and Sign5,
        // marks the book for sale and books event 3 for today's day in month 2, ten days ahead on
        // the poster.
        Book.Chapter = 15;
        WriteChapter();
        Assert.Equal(new[] { "KA6554", "VSA235" }, LetterManerge.S.Lelist);
        OpenMenu();
        Run("click MailBtn");
        SignLetter(0);
        SignLetter(0);
        Assert.Equal(2, Book.Sign3);
        Assert.Equal(2, Book.Sign5);
        Assert.Equal("我的书", TheUpdatingBook.S.SaleBook);
        Assert.Equal(new[] { Main.Dayn, 2 }, new[] { EventMake.S.Days[1], EventMake.S.Moon[1] });
        Assert.True(EventMake.S.Bevent[3]);
        Assert.Equal("距离上映还有10天", TextOf("Piaof/Text"));
        Assert.Empty(LetterManerge.S.LetterList);
        Assert.DoesNotContain("Exception", Log.ToString());
    }

    [Fact]
    public void FirstScoreIsRevealedWithItsVerdict()
    {
        NewAuthor();
        Publish();
        // With 50 users and a score of 8.2, the next chapter reveals the first score. The sixth
        // ScoerNext shows 8.2, and the seventh gives the verdict and one interstitial ad.
        Book.Users = 50;
        Book.GoalScoer = Book.Scoer = 8.2;
        WriteChapter();
        Assert.Contains("《我的书》的首个评分已经出来了！", Notices());
        Assert.Equal("正在阅读。", TextOf("ET"));
        for (int i = 0; i < 6; i++) Run("click ScoerNext");
        Assert.Equal(Book.GoalScoer.ToString("#0.0"), TextOf("ST"));
        Run("click ScoerNext");
        Assert.Contains("分！\n很不错的评分呢", Notices());
        Assert.Equal(1, ADscreen.S.interstitial.Shown);
    }

    /// <summary>From about 44500 fans the figures' target falls below 1 and is raised to 1.</summary>
    [Theory]
    [InlineData(10000, 400)]
    [InlineData(44800, 1792)]
    public void PrintSalesEveryTenthChapterPayAndGrow(int fans, int sold)
    {
        NewAuthor();
        Publish();
        Book.Getscoer = 1;
        // Signs 1 to 3 completed and Sign4 at 1 make the step from chapter 9 to 10 a printing
        // chapter.
        Book.Sign1 = Book.Sign2 = Book.Sign3 = 2;
        Book.Sign4 = 1;
        Book.GoalScoer = Book.Scoer = 8;
        Book.Chapter = 9;
        Role.Fans = fans;
        WriteChapter();
        Book.Hot = 100;
        Assert.Contains("现在我们可以将之前更新的新章节进行出版了！", Notices());
        // After ten seconds the live count is settled at 4% of fans for a score of 8: 10000 give
        // 400 and 44800 give 1792. Each copy sold pays 1.
        Run("wait 10");
        Assert.Equal("实时销量：" + sold, TextOf("Shu"));
        Assert.False(E_Sale.S.Bsale);
        int money = Main.Money;
        Run("click SaleOK");
        Assert.Contains("总共卖出了" + sold + "本！", Notices());
        Assert.Equal(money + sold, Main.Money);
        Assert.Equal(sold + "册", TextOf("Sales/Text"));
        // Later days add San[1] to the copies shown.
        Until(() => Book.San[1] > 0);
        Assert.Equal((sold + Book.San[1]) + "册", TextOf("Sales/Text"));
    }

    [Fact]
    public void QuarterlyAwardFollowsScoreAndPays()
    {
        NewAuthor();
        Publish();
        Book.Getscoer = 1;
        // A score of 9.6 at chapter 35 wins in month 4. The 14th JiangNext click announces first
        // prize and pays 10000, and Jiang becomes 1.
        Book.GoalScoer = Book.Scoer = 9.6;
        Book.Chapter = 35;
        AwardDay(4);
        Assert.Contains("今天是季度奖颁发的日子！", Notices());
        Assert.Equal("三月梨花奖", TextOf("Jname"));
        int money = Main.Money;
        for (int i = 0; i < 13; i++) Run("click JiangNext");
        Assert.Equal("《我的书》", TextOf("Bname"));
        Run("click JiangNext");
        Assert.Contains("获得了一等奖！", Notices());
        Assert.Equal(money + 10000, Main.Money);
        Assert.Equal(1, Book.Jiang);
    }

    [Fact]
    public void QuarterlyAwardWithoutPrizeSaysSo()
    {
        NewAuthor();
        // Month 7 with no book brings no prize. Then a book whose End equals its Chapter is
        // finished by Update, and month 10 again brings none.
        AwardDay(7);
        Notices();
        Assert.Equal("六月夏荷奖", TextOf("Jname"));
        for (int i = 0; i < 14; i++) Run("click JiangNext");
        Assert.Contains("没有获得任何奖项", Notices());
        SetHour(10);
        Publish();
        Book.End = Book.Chapter;
        Run("wait 0.1", "click Update");
        Notices();
        AwardDay(10);
        Notices();
        for (int i = 0; i < 14; i++) Run("click JiangNext");
        Assert.Contains("没有获得任何奖项", Notices());
        // After both empty ceremonies the banner is hidden and two interstitials have been shown.
        Assert.False(ADBanner.S.bannerView.Visible);
        Assert.Equal(2, ADscreen.S.interstitial.Shown);
        Assert.DoesNotContain("Exception", Log.ToString());
    }

    [Fact]
    public void FilmOpensOnItsDateAndTakesBoxOffice()
    {
        NewAuthor();
        Publish();
        Book.Getscoer = 1;
        Book.Sign5 = 2;
        Role.Fans = 10000;
        TheUpdatingBook.S.SaleBook = Book.Name;
        // The film date is day 2 of month 1 with event 3 set, so running from 23:00 reaches the
        // premiere and its notice.
        EventMake.S.Days[1] = 2;
        EventMake.S.Moon[1] = 1;
        EventMake.S.Bevent[3] = true;
        SetHour(23);
        Until(() => Has("TongNext"));
        Assert.Contains("《我的书》的同名电影已经上映了。", Notices());
        Run("click MovieClose");
        Assert.True(Has("E_Movie(Clone)"));
        Run("wait 10.5");
        var movie = GameObject.Find("E_Movie(Clone)").GetComponent<E_Movie>();
        int money = Main.Money;
        Assert.Equal("首日票房" + movie.Piaof, TextOf("P"));
        Run("click MovieClose");
        Assert.Contains("首日票房就已经突破了" + movie.Piaof + "元！", Notices());
        Assert.Equal(money + movie.Piaof, Main.Money);
        Assert.Equal(3, Book.Sign5);
        money = Main.Money;
        Until(() => Main.Dayn == 3);
        // Each later day pays Piaof × Xiaoshou[1], cut to an int, and Shourus[4] then holds the
        // first day's takings plus that day.
        int day = (int)(movie.Piaof * Book.Xiaoshou[1]);
        Assert.Equal(money + day, Main.Money);
        Assert.Equal(movie.Piaof + day, Book.Shourus[4]);
        // The run must end with its notice within 250 seconds.
        UntilNotice("电影放映已经结束了！", 250);
    }

    [Fact]
    public void FiveYearSummarySavesTheHighScore()
    {
        // Seeds the high-score file with one 2000-point entry, so the list must show it above the
        // new entry of 1234, which equals the fans set below.
        System.IO.File.WriteAllText(System.IO.Path.Combine(Saves, "ScoerFile.json"), "[{\"Name\":\"老李\",\"Scoer\":2000}]");
        NewAuthor();
        // The year end raises age 24 to 25, five years past the starting age that the one-year
        // test shows going from 20 to 21.
        Role.S.Age = 24;
        Role.Fans = 1234;
        Main.Day = 10;
        Main.Moon = 12;
        SetHour(23);
        Until(() => Has("TongNext"));
        Assert.Contains("五年时间已经过去了", Notices());
        Assert.Equal("小明", TextOf("M1"));
        Assert.Equal("小有名气的作者", TextOf("M2"));
        Run("click TvClose");
        Assert.Contains("您的高分已经记录下来了。", Notices());
        OpenMenu();
        Run("click SetBtn", "click BackMain", "click HighScore");
        Assert.Equal("最高分：\n老李:2000分\n小明:1234分\n", TextOf("List(Clone)/Text"));
    }
}
