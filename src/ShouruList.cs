/*
 * Shows an income panel for the book currently being updated. CreatList instantiates the Shouru
 * prefab under Event2, writes the book title, collects the six entry objects named in FN, and
 * fills each from the matching index of the book's Shourus array. A zero amount shows a status
 * text for the first two entries and hides the others. The last entry, the total, is then written
 * and activated whatever its value.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShouruList : MonoBehaviour {
    /// <summary>
    /// Order matters: entry i of Slist, filled from FN[i], displays Shourus[i], and index 5 is the
    /// total.
    /// </summary>
    string[] FN = new string[] { "S_U", "S_F", "S_K", "S_T", "S_M", "S_Total" };

    public GameObject Shouru;
    public GameObject[] Slist;

    public Text Name;
    public void CreatList()
    {
        GameObject shouru = Instantiate(Shouru);
        shouru.GetComponent<RectTransform>().SetParent(GameObject.Find("Event2").transform);
        // Resets the scale after reparenting so the panel keeps its prefab size.
        shouru.GetComponent<RectTransform>().localScale = Vector3.one;
        Event.S.SetThePostion(shouru, 0, 0, 0, 0);
        Name = GameObject.Find("S_Name").GetComponent<Text>();
        Name.text = "《" + TheUpdatingBook.S.UpdatingBook.Name+ "》";
        Find(FN);
        for(int i = 0; i < TheUpdatingBook.S.UpdatingBook.Shourus.Length; i++)
        {
            if (TheUpdatingBook.S.UpdatingBook.Shourus[i] == 0)
            {
                if (i == 0)
                {
                    Slist[i].transform.Find("t").GetComponent<Text>().text = "未签约";
                }
                else
                if (i == 1)
                {
                    Slist[i].transform.Find("t").GetComponent<Text>().text = "未上架";
                }
                else
                {
                    // From index 2 onward a zero amount hides the entry instead of showing text.
                    Slist[i].SetActive(false);
                }
            }
            else
            {
                Slist[i].transform.Find("t").GetComponent<Text>().text = TheUpdatingBook.S.UpdatingBook.Shourus[i] + "元";
            }
        }
        // Runs after the loop, so the total is shown even when it is 0 and was hidden above.
        Slist[5].transform.Find("t").GetComponent<Text>().text = TheUpdatingBook.S.UpdatingBook.Shourus[5]+"元";
        Slist[5].SetActive(true);
    }

    public void Find(string[] name)
    {
        for(int i = 0; i < name.Length; i++)
        {
            // Slist needs at least as many slots as names; GameObject.Find only returns active
            // objects.
            Slist[i] = GameObject.Find(name[i]).gameObject;
        }
    }
}
