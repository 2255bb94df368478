/*
 * StartAD creates a banner from AdUnitId and hides it at once; Awake publishes the instance as S.
 */
using UnityEngine;
using AdNetwork;
// 横幅广告
public class ADBanner : MonoBehaviour
{
    public static ADBanner S;
    public BannerView bannerView;
    public string AdUnitId;
    void Awake()
    {
        S = this;
    }
    public void StartAD()
    {
        bannerView = new BannerView(AdUnitId);
        bannerView.Hide();
    }
}
