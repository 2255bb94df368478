/*
 * Keeps the mailbox. LetterNew copies a template read from the Letter JSON resource into
 * LetterList, records its code in Lelist and raises the unread count, and ShowBox redraws the open
 * panel. Clicking an item hands that letter to Hetong. Qianzi then applies the effect of the
 * letter Hetong holds to the book being written and removes it. Codes come from matching titles
 * against the five templates.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
// 信件和合同的内容
public class Letterlist
{
    public string Title;
    public string Letterbox;
    public string Xinxi;
    public string Jia;
    public string Yi;
}
public class Letters
{
    public Letterlist Qianyue;
    public Letterlist Shangjia;
    public Letterlist Chuban;
    public Letterlist TV;
    public Letterlist Movie;
}
// 信箱
public class LetterManerge : MonoBehaviour
{
    public static LetterManerge S;
    public Letters Letterjson;
    public List<string> Lelist = new List<string>(); // 未签的信件编号
    public List<Letterlist> LetterList = new List<Letterlist>(); // 信箱里的信
    /// <summary>
    /// Unread count: LetterNew adds one and OpenBox sets it to zero.
    /// </summary>
    public int Letter_num;
    public GameObject Mailbox;
    public GameObject LetterItem;
    private GameObject box;
    void Awake()
    {
        S = this;
        Letterjson = JsonMapper.ToObject<Letters>(Resources.Load<TextAsset>("Letter").text);
    }
    void Update()
    {
        // Find returns only active objects, so the label is updated only while it is shown.
        GameObject letterNum = GameObject.Find("LetterNum");
        if (letterNum)
        {
            letterNum.GetComponent<Text>().text = Letter_num.ToString();
        }
    }
    /// <summary>
    /// Matches on Title only. A title that equals no template gives the empty string, so Qianzi
    /// changes no sign for it. With two equal titles, the first template wins.
    /// </summary>
    private string Code(Letterlist letter)
    {
        Letterlist[] all = { Letterjson.Qianyue, Letterjson.Shangjia, Letterjson.Chuban, Letterjson.TV, Letterjson.Movie };
        string[] codes = { "A126SD", "GS5123", "KA6554", "GE2333", "VSA235" };
        for (int i = 0; i < all.Length; i++)
        {
            if (all[i].Title == letter.Title)
            {
                return codes[i];
            }
        }
        return "";
    }
    public void LetterNew(Letterlist letter, string from, string author)
    {
        Lelist.Add(Code(letter));
        Letter_num++;
        MessageText.S.CreatMessage("收到了" + from + "的来信！");
        CreatLetter(letter, from, author);
    }
    public void CreatLetter(Letterlist letter, string from, string author)
    {
        // A fresh copy leaves the template unchanged and makes each letter its own object for
        // Contains and Remove in Qianzi.
        Letterlist l = new Letterlist();
        l.Title = letter.Title;
        l.Letterbox = from + letter.Letterbox;
        l.Xinxi = letter.Xinxi;
        l.Jia = letter.Jia + from;
        l.Yi = author;
        LetterList.Add(l);
        ShowBox();
    }
    public void OpenBox()
    {
        Letter_num = 0;
        box = Instantiate(Mailbox);
        box.GetComponent<RectTransform>().SetParent(GameObject.Find("Event2").transform);
        Event.S.SetThePostion(box, 0, 0, 0, 0);
        ShowBox();
    }
    private void ShowBox()
    {
        if (!box)
        {
            return;
        }
        Transform list = box.transform.Find("List");
        // Destroy acts at the end of the frame, so the loop reaches every old item, and the new
        // items are appended after them.
        for (int i = 0; i < list.childCount; i++)
        {
            Destroy(list.GetChild(i).gameObject);
        }
        for (int i = 0; i < LetterList.Count; i++)
        {
            // Declared inside the loop, so each button's listener keeps its own letter.
            Letterlist l = LetterList[i];
            GameObject item = Instantiate(LetterItem);
            item.name = "Letter" + i;
            item.GetComponent<RectTransform>().SetParent(list);
            item.transform.Find("Text").GetComponent<Text>().text = l.Title;
            item.GetComponent<Button>().onClick.AddListener(() =>
            {
                Hetong.S.Letter = l;
                Hetong.S.CreatHetong();
            });
        }
    }
    // 签字：合同生效，信件离开信箱
    public void Qianzi()
    {
        Letterlist l = Hetong.S.Letter;
        // A letter that was already signed and removed is ignored, even if Hetong still holds it.
        if (!LetterList.Contains(l))
        {
            return;
        }
        Hetong.S.Pen.SetActive(true);
        TheUpdateingBookItem book = TheUpdatingBook.S.UpdatingBook;
        switch (Code(l))
        {
            case "A126SD":
                book.Sign1 = 2;
                break;
            case "GS5123":
                book.Sign2 = 2;
                break;
            case "KA6554":
                book.Sign3 = 2;
                break;
            case "GE2333":
                book.Sign4 = 2;
                // Users, cast to int, is added both to Shourus[3] and to Main.Money, so the same
                // fee counts as income and as cash.
                int fee = (int)book.Users;
                book.Shourus[3] += fee;
                Main.Money += fee;
                break;
            case "VSA235":
                // 电影在下个月的今天上映
                book.Sign5 = 2;
                TheUpdatingBook.S.SaleBook = book.Name;
                EventMake.S.Days[1] = Main.Dayn;
                // The month wraps after 12: Moonn 12 gives 1, and Moonn 5 gives 6.
                EventMake.S.Moon[1] = Main.Moonn % 12 + 1;
                EventMake.S.Bevent[3] = true;
                UploadingShow.S.Piaofang.SetActive(true);
                break;
        }
        Lelist.Remove(Code(l));
        LetterList.Remove(l);
        ShowBox();
    }
}
