/*
 * Runs a ticker of messages: CreatMessage adds a text child, and Update scrolls only the first
 * child to the left until it has left the view, so the messages show one after another.
 */
using UnityEngine;
using UnityEngine.UI;
// 屏幕左下角的消息文本的管理脚本
public class MessageText : MonoBehaviour
{
    static public MessageText S;
    public GameObject Message_text;
    public int speed;
    private void Awake()
    {
        S = this;
        speed = 5;
    }
    private void Update()
    {
        this.Move();
    }
    // 创建新的消息文本
    public void CreatMessage(string text)
    {
        GameObject messa = Instantiate(Message_text);
        messa.GetComponent<Text>().text = text;
        messa.GetComponent<RectTransform>().SetParent(this.transform);
        Event.S.SetThePostion(messa,0,0,0,0);
    }
    // 消息文本移动
    public void Move(){
        // GetComponentsInChildren includes this object itself, so a length of 1 means there are no
        // messages and the backdrop turns clear.
        if(this.GetComponentsInChildren<Transform>().Length == 1){
            this.GetComponent<Image>().color = new Vector4(0,0,0,0);
            return ;
        }else{
            this.GetComponent<Image>().color = new Vector4(0,0,0,0.4f);
            }
        {

        
        var TA = this.GetComponentsInChildren<Transform>();
        float Xpos1 = TA[1].GetComponent<RectTransform>().offsetMax.x;
        if(Main.TimeFlow){
            TA[1].GetComponent<RectTransform>().Translate(new Vector2(-1,0)*Time.deltaTime*speed);
        }
        
        string txts = TA[1].GetComponent<Text>().text;
        int wide = 0;
        int narrow = 0;
        // Estimates the text width: characters above 127 count 25 units and the others 15.
        // Example: "OK好" gives 55, so the message is removed once its right edge is at -595 or
        // less.
        for(int i = 0 ; i < txts.Length; i++){
            if(txts[i] > 127){
               wide++;
            }else{
                narrow++;
            }
        }

        int count = wide*25+narrow*15;

        if(Xpos1 <= -540-(count)){
            Destroy(TA[1].gameObject);
        }
        }
    }
}
