/*
 * Buys furniture and houses through the shop and checks the price checks, the delivery delay and
 * the effects of each level. The tests read HouseManage.S levels and Role values after time has
 * passed.
 */
using UnityEngine;
using Xunit;

public class HouseTests : Play
{
    static void OpenShop()
    {
        OpenMenu();
        Run("click ShopBtn");
    }

    [Fact]
    public void FurnitureAndHouseAreBoughtThenArriveAfterHours()
    {
        NewAuthor();
        OpenShop();
        Assert.Contains("房屋：出租屋  5000元  月开销400元", Show());
        Assert.Contains("书桌：木书桌  2000元  写作速度+50", Show());
        Assert.False(Has("BuyBookcase"));
        // A 5000 house is too dear at 3000; the 2000 desk leaves 1000, and its delivery within 10
        // seconds raises speed to 150字/时.
        Run("click BuyHouse");
        Assert.Contains("钱不够呢！", Notices());
        Run("click BuyPad", "click CloseAdd");
        Assert.Equal(1000, Main.Money);
        Assert.False(Has("BuyWin(Clone)"));
        Run("click MenuControl");
        Until(() => HouseManage.S.DeskLevel == 1, 10);
        Run("wait 0.1");
        Assert.Contains("新家具已经送到了！", Show());
        Assert.Equal("150字/时", TextOf("Speed"));
        Main.Money = 10000;
        OpenShop();
        Assert.DoesNotContain("木书桌", Show());
        // With 10000 the house leaves 5000. It arrives within 40 seconds as level 2, and the next
        // month start charges 400 instead of 200.
        Run("click BuyHouse", "click CloseAdd", "click MenuControl");
        Assert.Equal(5000, Main.Money);
        Until(() => TextOf("HouseName") == "出租屋", 40);
        Assert.Equal(2, HouseManage.S.HouseLevel);
        Main.Day = 10;
        SetHour(23);
        Assert.Contains("扣除基本生活费：400元", UntilNotice("账单"));
    }

    [Fact]
    public void BiggerHouseAllowsBuffFurniture()
    {
        NewAuthor();
        // House level 4 unlocks the bookcase and TV; a bought item's button disappears, and the
        // bookcase arrives as level 3.
        HouseManage.S.HouseLevel = 4;
        Main.Money = 100000;
        OpenShop();
        Assert.Contains("书柜：小书柜  3000元  灵感+1", Show());
        Assert.Contains("电视：小电视  4000元  灵感+1", Show());
        Run("click BuyAir", "click CloseAdd");
        OpenShop();
        Assert.False(Has("BuyAir"));
        Run("click BuyBookcase", "click CloseAdd", "click MenuControl");
        Until(() => HouseManage.S.AirControl == 4, 10);
        Assert.Equal(3, HouseManage.S.BookCase);
        int energy = Role.Enegy = 50;
        Until(() => Role.Enegy != energy, 2);
        // After these deliveries an energy tick adds 2 + 2, and JiaLight adds 1 + 1.
        Assert.Equal(energy + 2 + 2, Role.Enegy);
        int light = Role.Light;
        Role.S.JiaLight();
        Assert.Equal(light + 1 + 1, Role.Light);
        OpenShop();
        Assert.DoesNotContain("中央空调", Show());
    }
}
