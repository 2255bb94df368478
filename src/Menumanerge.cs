/*
 * Slides the menu panel in and out. Awake spawns the menu prefab under Menupos at offsets (-240,
 * 540). OpenMenu flips Open_Menu and moves the MenuControl button, and Update then steps the panel
 * each frame until it reaches its open or closed place. The first opening also triggers guide step
 * 1 while that entry is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
// 菜单界面的管理脚本。
public class Menumanerge : MonoBehaviour
{
    static public Menumanerge S;
    public GameObject Menu;
    static public bool Open_Menu;
    public float MenuXpos;
    public float MenuYpos;
    public float Speed;
    private void Awake()
    {
        S = this;
        GameObject Posr = GameObject.Find("Menupos");
        Menu = Instantiate(Menu);
        Menu.GetComponent<RectTransform>().SetParent(Posr.transform);
        Menu.GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
        // The menu starts closed; MenuXpos and MenuYpos copy these offsets, and MenuMove changes
        // them.
        Event.S.SetThePostion(Menu,0,0,-240,540);
        MenuXpos = -240;
        MenuYpos = 540;
        Open_Menu = false;
    }
    private void Update()
    {
        MenuMove();
    }
    //开关菜单
    public void OpenMenu(){
        AuditionManage.S.Play(0);//打开菜单SOUND
        if(Open_Menu == false){
            if(Guide.S.Guides[1] == 0)
            {
                Guide.S.GuideCharge(1);
            }
            Open_Menu = true;
            //修改按钮样式
            GameObject menus_bot = GameObject.Find("MenuControl").gameObject;
            Event.S.SetThePostion(menus_bot,-210,-240,-190,0);
        }
        else if(Open_Menu == true){
            Open_Menu = false;
            GameObject menus_bot = GameObject.Find("MenuControl").gameObject;
            Event.S.SetThePostion(menus_bot,0,0,0,0);
        }
    }
    //菜单移动变化
    public void MenuMove(){
        if(Open_Menu == false){
            // Moves Speed units per frame, not per second, until offsetMin.x reaches -240 when
            // closed or 0 when open. The two offsets move in opposite directions.
            if(Menu.GetComponent<RectTransform>().offsetMin.x > -240){
                MenuXpos -= Speed;
                MenuYpos += Speed;
                Event.S.SetThePostion(Menu,0,0,(int)MenuXpos,(int)MenuYpos);
            }
            else{
                return ;
            }
        }else{
            if(Menu.GetComponent<RectTransform>().offsetMin.x < 0){
                MenuXpos += Speed;
                MenuYpos -= Speed;
                Event.S.SetThePostion(Menu,0,0,(int)MenuXpos,(int)MenuYpos);
            }
            else{
                return ;
            }
        }
    }
}
