/*
 * Shows a first-day box office figure counting up to a random multiple of the fan count. On close
 * it pays that revenue out and records it on the current book.
 */
using UnityEngine;
using UnityEngine.UI;
public class E_Movie : MonoBehaviour
{
    public GameObject P;
    public Text pI;
    public float nP;
    public float Mtime;
    public int Piaof;
    // Start is called before the first frame update
    void Start()
    {
        ADBanner.S.bannerView.Show();
        pI = P.GetComponent<Text>();
        pI.text = "首日票房" + nP.ToString("#0");
        Mtime = 0f;
        // The target is fans times a random factor from 0.1 to 3; for example, 5000 fans × 0.5 =
        // 2500.
        Piaof = (int)(Role.Fans * Random.Range(0.1f, 3f));
    }

    // Update is called once per frame
    void Update()
    {
        // Mtime reaches 1 after about ten seconds, and Lerp clamps so the figure then stays at
        // Piaof.
        Mtime += Time.deltaTime * 0.1f;
        nP = Mathf.Lerp(0f, Piaof, Mtime);
        pI.text = "首日票房" + nP.ToString("#0");

    }
    public void Close()
    {
        // Presses are ignored until the count has finished.
        if(Mtime >= 1f)
        {
            EventMake.S.Days[1] = 0;
            EventMake.S.Moon[1] = 0;
            Destroy(gameObject);
            string[] group = new string[] { "《" + TheUpdatingBook.S.UpdatingBook.Name + "》改编的电影已经上映了！！", "首日票房就已经突破了" + Piaof + "元！\n让我们看看接下来会发生什么！" };
            Role.Fans *= 1f + 0.2f;
            Main.Money += Piaof;
            TheUpdatingBook.S.UpdatingBook.San[2] = Piaof;
            TheUpdatingBook.S.UpdatingBook.Shourus[4] += Piaof;
            TheUpdatingBook.S.UpdatingBook.Sign5 = 3;
            TheUpdatingBook.S.UpdatingBook.Xiaoshou[1] = 1;
            EventMake.S.CreatTongzhi(group, -1);
            ADBanner.S.bannerView.Hide();
            ADscreen.S.EventOver();

        }
    }
}
