/*
 * Plays a short reading-and-scoring animation, then reveals the current book's score. Update
 * advances the step about once a second until the last step shows the score panel. CloseIt skips a
 * step, or at the last step publishes the score, resumes time and posts a verdict notice chosen by
 * score band.
 */
using UnityEngine;
using UnityEngine.UI;
public class E_Scoer : MonoBehaviour
{
    float time = 0;
    public Text Now;
    int index = 0;
    private string[] Steps = new string[7] { "正在阅读。", "正在阅读。。", "正在阅读。。。", "正在评分。", "正在评分。。", "正在评分。。。", "评分出炉！" };
    public GameObject a;
    public string Scoer;
    // Start is called before the first frame update
    void Start()
    {
        ADBanner.S.bannerView.Show();
        // GameObject.Find returns only active objects, so "ET" and "S" must be active when Start
        // runs; the panel is hidden right afterwards.
        Now = GameObject.Find("ET").GetComponent<Text>();
        Now.text = Steps[index];
        a = GameObject.Find("S").gameObject;
        a.SetActive(false);
        // Formatted to one decimal; for example, 8.46 shows as 8.5.
        Scoer = TheUpdatingBook.S.UpdatingBook.GoalScoer.ToString("#0.0");
    }
    // Update is called once per frame
    void Update()
    {
        Now.text = Steps[index];
        // time gains 10 per second, so the threshold of 10 is crossed about once a second.
        time += Time.deltaTime*10f;
        if (time>10f && index<6)
        {
            Change();
            time = 0f;
        }

        // At the final step the timer is held at 0 and the panel is refreshed on every frame.
        if(index == 6)
        {
            time = 0f;
            a.SetActive(true);
            a.transform.Find("ST").GetComponent<Text>().text = Scoer;
        }
    } 

    public void Change()
    {
        index++;
    }

    public void CloseIt()
    {
        if (index < 6)
        {
            index++;
        }
        else
        {
            UploadingShow.S.BookScore.text = TheUpdatingBook.S.UpdatingBook.GoalScoer.ToString("#0.0");
            Destroy(gameObject);
            Main.TimeFlow = true;
            string[] group = new string[] { "《" + TheUpdatingBook.S.UpdatingBook.Name + "》的首个评分终于出来了！", "" };
            // Later bands overwrite earlier ones: 7.5 passes the >0, >4 and ≥7 tests and keeps the
            // ≥7 text. Exactly 4 stays in the lowest band, and a score of 0 or less leaves the
            // second line empty.
            if (TheUpdatingBook.S.UpdatingBook.GoalScoer > 0f)
            {
                group[1] = TheUpdatingBook.S.UpdatingBook.GoalScoer.ToString("#0.0") + "分。额，以作者你现在的能力，应该很难在这个网站拿到签约。有时，放弃也是一种不错的打算。";
            }
            if(TheUpdatingBook.S.UpdatingBook.GoalScoer > 4f)
            {
                group[1] = TheUpdatingBook.S.UpdatingBook.GoalScoer.ToString("#0.0") + "分。\n唔，好像分数不是很好。但是只要积极投入，提高质量，应该还是可以拿到签约的。";
            }
            if (TheUpdatingBook.S.UpdatingBook.GoalScoer >= 7f)
            {
                group[1] = TheUpdatingBook.S.UpdatingBook.GoalScoer.ToString("#0.0") + "分。\n评分虽然比较一般。但是只要在后续更新投入不错的灵感，他一定能成为一个很好的作品！";
            }
            if (TheUpdatingBook.S.UpdatingBook.GoalScoer >= 8f)
            {
                group[1] = TheUpdatingBook.S.UpdatingBook.GoalScoer.ToString("#0.0") + "分！\n很不错的评分呢，已经算是一个不错的作品了。如果持续投入，就会更上一层楼，获得更多的订阅！";
            }
            if (TheUpdatingBook.S.UpdatingBook.GoalScoer >= 9f)
            {
                group[1] = TheUpdatingBook.S.UpdatingBook.GoalScoer.ToString("#0.0") + "分！\n太棒了！已经是神作的潜质了！保持适当的投入！它一定能成为一个轰动全网的作品。";
            }
            EventMake.S.CreatTongzhi(group, -1);
            ADBanner.S.bannerView.Hide();
            ADscreen.S.EventOver();

        }
    }
}
