/*
 * Manages the characters' event pages and the flow that rewinds the story to a chosen chapter.
 * EventPageChange shows one page and remembers it as current. SetEditMode restarts that page's
 * choices. GetEventEditorStatus or a chapter button calls setButtonEvent, which opens a two-step
 * confirmation dialog. Confirming runs EventClickAction_C: unless ads are removed, a rewarded ad
 * must be available. The picked answers are then replayed into the character scores, and a target
 * character and chapter index are chosen, which JumpStory uses to clear saved events and switch
 * scenes.
 */
using UnityEngine;
using UnityEngine.Events;

public class CharacterEventControl : MonoBehaviour {
    LocalDataControl LocalData_Control;
    EventPageControl EventPage_Control;
    /// <summary>
    /// Filled in Start from child objects, including inactive ones; position in the array is the
    /// page index.
    /// </summary>
    public CharacterEventClass[] CharacterEvent_Arr;
    public DialogClass Event_Dialog;
    /// <summary>
    /// Holds the rewind target between the dialog steps; it is set to null on cancel and after
    /// JumpStory.
    /// </summary>
    public ChapterClass Chapter_Class;
    public DialogClass AdsFial_Dialog;
    StoryControl Story_Control;
    MainPageControl MainPage_Control;
    AdsControl Ads_Control;
    UnityAction Event_Action;
    int CurrentPage_Index;
    // Start is called before the first frame update
    void Start() {
        LocalData_Control = FindObjectOfType<LocalDataControl>();
        EventPage_Control = FindObjectOfType<EventPageControl>();
        CharacterEvent_Arr = GetComponentsInChildren<CharacterEventClass>(true);
        Story_Control = FindObjectOfType<StoryControl>();
        MainPage_Control = FindObjectOfType<MainPageControl>();
        Ads_Control = FindObjectOfType<AdsControl>();
    }

    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// PreViewChapter(0) hides every row and shows row 0 in preview state; the picked answers are
    /// then cleared.
    /// </summary>
    public void SetEditMode() {
        CharacterEvent_Arr[CurrentPage_Index].PreViewChapter(0);
        CharacterEvent_Arr[CurrentPage_Index].SelectEvent_List.Clear();
    }

    public void ReplayEventPage(int _Index ) {
        CharacterEvent_Arr[_Index].RePlay(); 
    }
    /// <summary>
    /// Hides every page, then shows only _Index.
    /// </summary>
    public void EventPageChange(int _Index) {
        for (int i = 0; i < CharacterEvent_Arr.Length; i++) {

            CharacterEvent_Arr[i].gameObject.SetActive(false);
        }
       
        CharacterEvent_Arr[_Index].gameObject.SetActive(true);
        CurrentPage_Index = _Index;
    }


    /// <summary>
    /// When the Remove_Ads preference is 0 and no rewarded ad is available, only the failure dialog
    /// is shown.
    /// </summary>
    public void GetEventEditorStatus() {
        if (PlayerPrefs.GetInt("Remove_Ads") == 0) {
            if (!Ads_Control.GetRewardAds()) {
                AdsFial_Dialog.SetMessage();
                return;
            }
        }


        // Finds the highest chapter Index among the picked answers.
        int _MaxChapterIndex = 0;
        for (int i = 0; i < CharacterEvent_Arr[CurrentPage_Index].SelectEvent_List.Count; i++) {
                _MaxChapterIndex = _MaxChapterIndex < CharacterEvent_Arr[CurrentPage_Index].SelectEvent_List[i].myChapter.Index ? CharacterEvent_Arr[CurrentPage_Index].SelectEvent_List[i].myChapter.Index : _MaxChapterIndex;
        }
        if(CharacterEvent_Arr[CurrentPage_Index].SelectEvent_List.Count > 0) {
            // That number is used as a position in SelectEvent_List. Example: picks in chapters 0,
            // 1 and 2 give 2, which selects the third entry's chapter.
            Chapter_Class = CharacterEvent_Arr[CurrentPage_Index].SelectEvent_List[_MaxChapterIndex].myChapter;
        } else {
            Chapter_Class = new ChapterClass();
            Chapter_Class.Characher_Index = 0;
            Chapter_Class.CharacterEvent_Class = CharacterEvent_Arr[Chapter_Class.Characher_Index];           
            Chapter_Class.Index = 0;
        }
        setButtonEvent(Chapter_Class);
        
       
    }

    /// <summary>
    /// Does anything only in edit mode. Returning while the dialog is open keeps listeners from
    /// being added a second time.
    /// </summary>
    public void setButtonEvent(ChapterClass _ChapterClass) {
        if (EventPage_Control.Mode) {
            Chapter_Class = _ChapterClass;
            if (Event_Dialog.gameObject.activeSelf) { return; }
            Event_Dialog.SelectA.onClick.AddListener(() => EventClickAction_A());
            Event_Dialog.SelectB.onClick.AddListener(() => EventClickAction_B());
            Event_Dialog.SetMessage("觀看影片可以回到這個時點，要前往嗎?");
            Event_Dialog.gameObject.SetActive(true);

        }else {
            print("目前是預覽模式唷:"+ EventPage_Control.Mode);
        }

    }

