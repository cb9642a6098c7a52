/*
 * Colors the character bookmark tabs from each character's open state and highlights the selected
 * tab. In edit mode it also predicts which character the picked answers would lead to.
 * ResetPreview, SetPreview and ConfirmPreview must run in that order, as in
 * CharacterEventClass.PreView.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class EventBookMarkControl : MonoBehaviour {
    LocalDataControl LocalData_Control;
    public EventBookMarkClass[] EventBookMark_Arr;
    public Color[] EventBookMarkColor_Arr;
    /// <summary>
    /// Slot 0 is unused by the preview; slots 1 to 4 match bookmarks 1 to 4.
    /// </summary>
    public int[] CharacherScore_Limit = new int[5];
    public int[] CharacherScore_Preview = new int[5];
    /// <summary>
    /// Last clicked tab, reapplied by EventPageControl when edit mode is left.
    /// </summary>
    public int TempIndex;

    void Start() {
        EventBookMark_Arr = GetComponentsInChildren<EventBookMarkClass>();

        LocalData_Control = FindObjectOfType<LocalDataControl>();
        SetBookMark(0);
        ResetPreview();
    }

    // Update is called once per frame
    void Update() {

    }

    public void ResetPreview() {
        for (int i = 0; i < CharacherScore_Preview.Length; i++) {
            CharacherScore_Preview[i] = 0;
        }
    }

    /// <summary>
    /// An answer target of -1 adds nothing; other targets are shifted by one. Example: target 0
    /// adds to slot 1.
    /// </summary>
    public void SetPreview(int _Index,int _Score) {
        if(_Index != -1) {
            CharacherScore_Preview[_Index + 1] += _Score;
        }
  
    }

    /// <summary>
    /// Only tabs 1 to 4 are recolored, and EventBookMarkColor_Arr needs at least four colors.
    /// </summary>
    public void ConfirmPreview() {
        for (int i = 1; i < 5; i++) {
            int _BookMark = LocalData_Control.LocalGameCharacterData_Arr[i].IsOpen ? 1 : 2;
            EventBookMark_Arr[i].SetStatus(_BookMark, EventBookMarkColor_Arr[_BookMark]);
        }
        EventBookMark_Arr[OpenBookMark()].Img.color = EventBookMarkColor_Arr[3];
    }



    /// <summary>
    /// A character wins only with a strictly higher total than the other two of slots 1 to 3; ties
    /// or slot 4 give 4. Example: 5, 5, 2 gives 4.
    /// </summary>
    public int OpenBookMark() {
        int _OpenCharacher;
        if (CharacherScore_Preview[1] > CharacherScore_Preview[2] && CharacherScore_Preview[1] > CharacherScore_Preview[3]) {
            _OpenCharacher = 1;
        } else if (CharacherScore_Preview[2] > CharacherScore_Preview[1] && CharacherScore_Preview[2] > CharacherScore_Preview[3]) {
            _OpenCharacher = 2;
        } else if (CharacherScore_Preview[3] > CharacherScore_Preview[1] && CharacherScore_Preview[3] > CharacherScore_Preview[2]) {
            _OpenCharacher = 3;
        } else {
            _OpenCharacher = 4;
        }
        print("要開啟腳色：" + _OpenCharacher);
        return _OpenCharacher;
    }
    
    /// <summary>
    /// Open characters get status 1 and closed ones status 2, which also disables their button. Tab
    /// Index then gets status 0.
    /// </summary>
    public void SetBookMark(int Index) {
        for (int i = 0; i < EventBookMark_Arr.Length; i++) {
            int _BookMark = LocalData_Control.LocalGameCharacterData_Arr[i].IsOpen ? 1 : 2;
           EventBookMark_Arr[i].SetStatus(_BookMark,EventBookMarkColor_Arr[_BookMark]);
        }
        EventBookMark_Arr[Index].SetStatus(0, EventBookMarkColor_Arr[0]);
    }
   
    /// <summary>
    /// Same coloring as SetBookMark, and it also remembers the clicked tab.
    /// </summary>
    public void ClickBookMark(int Index) {
        for (int i = 0; i < EventBookMark_Arr.Length; i++) {

            if (LocalData_Control.LocalGameCharacterData_Arr[i].IsOpen) {
                EventBookMark_Arr[i].SetStatus(1, EventBookMarkColor_Arr[1]);
            }else {
                EventBookMark_Arr[i].SetStatus(2, EventBookMarkColor_Arr[2]);
            }
         
        }
        EventBookMark_Arr[Index].SetStatus(0, EventBookMarkColor_Arr[0]);
        TempIndex = Index;

    }
}
