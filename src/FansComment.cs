/*
 * Shows a feed of up to five fan comments. Awake loads the comment pools from the "Think" JSON
 * resource into FAC. While Main.TimeFlow is on, Update advances a timer at five times real time
 * and calls MakeThink whenever it reaches Speed, then copies Tstring into the Ttexts labels.
 * MakeThink and AddCom append to Tstring and drop the oldest entry when it reaches six.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
public class FAC
{
    public string[] comment1 { get; set; }
    public string[] comment2 { get; set; }
    public string[] comment3 { get; set; }
    public string[] comment4 { get; set; }
    public string[] comment5 { get; set; }
}
public class FansComment : MonoBehaviour
{
    public static FansComment s;
    public float[] Times = new float[2];
    public FAC A;
    public float Speed;
    public List<string> Tstring = new List<string>();
    public GameObject[]  Ttexts;
    void Awake()
    {
        s = this;
        TextAsset json = Resources.Load<TextAsset>("Think");
        A = JsonMapper.ToObject<FAC>(json.text);
        Times[0] = 0;
        Times[1] = Times[0];
        Speed =10;
    }
    void Start()
    {
        for (int i = 0;i<5;i++)
        {
            // Writes indexes 0 to 4, so Tstring must already hold at least five entries when Start
            // runs.
            Tstring[i] = "";
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (!Main.TimeFlow)
        {
            return;
        }
            Times[1] += Time.deltaTime*5;
        // Times[0] stays 0 and Times[1] restarts at 0, so with Speed 10 and the ×5 rate a comment
        // is added about every 2 seconds of unpaused time.
        if ( (Times[1] - Times[0]) >= Speed)
        {
            MakeThink();
            Times[1] = 0;
        }
        for(int i = 0;i<Tstring.Count;i++)
        {
            // Ttexts needs at least as many labels as Tstring has entries.
            Ttexts[i].GetComponent<Text>().text = Tstring[i];
        }
      
    }

    public void MakeThink()
    {
        // Chapter 3 or less uses comment1; an unfinished book (End -1) uses comment2 if GoalScoer
        // is 6 or more, else comment5; End up to 10 uses comment4; higher End uses comment3.
        // Example: chapter 5, End -1, score 7 gives comment2.
        if (TheUpdatingBook.S.UpdatingBook.Chapter <= 3)
        {
           Tstring.Add(A.comment1[Random.Range(0,A.comment1.Length)]);
        }
        else if (TheUpdatingBook.S.UpdatingBook.End == -1)
        {
            if (TheUpdatingBook.S.UpdatingBook.GoalScoer>=6)
            {
                Tstring.Add(A.comment2[Random.Range(0, A.comment2.Length)]);
            }
            else
            {
                Tstring.Add(A.comment5[Random.Range(0, A.comment5.Length)]);
            }
        }
        else if(TheUpdatingBook.S.UpdatingBook.End <=10)
        {
            Tstring.Add(A.comment4[Random.Range(0, A.comment4.Length)]);
        }
        else
        {
            Tstring.Add(A.comment3[Random.Range(0, A.comment3.Length)]);
        }

        // One entry is added per call, so trimming at six keeps the list at five.
        if (Tstring.Count==6)
        {
            Tstring.RemoveAt(0);
        }
    }

    public void AddCom(string com)
    {
        Tstring.Add(com);
        if (Tstring.Count == 6)
        {
            Tstring.RemoveAt(0);
        }
    }
}
