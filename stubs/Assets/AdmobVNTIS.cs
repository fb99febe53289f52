// Stand-in for the AdmobVNTIS ad plug-in: shows no ad; it only remembers and prints whether the
// banner is up.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour {
    public bool BannerShown;

    public void showBanner() {
        BannerShown = true;
        Debug.Log("Ad banner shown");
    }

    public void hideBanner() {
        BannerShown = false;
        Debug.Log("Ad banner hidden");
    }
}
