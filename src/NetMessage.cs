/*
 * Shows the platform info panel. Creat spawns it, takes BookNet's list and fills five text slots
 * for the entry at level; Next and Last page through four entries and wrap around.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NetMessage : MonoBehaviour
{
    static public NetMessage S;
    public GameObject Nets;
    public List<BookNetIns> netmessage = new List<BookNetIns>();
    public Transform[] net_list;
    public int level;
    private void Awake() 
    {
        S = this;
    }
    // 创建签约平台介绍界面
    public void Creat()
    {
        level = 0;
        GameObject netSign = Instantiate(Nets);
        netSign.GetComponent<RectTransform>().SetParent(GameObject.Find("Canvas").transform);
        Event.S.SetThePostion(netSign,0,0,0,0);
        netmessage = BookNet.S.Booknetslist;
        // Index 0 is netMessage itself, so the text slots are indices 1 to 5 in hierarchy order.
        net_list = GameObject.Find("netMessage").GetComponentsInChildren<Transform>();
        IntList();
    }
    // 读取网站信息
    public void IntList()
    {
        net_list[1].GetComponent<Text>().text = netmessage[level].Name;
        net_list[2].GetComponent<Text>().text = netmessage[level].Des;
        net_list[3].GetComponent<Text>().text = netmessage[level].Words+"字/章";
        net_list[4].GetComponent<Text>().text = netmessage[level].Pay+"元/章";
        net_list[5].GetComponent<Text>().text = "用户：" + netmessage[level].Users +"万";
    }
    // 右边箭头控件
    public void Next(){
        level++;
        // Paging wraps over entries 0 to 3: Next from 3 goes to 0, and Last from 0 goes to 3.
        if(level >= 4){
            level = 0;
        }
        IntList();
    }
    // 左边箭头控件
    public void Last()
    {
        level--;
        if(level <= -1){
            level = 3;
        }
        IntList();
    }
} 
