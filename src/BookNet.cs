/*
 * Loads the site table from the Nets JSON resource, opens the publishing window, and turns the
 * choice made there into a new serial. Creat hands the table and the window's netMessage texts to
 * NetMessage and resets its level to 0. CloseNet then uses that level to pick the site and reads
 * the window from Creat, so Creat must come first. The numeric helpers look a site up by name and
 * derive its values from that row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
// 网站数据
public class BookNetIns
{
    public string Name;
    public string Des;
    public int Words; // 每章字数
    public int Pay; // 每章稿费
    public int Users; // 读者（万）
}
// 发布窗口和各网站的数值
public class BookNet : MonoBehaviour
{
    public static BookNet S;
    public List<BookNetIns> Booknetslist;
    public string Net;
    public GameObject NetWin;
    private GameObject win;
    void Awake()
    {
        S = this;
        Booknetslist = JsonMapper.ToObject<List<BookNetIns>>(Resources.Load<TextAsset>("Nets").text);
    }
    // 打开发布窗口，网站介绍与 NetMessage 同用
    public void Creat()
    {
        win = Instantiate(NetWin);
        win.GetComponent<RectTransform>().SetParent(GameObject.Find("Event2").transform);
        Event.S.SetThePostion(win, 0, 0, 0, 0);
        NetMessage.S.level = 0;
        NetMessage.S.netmessage = Booknetslist;
        NetMessage.S.net_list = win.transform.Find("netMessage").GetComponentsInChildren<Transform>();
        NetMessage.S.IntList();
    }
    // 上传：新建连载
    public void CloseNet()
    {
        // NetMessage.S.level is the site browsed to in the window, and it indexes the table
        // directly.
        Net = Booknetslist[NetMessage.S.level].Name;
        string name = win.transform.Find("BookNameIn").GetComponent<Text>().text;
        TheUpdatingBook.S.UpdatingBook = new TheUpdateingBookItem();
        TheUpdatingBook.CreatNewBook(name, TheUpdatingBook.S.UpdatingBook);
        UploadingShow.S.CreatUpload(TheUpdatingBook.S.UpdatingBook);
        TheCreating.Drafting = false;
        TheCreating.S.PPS = 0;
        TheCreating.S.CreatType(false);
        // The window is destroyed only after its name field has been read.
        Destroy(win);
        MessageText.S.CreatMessage("《" + name + "》在" + Net + "开始连载了！");
    }
    private BookNetIns Find(string net)
    {
        // List.Find returns null for an unknown name, and the helpers below then throw.
        return Booknetslist.Find(n => n.Name == net);
    }
    // 基础分：读者越多的网站越难拿分
    public double GetScoer(string net, int total)
    {
        // E.g. a total of 300 on a site with Users 50 gives 300 / (20 + 10) = 10; with Users 0 the
        // divisor is 20.
        return total / (20 + Find(net).Users / 5.0);
    }
    public int Money(string net)
    {
        return Find(net).Pay;
    }
    public double Quna(string net)
    {
        return Find(net).Users / 10.0;
    }
    public double HigestUser(string net)
    {
        // Users is in units of ten thousand, so 50 gives 500000.
        return Find(net).Users * 10000.0;
    }
    // 每章字数越多，需要的灵感越多
    public double LightNeed(string net)
    {
        // E.g. 3000 words per chapter gives 3.
        return Find(net).Words / 1000.0;
    }
    public double Hotdes(string net)
    {
        return Find(net).Pay / 100.0;
    }
}
