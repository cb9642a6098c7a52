/*
 * Switches the event screen between edit mode, where answers can be picked, and preview mode,
 * using a toggle. Mode is read by EventClass and CharacterEventControl.
 */
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

public class EventPageControl : MonoBehaviour {

    public bool Mode;
    EventBookMarkControl EventBookMark_Control;
    CharacterEventControl CharacterEvent_Control;
    public GameObject Mode_A_UI, Mode_B_UI;
    public  Toggle Mode_Toggle;


    void Start() {
        CharacterEvent_Control = FindObjectOfType<CharacterEventControl>();
        EventBookMark_Control = FindObjectOfType<EventBookMarkControl>();
    }



    /// <summary>
    /// Entering edit mode restarts the current page. Leaving it reapplies the last clicked bookmark
    /// and replays page 0.
    /// </summary>
    public void SetEventMode() {
        Mode = Mode_Toggle.isOn;
        if (Mode) {
           
            CharacterEvent_Control.SetEditMode();
            Mode_A_UI.SetActive(false);
            Mode_B_UI.SetActive(true);
        }else {

            EventBookMark_Control.ClickBookMark(EventBookMark_Control.TempIndex);
            Mode_A_UI.SetActive(true);
            Mode_B_UI.SetActive(false);
            CharacterEvent_Control.ReplayEventPage(0);
        }
    }

    /// <summary>
    /// Forces preview mode from code, setting the toggle and Mode together.
    /// </summary>
    public void RsetEventMode() {
        Mode_Toggle.isOn = Mode = false;
        Mode_A_UI.SetActive(true);
        Mode_B_UI.SetActive(false);
        CharacterEvent_Control.ReplayEventPage(0);
        
    }

    
}
