/*
 * Keeps the record of finished books and the score list, writes both as JSON under
 * persistentDataPath, and shows finished books one at a time in a browsing panel. SetFinsh turns a
 * finished TheUpdateingBookItem into a FinshedBooks entry in F_books; SaveFinsh and LoadFinshList
 * write and read that list, and SaveScoer and SList do the same for HigestScoer entries. Creat
 * builds the panel, gathers its Transforms into Gshow and shows the last book; LastShow and
 * NextShow step ShowNum with wraparound. Show reads Gshow by fixed position, so it depends on the
 * panel's child order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using LitJson;
using System.Text.RegularExpressions;
public class FinshedBooks
{
    public string Name;
    public string Net;
    public int Money;
    public string Dingyue;
    public string Zishu;
    public int Chuban;
    public int Piaofang;
    public int Award;
    public string Scoer;

    public string Type;
    public string Theme;
    public int Qianyue;
    public int Shangjia;
}
public class HigestScoer
{
    public string Name;
    public int Scoer;
}
public class FinshList
{
    public List<FinshedBooks> Finshs = new List<FinshedBooks>();
}
public class ScoerList
{
    public List<HigestScoer> ScoerLists = new List<HigestScoer>();
}
public class FinshBook : MonoBehaviour
{
    public static FinshBook S;
    public GameObject Finshed;
    /// <summary>
    /// Index into F_books of the book currently on screen.
    /// </summary>
    public int ShowNum;
    /// <summary>
    /// Filled with GetComponentsInChildren on "Booklist", which includes Booklist's own Transform
    /// at index 0, so the labels Show writes start at index 1.
    /// </summary>
    public Transform[] Gshow;
    public string FinshPath;
    public string ScoerPath;
    public List<FinshedBooks> F_books = new List<FinshedBooks>();
    public FinshList SFinshs = new FinshList();
    public ScoerList Ss = new ScoerList();
    void Awake()
    {
        S = this;
        FinshPath = Application.persistentDataPath + "/FinshLits.json";
        ScoerPath = Application.persistentDataPath + "/ScoerFile.json";
    }
    public void Creat()
    {
        // Set before the empty check; with no books it becomes -1, but the method returns before
        // Show reads it.
        ShowNum = F_books.Count-1;

        if (F_books.Count==0)
        {
            Tongzhi.S.CreatTongzhi("没有完成的作品");
            return;
        }
        GameObject a = GameObject.Instantiate(Finshed);
        a.GetComponent<RectTransform>().SetParent(GameObject.Find("Canvas").transform);
        Event.S.SetThePostion(a, 0, 0, 0, 0);
        Gshow = GameObject.Find("Booklist").GetComponentsInChildren<Transform>();
        Show();

    }
    public void SetFinsh(TheUpdateingBookItem upload)
    {
        FinshedBooks B = new FinshedBooks();
        B.Name = upload.Name;
        B.Net = upload.Net;
        print(upload.Net);
        // Total words are chapters times the per-chapter count for the book's site, formatted by
        // Event.S.NumShow.
        B.Zishu = Event.S.NumShow(upload.Chapter * TheUpdatingBook.S.Zishu[upload.Net]);
        // Shourus[5] becomes Money, Shourus[2] Chuban and Shourus[4] Piaofang; Show prints a
        // placeholder text instead of a number when Chuban or Piaofang is 0.
        B.Money = upload.Shourus[5];
        B.Dingyue = upload.Users.ToString("#0");
        B.Type = upload.Typetext;
        B.Theme = upload.Themetext;
        B.Qianyue = upload.Sign1;
        B.Shangjia = upload.Sign2;
        // Only a book with Getscoer 1 keeps its score, as one decimal (7.36 becomes "7.4"); any
        // other value stores a fixed no-score text.
        if (upload.Getscoer == 1)
        {
            B.Scoer = upload.GoalScoer.ToString("#0.0");
        }
        else
        {
            B.Scoer = "无评分";
        }
        if (upload.Shourus[2]==0)
        {
            B.Chuban = 0;
        }
        else
        {
            B.Chuban = upload.Shourus[2];
        }
        if (upload.Shourus[4] == 0)
        {
            B.Piaofang = 0;
        }
        else
        {
            B.Piaofang = upload.Shourus[4];
        }
            B.Award = upload.Jiang;
        F_books.Add(B);
    }
    public void SaveFinsh()
    {
        string savePath = FinshPath ;
        // SFinshs.Finshs and F_books now refer to the same list object.
        SFinshs.Finshs = F_books;

        // CreateText replaces any existing file, so the whole list is rewritten on each save.
        StreamWriter streamWriter = new FileInfo(savePath).CreateText();
        string jsonStr = JsonMapper.ToJson(SFinshs.Finshs);

        streamWriter.WriteLine(ToChinese(jsonStr));
        streamWriter.Close();
        streamWriter.Dispose();
    }
    /// <summary>
    /// Adds the score to those already in the file, or starts the file with it.
    /// </summary>
    public void SaveScoer(HigestScoer A)
    {
        string savePath = ScoerPath;
        // When the file exists, its stored list replaces Ss.ScoerLists before A is added, so the
        // file's contents stay the base of each save.
        if (!File.Exists(savePath))
        {
            Ss.ScoerLists.Add(A);
        }
        else
        {
            Ss.ScoerLists = SList();
            Ss.ScoerLists.Add(A);
        }

        StreamWriter streamWriter = new FileInfo(savePath).CreateText();
        string jsonStr = JsonMapper.ToJson(Ss.ScoerLists);

        streamWriter.WriteLine(ToChinese(jsonStr));
        streamWriter.Close();
        streamWriter.Dispose();
    }
    /// <summary>
    /// Returns null and raises a notice when no score file exists; HighestScoer.GetList checks for
    /// that null.
    /// </summary>
    public List<HigestScoer> SList()
    {
        if (!File.Exists(ScoerPath))
        {
            Tongzhi.S.CreatTongzhi("没有最高分");
            return null;
        }
        return  JsonMapper.ToObject<List<HigestScoer>>(File.ReadAllText(ScoerPath));
    }

    /// <summary>
    /// A missing file leaves F_books as it is.
    /// </summary>
    public void LoadFinshList()
    {
        if (!File.Exists(FinshPath))
        {
            return;
        }

        F_books = JsonMapper.ToObject<List<FinshedBooks>>(File.ReadAllText(FinshPath));
    }

    public void Show()
    {
        // Expects ShowNum to be inside F_books and Gshow to hold at least 15 Transforms.
        Gshow[1].GetComponent<Text>().text = F_books[ShowNum].Name;
        Gshow[2].GetComponent<Text>().text = F_books[ShowNum].Net;
        Gshow[3].GetComponent<Text>().text = Event.S.NumShow(F_books[ShowNum].Money) +"元";
        Gshow[4].GetComponent<Text>().text = "订阅:" + F_books[ShowNum].Dingyue;
        Gshow[5].GetComponent<Text>().text = "共" + F_books[ShowNum].Zishu + "字";
        if (F_books[ShowNum].Chuban!=0)
        {
            Gshow[6].GetComponent<Text>().text = Event.S.NumShow(F_books[ShowNum].Chuban) + "册";
        }
        else
        {
            Gshow[6].GetComponent<Text>().text = "未出版";
        }
        if (F_books[ShowNum].Piaofang != 0)
        {
            Gshow[7].GetComponent<Text>().text = Event.S.NumShow(F_books[ShowNum].Piaofang) + "元";
        }
        else
        {
            Gshow[7].GetComponent<Text>().text = "未上映";
        }
        Gshow[8].GetComponent<Text>().text = "获奖" + Event.S.NumShow(F_books[ShowNum].Award)+"次";
        Gshow[9].GetComponent<Text>().text = F_books[ShowNum].Scoer;



        // The Type and Theme texts are keys into Book.S.BookDic for the two icons.
        Gshow[10].GetComponent<Image>().sprite = Book.S.BookDic[F_books[ShowNum].Type];
        Gshow[11].GetComponent<Image>().sprite = Book.S.BookDic[F_books[ShowNum].Theme];
        Gshow[14].GetComponent<Text>().text = F_books[ShowNum].Type + "/" + F_books[ShowNum].Theme;

        // Gshow[12] and Gshow[13] show the signing and shelving badges, each for a contract in
        // force (2); a book that is not signed shows neither.
        if (F_books[ShowNum].Qianyue == 2)
        {
            // Signing alone hides the shelving badge; the next check shows it again if Shangjia is
            // 2.
            Gshow[13].gameObject.SetActive(false);
            Gshow[12].gameObject.SetActive(true);
        }

        if (F_books[ShowNum].Shangjia == 2)
        {
            Gshow[13].gameObject.SetActive(true);
        }

        // Runs last, so an unsigned book hides both badges even when Shangjia is 2.
        if (F_books[ShowNum].Qianyue != 2)
        {
            Gshow[13].gameObject.SetActive(false);
            Gshow[12].gameObject.SetActive(false);
        }
    }
    public void LastShow()
    {
        // Stepping back from the first book wraps to the last: with 3 books, 0 goes to 2.
        ShowNum--;
        if(ShowNum<0)
        {
            ShowNum = F_books.Count-1;
        } 
        Show();
    }
    public void NextShow()
    {
        ShowNum++;
        // Stepping past the last book wraps to 0.
        if (ShowNum == F_books.Count)
        {
            ShowNum =0;
        }
        Show();
    }
    private string ToChinese(string Chinese)
    {
        return new Regex(@"(?i)\\[uU]([0-9a-f]{4})").Replace(Chinese, m => ((char)System.Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
    }
    public void CreatEE()
    {
        // Notice whose closing opens event 2.
        string[] names = { "五年时间已经过去了，让我们去看看你取得的成果。"};
        EventMake.S.CreatTongzhi(names, 2);
    }
    
}
