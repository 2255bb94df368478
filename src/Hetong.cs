/*
 * Shows a contract panel and animates its signature. CreatHetong stops time, instantiates the
 * hetong prefab, finds its text fields by object name and fills them from Letter and the updating
 * book, leaving the signature transparent and the pen hidden. SignProcess runs every frame but
 * acts only while the pen is active: it fades the signature in and moves the pen back and forth,
 * then hides the pen once the signature is fully opaque.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class Hetong : MonoBehaviour
{
    public static Hetong S;
    public GameObject hetong;
    public bool Sign;
    public Text SignName;
    public GameObject hk;
    public GameObject Pen;
    public int speed;
    public Letterlist Letter;
    public int Index;

    private int direction=1;

    void Awake()
    {
        S = this;
    }

    // Update is called once per frame
    void Update()
    {
        SignProcess();
    }

    public void CreatHetong()
    {
        Main.TimeFlow = false;
        hk = GameObject.Instantiate(hetong);
        hk.GetComponent<RectTransform>().SetParent(transform);
        Event.S.SetThePostion(hk, 0, 0, 0, 0);

        // GameObject.Find only finds active objects, so the pen must be active in the new panel
        // before it is hidden here.
        Pen = GameObject.Find("PenSign").gameObject;
        Pen.SetActive(false);

        Text title = GameObject.Find("hetong").GetComponent<Text>();
        Text message1 = GameObject.Find("Text1").GetComponent<Text>();
        Text message2 = GameObject.Find("Text2").GetComponent<Text>();

        SignName = GameObject.Find("Text3").GetComponent<Text>();

        title.text = Letter.Title;
        message1.text = Role.Name + "老师您好，这里是"+Letter.Letterbox+"我们注意到老师你的作品《" + TheUpdatingBook.S.UpdatingBook.Name + "》"+ Letter.Xinxi;
        message2.text = Letter.Jia;
        SignName.text = Letter.Yi;
        SignName.color = new Vector4(1, 1, 1, 0);
    }
    public void SignProcess()
    {
        // While Pen is unset the access throws, and the catch skips the frame.
        try
        {
            if (Pen.activeSelf == false)
            {
                return;
            }
        }
        catch
        {
            return;
        }
        Color a = SignName.color;
        // Alpha rises 0.5 per second, so from 0 the signature is fully shown after about 2
        // seconds.
        a.a += Time.deltaTime * 0.5f;
        SignName.color = new Vector4(0.8f, 0.2f, 0.2f, a.a);
        // Speed moves in steps of 10 and turns at 80 and 0, so the pen's offset swings between (0,
        // 0) and (80, -80).
        speed += 10 * direction;
        if (speed >= 80)
        {
            direction = -1;
        }
        else if (speed <= 0)
        {
            direction = 1;
        }
        Event.S.SetThePostion(Pen, 0, 0, speed, -speed);
        if (SignName.color.a >= 1)
        {
            Pen.SetActive(false);
        }

    }

}
