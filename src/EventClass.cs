/*
 * One of the two answer buttons of a chapter row. SetData copies the A or B half of the chapter
 * record. SetStatus colors the button and allows clicks only in edit mode. In edit mode onClick
 * records this answer in the page's selection list, undoes the sibling answer, redraws the row's
 * lines and opens the next row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One answer's text, target and score value.
/// </summary>
public class EventData {
    public int Beau;
    public int Value;
    public string Text;

}
public class EventClass : MonoBehaviour {

    EventPageControl EventPage_Control;
    LocalDataControl LocalData_Control;
    public string SelectName;
    public ChapterClass myChapter;
    Button Btn;
    Image Img;
    /// <summary>
    /// Copied from Event_Data.Beau on click; read by the bookmark preview and the score replay.
    /// </summary>
    public int TargetIndex;
    public int TempScore;
    public Text Txt;
    EventData Event_Data = new EventData();
    /// <summary>
    /// Entry 0 is unpicked and entry 2 is picked; SetStatus uses whatever index it is given.
    /// </summary>
    public Color[] Color_Arr;

    void Start() {
        EventPage_Control = FindObjectOfType<EventPageControl>();
        LocalData_Control = FindObjectOfType<LocalDataControl>();
        Btn = GetComponent<Button>();
        Img = GetComponent<Image>();
    }

    /// <summary>
    /// Any SelectName other than "A" takes the B fields.
    /// </summary>
    public void SetData(ChapterData _Data, ChapterClass _Chapter) {
        myChapter = _Chapter;
        Event_Data.Text = SelectName == "A" ? _Data.selectA : _Data.selectB;
        Event_Data.Beau = SelectName == "A" ? _Data.beauA : _Data.beauB;
        Event_Data.Value = SelectName == "A" ? _Data.PointA : _Data.PointB;
        Txt.text = Event_Data.Text;

    }

    /// <summary>
    /// Fetches components on each call because this can run before Start.
    /// </summary>
    public void SetStatus(int _Index) {
        EventPage_Control = FindObjectOfType<EventPageControl>();
        Btn = GetComponent<Button>();
        if (EventPage_Control.Mode) {
            Btn.interactable = true;
            Img = GetComponent<Image>();
            Img.color = Color_Arr[_Index];
        }else {
            Btn.interactable = false;
            Img = GetComponent<Image>();
            Img.color = Color_Arr[_Index];
        }
    }

    public void onClick() {
        bool _Override = false;
        // Chapter 7 on page 0 does not draw its lower line, the same lines RePlay hides on page
        // 0's last row.
        if (myChapter.Characher_Index == 0 && myChapter.Index == 7 ) { _Override = true; }

        if (EventPage_Control.Mode) {
            Btn.interactable = false;
            myChapter.SetLine(0);
            if (SelectName == "A") {
                // The sibling's ResetClick also removes it from the selection list, so at most one
                // answer per row stays picked.
                myChapter.SelectB_Button.ResetClick();
                myChapter.Line_Arr[1].gameObject.SetActive(true);
                if (_Override) {
                    myChapter.Line_Arr[3].gameObject.SetActive(false);
                }else {
                    myChapter.Line_Arr[3].gameObject.SetActive(true);
                }
                
            }else if (SelectName == "B") {
                myChapter.SelectA_Button.ResetClick();
                myChapter.Line_Arr[2].gameObject.SetActive(true);
                if (_Override) {
                    myChapter.Line_Arr[4].gameObject.SetActive(false);
                }else {
                    myChapter.Line_Arr[4].gameObject.SetActive(true);
                }

            }
            Img.color = Color_Arr[2];
            TargetIndex = Event_Data.Beau;
            TempScore = Event_Data.Value;
            myChapter.CharacterEvent_Class.SelectEvent_List.Add(this);

            // The list count becomes the next row index. Example: after the first pick, the count
            // is 1, so row 1 opens.
            myChapter.CharacterEvent_Class.PreViewChapter(myChapter.CharacterEvent_Class.SelectEvent_List.Count);
        }
        
    }

    /// <summary>
    /// List.Remove does nothing if this button was not picked.
    /// </summary>
    public void ResetClick() {      
        Img = GetComponent<Image>();
        Btn = GetComponent<Button>();
        Btn.interactable = true;
        Img.color = Color_Arr[0];
        myChapter.CharacterEvent_Class.SelectEvent_List.Remove(this);
    }

}
