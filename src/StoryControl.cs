/*
 * Picks the story segment to play from StoryDataControl's parsed lists and holds it in
 * StoryPlayerData. SetStoryData reads the player's saved character, story index and ending flag
 * from LocalDataControl. It then chooses the common route or one of four character routes and
 * fills in the lines, price and choice counter. SetAllOverStoryData and JumpStoryPlayerData fill
 * the same object in other ways. StoryPlayer reads this StoryPlayer_Data instance when it starts,
 * so one of these methods must run before playback.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One line of a story script, parsed by LitJson from one JSON entry. StoryPlayer treats "n" in
/// most string fields as keep the current value and "-1" as hide or clear. A line counts as having
/// no choice only when selectA and selectB are both "n".
/// </summary>
[System.Serializable]
public class StoryDataClass
{
    public int Price;//價格
    public int Chapter;//章節
    public int No;//編號
    public string BGM;//背景音樂
    public string SE;//音效
    public string picture;//立繪
    public int pictureNo;//表情
    public string background;//背景
    public int action;//腳色移動
    public string view;//顯示視野
    public string name;//角色名稱
    public string text;//對話內容
    public string selectA;//選項A
    public int beauA;//A選項會影響的美智
    public int PointA;//A選項的分數
    public int JumpA;//A選項會跳到的劇情編號
    public string selectB;//選項B
    public int beauB;//B選項會影響的美智
    public int PointB;//B選項的分數
    public int JumpB;//B選項會跳到的劇情編號
}

/// <summary>
/// 角色的劇情內容
/// </summary>
[System.Serializable]
public class CharacterStoryData
{
    /// <summary>
    /// Filled by StoryDataControl.SetData from a choice counter that runs across all segments of a
    /// route.
    /// </summary>
    public int SelectEventIndex;//選擇劇情
    public List<StoryDataClass> StoryData_List;//劇情資訊
}

/// <summary>
/// 劇情播放
/// </summary>
[System.Serializable]
public class StoryPlayerData
{
    /// <summary>
    /// Set true only by SetAllOverStoryData and set false by a successful SetStoryData. At the
    /// ending line, StoryPlayer uses it to choose between writing PlayerPrefs flags and saving
    /// story progress.
    /// </summary>
    public bool IsAllOver = false; //全劇情完成
    public int Price; //價格
    public int Character_Index; //角色編號
    public int Chapter; //章節
    /// <summary>
    /// Position of the segment in its route list, not a chapter number; SetStoryData stores the
    /// saved StoryIndex + 1 here.
    /// </summary>
    public int Story_Index = 1; //劇情編號
    public int SelectEventIndex;//章節區間內第幾個選擇事件
    public List<StoryDataClass> Story_Data; //劇情內容
}


public class StoryControl : MonoBehaviour
{
    /// <summary>
    /// StoryPlayer takes this same reference in its Start, so both components see one object.
    /// </summary>
    public StoryPlayerData StoryPlayer_Data = new StoryPlayerData(); //劇情播放編號

    public LocalDataControl LocalData_Control; //本機資料控制
    private StoryDataControl StoryData_Control; //劇情資料控制

    public string StoryName = string.Empty; //劇情名稱

    public int nowChapter;//現在的章節
    public string nowTitle;//現在的副標

    /// <summary>
    /// Price table. SetStoryData indexes it with chapter offsets or fixed slots, depending on the
    /// route.
    /// </summary>
    public int[] Price_Arr;//費用

    private void Start()
    {
        // Both controllers are found here, so SetStoryData, SetAllOverStoryData and
        // JumpStoryPlayerData can only work after Start has run.
        LocalData_Control = FindObjectOfType<LocalDataControl>();  
        StoryData_Control = FindObjectOfType<StoryDataControl>();
    }

    public void SetStoryIndex(int _Index)
    {
       
    }

    /// <summary>
    /// 讀取通關劇情
    /// </summary>
    public void SetAllOverStoryData()
    {
        // Reuses the list parsed in StoryDataControl.Awake. Chapter, Character_Index and
        // Story_Index keep their previous values.
        StoryPlayer_Data.Story_Data = StoryData_Control.All_End_StoryData.StoryData_List;
        StoryPlayer_Data.IsAllOver = true;
    }

    /// <summary>
    /// 讀取劇情
    /// </summary>
    public void SetStoryData()
    {
        //依據角色編號選擇劇情資料
        int _Characher_Index = LocalData_Control.Player_Data.CharacherIndex;
        //劇情編號
        int _StoryIndex = LocalData_Control.Player_Data.StoryIndex + 1;//劇情編號取玩家自己存的劇情編號
       
        // The saved StoryIndex is incremented above, so a saved 3 reads list position 4. IsSuccess
        // starts true, so the ending branches, which never set it, still reach the bookkeeping
        // block after the switch.
        bool IsSuccess = true; //劇情讀取是否成功
        //依據腳色編號選擇劇情資料
        switch (_Characher_Index)
        {
            // On the common route, the price comes from the player's saved Chapter, not the
            // segment's chapter. An index past the end of the list loads nothing.
            case 0:
                if (_StoryIndex < StoryData_Control.Common_StoryData_List.Count)
                {
                    StoryName = StoryData_Control.Common_StoryDataJson_Arr[_StoryIndex].name;
                    // nowChapter comes from the first line of the chosen segment. StoryName is the
                    // asset name of the JSON file at the same position in the TextAsset array.
                    nowChapter = StoryData_Control.Common_StoryData_List[_StoryIndex].StoryData_List[0].Chapter;
                    StoryPlayer_Data.Price = Price_Arr[LocalData_Control.Player_Data.Chapter];
                    StoryPlayer_Data.Story_Data = StoryData_Control.Common_StoryData_List[_StoryIndex].StoryData_List;
                    StoryPlayer_Data.SelectEventIndex = StoryData_Control.Common_StoryData_List[_StoryIndex].SelectEventIndex;
                    IsSuccess = true;
                }
                else
                {
                    IsSuccess = false;
                }            
                break;
            case 1:
                // A nonzero IsEnd replaces the normal route. IsEnd 1 plays segment 0 and IsEnd 2
                // plays segment 1 of CharacterA's ending list, at fixed price slot 10. StoryName,
                // nowChapter and SelectEventIndex keep their old values.
                if (LocalData_Control.Player_Data.IsEnd > 0)
                {
                  
                    StoryPlayer_Data.Price = Price_Arr[10];
                    if (LocalData_Control.Player_Data.IsEnd == 1)
                    {
                        StoryPlayer_Data.Story_Data = StoryData_Control.CharacterA_End_StoryData_List[0].StoryData_List;
                    }
                    else if ( LocalData_Control.Player_Data.IsEnd == 2)
                    {
                        StoryPlayer_Data.Story_Data = StoryData_Control.CharacterA_End_StoryData_List[1].StoryData_List;
                    }
                }              
                else if (_StoryIndex < StoryData_Control.CharacterA_StoryData_List.Count)
                {
                    StoryName = StoryData_Control.CharacterA_StoryDataJson_Arr[_StoryIndex].name;
                    nowChapter = StoryData_Control.CharacterA_StoryData_List[_StoryIndex].StoryData_List[0].Chapter;
                    // Route A indexes prices by chapter directly, while the other routes subtract
                    // an offset. For example, chapter 8 reads Price_Arr[5] on route B, [3] on
                    // route C and [1] on route D.
                    StoryPlayer_Data.Price = Price_Arr[nowChapter];
                    StoryPlayer_Data.Story_Data = StoryData_Control.CharacterA_StoryData_List[_StoryIndex].StoryData_List;
                    StoryPlayer_Data.SelectEventIndex = StoryData_Control.CharacterA_StoryData_List[_StoryIndex].SelectEventIndex;
                    IsSuccess = true;
                }
                else
                {
                    IsSuccess = false;
                }
                break;
            case 2:
                if (LocalData_Control.Player_Data.IsEnd > 0)
                {
                    // On route B, both endings use price slot 9.
                    StoryPlayer_Data.Price = Price_Arr[9];
                    if (LocalData_Control.Player_Data.IsEnd == 1)
                    {
                        StoryPlayer_Data.Story_Data = StoryData_Control.CharacterB_End_StoryData_List[0].StoryData_List;
                    }
                    else if (LocalData_Control.Player_Data.IsEnd == 2)
                    {
                        StoryPlayer_Data.Story_Data = StoryData_Control.CharacterB_End_StoryData_List[1].StoryData_List;
                    }
                }
                else if ( _StoryIndex < StoryData_Control.CharacterB_StoryData_List.Count)
                {
                    StoryName = StoryData_Control.CharacterB_StoryDataJson_Arr[_StoryIndex].name;
                    nowChapter = StoryData_Control.CharacterB_StoryData_List[_StoryIndex].StoryData_List[0].Chapter;
                    StoryPlayer_Data.Price = Price_Arr[nowChapter-3];
                    StoryPlayer_Data.Story_Data = StoryData_Control.CharacterB_StoryData_List[_StoryIndex].StoryData_List;
                    StoryPlayer_Data.SelectEventIndex = StoryData_Control.CharacterB_StoryData_List[_StoryIndex].SelectEventIndex;
                    IsSuccess = true;
                }
                else
                {
                    IsSuccess = false;
                }
                break;
            case 3:
                if (LocalData_Control.Player_Data.IsEnd > 0)
                {                 
                    // Route C sets the price inside each ending branch, so an IsEnd above 2 leaves
                    // both Price and Story_Data unchanged.
                    if (LocalData_Control.Player_Data.IsEnd == 1)
                    {
                        StoryPlayer_Data.Story_Data = StoryData_Control.CharacterC_End_StoryData_List[0].StoryData_List;                      
                        StoryPlayer_Data.Price = Price_Arr[9];
                    }
                    else if (LocalData_Control.Player_Data.IsEnd == 2)
                    {
                        StoryPlayer_Data.Story_Data = StoryData_Control.CharacterC_End_StoryData_List[1].StoryData_List;                     
                        StoryPlayer_Data.Price = Price_Arr[9];
                    }
                }
                else if (_StoryIndex < StoryData_Control.CharacterC_StoryData_List.Count)
                {
                    StoryName = StoryData_Control.CharacterC_StoryDataJson_Arr[_StoryIndex].name;
                    nowChapter = StoryData_Control.CharacterC_StoryData_List[_StoryIndex].StoryData_List[0].Chapter;
                    StoryPlayer_Data.Price = Price_Arr[nowChapter-5];
                    StoryPlayer_Data.Story_Data = StoryData_Control.CharacterC_StoryData_List[_StoryIndex].StoryData_List;
                    StoryPlayer_Data.SelectEventIndex = StoryData_Control.CharacterC_StoryData_List[_StoryIndex].SelectEventIndex;
                    IsSuccess = true;
                }
                else
                {
                    IsSuccess = false;
                }
                break;
            case 4:
                if (LocalData_Control.Player_Data.IsEnd>0)
                {
                    // Route D has a single ending: any IsEnd above 0 plays ending segment 0 at
                    // price slot 8.
                    StoryPlayer_Data.Story_Data = StoryData_Control.CharacterD_End_StoryData_List[0].StoryData_List;
                    StoryPlayer_Data.Price = Price_Arr[8];
                }
                else if (_StoryIndex < StoryData_Control.CharacterD_StoryData_List.Count)
                {
                    StoryName = StoryData_Control.CharacterD_StoryDataJson_Arr[_StoryIndex].name;
                    nowChapter = StoryData_Control.CharacterD_StoryData_List[_StoryIndex].StoryData_List[0].Chapter;
                    StoryPlayer_Data.Price = Price_Arr[nowChapter - 7];
                    StoryPlayer_Data.Story_Data = StoryData_Control.CharacterD_StoryData_List[_StoryIndex].StoryData_List;
                    StoryPlayer_Data.SelectEventIndex = StoryData_Control.CharacterD_StoryData_List[_StoryIndex].SelectEventIndex;
                    IsSuccess = true;
                }
                else
                {
                    IsSuccess = false;
                }           
                break;
        }

        if (IsSuccess)
        {
            StoryPlayer_Data.IsAllOver = false;
            // Chapter is taken from the first line of the loaded segment, so every segment must
            // hold at least one line.
            StoryPlayer_Data.Chapter = StoryPlayer_Data.Story_Data[0].Chapter;//共用的章節  
            StoryPlayer_Data.Character_Index = _Characher_Index;
            StoryPlayer_Data.Story_Index = _StoryIndex;   
        }
        else
        {
            // On failure, StoryPlayer_Data keeps whatever segment was loaded before; only this log
            // line records the character and index.
            print("沒拿到劇情:角色:"+ _Characher_Index+"劇情編號:" + _StoryIndex);
        }
    }

    /// <summary>
    /// Loads a segment by chapter number instead of by saved progress. GetStoryIndex maps the
    /// chapter in _ChapterClass.Index to a list position, which is then stored as Story_Index.
    /// Unlike SetStoryData, it never reads the ending lists and leaves Price, StoryName, nowChapter
    /// and IsAllOver as they were.
    /// </summary>
    public void JumpStoryPlayerData(ChapterClass _ChapterClass)
    {
        int _Characher_Index = _ChapterClass.Characher_Index;
        int _StoryIndex = LocalData_Control.StoryData_Control.GetStoryIndex(_ChapterClass.Characher_Index, _ChapterClass.Index);
        switch (_Characher_Index)
        {
            case 0:
                StoryPlayer_Data.Story_Data = StoryData_Control.Common_StoryData_List[_StoryIndex].StoryData_List;
                StoryPlayer_Data.SelectEventIndex = StoryData_Control.Common_StoryData_List[_StoryIndex].SelectEventIndex;
                break;
            case 1:
                StoryPlayer_Data.Story_Data = StoryData_Control.CharacterA_StoryData_List[_StoryIndex].StoryData_List;
                StoryPlayer_Data.SelectEventIndex = StoryData_Control.CharacterA_StoryData_List[_StoryIndex].SelectEventIndex;
                break;
            case 2:
                StoryPlayer_Data.Story_Data = StoryData_Control.CharacterB_StoryData_List[_StoryIndex].StoryData_List;
                StoryPlayer_Data.SelectEventIndex = StoryData_Control.CharacterB_StoryData_List[_StoryIndex].SelectEventIndex;
                break;
            case 3:
                StoryPlayer_Data.Story_Data = StoryData_Control.CharacterC_StoryData_List[_StoryIndex].StoryData_List;
                StoryPlayer_Data.SelectEventIndex = StoryData_Control.CharacterC_StoryData_List[_StoryIndex].SelectEventIndex;
                break;
            case 4:
                StoryPlayer_Data.Story_Data = StoryData_Control.CharacterD_StoryData_List[_StoryIndex].StoryData_List;
                StoryPlayer_Data.SelectEventIndex = StoryData_Control.CharacterD_StoryData_List[_StoryIndex].SelectEventIndex;
                break;
        }
        // As in SetStoryData, the segment's first line supplies Chapter.
        StoryPlayer_Data.Chapter = StoryPlayer_Data.Story_Data[0].Chapter;//共用的章節      
        StoryPlayer_Data.Character_Index = _Characher_Index;
        StoryPlayer_Data.Story_Index = _StoryIndex;
    }
}
