/*
 * StartAD creates and loads the interstitial; EventOver shows it and immediately loads another, so
 * StartAD must have run first or interstitial is still null.
 */
using UnityEngine;
using AdNetwork;
// 插页广告：事件结束后播放
public class ADscreen : MonoBehaviour
{
    public static ADscreen S;
    public InterstitialAd interstitial;
    public string AdUnitId;
    void Awake()
    {
        S = this;
    }
    public void StartAD()
    {
        interstitial = new InterstitialAd(AdUnitId);
        interstitial.Load();
    }
    public void EventOver()
    {
        interstitial.Show();
        interstitial.Load();
    }
}
