/*
 * Loads talk-line JSON for the shared story, the four character routes and the four routes'
 * endings, plus all girl prefabs, at Awake. GetTalkData and GetEndTalkData pick a file by
 * character index (0 shared, 1 to 4 routes), parse it on every call, and return the entry at the
 * given list position. There is no shared ending file, so index 0 in GetEndTalkData only prints a
 * message.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

[System.Serializable]
public class GirlTalkData
{
    public int Chapter;
    public string TalkDataA;
    public string TalkDataB;
    public string TalkDataC;
}
public class MainGirlDataControl : MonoBehaviour
{
    private TextAsset Common_GirlTalkData_Json;
    private TextAsset CharacterA_GirlTalkData_Json, CharacterB_GirlTalkData_Json, CharacterC_GirlTalkData_Json, CharacterD_GirlTalkData_Json;
    private TextAsset CharacterA_End_GirlTalkData_Json, CharacterB_End_GirlTalkData_Json, CharacterC_End_GirlTalkData_Json, CharacterD_End_GirlTalkData_Json;
    /// <summary>
    /// Loaded in Awake; MainGirControl turns this order into its level-to-animator mapping.
    /// </summary>
    public GameObject[] GirlPrefab_Arr;
    private void Awake()
    {
        Common_GirlTalkData_Json = (Resources.Load("TextAsset/MainTalk/Common/MainTalkData")) as TextAsset;
        CharacterA_GirlTalkData_Json = (Resources.Load("TextAsset/MainTalk/CharacterA/MainTalkData")) as TextAsset;
        CharacterB_GirlTalkData_Json = (Resources.Load("TextAsset/MainTalk/CharacterB/MainTalkData")) as TextAsset;
        CharacterC_GirlTalkData_Json = (Resources.Load("TextAsset/MainTalk/CharacterC/MainTalkData")) as TextAsset;
        CharacterD_GirlTalkData_Json = (Resources.Load("TextAsset/MainTalk/CharacterD/MainTalkData")) as TextAsset;


        CharacterA_End_GirlTalkData_Json = (Resources.Load("TextAsset/MainTalk/CharacterA_End/MainTalkData")) as TextAsset;
        CharacterB_End_GirlTalkData_Json = (Resources.Load("TextAsset/MainTalk/CharacterB_End/MainTalkData")) as TextAsset;
        CharacterC_End_GirlTalkData_Json = (Resources.Load("TextAsset/MainTalk/CharacterC_End/MainTalkData")) as TextAsset;
        CharacterD_End_GirlTalkData_Json = (Resources.Load("TextAsset/MainTalk/CharacterD_End/MainTalkData")) as TextAsset;

        // LoadAll returns every GameObject prefab in that folder; the order of the result decides
        // which level uses which prefab.
        GirlPrefab_Arr = Resources.LoadAll<GameObject>("Prefabs/Main/Girl");
    }
    public GirlTalkData GetTalkData(int _Ch_Index, int _Index)
    {
        GirlTalkData _Data = null;
        // For an unknown character index this empty list stays, and the indexing below throws
        // ArgumentOutOfRangeException.
        List<GirlTalkData> _TalkData = new List<GirlTalkData>();
        switch (_Ch_Index)
        {
            case 0:
                // The JSON is parsed anew on each call, so every lookup returns freshly built
                // objects.
                _TalkData = JsonMapper.ToObject<List<GirlTalkData>>(Common_GirlTalkData_Json.text);
                break;
            case 1:
                _TalkData = JsonMapper.ToObject<List<GirlTalkData>>(CharacterA_GirlTalkData_Json.text);
                break;
            case 2:
                _TalkData = JsonMapper.ToObject<List<GirlTalkData>>(CharacterB_GirlTalkData_Json.text);
                break;
            case 3:
                _TalkData = JsonMapper.ToObject<List<GirlTalkData>>(CharacterC_GirlTalkData_Json.text);
                break;
            case 4:
                _TalkData = JsonMapper.ToObject<List<GirlTalkData>>(CharacterD_GirlTalkData_Json.text);
                break;
        }
        // A null entry is only logged and still returned, while a position past the end throws
        // from the indexer before any logging.
        if (_TalkData[_Index] == null)
        {
            Debug.LogError("沒找到對話資料");
        }
        _Data = _TalkData[_Index];
        return _Data;
    }
    public GirlTalkData GetEndTalkData(int _Ch_Index, int _Index)
    {
        GirlTalkData _Data = null;
        List<GirlTalkData> _TalkData = new List<GirlTalkData>();
        switch (_Ch_Index)
        {
            case 0:
                // Character 0 leaves the list empty, so after this message the indexing below
                // throws.
                print("沒有共通結局,方法使用錯誤");
                break;
            case 1:
                _TalkData = JsonMapper.ToObject<List<GirlTalkData>>(CharacterA_End_GirlTalkData_Json.text);
                break;
            case 2:
                _TalkData = JsonMapper.ToObject<List<GirlTalkData>>(CharacterB_End_GirlTalkData_Json.text);
                break;
            case 3:
                _TalkData = JsonMapper.ToObject<List<GirlTalkData>>(CharacterC_End_GirlTalkData_Json.text);
                break;
            case 4:
                _TalkData = JsonMapper.ToObject<List<GirlTalkData>>(CharacterD_End_GirlTalkData_Json.text);
                break;
        }
        if (_TalkData[_Index] == null)
        {
            Debug.LogError("沒找到對話資料");
        }
        _Data = _TalkData[_Index];
        return _Data;
    }
}
