/*
 * Button handler that spawns the submenu prefab under the Canvas and places it with zero offsets.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuMessage : MonoBehaviour
{
    public GameObject Sonmenus;
    // 按钮代码，用于创建菜单栏的面板显示。
    public void MakeShow(){
        GameObject menu_mm = Instantiate(Sonmenus);
        menu_mm.GetComponent<RectTransform>().SetParent(GameObject.Find("Canvas").transform);
        Event.S.SetThePostion(menu_mm,0,0,0,0);
    }
}
