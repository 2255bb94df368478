/*
 * Awake publishes the instance as S. StartAD must run before UserOptToWatchAd, because it creates
 * and loads the ad and subscribes the reward handler. The handler pays out according to
 * RewardType, which callers set before the ad is shown.
 */
using UnityEngine;
using AdNetwork;
// 激励广告：看完广告后按 RewardType 发放奖励
public class ADreward : MonoBehaviour
{
    public static ADreward S;
    public RewardedAd rewardedAd;
    public string RewardType;
    public string AdUnitId;
    void Awake()
    {
        S = this;
    }
    public void StartAD()
    {
        rewardedAd = new RewardedAd(AdUnitId);
        rewardedAd.OnUserEarnedReward += HandleUserEarnedReward;
        rewardedAd.Load();
    }
    public void UserOptToWatchAd()
    {
        rewardedAd.Show();
        // Loading again right after Show prepares the next ad.
        rewardedAd.Load();
    }
    public void HandleUserEarnedReward()
    {
        // Any other RewardType, null included, matches no case and pays nothing.
        switch (RewardType)
        {
            case "MoneyHelp":
                // 与第一次破产时的补助相同
                Main.Money += 1000;
                Event.S.Think();
                break;
            case "EarnMoney":
            case "LightUP":
            case "SkillUP":
                // 双倍完成所选的事项
                LightandStudy.S.Beishu = 2;
                LightandStudy.S.CreatWorking();
                break;
        }
    }
}
