/*
 * Shows the first native campaign in UI widgets and fades a white mask out over it. ShowNative
 * fills the texts and icon from MobPowerManager's shared campaign state and re-enables the
 * component. That lets Update run the fade until the component disables itself again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MobPowerNativeDisplay : MonoBehaviour {
    public Image iconImage;
    public Image coverImage;
    public Image bg;
    public GameObject Cat_Btn;
    public Text Cat_txt;
    public Text Title;
    public Text Info_txt;
    public Image FadeMask;
    float Timer;


    public void Update()
    {

        // At 1.2 units per second the mask goes from opaque to clear in about 0.83 seconds.
        Timer += Time.deltaTime*1.2f;
      
        FadeMask.color = Color.Lerp(new Color(1, 1, 1, 1), new Color(1, 1, 1, 0), Timer);
        if ( Timer>= 1)
        {
            FadeMask.gameObject.SetActive( false); //關閉
            // Disabling the component stops Update until the next ShowNative.
            this.enabled = false;
        }
     
    }

    public void ShowNative(MobPowerNativeObj _obj)
    {
        if (MobPowerManager.nativeCampaign != null)
        {
            MPCampaign[] campaings = MobPowerManager.nativeCampaign.objects;
            // An empty list leaves the display unchanged and calls neither callback on _obj.
            if (campaings.Length > 0)
            {
                _obj.OnNativeAds();


                MobPowerManager.currAd = campaings[0];
                // The icon may not be downloaded yet; MobPowerNativeObj.OnImageLoaded swaps in the
                // sprite when the download completes.
                iconImage.sprite = _obj.IconImage;
                iconImage.gameObject.SetActive(true);
                Title.text = MobPowerManager.currAd.title;
                Title.gameObject.SetActive(true);
                Info_txt.text = MobPowerManager.currAd.appDesc;
                Info_txt.gameObject.SetActive(true);
                Cat_txt.text = MobPowerManager.currAd.adCall;
                Cat_Btn.SetActive(true);
                bg.gameObject.SetActive(true);
                Timer = 0;
                FadeMask.gameObject.SetActive(true);
                FadeMask.color = new Color(1,1,1, 1);
                this.enabled = true;
            }
        }else
        {
            _obj.OnNullNativeAds();
        }
    } 

    public void HideNative () {
		gameObject.SetActive(false);
	}

   
}
