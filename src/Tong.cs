/*
 * Runs a single notice panel: Chuanru stores the pages and the follow-up event number and shows
 * the current page, and each Clseo advances a page. After the last page it destroys the panel,
 * restarts time and, unless the number is -1, opens that event through EventMake. Update keeps
 * time stopped while the panel has any children.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tong : MonoBehaviour
{
    public static Tong S;
    public string[] Neirong;
    public GameObject tongs;
    private Text A;
    public int index = 0;
    public int Es = 0;
    void Awake()
    {
        S = this;
    }
    // Update is called once per frame
    void Update()
    {
        if (gameObject.GetComponent<RectTransform>().childCount >= 1)
        {
            Main.TimeFlow = false;
        }
        
    }
    public void Chuanru(string[] a,int num)
    {
        Es = num;
        Neirong = a;
        A = tongs.GetComponent<Text>();
        // Index starts at 0 on a new panel, so the first page is shown.
        A.text = Neirong[index];
    }
    public void Clseo()
    {
        if (index< Neirong.Length-1)
        {
            index++;
            A.text = Neirong[index];
        }
        else
        {
            Destroy(gameObject);
            Main.TimeFlow = true;
            if (Es != -1)
            {
                EventMake.S.CreatEvent(Es);
            }
            
        }
    }

}
