/*
 * Tracks the current hot type and theme and rates how well a type suits a theme. Start loads a fit
 * table from the "Fitness" JSON resource and draws the first Hots at random. Update shows them,
 * rerolls them once each time Main.Day becomes 1 using the ChangeHot flag, and shows HotImage only
 * while the menu is open. Fit reads the fit score for a pair from the table, and Hot scores a pair
 * against the current trend. Jia and JiajuList are plain data classes for JSON mapping.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using UnityEngine.UI;

[System.Serializable]
public class Fitlist
{
    /// <summary>
    /// By how Fit reads it, each list starts with a type name, followed by one value per Booktheme
    /// entry in the same order.
    /// </summary>
    public List<string> Theme;
}
[System.Serializable]
public class ListFit
{
    public List<Fitlist> Type;
}
public class Fitness : MonoBehaviour
{
    public static Fitness S;
    public string[] Hots;
    public static bool ChangeHot;
    private List<Fitlist> A = new List<Fitlist>();
    /// <summary>
    /// Order matters: Fit uses a theme's position here to choose the value in a type's list.
    /// </summary>
    public string[] Booktheme = { "黑客", "战争", "宫廷", "游戏", "末世", "穿越", "体育竞技", "经商",
            "太空", "侦探", "盗墓", "超能力", "反乌托邦", "魔幻", "武侠", "玄幻", "鬼怪",
            "明星", "未来", "黑帮", "赛博朋克", "蒸汽朋克", "都市", "医院", "学校", "克苏鲁",
            "僵尸", "怪兽", "求生", "吸血鬼", "外星人", "历史", "大逃杀", "探险", "监狱",
            "SCP", "悬疑", "灾难", "同人", "人工智能" };
    public List<string> BookTypeList = new List<string>();

    public GameObject HotImage;
    public Text Hottttext; 


    // Use this for initialization
    void Awake()
    {
        S = this;
        ChangeHot = false;
    }
    void Start()
    {
        Hots = new string[2];
        TextAsset F_t = Resources.Load("Fitness") as TextAsset;
        ListFit list_t  = JsonMapper.ToObject<ListFit>(F_t.text);
        A = list_t.Type;
        // BookTypeList is taken from Bookmanerge.S in Start, so that object must already have it
        // filled.
        BookTypeList = Bookmanerge.S.BookTypeList;
        Hots[0] = BookTypeList[Random.Range(0, BookTypeList.Count)];
        Hots[1] = Booktheme[Random.Range(0, Booktheme.Length)];
        HotImage.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        Hottttext.text = Hots[0] + "\n" + Hots[1];

        // ChangeHot is set on any day other than 1 and cleared after a reroll, so each run of
        // Main.Day being 1 rerolls only once.
        if (ChangeHot && Main.Day == 1)
        {
            // Range(0,10) gives 0 to 9: while a book is serialized, 0 copies both its type and
            // theme and 1 copies only the type; otherwise, and for 2 to 9, both are picked at random.
            int a = Random.Range(0, 10);
            if (a <= 1 && TheUpdatingBook.Uploading)
            {
                    Hots[0] = TheUpdatingBook.S.UpdatingBook.Typetext;

                if ( a <=0)
                {
                    Hots[1] = TheUpdatingBook.S.UpdatingBook.Themetext;
                }
            }
            else
            {
                Hots[0] = BookTypeList[Random.Range(0, BookTypeList.Count)];
                Hots[1] = Booktheme[Random.Range(0, Booktheme.Length)];
            }

            MessageText.S.CreatMessage("新的热门趋势出现："+ Hots[0] + "/" + Hots[1]);
            ChangeHot = false;
            // If reading the updating book throws, the exception is swallowed and no match notice
            // is shown.
            try
            {
                if (TheUpdatingBook.S.UpdatingBook.Typetext == Hots[0] || TheUpdatingBook.S.UpdatingBook.Themetext == Hots[1])
                {
                    string[] names = { "作者大人！我们的作品的搭配和本月的流行话题符合！预计作品的热度和订阅都会有所增加！"};
                    EventMake.S.CreatTongzhi(names, -1);
                }
            }
            catch
            { }


        }else
        if (!ChangeHot && Main.Day != 1)
        {
            ChangeHot = true;
        }


        if (Menumanerge.Open_Menu)
        {
            HotImage.SetActive(true);
        }
        else
        {
            HotImage.SetActive(false);
        }
    }


    /// <summary>
    /// Finds the list whose first item equals Type, then Theme's position in Booktheme, and parses
    /// the item one after that: Theme "战争" (position 1) reads item 2. An unknown Theme falls back
    /// to position 0, the first theme; an unknown Type leaves b empty, so the lookup fails.
    /// </summary>
    public double Fit(string Type, string Theme)
    {
        int a = 0;
        List<string> b = new List<string>();

        for (int i = 0; i < A.Count; i++)
        {
            if (Type == A[i].Theme[0])
            {
                b = A[i].Theme;
                break;
            }
        }

        for (int i = 0; i < Booktheme.Length; i++)
        {
            if (Theme == Booktheme[i])
            {
                a = i;
                break;
            }
        }


        print("搭配指数：-------" + b[a + 1]);
        return double.Parse(b[a + 1]);
    }

    /// <summary>
    /// Each part starts at 10 and is multiplied by 5 when it matches the trend: 20 for no match, 60
    /// for one, 100 for both.
    /// </summary>
    public int Hot(string typetext, string themetext)
    {
        int a = 10;
        int b = 10;
        if (typetext == Hots[0])
        {
            a *= 5;
        }

        if (themetext == Hots[1])
        {
            b *= 5;
        }

        return a + b;
    }
}

public class Jia
{
    public string Num;
    public string Level;
    public string Buff;
    public string Sales;
}
public class JiajuList
{
    public List<Jia> Pad;
    public List<Jia> Bed;
    public List<Jia> Bookcase;
    public List<Jia> TV;
    public List<Jia> Air;
    public List<Jia> House;
}
