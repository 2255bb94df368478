/*
 * Walks the new-author form: confirming with no sex, and then with no name, each gives a notice,
 * while a full form enters the game at 8:00 in 地下室.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void NewAuthorNeedsNameAndSexThenBegins()
    {
        Run("click StartBtn", "click RoleOK");
        Assert.Contains("还没选性别呢！", Notices());
        Run("click Male", "click RoleOK");
        Assert.Contains("取个笔名吧！", Notices());
        Run("type Pname 小明", "click RoleOK");
        Assert.False(Has("MainMenu"));
        Assert.Equal("地下室", TextOf("HouseName"));
        Assert.Contains("欢迎来到作家的世界！", Notices());
        Assert.Equal("8:00", TextOf("TimeShow"));
        // 2.1 s of frames moves the shown clock two hours.
        Run("wait 2.1");
        Assert.Equal("10:00", TextOf("TimeShow"));
    }
}
