using UnityEngine;

public class TheUpdateingBookItem 
{
    public string Name { get; set; }//书本名字
    public string Typetext{ get; set; }//书本内容
    public string Themetext { get; set; }//书本风格
    /// <summary>
    /// Hot and HotNow are both popularity values, kept as separate fields.
    /// </summary>
    public double Hot { get; set; }//热度 关键的一个参数
    public double HotNow { get; set; }//热度 关键的一个参数
    public int[] Natures { get; set; }//该书本的能力值
    public double Users{ get; set; }//用户人数
    public string Net { get; set; }//书本网站
    public double JichuScore { get; set; }//书本基础分
    public double FitScoer { get; set; }//搭配结果
    public double Updateday { get; set; }//稳定系数
    public double LightScoer { get; set; }//亮点分
    public double Scoer { get; set; }//分数
    public double GoalScoer { get; set; }//预定目标分
    public string Now { get; set; }//阶段字符串
    public int Chapter { get; set; }//章节
    /// <summary>
    /// Holds the text "空" until a result is assigned.
    /// </summary>
    public string Reward = "空";//结果
    public double Rank { get; set; }//整体排名
    public int Zishu { get; set; }//字数
    public int NowZiShu;
    public double Light { get; set; }//亮点
    public int Getscoer;
    public int Sign1 = 0;
    public int Sign2 = 0;
    public int Sign3 = 0;
    public int Sign4 = 0;
    public int Sign5 = 0;
    /// <summary>
    /// Total income, made up of the book's first-chapter earnings.
    /// </summary>
    public int Total { get; set; }//流水:由书本的第一章收入组成
    public int[] Shourus { get; set; }//收入相关
    /// <summary>
    /// One entry per each of the three websites, with matching indices in San.
    /// </summary>
    public double[] Xiaoshou  = new double[3];//三个网站销售额度
    public int[] San  = new int[3];//三个网站排名
    /// <summary>
    /// -1 means no ranking has been adopted yet.
    /// </summary>
    public int End = -1;//采用的排名
    public int Jiang = 0;
    public int Keng = 0;
}
