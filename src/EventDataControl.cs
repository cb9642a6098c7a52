/*
 * Loads every character's event and result data from JSON TextAssets under Resources in Awake,
 * along with the chapter and result prefabs. Awake runs before the Start methods that read them.
 * Both arrays are sized by the number of event files and filled by matching position, so each
 * event file needs a result file at the same index.
 */
using System.Collections.Generic;
using UnityEngine;


public class EventDataControl : MonoBehaviour
{
    public TextAsset[] EventDataJson_Arr;
    public TextAsset[] EventResultJson_Arr;
    public CharacterEventData[] CharacterEvent_Arr;
    public EventResultData[] EventResultData_Arr;
    public GameObject Chapter_Prefab;
    public GameObject Result_Prefab;
    LocalDataControl LocalData_Control;

    void Awake()
    {
        EventResultJson_Arr = Resources.LoadAll<TextAsset>("TextAsset/Event/Result");
        EventDataJson_Arr = Resources.LoadAll<TextAsset>("TextAsset/Event/Event");
        
        // Empty objects are created first so each JsonToList has an instance to fill.
        CharacterEvent_Arr = new CharacterEventData[EventDataJson_Arr.Length];
        EventResultData_Arr = new EventResultData[EventDataJson_Arr.Length];
        for (int i = 0; i < EventDataJson_Arr.Length; i++) {
            CharacterEvent_Arr[i] = new CharacterEventData();
            EventResultData_Arr[i] = new EventResultData();
        }

        for (int i = 0; i < CharacterEvent_Arr.Length; i++) {
            CharacterEvent_Arr[i].JsonToList(EventDataJson_Arr[i].text);
            EventResultData_Arr[i].JsonToList(EventResultJson_Arr[i].text);
            EventResultData_Arr[i].Index = i;
        }
        Chapter_Prefab = Resources.Load("Prefabs/Event/Chapter") as GameObject;
        Result_Prefab = Resources.Load("Prefabs/Event/Result") as GameObject;
    }
    /// <summary>
    /// Sets the Status of the result data for page _Index.
    /// </summary>
    public void  SetEventResultStatus(int _Index, int _Value) {
        EventResultData_Arr[_Index].Status = _Value;
    }

}


/// <summary>
/// One character's chapters, in JSON order; list position is the chapter Index used elsewhere.
/// </summary>
[System.Serializable]
public class CharacterEventData  {
    public int Index;   
    public int Status;
    public List<ChapterData> ChapterData_List = new List<ChapterData>();

    public void JsonToList(string _Txt) {
        // Replaces the whole list with the records parsed by LitJson.
        ChapterData_List = LitJson.JsonMapper.ToObject<List<ChapterData>>(_Txt);
    }
}

[System.Serializable]
public class EventResultData {
    public int Index;
    public int Status;
    public List<ResultData> Result_List = new List<ResultData>();

    public void JsonToList(string _Txt) {
        Result_List = LitJson.JsonMapper.ToObject<List<ResultData>>(_Txt);
    }
}
