/*
 * Builds the panel for spending inspiration on the book being updated, then keeps its readouts in
 * step with a slider. CreatSlider instantiates the LightCost prefab and sizes the slider from
 * Role.Light. It computes need from the book's score, fitness and chapter count, and writes a goal
 * message chosen from the book's contract state. It then attaches Onvaluechange, so each drag
 * rewrites the number, the spending comment and LightCut.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightSlider : MonoBehaviour
{
    /// <summary>
    /// Set to the latest instance in Awake; other code reaches the panel through it.
    /// </summary>
    public static LightSlider S;
    public GameObject LightCost;
    public Text LightNum;
    public int LightCut = 0;
    public Text Lcom;
    /// <summary>
    /// Reference amount that the slider's spending comments are measured against; recomputed every
    /// time the panel is built.
    /// </summary>
    public double need;
    private void Awake()
    {
        S = this;
    }
    public void CreatSlider()
    {
        // Main.TimeFlow is switched off before the panel appears, and this method never switches
        // it back on.
        Main.TimeFlow = false;
        GameObject ls = Instantiate(LightCost);
        ls.GetComponent<RectTransform>().SetParent(transform);
        // Looked up by name across the whole scene, so this relies on the new prefab supplying the
        // only LightCostNum; the Slider lookup below has the same requirement.
        LightNum = GameObject.Find("LightCostNum").GetComponent<Text>();
        Event.S.SetThePostion(ls, 0, 0, 0, 0);
        Slider slider = GameObject.Find("Slider").GetComponent<Slider>();
        slider.maxValue = Role.Light;
        // The slider opens at half the available inspiration: with Role.Light 90 it starts at 45,
        // and LightCut and the label are set to match before any drag.
        slider.value = Role.Light / 2;
        LightCut = (int)slider.value;
        LightNum.text = slider.value.ToString();
        // Example: LightScoer 10, fitness 2 and Chapter 3 give 10 + 2 * 3 * 10 / 2 = 40.
        need = TheUpdatingBook.S.UpdatingBook.LightScoer + Fitness.S.Fit(TheUpdatingBook.S.UpdatingBook.Typetext,
            TheUpdatingBook.S.UpdatingBook.Themetext) * TheUpdatingBook.S.UpdatingBook.Chapter *
            TheUpdatingBook.S.UpdatingBook.LightScoer / 2;
        ls.transform.Find("Image").Find("Bname").GetComponent<Text>().text = "《" + TheUpdatingBook.S.UpdatingBook.Name + "》";
        // Chapter counts finished chapters, so the label names the next one: Chapter 4 shows
        // chapter 5.
        ls.transform.Find("Image").Find("Chapters").GetComponent<Text>().text = "第" + (TheUpdatingBook.S.UpdatingBook.Chapter + 1) + "章";
        ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "kajslkjdlkajslkdjals";
        // Walks the book's stages in order: first whether a rating has been collected, then the
        // Sign1, Sign2 and Sign3 states. A combination that matches no branch keeps the text set
        // just above.
        if (TheUpdatingBook.S.UpdatingBook.Getscoer == 0)
        {
            ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "正在收集读者评分。";
        }
        else
        {
            if (TheUpdatingBook.S.UpdatingBook.Sign1 == 0)
            {
                if (TheUpdatingBook.S.UpdatingBook.GoalScoer < 6)
                {
                    ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "签约需要作品评分高于6分。";
                }
                else
                {
                    ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "我们即将对作品进行审核。";
                }
            }
            else if (TheUpdatingBook.S.UpdatingBook.Sign1 == 1)
            {
                ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "请检查邮箱，尽快与我们签订更新合同。";
            }
            else if (TheUpdatingBook.S.UpdatingBook.Sign1 == 2 && TheUpdatingBook.S.UpdatingBook.Sign2 == 0)
            {
                if (TheUpdatingBook.S.UpdatingBook.Chapter < 10)
                {
                    ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "如果要上架，还需要更新" +
                        (10 - TheUpdatingBook.S.UpdatingBook.Chapter) + "章内容";
                }
                else if (TheUpdatingBook.S.UpdatingBook.GoalScoer < 7)
                {
                    ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "本书的质量还没能达到上架的要求，请至少保证评分达到7分以上。";
                }
                else
                {
                    ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "我们正在研究与本书签订上架合同，请保持更新，耐心等待。";
                }
            }
            else if (TheUpdatingBook.S.UpdatingBook.Sign2 == 1)
            {
                ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "请检查邮箱，尽快与我们签订上架合同。";
            }
            else if (TheUpdatingBook.S.UpdatingBook.Sign2 == 2 && TheUpdatingBook.S.UserGoal < 1000)
            {
                ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "这本书还未达到出版的要求,还需要" + (1000 - (int)TheUpdatingBook.S.UserGoal) + "的订阅，请继续高质量的更新。";
            }
            else if(TheUpdatingBook.S.UpdatingBook.Sign3 == 0 && TheUpdatingBook.S.UserGoal >= 1000)
            {
                if(TheUpdatingBook.S.UpdatingBook.Chapter < 15)
                {
                    ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "如果需要出版，还需要更多的内容，请更新作品到15章以上。";
                }
                else
                {
                    ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "我们正在研究与本书签订出版合同，请保持更新，耐心等待。";
                }
            }
            else if(TheUpdatingBook.S.UpdatingBook.Sign3 == 1)
            {

                ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "请检查邮箱，尽快与我们签订出版合同。";
            }
            else if (TheUpdatingBook.S.UpdatingBook.Sign3 == 2)
            {
                // Counts the chapters left to the next multiple of ten: Chapter 23 gives 10 - 3 =
                // 7, and Chapter 20 gives 10.
                ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text =
                    "距离发售新的内容还差" + (10 - TheUpdatingBook.S.UpdatingBook.Chapter % 10) + "章";
            }
        }
        // These two checks run after the stage chain and overwrite its message, and the End check
        // comes last, so a book that is ending always shows that text.
        if (TheUpdatingBook.S.UpdatingBook.Keng > TheUpdatingBook.S.UpdatingBook.Chapter)
        {
            ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "现阶段作品已经挖了太多伏笔了，最好降低灵感投入填补，否则读者可能不满。";
        }
        if(TheUpdatingBook.S.UpdatingBook.End != -1)
        {
            ls.transform.Find("Image").Find("Goal").GetComponent<Text>().text = "本书即将完结，可惜了。";
        }
        Lcom = ls.transform.Find("Image").Find("Lcom").GetComponent<Text>();
        Lcom.text = "拖动调整灵感投入。";
        slider.onValueChanged.AddListener(Onvaluechange);
        Guide.S.GuideCharge(7);
    }

    public void Onvaluechange(float value)
    {
        if (value <= 0)
        {
            value = 0;
        }

        LightNum.text = value.ToString();
        // The ratings are checked from lowest to highest, and each later match overwrites the
        // text, so the highest threshold passed wins. With need 40, a value of 45 passes 0.8 * 40
        // = 32 but not 48, which gives the moderate comment.
        if (value >= 0)
        {
            Lcom.text = "极少的灵感投入。";
        }

        if (value > need * 0.5)
        {
            Lcom.text = "谨慎的灵感投入";
        }

        if (value > need * 0.8f)
        {
            Lcom.text = "适中的灵感投入。";
        }

        if (value > need * 1.2f)
        {
            Lcom.text = "积极的灵感投入。";
        }

        if (value > need * 1.5f)
        {
            Lcom.text = "大量的灵感投入。";
        }

        double skillAverage = 0;
        for (int i = 0; i < Role.Skill.Length; i++)
        {
            skillAverage += Role.Skill[i];
        }
        // The skill sum is quartered: skills 40, 60, 80 and 20 sum to 200 and become 50. Values
        // under 25 then favour filling plot holes, and values above 75 favour opening new ones. A
        // value exactly on a threshold matches no branch and adds no suffix.
        skillAverage *= 0.25;
        if (value < skillAverage / 2)
        {
            Lcom.text += "填坑几率大！";
        }
        else if(value > skillAverage / 2 && value < skillAverage)
        {
            Lcom.text += "填坑几率小！";
        }
        else if(value > skillAverage && value < skillAverage * 1.5)
        {
            Lcom.text += "挖坑几率小！";
        }else if(value > skillAverage * 1.5)
        {
            Lcom.text += "挖坑几率大！";
        }
        LightCut = (int)value;
    }
}
