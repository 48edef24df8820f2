// Stand-in for the ads plugin: shows no ad, and prints one line a call.
using System;
using System.Runtime.CompilerServices;

public class AdsManager
{
    static AdsManager shared = new AdsManager();

    public static AdsManager SharedObject() => shared;

    void Print([CallerMemberName] string call = "") => Console.WriteLine("Ads: " + call);

    public void ShowBanner() => Print();
    public void HideBanner() => Print();
    public void ShowAdmobInterstitial() => Print();
    public void HideAdmobInterstitial() => Print();
    public void ShowLeadboltInterstitial() => Print();
    public void HideLeadboltInterstitial() => Print();
    public void ShowHeyzapInterstitial() => Print();
    public void HideHeyzapInterstitial() => Print();
    public void HideChartboostInterstitial() => Print();
}
