/*
 * Runs a one-time event tutorial. On Start it reads the saved tutorial flag from LocalDataControl
 * and either builds the tutorial or destroys its own GameObject. Init loads a JSON list of steps
 * and a sprite set from Resources, shows step 0 and opens the window. Each ShowNextTutorial call
 * moves on from CurrentNum. After the last step it sets the flag to 2, saves it and destroys the
 * object. SettingTutorial reads TutorialData_List, so the list must be filled before any step is
 * shown.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventTutorialControl : MonoBehaviour
{
    public GameObject TutorialGroup; //視窗

    public TextAsset TutorialData_Json; //教學資料來源
    private List<TutorialData> TutorialData_List; //教學資料

    private LocalDataControl LocalData_Control; //本機資料

    public Sprite[] Pic_Library; //圖片來源

    /// <summary>
    /// Holds the 'no' value of the step on screen, not necessarily its list position;
    /// ShowNextTutorial shows the entry at CurrentNum + 1.
    /// </summary>
    private int CurrentNum = 0; //現在數字

    public Button Btn; //教學繼續按鈕
    public Image Pic; //教學圖片來源
    public Text Txt; //教學內容文字

    public GameObject Mask; //遮罩

    // Use this for initialization
    void Start()
    {
       
        // Needs a LocalDataControl in the scene. Only a Tutorial_Index of 1 shows the tutorial;
        // any other value removes this object at once.
        LocalData_Control = FindObjectOfType<LocalDataControl>();

        //教學為第一次才進行
        if (LocalData_Control.Player_Data.Tutorial_Index ==1)
        {
            Init();
        }
        else
        {
            Destroy(gameObject);
        }     
    }

    private void Init()
    {
        //讀取json資料
        TutorialData_Json = Resources.Load("TextAsset/Tutorial/TutorialData_Event") as TextAsset;

        //獲得圖片
        Pic_Library = Resources.LoadAll<Sprite>("Image/Tutorial/Event");

        //解析json   
        TutorialData_List = JsonMapper.ToObject<List<TutorialData>>(TutorialData_Json.text);

        //設定教學
        CurrentNum = 0;
        SettingTutorial(CurrentNum);

        TutorialGroup.SetActive(true);//顯示視窗
    }

    /// <summary>
    /// 設定教學
    /// </summary>
    public void SettingTutorial(int _Index)
    {
        //設定圖片
        string picture_Str = TutorialData_List[_Index].picture;
        // Picture "n" leaves the previous image as it is. "-1" keeps the Image but makes it fully
        // transparent. Any other value is looked up by sprite name and shown opaque.
        if (picture_Str != "n")
        {
            if (picture_Str != "-1")
            {                
                Pic.color = Color.white;
                Pic.sprite = GetPic(picture_Str);
            }
            else
            {               
                Pic.color = Color.clear;
            }
        }
        //設定教學文字
        Txt.text = TutorialData_List[_Index].text;
        // CurrentNum follows the entry's no field rather than _Index. For example, if entry 2 has
        // no 2, the next call shows index 3, so no values must match list positions for steps to
        // advance one at a time.
        CurrentNum = TutorialData_List[_Index].no;
    }

    /// <summary>
    /// 接收教學json資料
    /// </summary>
    public void GetData(List<TutorialData> _DataList)
    {
        TutorialData_List = _DataList;
    }

    /// <summary>
    /// 顯示下個教學
    /// </summary>
    public void ShowNextTutorial()
    {
        //當教學推進指出陣列索引只，結束教學
        if ((CurrentNum + 1) < TutorialData_List.Count)
        {          
            // With 4 steps and CurrentNum 2, the test 3 < 4 shows index 3. At CurrentNum 3, 4 is
            // not below 4, so the tutorial ends.
            TutorialGroup.SetActive(true);           
            SettingTutorial((CurrentNum + 1));
        }
        else
        {         
            // Once the flag is 2 and saved, Start destroys this object on later loads.
            LocalData_Control.Player_Data.Tutorial_Index = 2;           
            LocalData_Control.SavePlayerData();
            Destroy(gameObject);
        }
    }

    //取得圖片來源
    public Sprite GetPic(string _Name)
    {
        Sprite _Sprite = null;
        // Linear search by sprite name where the first match wins. A miss prints the name and
        // returns null, which leaves Pic with no sprite.
        for (int i = 0; i < Pic_Library.Length; i++)
        {
            if (Pic_Library[i].name.Equals(_Name))
            {
                _Sprite = Pic_Library[i];
                break;
            }
        }
        if (_Sprite == null)
        {
            print("找不到圖片：" + _Name);
        }
        return _Sprite;
    }

}
