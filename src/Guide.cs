/*
 * Shows each guide text at most once. Awake loads the guide pages from the "Gui" JSON resource;
 * GuideCharge(num) marks slot num as seen and raises a notice with page set num that opens no
 * event. Guides has 13 slots, so num must be 0 to 12.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class GuideList
{
    public List<string[]> ListGuide = new List<string[]>();
}
public class Guide : MonoBehaviour
{
    public static Guide S;
    public int[] Guides = new int[13];
    public GuideList A = new GuideList();
    void Awake()
    {
        S = this;
        Guides = new int[13];
        TextAsset json = Resources.Load("Gui") as TextAsset;
        A.ListGuide = JsonMapper.ToObject<List<string[]>>(json.text);
    }
    public void GuideCharge(int num)
    {
        if (Guides[num] == 0)
        {
            Guides[num] = 1;
            EventMake.S.CreatTongzhi(A.ListGuide[num],-1);

        }
    }
}
