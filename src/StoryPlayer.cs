/*
 * Plays the loaded story segment line by line in the UI. Start gathers the scene's controllers,
 * takes StoryControl's StoryPlayer_Data and applies the first line, after which Update types the
 * dialogue out one character at a time. Each Skip call, from the Space key or another caller,
 * first completes the typing. It then opens StorySelectControl if the line has a choice, and
 * otherwise moves to the next line. GetNextStory applies one line's music, sound, portrait,
 * expression, movement, background, view, name and text. A line with action 9 ends playback and
 * calls StoryActionControl.BackMain.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;


public class StoryPlayer : MonoBehaviour
{
    /// <summary>
    /// Seconds since the last character was typed; it is reset only when a character is added.
    /// </summary>
    private float timer=0;
    public float speed = 0;

    public Image Background;
    public Image Character;
    public Image Expression;
    public GameObject View_obj;
    public Text View_Txt;
    public Text Name_Txt;
    public Text Dialog_Txt;
    public GameObject NextPoint;

    private string Target_Str=string.Empty;
    /// <summary>
    /// Currnet_Str grows toward Target_Str while Str_Index counts the characters already shown.
    /// Str_Index equal to Target_Str.Length means typing is done.
    /// </summary>
    private string Currnet_Str=string.Empty;
    private int Str_Index = 0;
    /// <summary>
    /// Position of the current line in TempStory_Data.
    /// </summary>
    private int Index;

    private List<StoryDataClass> TempStory_Data;
 
    private StoryChangeBackGroundEffect StoryChangeBackGround_Effect;
    private StoryDataControl StoryData_Control;
    private StoryControl Story_Control;
    private StoryActionControl StoryAction_Control;
    private StorySelectControl StorySelect_Control;
    private StoryColorControl StoryColor_Control;
    private CharacterFade Character_Fade;
    private LocalDataControl LocalData_Control;
    private BGMControl BGM_Control;
    private AudioControl Audio_Control;
    public StoryPlayerData StoryPlayer_Data = new StoryPlayerData();

    // Use this for initialization

    private void Start()
    {
        StoryChangeBackGround_Effect = FindObjectOfType<StoryChangeBackGroundEffect>();
        StoryData_Control = FindObjectOfType<StoryDataControl>();
        Story_Control = FindObjectOfType<StoryControl>();

        Character_Fade = FindObjectOfType<CharacterFade>();
        // FindObjectOfType only returns active objects, so the fade and select objects must start
        // active in the scene; they are hidden only after being found.
        Character_Fade.gameObject.SetActive(false);

        StoryAction_Control = FindObjectOfType<StoryActionControl>();
        StorySelect_Control = FindObjectOfType<StorySelectControl>();
        StorySelect_Control.gameObject.SetActive(false);
        StoryColor_Control = FindObjectOfType<StoryColorControl>();
        LocalData_Control= FindObjectOfType<LocalDataControl>();
        BGM_Control = FindObjectOfType<BGMControl>();
        Audio_Control = FindObjectOfType<AudioControl>();

        NextPoint.SetActive(false);
       
        // This is the same object StoryControl holds, so changes made here or by the save calls
        // are visible there too.
        StoryPlayer_Data = Story_Control.StoryPlayer_Data;//接收劇情資料
        TempStory_Data = StoryPlayer_Data.Story_Data;//設定劇情資料內容
        Index = 0;//劇情索引值    
        // At 0.05 s per character, text appears at about 20 characters a second, so a 40-character
        // line takes about 2 s.
        speed = .05f;
        Target_Str = string.Empty;
        Name_Txt.text = string.Empty;
        Dialog_Txt.text = Currnet_Str = string.Empty;
        Str_Index = 0;       

        GetNextStory();
    }

    // Update is called once per frame
    private void Update()
    {
        timer += Time.deltaTime;  
        // Once typing is done, the else branch below re-activates NextPoint on every frame,
        // because timer is no longer reset.
        if (timer >= speed)
        {
            if (Str_Index < Target_Str.Length)
            {
                Currnet_Str += Target_Str[Str_Index];
                Dialog_Txt.text = Currnet_Str;
                Str_Index++;
                timer = 0;                
            }         
            else
            {
                NextPoint.SetActive(true);
                
            }
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            Skip();
        }
    }

    public void Skip()
    {
        // The component is disabled at the ending line, so later Space presses or button calls do
        // nothing.
        if (this.enabled==false)
        {
            return;
        }
        //直接顯示全部字
        if (Str_Index < Target_Str.Length)
        {
            // First stage: show the whole line and finish any running background transition at
            // once.
            Dialog_Txt.text= Target_Str;
            Str_Index = Target_Str.Length;
            StoryChangeBackGround_Effect.Skip();
            NextPoint.SetActive(true);
        }
        //是否有選項可以選
        else if (DetectionSelect())
        {
            // Index is not advanced here; the choice page moves playback on through StoryJumpTo.
            StorySelect_Control.ShowSelectPage(TempStory_Data[Index]);
        }
        else
        {
            // Nothing checks for the end of the list here, so a segment must reach an action 9
            // line before it runs out of lines.
            Index++;
            StoryJumpTo(Index);
        }
    }
    //判斷是否有選項可選
    private bool DetectionSelect()
    {
        bool _Tag = false;
        // A choice exists when either selectA or selectB differs from "n".
        if (TempStory_Data[Index].selectA.Equals("n") && TempStory_Data[Index].selectB.Equals("n"))
        {
            _Tag = false;
        }
        else
        {
            _Tag = true;
        }
        return _Tag;
    }
 
        
    public void StoryJumpTo(int _Index)
    {
        NextPoint.SetActive(false);
        // _Index is a position in TempStory_Data, so a jump can go backward or forward within the
        // segment.
        Index = _Index;
        GetNextStory();
    }

    //取得下句話
    private void GetNextStory()
    {      
        if (TempStory_Data[Index].action == 9)//是否為結局
        {
            //全破結局儲存
            if (StoryPlayer_Data.IsAllOver)
            {
                // The all-clear ending writes two PlayerPrefs flags and removes the banner ad
                // instead of saving route progress; an AdsControl must exist in the scene.
                PlayerPrefs.SetInt("AllStoryOver", 2);//已儲存全破狀態  
                PlayerPrefs.SetInt("Remove_Ads", 1);//已儲存移除廣告  
                AdsControl _AdsControl = FindObjectOfType<AdsControl>();
                _AdsControl.DestroyBannerAd();
            }
            else
           {
                LocalData_Control.SaveStoryData(StoryPlayer_Data);//儲存劇情
            }              
            //移除播放器，關閉劇情至大廳
            enabled = false;
            StoryAction_Control.BackMain();
        }
        else
        {
            //背景音樂
            if (!TempStory_Data[Index].BGM.Equals("n"))
            {
                BGM_Control.SetBGM(TempStory_Data[Index].BGM);
            }
            //音效
            if (!TempStory_Data[Index].SE.Equals("n"))
            {
                Audio_Control.PlayAudio(TempStory_Data[Index].SE);
            }
            //立繪
            if (!TempStory_Data[Index].picture.Equals("n"))
            {
                // "n" keeps the current portrait, "-1" hides it, and any other value is loaded by
                // name from Image/StoryPic.
                if (TempStory_Data[Index].picture.Equals("-1"))
                {
                    Character.gameObject.SetActive(false);
                }
                else
                {
                    Character.gameObject.SetActive(true);
                    Character.sprite = StoryData_Control.GetStoryPic(TempStory_Data[Index].picture);
                }
            }
            //表情           
            if (TempStory_Data[Index].pictureNo == -1)
            {
                Expression.gameObject.SetActive(false);               
            }
            else
            {
                Expression.gameObject.SetActive(true);
                // Expression sprites are named after the current portrait sprite, so this depends
                // on Character.sprite having been set by this line or an earlier one. When the
                // sprite exists, GetStoryPicNo runs twice with the same path.
                if (StoryData_Control.GetStoryPicNo(Character.sprite.name, TempStory_Data[Index].pictureNo) != null)
                {
                    Expression.sprite = StoryData_Control.GetStoryPicNo(Character.sprite.name, TempStory_Data[Index].pictureNo);

                }
                else
                {
                    Expression.sprite = null;
                    print("找不到表情:" + Character.sprite.name);
                }
            }
            //腳色移動
            if (TempStory_Data[Index].action !=-1)
            {
                StoryAction_Control.StoryAction(TempStory_Data[Index].action);
            }
            //背景
            if (!TempStory_Data[Index].background.Equals("n"))
            {
                Background.sprite = StoryData_Control.GetStoryBackground(TempStory_Data[Index].background);
            }
            //視野
            if (!TempStory_Data[Index].view.Equals("-1"))
            {
                // View "-1" hides the view box and sets colour 0. "n" leaves both as they are. Any
                // other text is shown in the box with colour 1.
                if (!TempStory_Data[Index].view.Equals("n"))
                {
                    View_obj.SetActive(true);
                    View_Txt.text = TempStory_Data[Index].view;
                    StoryColor_Control.SetColor(1);
                }
            }
            else
            {
                View_obj.SetActive(false);
                StoryColor_Control.SetColor(0);
            }
            //腳色名稱
            if (!TempStory_Data[Index].name.Equals("n"))
            {
                // "-1" clears the name. "【@】" shows the player's name in brackets and calls
                // Character_Fade.Fade. "【真．@】" shows it after "真.". Any other name is shown as
                // written and resets the fade.
                if (TempStory_Data[Index].name.Equals("-1"))
                {
                    Name_Txt.text = string.Empty;                  
                }
                else if (TempStory_Data[Index].name.Equals("【@】"))
                {                  
                    Name_Txt.text = "【"+ LocalData_Control.Player_Data.Name+"】";
                    Character_Fade.Fade();
                }
                else if (TempStory_Data[Index].name.Equals("【真．@】"))
                {
                    Name_Txt.text = "【真."+ LocalData_Control.Player_Data.Name + "】";
                }
                else
                {                
                    Name_Txt.text = TempStory_Data[Index].name;
                    Character_Fade.Reset();
                }
            }
            //對話內容
            if (!TempStory_Data[Index].text.Equals("n"))
            {
                // Only a line with text resets typing. With text "n", the previous Target_Str
                // stays and Str_Index still equals its length, so Skip moves straight on.
                Currnet_Str = string.Empty;
                Str_Index = 0;
                Target_Str = TempStory_Data[Index].text;
                string _Str = string.Empty;
                // Every '@' is replaced by the player's name, so "Hi @!" with the name Lin becomes
                // "Hi Lin!". Typing then runs over this expanded string.
                for (int i = 0; i < Target_Str.Length; i++)
                {
                    if (Target_Str[i].Equals('@'))
                    {
                        _Str += LocalData_Control.Player_Data.Name;
                    }
                    else
                    {
                        _Str += Target_Str[i];
                    }
                }
                Target_Str = _Str;              
            }
        }
    }

    /// <summary>
    /// 獲得參考背景
    /// </summary>
    /// <returns></returns>
    public Sprite GetBackGround()
    {      
        return Background.sprite;
    }
}
