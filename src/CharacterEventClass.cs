/*
 * Builds and refreshes one character's event page: a chapter row for each ChapterData of that
 * character plus, on pages other than 0, a result panel. Start runs Init, SpawnChapter and
 * SpawnResult, then RePlay, which merges the saved select and open states into the shared chapter
 * records and redraws every row. In edit mode, EventClass adds picked answers to SelectEvent_List
 * and calls PreViewChapter with the list's count, so the rows open one at a time. PreView sums the
 * picked answers' scores into the bookmark preview.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterEventClass : MonoBehaviour {
    public int Index;
    /// <summary>
    /// Filled by SpawnChapter in the same order as CharacterEvent_Data.ChapterData_List, so
    /// position i matches chapter i.
    /// </summary>
    public List<ChapterClass> Chapter_List = new List<ChapterClass>();

    public Transform Grop;
    EventDataControl EventData_Control;
    CharacterEventData CharacterEvent_Data;
    EventResultData EventResult_Data;
    EventBookMarkControl EventBookMark_Control;
    ResulClass Result_Class;
    LocalDataControl LocalData_Control;
    /// <summary>
    /// Answers picked in edit mode, in click order. EventClass adds and removes entries here, and
    /// CharacterEventControl clears the list.
    /// </summary>
    public List<EventClass> SelectEvent_List;
    int Status;
    public int CurrentChapterIndex;


    /// <summary>
    /// SpawnResult must run before RePlay, because RePlay uses Result_Class on every page except 0.
    /// Pages other than 0 start hidden.
    /// </summary>
    void Start() {
        Init();
        SpawnChapter();
        if (Index != 0) { SpawnResult(); }        
        if (Index != 0) { gameObject.SetActive(false); }
        RePlay();
    }

    /// <summary>
    /// Index selects this page's entries in EventDataControl's arrays and in the local save data.
    /// </summary>
    void Init() {
        LocalData_Control = FindObjectOfType<LocalDataControl>();
        EventData_Control = FindObjectOfType<EventDataControl>();
        CharacterEvent_Data = EventData_Control.CharacterEvent_Arr[Index];
        EventResult_Data = EventData_Control.EventResultData_Arr[Index];
        EventBookMark_Control = FindObjectOfType<EventBookMarkControl>();
    }

    /// <summary>
    /// Clears the preview totals, adds each picked answer's score under its target, then recolors
    /// the bookmarks.
    /// </summary>
    public void PreView() {

        EventBookMark_Control.ResetPreview();
        for (int i = 0; i < SelectEvent_List.Count; i++) {
            EventBookMark_Control.SetPreview(SelectEvent_List[i].TargetIndex, SelectEvent_List[i].TempScore);
        }
        EventBookMark_Control.ConfirmPreview();
       
    }

    /// <summary>
    /// Hides the row at _Index and every later row, then shows row _Index in preview state.
    /// Example: after three picks, _Index is 3, so rows 3 and on are hidden and row 3 is shown
    /// again. Past the last row, pages other than 0 show the result panel.
    /// </summary>
    public void PreViewChapter(int _Index) {
        CurrentChapterIndex = _Index;
        for (int i = _Index; i < Chapter_List.Count; i++) {
            Chapter_List[i].gameObject.SetActive(false);
        }
        if (_Index < Chapter_List.Count) {
            Chapter_List[_Index].gameObject.SetActive(true);
            Chapter_List[_Index].SetPreview();
        } else {
           if(Index != 0) {
                Result_Class.gameObject.SetActive(true);
                Result_Class.SetData();
            }
           
        }
        

    }


    /// <summary>
    /// Relies on Chapter_List and the saved LocalEventData_List having at least as many entries as
    /// ChapterData_List.
    /// </summary>
    public void RePlay() {
        for (int i = 0; i < CharacterEvent_Data.ChapterData_List.Count; i++) {
            Chapter_List[i].CharacterEvent_Class = this;
            // The row shares the record with CharacterEvent_Data, so the status writes below
            // change that data too.
            Chapter_List[i].Chapter_Data = CharacterEvent_Data.ChapterData_List[i];
            Chapter_List[i].Index = i;
            
            Chapter_List[i].Chapter_Data.SelectStatus = LocalData_Control.LocalGameCharacterData_Arr[Index].LocalEventData_List[i].SelectStatus;
            Chapter_List[i].Chapter_Data.OpenStatus = LocalData_Control.LocalGameCharacterData_Arr[Index].LocalEventData_List[i].OpenStatus;

            Chapter_List[i].SetData(Index);
            if (LocalData_Control.LocalGameCharacterData_Arr[Index].LocalEventData_List[i].OpenStatus > 0) {
                Chapter_List[i].gameObject.SetActive(true);
            } else {
                Chapter_List[i].gameObject.SetActive(false);
            }
        }
        // Page 0 has no result panel; instead, the two lower lines of its last row are hidden.
        if(Index == 0) {
            Chapter_List[CharacterEvent_Data.ChapterData_List.Count - 1].Line_Arr[3].gameObject.SetActive(false);
            Chapter_List[CharacterEvent_Data.ChapterData_List.Count - 1].Line_Arr[4].gameObject.SetActive(false);
            return;
        }
        Result_Class.SetData();
        Result_Class.gameObject.SetActive(true);
        Result_Class.SetStatus(LocalData_Control.Player_Data.IsEnd);
    }

    /// <summary>
    /// Each prefab instance is parented under Grop at unit local scale and receives its record, its
    /// position and its saved statuses before SetData.
    /// </summary>
    void SpawnChapter() {

        for (int i = 0; i < CharacterEvent_Data.ChapterData_List.Count; i++) {
            GameObject obj = Instantiate(EventData_Control.Chapter_Prefab, transform.position, Quaternion.identity);
            obj.transform.SetParent(Grop);
            obj.transform.localScale = new Vector3(1, 1, 1);
            ChapterClass cc = obj.GetComponent<ChapterClass>();
            cc.CharacterEvent_Class = this;
            cc.Chapter_Data = CharacterEvent_Data.ChapterData_List[i];
            cc.Index = i;

            cc.Chapter_Data.SelectStatus = LocalData_Control.LocalGameCharacterData_Arr[Index].LocalEventData_List[i].SelectStatus;
            cc.Chapter_Data.OpenStatus = LocalData_Control.LocalGameCharacterData_Arr[Index].LocalEventData_List[i].OpenStatus;

            cc.SetData(Index);
            Chapter_List.Add(cc);
        }
    }

    /// <summary>
    /// The result panel's Status comes from the saved EndIndex. The panel is hidden while the last
    /// chapter has no saved answer.
    /// </summary>
    void SpawnResult() {
        GameObject obj = Instantiate(EventData_Control.Result_Prefab, transform.position, Quaternion.identity);
        obj.transform.SetParent(Grop);
        obj.transform.localScale = new Vector3(1, 1, 1);
        Result_Class = obj.GetComponent<ResulClass>();
        Result_Class.Result_Data = EventResult_Data;
        Result_Class.Result_Data.Status = LocalData_Control.LocalGameCharacterData_Arr[Index].EndIndex;
        Result_Class.SetData();
        int _Count = LocalData_Control.LocalGameCharacterData_Arr[Index].LocalEventData_List.Count -1;
        if (LocalData_Control.LocalGameCharacterData_Arr[Index].LocalEventData_List[_Count].SelectStatus == 0) {
            Result_Class.gameObject.SetActive(false);
        }
    }
}
