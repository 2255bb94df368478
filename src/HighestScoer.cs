/*
 * Shows the stored scores, highest first. Creat calls GetList, which reads the list through
 * FinshBook.SList and sorts it with Paixu, a bubble sort on Scoer in descending order. If a list
 * came back, Creat builds the list panel under this object's parent and writes one "name:score"
 * line per entry into its Text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HighestScoer : MonoBehaviour
{
    public List<HigestScoer> higelist = new List<HigestScoer>();
    public GameObject List;
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
    }
    public void GetList()
    {
        higelist = FinshBook.S.SList();
        if (higelist == null)
        {
            return;
        }

        Paixu();
    }
    public void Paixu()
    {
        HigestScoer A;
        if (higelist.Count == 0)
        {
            return;
        }
        // Each pass moves the lowest remaining score to the end of the unsorted part; entries swap
        // only on a strictly lower score, so equal scores keep their order.
        for (int i = 0; i < higelist.Count; i++)
        {
            for (int j = 0; j < higelist.Count - 1 - i; j++)
            {
                if (higelist[j].Scoer < higelist[j + 1].Scoer)
                {
                    A = higelist[j + 1];
                    higelist[j + 1] = higelist[j];
                    higelist[j] = A;
                }
            }

            foreach (HigestScoer h in higelist)
            {
                print(h.Scoer);
            }
        }
    }
    public void Creat()
    {
        GetList();
        // Null means SList found no score file and has already shown a notice.
        if (higelist != null)
        {
            GameObject Li = GameObject.Instantiate(List);
            Li.GetComponent<RectTransform>().SetParent(transform.parent);
            Event.S.SetThePostion(Li, 0, 0, 0, 0);
            Text A = Li.transform.Find("Text").GetComponent<Text>();
            for (int i = 0; i < higelist.Count; i++)
            {
                string a = higelist[i].Name + ":" + Event.S.NumShow(higelist[i].Scoer) + "分\n";
                A.text += a;
            }
        }
    }

}
