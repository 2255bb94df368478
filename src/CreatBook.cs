/*
 * Opens the novel-creation panel under Canvas when the menu button is pressed, but only while the
 * static IsWriting flag is false; otherwise it shows a notice instead.
 */
using UnityEngine;
// 菜单的创作按钮
public class CreatBook : MonoBehaviour
{
    public static bool IsWriting;
    public GameObject CreatNew;
    void Awake()
    {
        IsWriting = false;
    }
    public void Creat()
    {
        if (IsWriting)
        {
            Tongzhi.S.CreatTongzhi("你已经有一本正在创作的小说了！");
            return;
        }
        GameObject c = Instantiate(CreatNew);
        c.GetComponent<RectTransform>().SetParent(GameObject.Find("Canvas").transform);
        Event.S.SetThePostion(c, 0, 0, 0, 0);
    }
}
