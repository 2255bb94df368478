/*
 * Animates a book launch over about ten seconds. It hides child objects one by one, from index 91
 * down to a target set by the fan count, while a counter climbs to half of the computed sales.
 * Tongzhi, reached through the static S, records those sales on the current book, pays them and
 * posts the result.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class E_Sale : MonoBehaviour
{
    public static E_Sale S;
    public float Stime;
    public float Books;
    public Transform[] A;
    public float Sales;
    public GameObject[] Smen;
    public int salebook;
    public GameObject Shu;
    private Text Shumai;
    public bool Bsale = true;
    void Awake()
    {
        S = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        ADBanner.S.bannerView.Show();
        Stime = 0;
        A = gameObject.GetComponentsInChildren<Transform>();
        // More fans hide more children: 20000 fans give 90 − 40 = 50, so indices 91 down to 50 get
        // hidden.
        Sales = (float)(90 - (Role.Fans / 500));
        // For example, 10000 fans, a score of 8 and heat of 200 give 1000 × 0.8 × 2 = 1600; only
        // half of that is shown and paid.
        salebook = (int)(Role.Fans / 10 * TheUpdatingBook.S.UpdatingBook.GoalScoer / 10 * TheUpdatingBook.S.UpdatingBook.Hot / 100);
        // Targets below 1 are raised to 1, so index 0 of A, this object, is never hidden.
        if(Sales < 1f)
        {
            Sales = 1;
        }
        Shumai = Shu.GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        Stime += Time.deltaTime * 0.1f;
        Books = Mathf.Lerp(91f, Sales, Stime);
        // A needs at least 92 entries, since the first frame reads index 91.
        A[(int)Books].gameObject.SetActive(false);
        Shumai.text = "实时销量：" + (int)Mathf.Lerp(0f, salebook * 0.5f, Stime);
        if (Stime >= 1f)
        {
            foreach(GameObject a in Smen)
            {
                a.SetActive(false);
                // Bsale is cleared inside the loop, so it stays true when Smen is empty.
                Bsale = false;
            }
        }
    }
    public void Tongzhi()
    {
        TheUpdatingBook.S.UpdatingBook.San[0] = salebook;
        TheUpdatingBook.S.UpdatingBook.San[1] = 0;       
        // Half of salebook is credited as income, matching the counter's final value.
        TheUpdatingBook.S.UpdatingBook.Shourus[2] += (int)(salebook * 0.5f);
        TheUpdatingBook.S.UpdatingBook.Xiaoshou[0] = 0;
        string[] group = new string[2] { "《" + TheUpdatingBook.S.UpdatingBook.Name + "》的首发销量已经出炉了！\n总共卖出了" + (int)(salebook * 0.5f) + "本！", "销量还会继续增长一段时间，我已经迫不及待想看看最终销量了！" };
        TheUpdatingBook.S.UpdatingBook.Users *= 1f + 0.2f;
        Main.Money += (int)(salebook * 0.5f);
        EventMake.S.CreatTongzhi(group, -1);
        UploadingShow.S.Sales.SetActive(true);
        ADscreen.S.EventOver();
    }
}
