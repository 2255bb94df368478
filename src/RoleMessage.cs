/*
 * Builds a character-profile window: a prose summary of the player plus a money leaderboard.
 * CreatWin first runs GetStart, which unpacks Rank.S.rank.RoleRank (alternating name and money
 * strings) into RoleRank entries and appends the player last. It then instantiates the window
 * under Canvas and fills its role1 and role2 children. Role1 turns numeric values into rating
 * words through Pingji and Mingqi and picks the highest-earning finished book through Dai.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class RoleRank
{
    public string Name;
    public int Money;
}
public class RoleMessage : MonoBehaviour
{
    public GameObject Role_message;

    public List<RoleRank> Rolerank;

    public string[] Name;

    public int[] Money;

    void GetStart()
    {
        Rolerank = new List<RoleRank>();
        // Steps by two because the source array alternates names and money; each money string must
        // parse as int.
        for (int i = 0; i < Rank.S.rank.RoleRank.Length; i += 2)
        {
            RoleRank rrs = new RoleRank();
            rrs.Name = Rank.S.rank.RoleRank[i];
            rrs.Money = int.Parse(Rank.S.rank.RoleRank[i + 1]);
            Rolerank.Add(rrs);
        }
        RoleRank rrds = new RoleRank();
        rrds.Name = Role.Name;
        rrds.Money = Main.Money;
        Rolerank.Add(rrds);
    }

    public void CreatWin()
    {
        GetStart();
        // role1 and role2 are found by name afterwards, so the window must be instantiated first.
        GameObject xiaosou = Instantiate(Role_message);
        xiaosou.GetComponent<RectTransform>().SetParent(GameObject.Find("Canvas").transform);
        Event.S.SetThePostion(xiaosou, 0, 0, 0, 0);
        Role1();
        Role2();

    }

    public void Role1()
    {
        // Index 0 of GetComponentsInChildren is role1's own transform, so [1] is its first child,
        // which holds the Text.
        GameObject.Find("role1").GetComponentsInChildren<Transform>()[1].GetComponent<Text>().text =

        "   “<color=#D22F2F>" + Role.Name + "</color>”是一个<color=#D22F2F>" + Mingqi(Role.Fans) + "</color>的网络作家。今年<color=#D22F2F>" + Role.S.Age + "</color>岁了。" +
        "环境描写<color=#D22F2F>" + Pingji(Role.Skill[0]) + "</color>" +
        ",角色塑造<color=#D22F2F>" + Pingji(Role.Skill[1]) + "</color>" +
        ",故事讲述<color=#D22F2F>" + Pingji(Role.Skill[2]) + "</color>" +
        ",文笔<color=#D22F2F>" + Pingji(Role.Skill[3]) + "</color>" + ",是网络上对TA的普遍评价。" +
        "“<color=#D22F2F>" + Role.Name + "</color>”在TA的写作生涯中" +
        "创作了<color=#D22F2F>" + FinshBook.S.F_books.Count + "</color>本作品，" +
        "收获了<color=#D22F2F>" + Event.S.NumShow((int)Role.Fans) + "</color>个忠实的读者。" + Dai();


    }

    /// <summary>
    /// Each later if overwrites the earlier result, so the highest threshold passed wins; for
    /// example 120 passes 30 and 100 but not 130, giving 不错. Starting skills of 10 to 19 map to 差.
    /// </summary>
    public string Pingji(int num)
    {
        string Message="";
        if (num <= 30)
        {
            Message = "差";
        }

        if (num > 30)
        {
            Message = "较差";
        }
        if (num > 60)
        {
            Message = "一般";
        }
        if (num > 100)
        {
            Message = "不错";
        }
        if (num > 130)
        {
            Message = "较好";
        }
        if (num > 160)
        {
            Message = "好";
        }

        return Message;
    }
    /// <summary>
    /// Same cascading pattern for fan counts: 5000 passes 1000 but not 10000 and gives 小有名气;
    /// anything up to 100, including 0, gives the first label.
    /// </summary>
    public string Mingqi(double num)
    {
        string Message = "";
        if (num <= 100)
        {
            Message = "默默无闻";
        }

        if (num > 100)
        {
            Message = "名不见经传";
        }
        if (num > 1000)
        {
            Message = "小有名气";
        }
        if (num > 10000)
        {
            Message = "声名鹊起";
        }
        if (num > 100000)
        {
            Message = "大名鼎鼎";
        }
        if (num > 1000000)
        {
            Message = "家喻户晓";
        }

        return Message;
    }

    /// <summary>
    /// Keeps the first book with the largest Money, because a later book replaces it only when it
    /// earns strictly more.
    /// </summary>
    public string Dai()
    {
        string Message = "";
        try
        {
            // With no finished books, this index throws and the catch supplies the
            // no-representative-work message.
            int money = FinshBook.S.F_books[0].Money;

            if (FinshBook.S.F_books.Count > 0)
            {
                Message = "TA的代表作是<color=#D22F2F>《" + FinshBook.S.F_books[0].Name + "》</color>,为TA带来了<color=#D22F2F>" + Event.S.NumShow(money) + "</color>元的收入。";
                for (int i = 0; i < FinshBook.S.F_books.Count; i++ )
                {
                    if(money<FinshBook.S.F_books[i].Money)
                    {
                        money = FinshBook.S.F_books[i].Money;
                        Message = "TA的代表作是<color=#D22F2F>《" + FinshBook.S.F_books[i].Name + "》</color>,为TA带来了<color=#D22F2F>" + Event.S.NumShow(money) + "</color>元的收入。";
                    }
                }                
            }
        }
        catch
        {
            Message = "TA没有代表作。";
        }


        return Message;
    }
    public void Role2()
    {
        for(int i = 0; i < Rolerank.Count; i++)
        {
            if(Main.Money>Rolerank[i].Money)
            {
                // Inserts the entry at index 10 before the first entry with less money than the
                // player, then stops; the list grows by one and the original entry remains.
                Rolerank.Insert(i, Rolerank[10]);
                break;
            }
        }
        Transform[] t = GameObject.Find("role2").GetComponentsInChildren<Transform>();

        // Below 1000000 the panel fills 11 name and money pairs, otherwise 10.
        if (Main.Money < 1000000)
        {
            for (int i = 1; i < 23; i++)
            {
                if (i % 2 != 0)
                {

                    // Odd slots hold names: slot 1 shows entry 0, slot 3 entry 1, and so on, with
                    // the player's own name wrapped in a color tag.
                    t[i].GetComponent<Text>().text = Rolerank[(i - 1) / 2].Name;

                    if (Rolerank[(i - 1) / 2].Name == Role.Name)
                    {
                        t[i].GetComponent<Text>().text = "<color=#D22F2F>" + Role.Name + "</color>";
                    }

                }
                else
                {
                    // Even slots hold money: slot 2 is entry (2 - 2) / 2 = 0, matching the name in
                    // slot 1.
                    t[i].GetComponent<Text>().text = Event.S.NumShow(Rolerank[(i - 2) / 2].Money);
                }
            }
        }
        else
        {
            for (int i = 1; i < 21; i++)
            {
                if (i % 2 != 0)
                {
                    t[i].GetComponent<Text>().text = Rolerank[(i - 1) / 2].Name;

                    if (Rolerank[(i - 1) / 2].Name == Role.Name)
                    {
                        t[i].GetComponent<Text>().text = "<color=#D22F2F>" + Role.Name + "</color>";
                    }
                }
                else
                {
                    t[i].GetComponent<Text>().text = Event.S.NumShow(Rolerank[(i - 2) / 2].Money);
                }
            }
        }

    }





}
