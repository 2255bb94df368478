/*
 * Runs the clock through days, month starts and year ends, and checks how rest, sleep, work type,
 * living costs and money react. Each fact changes Main or Role state directly, lets time pass with
 * Run or Until, and asserts on that state and on the displayed texts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyLifeTests : Play
{
    [Fact]
    public void ClockRunsDaysAndNightsWithRestAndSleep()
    {
        NewAuthor();
        Role.Enegy = 50;
        Until(() => TextOf("TimeShow") == "20:00");
        Run("wait 0.1");
        Assert.Equal(1f, GameObject.Find("night").GetComponent<Image>().color.a);
        // By 20:00 the night overlay is opaque, and twelve hours at 2 energy each have added 24:
        // 50 + 24 = 74.
        Assert.Equal(50 + 12 * 2, Role.Enegy);
        Until(() => Main.S.time == 22);
        Run("wait 0.1");
        Assert.Equal(RoleType.Sleep, Role.S.NowMod.type);
        Until(() => Main.S.time == 23);
        Run("wait 0.1");
        int enegy = Role.Enegy;
        Until(() => Main.S.time == 0);
        Run("wait 0.1");
        // The sleeping hour from 23 to 0 adds 6 energy plus the Buff of the current bed level.
        Assert.Equal(enegy + 6 + int.Parse(HouseManage.S.B.Bed[HouseManage.S.BedLevel].Buff), Role.Enegy);
        Until(() => TextOf("DayShow") == "1月2日" && Main.S.time == 8);
        // By 8 o'clock on 1月2日, energy has reached 100, and the morning greeting is among the
        // thoughts.
        Assert.Equal(100, Role.Enegy);
        Assert.Contains("早上好！", string.Join(",", ThinkandCom.S.Tstring));
    }

    [Fact]
    public void WorkTypeChangesSleepHours()
    {
        NewAuthor();
        // After one click the work type is 刻苦, and 22:00 stays Rest; clicking back to 普通 makes the
        // role sleep at once.
        Run("click WorkTypeBtn");
        Assert.Equal("刻苦", TextOf("WorkType"));
        SetHour(22);
        Run("wait 0.1");
        Assert.Equal(RoleType.Rest, Role.S.NowMod.type);
        Run("click WorkTypeBtn", "wait 0.1");
        Assert.Equal("普通", TextOf("WorkType"));
        Assert.Equal(RoleType.Sleep, Role.S.NowMod.type);
        Run("click WorkTypeBtn");
        SetHour(10);
        Draft();
        SetHour(23);
        Run("click Dragt", "wait 0.1");
        // On 刻苦, drafting from 23:00 to midnight gains one PPS step and costs 4 energy, and
        // afterwards the role is asleep.
        int pps = TheCreating.S.PPS, enegy = Role.Enegy;
        Until(() => Main.S.time == 0);
        Run("wait 0.1");
        Assert.Equal(pps + 1, TheCreating.S.PPS);
        Assert.Equal(enegy - 4, Role.Enegy);
        Assert.Equal(RoleType.Sleep, Role.S.NowMod.type);
    }

    [Fact]
    public void MonthStartPaysLivingCostAndYearEndAges()
    {
        NewAuthor();
        // From day 10 of month 12 at 23:00, half a second reaches 1月1日: the month start charges
        // 200 (3000 − 200 = 2800), and the year end raises Age to 21.
        Main.Day = 10;
        Main.Moon = 12;
        SetHour(23);
        Run("wait 0.5");
        Assert.Contains("扣除基本生活费：200元", Notices());
        Assert.Equal(2800, Main.Money);
        Assert.Equal(21, Role.S.Age);
        Assert.Equal("1月1日", TextOf("DayShow"));
    }

    [Fact]
    public void MoneyPopupCountsTheGainThenUpdatesTheTotal()
    {
        NewAuthor();
        // Three seconds in, the popup's count is between 290 and 309元 while Money still reads
        // 3000元; after 4.2 more seconds the popup is gone and the total reads 3500元.
        Main.Money += 500;
        Run("wait 3");
        Assert.Matches("^(29\\d|30\\d)元$", TextOf("getMoney"));
        Assert.Equal("3000元", TextOf("Money"));
        Run("wait 4.2");
        Assert.False(Has("GetMoney"));
        Assert.Equal("3500元", TextOf("Money"));
    }

    [Fact]
    public void QuarterCountdownShowsInLastMonth()
    {
        NewAuthor();
        Assert.False(Has("Pinjiang"));
        Main.Moon = 3;
        Main.Day = 4;
        Run("wait 0.1");
        Assert.Equal("还剩7天", TextOf("Jiangcount"));
    }

    [Fact]
    public void BankruptcyHelpsOnceThenAsksForTheAd()
    {
        NewAuthor();
        // The first negative balance is reset to 1000 with a notice. The second shows the
        // bankruptcy dialog, and closing it also restores 1000. The third, with Abondon, returns
        // to the main menu and clears Role.Name.
        Main.Money = -5;
        Run("wait 0.1");
        Assert.Equal(1000, Main.Money);
        Assert.Contains("钱用完了！", Notices());
        Main.Money = -5;
        Run("wait 0.1");
        Assert.Contains("很遗憾，您破产了。", Show());
        Run("click CloseAdd");
        Assert.Equal(1000, Main.Money);
        Assert.False(Has("Event_m(Clone)"));
        Main.Money = -5;
        Run("wait 0.1", "click Abondon");
        Assert.True(Has("MainMenu"));
        Assert.Null(Role.Name);
    }
}
