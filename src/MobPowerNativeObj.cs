/*
 * Drives the native-ad cycle for one ad unit. Init subscribes to MobPowerManager's native events,
 * scales the click rectangle to the screen and, once the ad manager reports ready, requests an ad.
 * A load callback picks the first campaign, starts its icon download, registers the rectangle with
 * the SDK and asks MobPowerNativeDisplay to show it; a fill callback triggers a new request.
 * Update repeats the request every 90 seconds and every scene load re-shows the display, with
 * PlayerPrefs flags suppressing ads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MobPowerNativeObj : MonoBehaviour
{
    public MobPowerAdManager MobPowerAd_Manager ;
    public string Navtive_Id ;
    private float Ad_Width;
    private float Ad_Height;
    private float Ad_PosX;
    private float Ad_PosY;
    public int PosX;
    public int PosY;
    public int width = 720;
    public int Height = 150;
    /// <summary>
    /// Reference layout size in pixels; PosX, PosY, width and Height are given in this layout.
    /// </summary>
    private float original_width = 720f;
    private float original_Height = 1280f;
    float Timer;


    /// <summary>
    /// Set only by LoadIconImage and read by MobPowerNativeDisplay.ShowNative.
    /// </summary>
    public Sprite IconImage { get; private set; }
    public Sprite CoverImage { get; private set; }

    public void Start()
    {
        // Stays subscribed to sceneLoaded until OnDestroy removes it.
        SceneManager.sceneLoaded += OnSceneLoaded;
    }
    public void Update()
    {
        Timer += Time.deltaTime;
        // Timer counts from the first frame rather than from Init and runs even when Init did
        // nothing; the reload itself is skipped while Remove_Ads is nonzero.
        if (Timer >= 90) // 90秒 一次
        {
            Timer = 0;
            if (PlayerPrefs.GetInt ("Remove_Ads") == 0) loadNative();
          
        }
    }
     
    public void Reset () {
        MobPowerAd_Manager.ResetNativeInit();
        Init (MobPowerAd_Manager.NativeId);
    }

    public void Init(string _Id)
    {
        // With ads removed, no events are subscribed and no request is made.
        if (PlayerPrefs.GetInt ("Remove_Ads") == 0) {
            AddNativeEvent ();
            SetClickRange ();
            Navtive_Id = _Id;
            StartCoroutine (WaitFillNativeAd ());
        }
    }

    public void SetClickRange() {
        // On a 1080x1920 screen both rates are 1.5, so the default 720x150 box becomes 1080x225
        // pixels and a PosX of 40 becomes 60.
        float x_rate = Screen.width/ original_width;
		float y_rate = Screen.height/original_Height; //自動設置為當然裝置像素大小
		Ad_Width = width * x_rate;
		Ad_Height = Height *  y_rate;
		Ad_PosX = PosX * x_rate;
        Ad_PosY = PosY * y_rate;
    }


    IEnumerator WaitFillNativeAd()
    {
        // WaitUntil checks the condition every frame, so the request goes out on the first frame
        // after the manager's IsInit turns true.
        yield return new WaitUntil(()=>MobPowerAd_Manager.IsInit);
        loadNative();
    }


    public void fillNative() {
        MobPower.fillNativeAd (Navtive_Id);
        print("嘗試 Fill:" + Navtive_Id);
    }

    public void loadNative() {
        //自己首先重置，然後再去請求。
        MobPowerManager.currAd = null;
        MobPowerManager.nativeCampaign = null;
        MobPower.requestNativeAd (Navtive_Id);
    }

  
    public void showNative()
    {
        // Runs from the load event right after MobPowerManager parsed nativeCampaign, so the field
        // is set here; only the first campaign is used.
        MPCampaign[] campaings = MobPowerManager.nativeCampaign.objects;
           if (campaings.Length > 0)
        {
            MobPowerManager.currAd = campaings[0];
            // The icon download is a coroutine, so ShowNative below usually sees the previous icon
            // or none until OnImageLoaded swaps it in.
            StartCoroutine(LoadIconImage(MobPowerManager.currAd.iconUrl));
            registerViewNativeAd();
            MobPowerNativeDisplay _display = FindObjectOfType<MobPowerNativeDisplay>();
            if(_display!=null)
               _display.ShowNative(this);
        }
    }

	public void registerViewNativeAd()
	{
        Debug.Log("registerViewNativeAd!");
        if (MobPowerManager.currAd != null)
        {
            // Registration is skipped when AllStoryOver is 2 or ads are removed, the same checks
            // OnSceneLoaded makes.
            if (PlayerPrefs.GetInt("AllStoryOver") == 2)
                return;

            if (PlayerPrefs.GetInt("Remove_Ads") > 0)
                return;

            // Each value is cast to int, which truncates any fractional pixel.
            MobPower.registerViewNativeAd(Navtive_Id, (int)Ad_PosX, (int)Ad_PosY, (int)Ad_Width, (int)Ad_Height, MobPowerManager.currAd.index);
        }
    }

	public void unregisterViewNativeAd()
	{
        Debug.Log("unregisterViewNativeAd!");
        if (MobPowerManager.currAd != null)
        {
            Debug.Log("unregisterViewNativeAd!"+MobPowerManager.currAd.index);
            MobPower.unRegisterViewNativeAd(Navtive_Id, MobPowerManager.currAd.index);
        }
    }

	public void showUploadDataNotifyDialog()
	{
		MobPower.showUploadDataNotifyDialog(MobPowerAd_Manager.AppId,MobPowerAd_Manager.AppKey);
		int i= MobPower.getUploadDataLevel();
        MobPower.showMsg("getUploadDataLevel"+i,true);
	}



    static TextureFormat imageFormatRGBA32()
    {
        return TextureFormat.RGBA32;
    }

    static TextureFormat imageFormatRGB24()
    {
        return TextureFormat.RGB24;
    }
      

    public IEnumerator LoadIconImage(string url)
    {
        if (url != null)
        {
            // The 4x4 size is a placeholder; LoadImageIntoTexture resizes the texture to the
            // downloaded image.
            Texture2D texture = new Texture2D(4, 4, imageFormatRGBA32(), false);
            WWW www = new WWW(url);
            yield return www;
            www.LoadImageIntoTexture(texture);
            // A Unity object tests true while it exists.
            if (texture)
            {
                print("圖片大小：" + texture.width + "_" + texture.height);
                // The sprite covers the whole texture with its pivot at the centre.
                IconImage = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                OnImageLoaded(IconImage);
            }
        }
    }

    public IEnumerator LoadCoverImage(string url)
    {
        if (url != null)
        {
            Texture2D texture = new Texture2D(4, 4, imageFormatRGB24(), false);
            WWW www = new WWW(url);
            yield return www;
            www.LoadImageIntoTexture(texture);
            if (texture)
            {
                CoverImage = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }
        }
    }

    //--------------------------------Event--------------------------------
    public void AddNativeEvent(){
        // Removing first leaves exactly one subscription per handler even after repeated Init
        // calls, such as through Reset. Removing a handler that is not attached does nothing.
        RemoveNativeEvent();
        MobPowerManager.onNativeAdLoadedEvent += onNativeAdLoadedEvent;
        MobPowerManager.onNativeLoadErrorEvent += onNativeLoadErrorEvent;
        MobPowerManager.onNativeAdfilledEvent += onNativeAdfilledEvent;
        MobPowerManager.onNativeAdClickedEvent += onNativeAdClickedEvent;
        MobPowerManager.onNativeAdClickStartEvent += onNativeAdClickStartEvent;
        MobPowerManager.onNativeAdClickEndEvent += onNativeAdClickEndEvent;
    }

    public void RemoveNativeEvent(){
        MobPowerManager.onNativeAdLoadedEvent -= onNativeAdLoadedEvent;
        MobPowerManager.onNativeLoadErrorEvent -= onNativeLoadErrorEvent;
        MobPowerManager.onNativeAdfilledEvent -= onNativeAdfilledEvent;
        MobPowerManager.onNativeAdClickedEvent -= onNativeAdClickedEvent;
        MobPowerManager.onNativeAdClickStartEvent -= onNativeAdClickStartEvent;
        MobPowerManager.onNativeAdClickEndEvent -= onNativeAdClickEndEvent;
    }

    void OnDestroy() {
        // The events are static, so without this step a destroyed object would still be invoked.
        RemoveNativeEvent();
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    public void onNativeAdLoadedEvent(string json)
    {
        showNative();
        print("Native廣告載入成功");
    }
    public void onNativeLoadErrorEvent(string errorMsg)
    {
        print("Native廣告載入失敗");
    }
    public void onNativeAdfilledEvent(string json)
    {
       // Each fill notification starts a fresh request, which clears the current campaign.
       loadNative();
        print("Native廣告filled");
    }
    public void onNativeAdClickedEvent(string json)
    {
        print("Native廣告按下了");
    }
    public void onNativeAdClickStartEvent(string json)
    {
        print("Native廣告按下");
    }
    public void onNativeAdClickEndEvent(string json)
    {
        print("Native廣告載入結束");
    }
    //--------------------------------Event--------------------------------

    public void OnSceneLoaded (Scene scene, LoadSceneMode mode) {

        if (PlayerPrefs.GetInt("AllStoryOver") == 2)
            return;

        if (PlayerPrefs.GetInt ("Remove_Ads") > 0) return;
        MobPowerNativeDisplay _display = FindObjectOfType<MobPowerNativeDisplay>();
        // Re-shows whatever nativeCampaign holds at that moment, or falls back to OnNullNativeAds
        // when it is null.
        if(_display!=null)
            _display.ShowNative(this);	
	}


    public void DestoryNative () {
        MobPowerNativeDisplay nativeDisplay = FindObjectOfType<MobPowerNativeDisplay>();
        if(nativeDisplay!=null)
        {
                        // Hides the display's whole GameObject, then unregisters the view for
                        // currAd if one is set.
                        nativeDisplay.HideNative();
                        unregisterViewNativeAd();
        }
    }

    public void OnImageLoaded(Sprite Image)
    {
        MobPowerNativeDisplay _display = FindObjectOfType<MobPowerNativeDisplay>();
        if(_display!=null)
            _display.iconImage.sprite = Image;
    }

    // 廣告布可用時Menu的UI調整
    public void OnNullNativeAds()
    {
        // The banner is the fallback while no native campaign exists; OnNativeAds hides it again
        // once one is shown.
        if(PlayerPrefs.GetInt("Remove_Ads")==0){
            AdmobManager Admob = FindObjectOfType<AdmobManager>();
            Admob.ShowBannerAd();
        }          
    }

    // 廣告有效時Menu的UI調整
    public void OnNativeAds()
    {
        if(PlayerPrefs.GetInt("Remove_Ads")==0){
            AdmobManager Admob = FindObjectOfType<AdmobManager>();
            Admob.HideBannerAd();
        }  
    }
}
