/*
 * Open fills a fresh shop window with at most one house entry and at most one entry per furniture
 * kind, each a button that calls Ask with its kind. Ask finds the item again, checks the money and
 * puts a confirm question up through Event. The confirm methods then charge Price, queue the
 * change in LevelUp and destroy the window. Choose, Price and win are shared across these calls,
 * so a confirm uses whatever the latest Open and Ask left.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
// 商店：下一级房屋和房屋等级允许的家具
public class BuyWinOpen : MonoBehaviour
{
    public static BuyWinOpen S;
    public GameObject BuyWin;
    public GameObject Item;
    public string Choose;
    public int Price;
    /// <summary>
    /// Kinds, Names and Buffs are parallel: index i is the same furniture kind in all three and in
    /// Next's lists.
    /// </summary>
    private string[] Kinds = { "Pad", "Bed", "Bookcase", "TV", "Air" };
    private string[] Names = { "书桌", "床", "书柜", "电视", "空调" };
    private string[] Buffs = { "写作速度+", "睡眠体力+", "灵感+", "灵感+", "休息体力+" };
    private GameObject win;
    void Awake()
    {
        S = this;
    }
    public void Open()
    {
        win = Instantiate(BuyWin);
        win.GetComponent<RectTransform>().SetParent(GameObject.Find("Event2").transform);
        Event.S.SetThePostion(win, 0, 0, 0, 0);
        Transform list = win.transform.Find("List");
        List<Jia> house = HouseManage.S.B.House;
        // The house entry appears only while LevelUp.S.HouseLevel is false, which BuyHouseconfirm
        // sets to true, and a next house exists; e.g. at HouseLevel 1 it offers house[1] with a
        // monthly cost of 2 * 200 = 400.
        if (!LevelUp.S.HouseLevel && HouseManage.S.HouseLevel < house.Count)
        {
            Jia h = house[HouseManage.S.HouseLevel];
            AddItem(list, "House", "房屋：" + h.Num + "  " + h.Sales + "元  月开销" + (HouseManage.S.HouseLevel + 1) * 200 + "元");
        }
        for (int i = 0; i < Kinds.Length; i++)
        {
            Jia j = Next(i);
            // A kind is offered when a next item exists, the kind is not already in LevelUp's
            // list, and the item's Level string parses to at most the house level.
            if (j != null && !LevelUp.S.JiajuUPlist.Contains(Kinds[i]) && int.Parse(j.Level) <= HouseManage.S.HouseLevel)
            {
                AddItem(list, Kinds[i], Names[i] + "：" + j.Num + "  " + j.Sales + "元  " + Buffs[i] + j.Buff);
            }
        }
    }
    // 下一件可买的家具，没有时为 null
    private Jia Next(int i)
    {
        List<Jia>[] lists = { HouseManage.S.B.Pad, HouseManage.S.B.Bed, HouseManage.S.B.Bookcase, HouseManage.S.B.TV, HouseManage.S.B.Air };
        // Each kind turns its current level into the index of its next item with its own offset,
        // clamped at 0. E.g. BookCase 4 gives index 2, and TVlevel 1 gives -2, which becomes 0. An
        // index past the list's end means there is nothing left to buy.
        int[] levels = { HouseManage.S.DeskLevel + 1, HouseManage.S.BedLevel + 1, HouseManage.S.BookCase - 2, HouseManage.S.TVlevel - 3, HouseManage.S.AirControl - 3 };
        int next = Mathf.Max(levels[i], 0);
        return next < lists[i].Count ? lists[i][next] : null;
    }
    private void AddItem(Transform list, string kind, string text)
    {
        GameObject item = Instantiate(Item);
        item.name = "Buy" + kind;
        item.GetComponent<RectTransform>().SetParent(list);
        item.transform.Find("Text").GetComponent<Text>().text = text;
        // The lambda captures kind, so each button asks about its own entry.
        item.GetComponent<Button>().onClick.AddListener(() => Ask(kind));
    }
    private void Ask(string kind)
    {
        Choose = kind;
        // The house entry's kind, House, is not in Kinds, so IndexOf gives -1 and the house branch
        // is taken.
        int i = System.Array.IndexOf(Kinds, kind);
        Jia j = i < 0 ? HouseManage.S.B.House[HouseManage.S.HouseLevel] : Next(i);
        Price = int.Parse(j.Sales);
        if (Main.Money < Price)
        {
            Tongzhi.S.CreatTongzhi("钱不够呢！");
            return;
        }
        if (i < 0)
        {
            Event.S.BuyHouseAsk("确定花费" + Price + "元换到" + j.Num + "吗？", "购买", true);
        }
        else
        {
            Event.S.BuyJiajuAsk("确定花费" + Price + "元购买" + j.Num + "吗？", "购买", true);
        }
    }
    public void BuyHouseconfirm()
    {
        Main.Money -= Price;
        LevelUp.S.HouseLevel = true;
        LevelUp.S.HouseJindu = 0;
        MessageText.S.CreatMessage("新房子开始装修了。");
        Event.S.ThinkTwice();
        Destroy(win);
    }
    public void BuyJiajuConfirm()
    {
        Main.Money -= Price;
        LevelUp.S.JiajuUPlist.Add(Choose);
        LevelUp.S.JiajuUp = true;
        MessageText.S.CreatMessage("家具已经下单了。");
        Event.S.ThinkTwice();
        Destroy(win);
    }
}
