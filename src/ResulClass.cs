/*
 * Shows a two-choice result panel. SetData finds the story and main-page controllers, writes the
 * first two result texts onto buttons A and B, and shows or hides each button by
 * Result_Data.Status. SetStatus tints the chosen button white and the other grey. JumpToStory only
 * prints a message.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ResultData
{
    public string Result;
}
public class ResulClass : MonoBehaviour
{
    public EventResultData Result_Data;
    public Button SelectA_Button;
    public Button SelectB_Button;
    private StoryControl Story_Control;
    private MainPageControl MainPage_Control;
    public void JumpToStory(int _Resul_Index)
    {
        print("此功能取消");
    }
    public void SetStatus(int _Value)
    {
        switch (_Value)
        {
            // Any value other than 0, 1 or 2 leaves both tints as they were.
            case 0:
                SelectA_Button.image.color = new Color(0.75f, 0.75f, 0.75f);
                SelectB_Button.image.color = new Color(0.75f, 0.75f, 0.75f);
                break;
            case 1:
                SelectA_Button.image.color = Color.white;
                SelectB_Button.image.color = new Color(0.75f, 0.75f, 0.75f);
                break;
            case 2:
                SelectA_Button.image.color = new Color(0.75f, 0.75f, 0.75f);
                SelectB_Button.image.color = Color.white;
                break;
        }

    }
    public void SetData()
    {
        Story_Control = FindObjectOfType<StoryControl>();
        MainPage_Control = FindObjectOfType<MainPageControl>();
        // Passing true finds the Text even on an inactive button, so labels are written while
        // hidden. Result_List must hold at least two entries.
        SelectA_Button.GetComponentInChildren<Text>(true).text = Result_Data.Result_List[0].Result;
        SelectB_Button.GetComponentInChildren<Text>(true).text = Result_Data.Result_List[1].Result;
        //多重選擇判斷 A=>1  B=>2  AB=>3  無=>0
        switch (Result_Data.Status)
        {
            // -1, and any value outside -1..3, keeps whatever visibility the buttons already had.
            case -1:
                break;
            case 0:
                SelectA_Button.gameObject.SetActive(false);
                SelectB_Button.gameObject.SetActive(false);
                break;
            case 1:
                SelectA_Button.gameObject.SetActive(true);
                SelectB_Button.gameObject.SetActive(false);
                break;
            case 2:
                SelectA_Button.gameObject.SetActive(false);
                SelectB_Button.gameObject.SetActive(true);
                break;
            case 3:
                SelectA_Button.gameObject.SetActive(true);
                SelectB_Button.gameObject.SetActive(true);
                break;
        }
    }
}
