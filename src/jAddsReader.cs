/*
 * Starts Heyzap ads and shows bottom banners and interstitials, each gated by the saved adremove
 * preference, where a value of 2 turns them off.
 */
using UnityEngine;
using Heyzap;

public class jAddsReader : MonoBehaviour {
	
	public static jAddsReader instance;
	// Use this for initialization
	void Awake () {
		
		instance = this;

        int remAdds = PlayerPrefs.GetInt("adremove");
        if (remAdds != 2)
        {
           
            HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

            // The banner is shown one second after the SDK starts rather than at once.
            Invoke("ShowBanner", 1f);

        }
	}
	
	public void ShowHeyZapAdd()
	{

        int remAdds = PlayerPrefs.GetInt("adremove");
        if (remAdds != 2)
        {
            HZInterstitialAd.Show();
        }
		
	}		
	
	public void ShowBanner(){

        int remAdds = PlayerPrefs.GetInt("adremove");
        if (remAdds != 2)
        {
           
            var options = new HZBannerShowOptions();
            options.Position = HZBannerShowOptions.POSITION_BOTTOM;
            HZBannerAd.ShowWithOptions(options);
        }
		
	}

    public void HideBanner()
    {
        // Unlike the show methods, hiding does not check the adremove preference.
        HZBannerAd.Hide();
    }
}
