/*
 * Displays one chapter row of a character's event tree: a chapter button, a question panel, two
 * answer buttons and a set of line images, all set from a ChapterData record. CharacterEventClass
 * spawns each row, assigns Chapter_Data, Index and CharacterEvent_Class, then calls SetData, which
 * fills the texts and picks colors, visible answers and lines from SelectStatus and OpenStatus.
 * SetPreview later resets the row to an unanswered state while the player edits choices. SetLine
 * is shared with EventClass, which redraws the lines after a click.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// One chapter record as parsed from JSON. SelectStatus and OpenStatus are overwritten from saved
/// local data before display.
/// </summary>
[System.Serializable]
public class ChapterData  {
    public int ID;
    public string Chapter;
    public string Question;
    public string selectA;
    public string selectB;
    /// <summary>
    /// Passed to the answer buttons, which store it as their TargetIndex.
    /// </summary>
    public int beauA;
    public int beauB;
    /// <summary>
    /// Passed to the answer buttons, which store it as their TempScore.
    /// </summary>
    public int PointA;
    public int PointB;
    /// <summary>
    /// 0 means no answer recorded, 1 means answer A, 2 means answer B; SetData handles no other
    /// value.
    /// </summary>
    public int SelectStatus;
    /// <summary>
    /// Read by SetData for the unchosen answer: 1 hides it, 2 shows it. The owning page also hides
    /// the whole row when this is 0 or less.
    /// </summary>
    public int OpenStatus;

}
public class ChapterClass : MonoBehaviour {
    public int Characher_Index;
    public int Index;
    public CharacterEventClass CharacterEvent_Class;
    public ChapterData Chapter_Data;

    public Button Chapter_Button;
    public GameObject Question;


    /// <summary>
    /// Assigned in SetData, so SetData must run before SetPreview.
    /// </summary>
    private Image Question_Image;
    public EventClass SelectA_Button;
    public EventClass SelectB_Button;
    /// <summary>
    /// Needs at least five entries, because SetLine addresses positions 1 through 4 directly.
    /// </summary>
    public Image[] Line_Arr;
 

    public void SetPreview() {
        SetLine(0);
        Line_Arr[0].gameObject.SetActive(true);
        Chapter_Button.gameObject.SetActive(true);
        Chapter_Button.image.color = Color.white;
        Question.SetActive(true);
        Question_Image.color = Color.white;
        SelectA_Button.gameObject.SetActive(true);
        SelectA_Button.SetStatus(0);
        SelectB_Button.gameObject.SetActive(true);
        SelectB_Button.SetStatus(0);
    }

    /// <summary>
    /// Both answer buttons get the same record; each picks its own half from its SelectName.
    /// </summary>
    public void SetData(int _Characher_Index) {
        Characher_Index = _Characher_Index;
        SelectA_Button.SetData(Chapter_Data, this);
        SelectB_Button.SetData(Chapter_Data, this);
        Chapter_Button.GetComponentInChildren<Text>(true).text = Chapter_Data.Chapter;
        Question.GetComponentInChildren<Text>(true).text = Chapter_Data.Question;
        Question_Image = Question.GetComponent<Image>();

        // Any other SelectStatus leaves visibility and colors as they were.
        switch (Chapter_Data.SelectStatus) {
            case 0:
                SetLine(4);
                Chapter_Button.gameObject.SetActive(true);
                Chapter_Button.image.color = new Color(0.75f, 0.75f, 0.75f);
                Question.SetActive(true);
                Question_Image.color = new Color(0.75f,0.75f,0.75f);
                SelectA_Button.gameObject.SetActive(true);
                SelectB_Button.gameObject.SetActive(true);
                SelectA_Button.SetStatus(0);
                SelectB_Button.SetStatus(0);
                break;
            case 1:

                SetLine(1);
                Chapter_Button.gameObject.SetActive(true);
                Chapter_Button.image.color = Color.white;
                Question.SetActive(true);
                Question_Image.color = Color.white;
                SelectA_Button.gameObject.SetActive(true);
                SelectA_Button.SetStatus(1);
                if (Chapter_Data.OpenStatus == 1) {
                    SelectB_Button.gameObject.SetActive(false);
                } else if (Chapter_Data.OpenStatus == 2) {
                    SelectB_Button.gameObject.SetActive(true);
                    SelectB_Button.SetStatus(0);
                }

                break;
            case 2:
                SetLine(2);
                Chapter_Button.gameObject.SetActive(true);
                Chapter_Button.image.color = Color.white;
                Question.SetActive(true);
                Question_Image.color = Color.white;
                if (Chapter_Data.OpenStatus == 1) {
                    SelectA_Button.gameObject.SetActive(false);
                } else if (Chapter_Data.OpenStatus == 2) {
                    SelectA_Button.gameObject.SetActive(true);
                    SelectA_Button.SetStatus(0);
                }
                SelectB_Button.gameObject.SetActive(true);
                SelectB_Button.SetStatus(1);
                break;
        }
    }

    public void SetLine(int _Index) {
        switch ( _Index) {
            case 0:
                for (int i = 0; i < Line_Arr.Length; i++) {
                    Line_Arr[i].gameObject.SetActive(false);
                }
                break;
            case 1:
                Line_Arr[1].gameObject.SetActive(true);
                Line_Arr[3].gameObject.SetActive(true);
                Line_Arr[2].gameObject.SetActive(false);
                Line_Arr[4].gameObject.SetActive(false);

                break;
            case 2:
                Line_Arr[1].gameObject.SetActive(false);
                Line_Arr[3].gameObject.SetActive(false);

                Line_Arr[2].gameObject.SetActive(true);
                Line_Arr[4].gameObject.SetActive(true);


                break;
            case 3:
                Line_Arr[1].gameObject.SetActive(true);
                Line_Arr[2].gameObject.SetActive(true);
                Line_Arr[3].gameObject.SetActive(false);
                Line_Arr[4].gameObject.SetActive(false);

                break;
            case 4:
                Line_Arr[1].gameObject.SetActive(true);
                Line_Arr[2].gameObject.SetActive(true);
                Line_Arr[3].gameObject.SetActive(true);
                Line_Arr[4].gameObject.SetActive(true);

                break;
        }


    }
}