    /// <summary>
    /// Second confirmation step: A now leads to EventClickAction_C, while B still carries its
    /// cancel listener from setButtonEvent.
    /// </summary>
    public  void  EventClickAction_A() {
        Event_Dialog.SelectA.onClick.RemoveAllListeners();
        Event_Dialog.SelectA.onClick.AddListener(() => EventClickAction_C());
        Event_Dialog.SetMessage("金錢跟業績會被繼承，但當前紀錄不會保存喔!");

    }
    /// <summary>
    /// Cancel: clears both listeners, closes the dialog and drops the target.
    /// </summary>
    public void EventClickAction_B() {
        Event_Dialog.SelectA.onClick.RemoveAllListeners();
        Event_Dialog.SelectB.onClick.RemoveAllListeners();

        Event_Dialog.gameObject.SetActive(false);

        Chapter_Class = null;
    }

    /// <summary>
    /// Without Remove_Ads, JumpStory runs as the rewarded-ad callback; with it, JumpStory is called
    /// directly at the end. The score and save steps below run in both cases.
    /// </summary>
    public void EventClickAction_C() {
        Event_Dialog.SelectA.onClick.RemoveAllListeners();
        Event_Dialog.SelectB.onClick.RemoveAllListeners();

        Event_Dialog.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt("Remove_Ads") == 0) {
            if (Ads_Control.GetRewardAds()) {
                Event_Action = new UnityAction(JumpStory);
                Ads_Control.ShowRewardedAd(Event_Action);
            } else {
                AdsFial_Dialog.SetMessage();
                return;
            }
        }


        // Scores are rebuilt from zero using only the answers at or before the target chapter's
        // Index.
        LocalData_Control.ResetCharacherScore();


        for (int i = 0; i < Chapter_Class.CharacterEvent_Class.SelectEvent_List.Count; i++) {
            if (    Chapter_Class.CharacterEvent_Class.SelectEvent_List[i].myChapter.Index <= Chapter_Class.Index) {
                EventClass _EventClass = Chapter_Class.CharacterEvent_Class.SelectEvent_List[i];
                LocalData_Control.AddCharacherScore(_EventClass.TargetIndex, _EventClass.TempScore);
                LocalData_Control.SetEventSelect(_EventClass.SelectName, Chapter_Class.CharacterEvent_Class.SelectEvent_List[i].myChapter.Index);

            }
         }
        // With eight picks, a character is chosen from the computed scores. Characters 1 to 4
        // start at chapter index 8, 11, 13 or 15; any other character keeps the current Index. The
        // target page becomes that character's page.
        if (Chapter_Class.CharacterEvent_Class.SelectEvent_List.Count == 8 ) {
            LocalData_Control.ComputeCharactherSocre();
            Chapter_Class.Characher_Index = LocalData_Control.Player_Data.CharacherIndex;
            LocalData_Control.Player_Data.StoryIndex = 0;
            switch (Chapter_Class.Characher_Index) {
                case 1:
                    Chapter_Class.Index = 8;
                    break;
                case 2:
                    Chapter_Class.Index = 11;
                    break;
                case 3:
                    Chapter_Class.Index = 13;
                    break;
                case 4:
                    Chapter_Class.Index = 15;
                    break;
                default:
                    
                break;
            }
            Chapter_Class.CharacterEvent_Class = CharacterEvent_Arr[Chapter_Class.Characher_Index];

               
            
        }else {
            // With fewer picks, the story resumes on the same character, at the chapter after the
            // last pick.
            LocalData_Control.SaveCharacherScore();
            
            LocalData_Control.Player_Data.Chapter = Chapter_Class.CharacterEvent_Class.SelectEvent_List.Count;
            LocalData_Control.Player_Data.CharacherIndex = Chapter_Class.Characher_Index;
            Chapter_Class.Index = Chapter_Class.CharacterEvent_Class.SelectEvent_List.Count;

        }
      
             
        LocalData_Control.Player_Data.IsEnd = 0;
        LocalData_Control.Player_Data.CharacherOver = 0;
        Story_Control.SetStoryData();
   
    
       
        if (PlayerPrefs.GetInt("Remove_Ads") > 0) {
            JumpStory();
        }






    }

    /// <summary>
    /// First clears the target character's saved events from the target Index. Then it clears
    /// characters 1 to 3 from 0, which can overlap that first call. It then hands the target to
    /// StoryControl and switches to scene 2.
    /// </summary>
    public void JumpStory() {
        LocalData_Control.CleanCharacterEventData(Chapter_Class.Characher_Index, Chapter_Class.Index);
        for (int i = 1; i < 4; i++) {
            LocalData_Control.CleanCharacterEventData(i,0);
        }
        Story_Control.JumpStoryPlayerData(Chapter_Class);
        Chapter_Class = null;
        MainPage_Control.ChangeScene(2);
    }

   
}
