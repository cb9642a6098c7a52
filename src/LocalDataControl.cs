/*
 * Keeps every piece of saved state. Awake loads it from PlayerPrefs (LitJson text), after the
 * data controls have read their files; each change is saved at once. SelectStatus is 0 for no
 * choice, 1 for option A and 2 for option B; OpenStatus is 0 hidden, 1 shown, 2 both options
 * revealed; EndIndex is 0 none, 1 first ending, 2 second ending, 3 both.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// One saved choice per chapter, serialized by LitJson through its public fields.
/// </summary>
[System.Serializable]
public class LocalEventData
{
    public int SelectStatus;
    public int OpenStatus;
}

/// <summary>
/// One saved route, with one LocalEventData per chapter.
/// </summary>
[System.Serializable]
public class LocalGameCharacterData
{
    public bool IsOpen;
    public int EndIndex;
    public List<LocalEventData> LocalEventData_List = new List<LocalEventData>();
}

[System.Serializable]
public class LocalIllustratedData
{
    public int Status;//1:已解鎖
}

/// <summary>
/// Reads are only in Awake. Every setter writes its key back to PlayerPrefs straight away, except
/// ResetCharacherScore.
/// </summary>
public class LocalDataControl : MonoBehaviour
{
    public PlayerData Player_Data;
    public StoryDataControl StoryData_Control;
    public bool IsFirst;//還沒有存過工作中的客人
    public List<WorkGuestData> TempGuestList;
    public LocalGameCharacterData[] LocalGameCharacterData_Arr;//0:共通 1-4:角色A-D
    public LocalIllustratedData[] Girl_Illustrated_Data;
    public LocalIllustratedData[] Guest_Illustrated_Data;
    public int BGM_Stuats;//0:開 1:關
    public int SE_Stuats;//0:開 1:關
    public int[] CharacherScore;//0:無 1-4:角色A-D

    /// <summary>
    /// The defaults are sized from the event and illustrated controls, so their lists must be
    /// filled before this Awake runs.
    /// </summary>
    private void Awake()
    {
        StoryData_Control = FindObjectOfType<StoryDataControl>();
        EventDataControl _EventData_Control = FindObjectOfType<EventDataControl>();
        IllustratedDataControl _IllustratedData_Control = FindObjectOfType<IllustratedDataControl>();

        Player_Data = Load("PlayerData", new PlayerData());
        // This is checked before Load, so it is true only when no guest list has ever been saved.
        IsFirst = !PlayerPrefs.HasKey("TempGuestList");
        TempGuestList = Load("TempGuestList", new List<WorkGuestData>());
        CharacherScore = Load("CharacherScore", new int[5]);
        // GetInt returns 0 for a missing key, so both audio settings start at 0.
        BGM_Stuats = PlayerPrefs.GetInt("BGM_Stuats");
        SE_Stuats = PlayerPrefs.GetInt("SE_Stuats");

        LocalGameCharacterData[] _Character_Arr = new LocalGameCharacterData[_EventData_Control.CharacterEvent_Arr.Length];
        for (int i = 0; i < _Character_Arr.Length; i++)
        {
            _Character_Arr[i] = new LocalGameCharacterData();
            // By default only route 0 is open, with one blank entry per chapter, all statuses 0.
            _Character_Arr[i].IsOpen = i == 0;
            for (int j = 0; j < _EventData_Control.CharacterEvent_Arr[i].ChapterData_List.Count; j++)
            {
                _Character_Arr[i].LocalEventData_List.Add(new LocalEventData());
            }
        }
        // Saved data replaces the default whole, so chapter counts come from the saved text, not
        // the current event data.
        LocalGameCharacterData_Arr = Load("CharacterData", _Character_Arr);

        Girl_Illustrated_Data = Load("Girl_Illustrated", NewIllustrated(_IllustratedData_Control.Girl_IllustratedData_List.Count));
        // The first girl entry is unlocked in memory on every load. It reaches the save only when
        // the girl array is next saved.
        Girl_Illustrated_Data[0].Status = 1;
        Guest_Illustrated_Data = Load("Guest_Illustrated", NewIllustrated(_IllustratedData_Control.Guest_IllustratedData_List.Count));
    }

    private T Load<T>(string _Key, T _Default)
    {
        // A missing key returns the default without writing it.
        return PlayerPrefs.HasKey(_Key) ? JsonMapper.ToObject<T>(PlayerPrefs.GetString(_Key)) : _Default;
    }

    private void Save(string _Key, object _Data)
    {
        PlayerPrefs.SetString(_Key, JsonMapper.ToJson(_Data));
    }

    private LocalIllustratedData[] NewIllustrated(int _Count)
    {
        LocalIllustratedData[] _Arr = new LocalIllustratedData[_Count];
        for (int i = 0; i < _Count; i++)
        {
            _Arr[i] = new LocalIllustratedData();
        }
        return _Arr;
    }

    public void SavePlayerData()
    {
        Save("PlayerData", Player_Data);
    }

    private void SaveCharacterData()
    {
        Save("CharacterData", LocalGameCharacterData_Arr);
    }

    public void AddMoney(int _Value)
    {
        Player_Data.Money += _Value;
        SavePlayerData();
    }

    public void AddAchievement(int _Value)
    {
        Player_Data.Achievement += _Value;
        SavePlayerData();
    }

    /// <summary>
    /// 解鎖圖鑑 _Type 0:客人 1:看板娘與角色
    /// </summary>
    public void OpenIllustrated(int _Type, int _Index)
    {
        // Type 0 is the guest array, and any other type the girl array. An entry that is already
        // unlocked returns without saving.
        LocalIllustratedData[] _Arr = _Type == 0 ? Guest_Illustrated_Data : Girl_Illustrated_Data;
        if (_Arr[_Index].Status == 1)
        {
            return;
        }
        _Arr[_Index].Status = 1;
        Save(_Type == 0 ? "Guest_Illustrated" : "Girl_Illustrated", _Arr);
    }

    public void SaveTempGuestList()
    {
        TempGuestList = FindObjectOfType<GuestControl>().SaveTempGuestData();
        Save("TempGuestList", TempGuestList);
    }

    /// <summary>
    /// 記錄離開工作的時間
    /// </summary>
    public void SavePlayerWorkTime()
    {
        Player_Data.WorkTime = WorkTimeDataControl.DateTimeToStamp(System.DateTime.Now).ToString();
        SavePlayerData();
    }

    public void SetBGMstuats(int _Value)
    {
        BGM_Stuats = _Value;
        PlayerPrefs.SetInt("BGM_Stuats", _Value);
    }

    public void SetSEstuats(int _Value)
    {
        SE_Stuats = _Value;
        PlayerPrefs.SetInt("SE_Stuats", _Value);
    }

    /// <summary>
    /// This does not save; SaveCharacherScore writes the scores.
    /// </summary>
    public void ResetCharacherScore()
    {
        for (int i = 0; i < CharacherScore.Length; i++)
        {
            CharacherScore[i] = 0;
        }
    }

    /// <summary>
    /// 角色加分 _Target -1:無 0-3:角色A-D，同 EventBookMarkControl.SetPreview
    /// </summary>
    public void AddCharacherScore(int _Target, int _Score)
    {
        if (_Target != -1)
        {
            // Scores are shifted by one, so target 0 adds to index 1, and -1 adds nothing.
            CharacherScore[_Target + 1] += _Score;
        }
    }

    public void SaveCharacherScore()
    {
        Save("CharacherScore", CharacherScore);
    }

    /// <summary>
    /// 依分數開啟角色路線，規則同書籤的預覽
    /// </summary>
    public void ComputeCharactherSocre()
    {
        EventBookMarkControl _Rule = new EventBookMarkControl();
        // The rule reads this same score array, since array assignment shares the reference. The
        // route it returns is opened and that girl's entry is unlocked.
        _Rule.CharacherScore_Preview = CharacherScore;
        int _Index = _Rule.OpenBookMark();
        Player_Data.CharacherIndex = _Index;
        LocalGameCharacterData_Arr[_Index].IsOpen = true;
        OpenIllustrated(1, _Index);
        SaveCharacherScore();
        SaveCharacterData();
        SavePlayerData();
    }

    /// <summary>
    /// 記錄共通路線第 _Chapter 章的選擇
    /// </summary>
    public void SetEventSelect(string _Name, int _Chapter)
    {
        SetSelect(LocalGameCharacterData_Arr[0].LocalEventData_List[_Chapter], _Name);
        SaveCharacterData();
    }

    private void SetSelect(LocalEventData _Data, string _Name)
    {
        // Any name other than "A" counts as option B.
        int _Select = _Name == "A" ? 1 : 2;
        // For example, picking A sets OpenStatus 0 to 1 and SelectStatus to 1. Picking B later
        // sees 1 ≠ 2, so OpenStatus becomes 2. Picking the same option again changes nothing.
        if (_Data.SelectStatus != 0 && _Data.SelectStatus != _Select)
        {
            _Data.OpenStatus = 2;
        }
        else if (_Data.OpenStatus == 0)
        {
            _Data.OpenStatus = 1;
        }
        _Data.SelectStatus = _Select;
    }

    /// <summary>
    /// 清除角色從第 _From 章起的選擇
    /// </summary>
    public void CleanCharacterEventData(int _Character, int _From)
    {
        List<LocalEventData> _List = LocalGameCharacterData_Arr[_Character].LocalEventData_List;
        // A _From at or past the chapter count clears nothing but still saves.
        for (int i = _From; i < _List.Count; i++)
        {
            _List[i].SelectStatus = 0;
            _List[i].OpenStatus = 0;
        }
        SaveCharacterData();
    }

    /// <summary>
    /// 劇情中做出選擇
    /// </summary>
    public void SaveEventData(SelectClass _Select, StoryPlayerData _Story)
    {
        // The route comes from the story's character index and the chapter from SelectEventIndex.
        // On the common route, Chapter moves to the one after the choice.
        SetSelect(LocalGameCharacterData_Arr[_Story.Character_Index].LocalEventData_List[_Story.SelectEventIndex], _Select.SelectName);
        AddCharacherScore(_Select.beau, _Select.point);
        if (_Story.Character_Index == 0)
        {
            Player_Data.Chapter = _Story.SelectEventIndex + 1;
            SavePlayerData();
        }
        SaveCharacherScore();
        SaveCharacterData();
    }

    /// <summary>
    /// 劇情結束時儲存進度
    /// </summary>
    public void SaveStoryData(StoryPlayerData _Story)
    {
        if (Player_Data.IsEnd > 0)
        {
            //看完結局，本輪結束
            Player_Data.CharacherOver = 2;
            // OR-ing the ending keeps both: ending 1 followed by ending 2 gives 3.
            LocalGameCharacterData_Arr[Player_Data.CharacherIndex].EndIndex |= Player_Data.IsEnd;
            if (PlayerPrefs.GetInt("OneStoryOver") == 0)
            {
                PlayerPrefs.SetInt("OneStoryOver", 1);
            }
            // All routes count as finished when routes 1 to 3 have both endings and route 4 has at
            // least one.
            if (LocalGameCharacterData_Arr[1].EndIndex == 3 && LocalGameCharacterData_Arr[2].EndIndex == 3 && LocalGameCharacterData_Arr[3].EndIndex == 3
                && LocalGameCharacterData_Arr[4].EndIndex > 0 && PlayerPrefs.GetInt("AllStoryOver") == 0)
            {
                PlayerPrefs.SetInt("AllStoryOver", 1);
            }
        }
        else
        {
            Player_Data.CharacherIndex = _Story.Character_Index;
            Player_Data.StoryIndex = _Story.Story_Index;
            List<CharacterStoryData>[] _Story_Arr = { StoryData_Control.Common_StoryData_List, StoryData_Control.CharacterA_StoryData_List,
                StoryData_Control.CharacterB_StoryData_List, StoryData_Control.CharacterC_StoryData_List, StoryData_Control.CharacterD_StoryData_List };
            // The last story of a route: the common route hands over to a scored route and sets
            // StoryIndex to -1, so the next story starts before index 0.
            if (_Story.Story_Index == _Story_Arr[_Story.Character_Index].Count - 1)
            {
                if (_Story.Character_Index == 0)
                {
                    //共通路線結束，依分數進入角色路線
                    ComputeCharactherSocre();
                    Player_Data.StoryIndex = -1;
                }
                else
                {
                    //角色路線結束，最後一章的選擇決定結局
                    List<LocalEventData> _List = LocalGameCharacterData_Arr[_Story.Character_Index].LocalEventData_List;
                    // SelectStatus 1 or 2 becomes ending 1 or 2, the same values that are OR-ed
                    // into EndIndex once the ending is shown.
                    Player_Data.IsEnd = _List[_List.Count - 1].SelectStatus;
                    Player_Data.CharacherOver = 1;
                }
            }
        }
        // Both branches end by saving player and route data.
        SavePlayerData();
        SaveCharacterData();
    }
}
