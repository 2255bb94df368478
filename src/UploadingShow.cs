/*
 * Builds the book's serial panel under Canvas from a TheUpdateingBookItem and keeps references to
 * its labels and badges in the public fields. Kanimi plays the Tian effect through WriteEff.
 */
using UnityEngine;
using UnityEngine.UI;
// 连载面板
public class UploadingShow : MonoBehaviour
{
    public static UploadingShow S;
    public GameObject TheUploading;
    public GameObject Tian; // 填坑特效
    public Text Process;
    public Text BookRank;
    public Text BookScore;
    public Text BookUsers;
    public Text Hot;
    public GameObject Keng;
    public GameObject Piaofang;
    public GameObject Sales;
    void Awake()
    {
        S = this;
    }
    public void CreatUpload(TheUpdateingBookItem book)
    {
        GameObject up = Instantiate(TheUploading);
        up.GetComponent<RectTransform>().SetParent(GameObject.Find("Canvas").transform);
        Event.S.SetThePostion(up, 0, 0, 0, 0);
        Transform t = up.transform;
        t.Find("BookName").GetComponent<Text>().text = "《" + book.Name + "》";
        // Each call repoints these fields at the newest panel's children, so later updates reach
        // that panel.
        Process = t.Find("Process").GetComponent<Text>();
        BookRank = t.Find("BookRank").GetComponent<Text>();
        BookScore = t.Find("BookScore").GetComponent<Text>();
        BookUsers = t.Find("BookUsers").GetComponent<Text>();
        Hot = t.Find("Hot").GetComponent<Text>();
        Keng = t.Find("Keng").gameObject;
        Piaofang = t.Find("Piaof").gameObject;
        Sales = t.Find("Sales").gameObject;
        Process.text = "共" + book.Chapter + "章";
        BookRank.text = "未入榜";
        // Shown with one decimal only when Getscoer is 1: 12 gives "12.0" and 0.34 gives "0.3".
        // Otherwise the waiting text is shown.
        BookScore.text = book.Getscoer == 1 ? book.GoalScoer.ToString("#0.0") : "等待评分";
        BookUsers.text = Event.S.NumShow((int)book.Users);
        Hot.text = book.Hot.ToString("#0.0") + "°";
        // 徽章按书的状态显示
        Keng.transform.Find("Text").GetComponent<Text>().text = book.Keng.ToString();
        Keng.SetActive(book.Keng > 0);
        // Sign5 becomes 2 when LetterManerge.Qianzi signs the movie contract, which also turns
        // this badge on directly.
        Piaofang.SetActive(book.Sign5 >= 2);
        Sales.SetActive(book.Shourus[2] > 0);
    }
    public void Kanimi()
    {
        WriteEff.S.Creat(Tian);
    }
}
