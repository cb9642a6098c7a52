/*
 * The main page: at start it shows the all-over or the round-over message; the story button buys
 * the next story when the money covers its price; ClickWork goes to Work with its music;
 * ChangeScene fades out to a scene by build index.
 */
using UnityEngine;

public class MainPageControl : MonoBehaviour
{
    private LocalDataControl LocalData_Control;
    private StoryControl Story_Control;
    public DialogClass Money_Dialog;//金錢不足視窗
    private string[] Scene_Arr = { "Title", "Main", "Story", "Work" };//依建置順序

    private void Start()
    {
        LocalData_Control = FindObjectOfType<LocalDataControl>();
        Story_Control = FindObjectOfType<StoryControl>();
        SystemDialogControl _SystemDialog_Control = FindObjectOfType<SystemDialogControl>();
        if (PlayerPrefs.GetInt("AllStoryOver") == 1)
        {
            _SystemDialog_Control.AllOverMessage();
        }
        else if (LocalData_Control.Player_Data.CharacherOver == 2)
        {
            _SystemDialog_Control.FirstOneOverMessage();
        }
    }

    public void ChangeScene(int _Index)
    {
        SenceFadeEffect _SenceFade_Effect = FindObjectOfType<SenceFadeEffect>();
        _SenceFade_Effect.SceneName = Scene_Arr[_Index];
        _SenceFade_Effect.FadeOut();
    }

    public void ClickWork()
    {
        FindObjectOfType<BGMControl>().SetBGM("BGM_05");
        ChangeScene(3);
    }

    public void JumpToAllOverStroy()
    {
        Story_Control.SetAllOverStoryData();
        ChangeScene(2);
    }

    public void ClickStory()
    {
        Story_Control.SetStoryData();
        int _Price = Story_Control.StoryPlayer_Data.Price;
        if (LocalData_Control.Player_Data.Money >= _Price)
        {
            LocalData_Control.Player_Data.Money -= _Price;
            LocalData_Control.SavePlayerData();
            ChangeScene(2);
        }
        else
        {
            Money_Dialog.SetMessage("金錢不足，這段劇情需要 " + _Price + " 元");
        }
    }
}
