/*
 * Shows a rolling three-line thought log for the player character. Thought pools load once from
 * the Think text resource through LitJson into TAC. Update adds status lines for the 22 o'clock
 * clock value and for crossing 30 energy. On a timer it adds either a random drafting or uploading
 * line while working, or a blank line otherwise. Addthink and MakeThink trim the list to three
 * entries, and those are copied to Ttexts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// JSON shape for the thought pools; the property names must match the keys in the Think resource.
/// </summary>
public class TAC
{
    public string[] drafting { get; set; }
    public string[] uploading { get; set; }
}
public class ThinkandCom : MonoBehaviour
{
    public static ThinkandCom S;
    /// <summary>
    /// Loads the pools and zeroes the timer base, so the interval check compares Times[1] directly
    /// with Speed.
    /// </summary>
    private void Awake()
    {
        S = this;
        TextAsset ta = Resources.Load<TextAsset>("Think");
        
        A = JsonMapper.ToObject<TAC>(ta.text);
        Times[0] = 0;
        Times[1] = Times[0];
        
    }
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < 3; i++)
        {
            Tstring[i] = "";
        }
        // Seeds Lay from the current energy so that no status line fires on the first frame.
        if (Role.Enegy < 30)
        {
            Lay = true;
        }
        else
        {
            Lay = false;
        }
    }
    public TAC A;

    public float Speed;
    public float[] Times = new float[2];
    public List<string> Tstring = new List<string>();
    public GameObject[] Ttexts;

    public bool Lay;

    void Update()
    {
        // Checking the newest displayed line keeps the message from repeating every frame while
        // the clock stays at 22.
        if (Main.S.TimeShow == 22)
        {
            if (Ttexts[2].GetComponent<Text>().text != "Lay了！")
            {
                Addthink("Lay了！");
            }
        }
        // An energy of exactly 30 changes neither state, which avoids flip-flopping at the
        // boundary.
        if (Role.Enegy < 30 )
        {
            if (!Lay)
            {
                Addthink("效率下降！");
                Lay = true;
                Guide.S.GuideCharge(9);
            }
            
        }else if(Role.Enegy > 30)
        {
            if (Lay)
            {
                Addthink("效率回升");
                Lay = false;
            }
            
        }
        if (Main.TimeFlow)
        {
            // Times[1] advances three times faster than real time. When it reaches Speed, one line
            // is added and the timer restarts.
            Times[1] += Time.deltaTime * 3;
            if (Times[1] - Times[0] >= Speed)
            {
                // A blank line when not working scrolls old thoughts off the display.
                if (Role.S.NowMod.type != RoleType.Working)
                {
                    Addthink("");
                    Times[1] = 0;

                }
                else
                {
                    MakeThink();
                    Times[1] = 0;
                }
            }
            for (int i = 0; i < 3; i++)
            {
                Ttexts[i].GetComponent<Text>().text = Tstring[i];
            }

        }

    }
    /// <summary>
    /// Draws from the drafting pool first. If neither drafting nor uploading is active, nothing is
    /// added.
    /// </summary>
    public void MakeThink()
    {
        if (TheCreating.Drafting)
        {
            Tstring.Add(A.drafting[Random.Range(0, A.drafting.Length)]);
        }
        else if (TheUpdatingBook.Uploading)
        {
            Tstring.Add(A.uploading[Random.Range(0, A.uploading.Length)]);
        }
        if (Tstring.Count == 4)
        {
            Tstring.RemoveAt(0);
        }
    }
    /// <summary>
    /// Removing at a count of 4 keeps exactly three lines, matching the three Ttexts slots.
    /// </summary>
    public void Addthink(string think)
    {
        Tstring.Add(think);
        if (Tstring.Count == 4)
        {
            Tstring.RemoveAt(0);
        }
    }
}
