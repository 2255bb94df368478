/*
 * Works the outing screen: choosing a task with a toggle, its cost and gain texts, running it
 * until Confirm appears, and its effects on money, energy, skills, themes and the unlock level as
 * readers grow.
 */
using UnityEngine;
using Xunit;

public class JobTests : Play
{
    static void OpenJobs()
    {
        OpenMenu();
        Run("click OutBtn", "click GoLAS");
    }

    static void RunTask(string button)
    {
        Run("click " + button);
        Until(() => Has("Confirm"), 10);
    }

    [Fact]
    public void ChosenJobRunsItsBarAndPays()
    {
        NewAuthor();
        OpenJobs();
        Assert.Contains("( ) Jlab(Clone) 图书馆", Show());
        Assert.DoesNotContain("咖啡馆", Show());
        Assert.Contains("( ) Study5 文笔学习", Show());
        Run("click LASStart");
        // Starting with no task chosen only gives a notice. 撰稿 costs 20 energy and pays 300, so
        // 3000 becomes 3300 and 100 becomes 80.
        Assert.Contains("请选择一个待办事项", Notices());
        Run("toggle 撰稿");
        Assert.Equal(new[] { "体力-20", "资产300", "" }, new[] { TextOf("Js1"), TextOf("Js2"), TextOf("Js3") });
        RunTask("LASStart");
        Assert.StartsWith("+300元", TextOf("WorkingAdd"));
        Assert.Equal(3300, Main.Money);
        Assert.Equal(80, Role.Enegy);
        Assert.False(Has("Success"));
        Run("click Confirm");
        Assert.False(Has("Working(Clone)"));
    }

    [Fact]
    public void StudyRaisesItsSkillForItsCost()
    {
        NewAuthor();
        int pen = Role.Skill[3];
        OpenJobs();
        Run("toggle 文笔学习");
        // The study fee is 500 for each full ten of Skill[3]: a pen skill of 25 would cost 1000.
        Assert.Equal("资产" + -500 * (pen / 10), TextOf("Js2"));
        Assert.Equal("文笔++", TextOf("Js3"));
        RunTask("LASStart");
        Assert.StartsWith("文笔水平：+", TextOf("WorkingAdd"));
        Assert.True(Role.Skill[3] > pen);
        Assert.Equal(3000 - 500 * (pen / 10), Main.Money);
        Run("click Confirm", "toggle 速度练习");
        // 100 money is too little for 速度练习, and a Skill[0] of 400 counts as the maximum for 环境描写.
        Main.Money = 100;
        Run("click LASStart");
        Assert.Contains("金钱或体力不够", Notices());
        Role.Skill[0] = 400;
        Main.Money = 100000;
        Run("toggle 环境描写", "click LASStart");
        Assert.Contains("该技能已达到最大值。", Notices());
    }

    [Fact]
    public void AdDoublesTheTaskAndUnlocksATheme()
    {
        NewAuthor();
        Role.Light = 0;
        int themes = Bookmanerge.S.BookThemeList.Count;
        OpenJobs();
        Run("toggle 散步");
        // Running the walk through the ad adds one theme and gives an even inspiration gain of at
        // least 4 from 0, and Beishu is back at 1 afterwards.
        RunTask("LASAd");
        Assert.True(Has("Success"));
        Assert.Equal(themes + 1, Bookmanerge.S.BookThemeList.Count);
        Assert.Contains("解锁“" + Bookmanerge.S.BookThemeList[themes] + "”", TextOf("WorkingAdd"));
        Assert.Equal(TextOf("WorkingAdd").Split('\n')[0], "灵感+" + Role.Light);
        Assert.True(Role.Light >= 4 && Role.Light % 2 == 0);
        Assert.Equal(1, LightandStudy.S.Beishu);
    }

    [Fact]
    public void MoreJobsOpenAsReadersGrow()
    {
        NewAuthor();
        Publish();
        var book = TheUpdatingBook.S.UpdatingBook;
        // 150 users pass the 100-reader mark and reach level 4. Raising the record and the goal
        // lets 2000000 users announce 1000000 and reach level 10, which adds 登山.
        book.Users = 150;
        UntilNotice("订阅人数达到新高:100人了！新的外出场景已经可用了！");
        Assert.Equal(4, LightandStudy.S.Level);
        Role.S.HighestDingyue = 500000;
        TheUpdatingBook.S.UserGoal = 1500000;
        book.Users = 2000000;
        UntilNotice("订阅人数达到新高:1000000人了！");
        Assert.Equal(10, LightandStudy.S.Level);
        Run("wait 2");
        Assert.False(Has("TongNext"));
        OpenJobs();
        Assert.Contains("登山", Show());
        // Closing both panels removes their clones.
        Run("click LASClose", "click MoClose", "wait 0.1");
        Assert.False(Has("Motive(Clone)"));
        Assert.False(Has("LAS(Clone)"));
    }
}
