/*
 * Shows the two-option choice page for a story line and hands the picked option to StoryPlayer and
 * LocalDataControl, both of which are found in Start.
 */
using UnityEngine;

public class StorySelectControl : MonoBehaviour
{
    private StoryPlayer Story_Player;
    private LocalDataControl LocalData_Control;

    public SelectClass Select_A;
    public SelectClass Select_B;

    // Use this for initialization
    void Start()
    {
        Story_Player = FindObjectOfType<StoryPlayer>();
        LocalData_Control = FindObjectOfType<LocalDataControl>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowSelectPage(StoryDataClass _Data)
    {
        Select_A.SetData(_Data, "A");
        Select_B.SetData(_Data, "B");
        this.gameObject.SetActive(true);
    }

    public void ClickSelect(SelectClass _Data)
    {
        // Jumps first, then saves using StoryPlayer's StoryPlayer_Data, which is the object shared
        // with StoryControl.
        Story_Player.StoryJumpTo(_Data.Jump);
        LocalData_Control.SaveEventData(_Data,Story_Player.StoryPlayer_Data);
        this.gameObject.SetActive(false);
    }
}
