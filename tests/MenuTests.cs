/*
 * Covers the notice pages and one-time guides, the message ticker and thoughts, the sliding menu
 * with its trend text, the monthly trend change, and the settings with their volume sliders and
 * return to the title. Most checks pair a UI action with Main.TimeFlow or a displayed text.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void NoticesPageAndEachGuideShowsOnce()
    {
        NewAuthor();
        // The second GuideCharge(9) adds nothing. Its two pages pause time until the last
        // TongNext, and then time flows again.
        Guide.S.GuideCharge(9);
        Guide.S.GuideCharge(9);
        Run("wait 0.1");
        Assert.Equal("体力不足30了，写作效率会下降。", TextOf("TongText"));
        Assert.False(Main.TimeFlow);
        Run("click TongNext");
        Assert.Equal("休息或者睡觉可以恢复体力。", TextOf("TongText"));
        Run("click TongNext", "wait 0.1");
        Assert.False(Has("TongNext"));
        Assert.True(Main.TimeFlow);
    }

    [Fact]
    public void TickerThoughtsAndFanCommentsRunWithTime()
    {
        NewAuthor();
        // The ticker message is still shown after 3 seconds and gone after 150; energy of 20,
        // below 30, raises the low-energy guide and a thought.
        MessageText.S.CreatMessage("你好");
        Run("wait 3");
        Assert.Equal("你好", TextOf("Message_text(Clone)"));
        Assert.False(Has("Comment5"));
        Role.Enegy = 20;
        Run("wait 0.1");
        Assert.Contains("体力不足30了", Notices());
        Assert.Contains("效率下降！", TextOf("Think3") + TextOf("Think2") + TextOf("Think1"));
        Run("wait 150");
        Assert.False(Has("Message_text(Clone)"));
    }

    [Fact]
    public void MenuOpensWithGuideAndTrendThenCloses()
    {
        NewAuthor();
        Assert.False(Has("HotImage"));
        // The first menu opening also shows its guide and the two trends. The menu slides fully in
        // within a second and pauses time. The third click shows no guide, and the menu music is
        // playing.
        Run("click MenuControl");
        Assert.Contains("这是菜单。", Notices());
        Assert.True(Menumanerge.Open_Menu);
        Assert.Equal(Fitness.S.Hots[0] + "\n" + Fitness.S.Hots[1], TextOf("Hottttext"));
        Run("wait 1");
        Assert.Equal(0f, Menumanerge.S.Menu.GetComponent<RectTransform>().offsetMin.x);
        Assert.False(Main.TimeFlow);
        Run("click MenuControl", "wait 1");
        Assert.False(Has("HotImage"));
        Assert.True(Main.TimeFlow);
        Run("click MenuControl");
        Assert.Equal("", Notices());
        Assert.Equal("menu", GameObject.Find("Role").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void TrendChangesOnTheFirstOfTheMonth()
    {
        NewAuthor();
        Main.Day = 10;
        SetHour(23);
        Run("wait 1");
        Assert.Contains("新的热门趋势出现：" + Fitness.S.Hots[0] + "/" + Fitness.S.Hots[1], Show());
    }

    [Fact]
    public void SettingsSetVolumesAndBackMainReturnsToTitle()
    {
        // Settings opened from the title have no BackMain; in a game, the two sliders set the
        // camera's and the role's volumes.
        Run("click SettingBtn");
        Assert.False(Has("BackMain"));
        Run("click SetClose");
        NewAuthor();
        Run("click MenuControl");
        Notices();
        Run("click SetBtn", "slide BgmCon 0.3", "slide FBXcon 0.6", "wait 0.1");
        Assert.Equal(0.3f, GameObject.Find("Main Camera").GetComponent<AudioSource>().volume);
        Assert.Equal(0.6f, GameObject.Find("Role").GetComponent<AudioSource>().volume);
        Run("click BackMain");
        Assert.True(Has("StartBtn"));
        Assert.Null(Role.Name);
    }
}
