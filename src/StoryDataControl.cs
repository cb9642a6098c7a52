/*
 * Loads every story script from Resources when the component wakes and parses each with LitJson
 * into per-route lists. These cover the common route, four character routes, four character ending
 * sets and one all-clear ending. Each list entry comes from one JSON file and holds its lines plus
 * a choice counter. The work happens in Awake, so the lists are full before StoryControl or
 * StoryPlayer use them from their Start or later calls. The remaining methods search the lists by
 * chapter or load sprites by path for StoryPlayer.
 */
using LitJson;

using System.Collections.Generic;

using UnityEngine;

public class StoryDataControl : MonoBehaviour
{
    /// <summary>
    /// 普通結局
    /// </summary>
    [HideInInspector]
    public TextAsset[] Common_StoryDataJson_Arr;

    /// <summary>
    /// 角色A結局
    /// </summary>
    [HideInInspector]
    public TextAsset[] CharacterA_StoryDataJson_Arr;
    /// <summary>
    /// 角色B結局
    /// </summary>
    [HideInInspector]
    public TextAsset[] CharacterB_StoryDataJson_Arr;
    /// <summary>
    /// 角色C結局
    /// </summary>
    [HideInInspector]
    public TextAsset[] CharacterC_StoryDataJson_Arr;
    /// <summary>
    /// 角色D結局
    /// </summary>
    [HideInInspector]
    public TextAsset[] CharacterD_StoryDataJson_Arr;

    /// <summary>
    /// 角色A通關結局
    /// </summary>
    public TextAsset[] CharacterA_End_StoryDataJson_Arr;
    /// <summary>
    /// 角色B通關結局
    /// </summary>
    public TextAsset[] CharacterB_End_StoryDataJson_Arr;
    /// <summary>
    /// 角色C通關結局
    /// </summary>
    public TextAsset[] CharacterC_End_StoryDataJson_Arr;
    /// <summary>
    /// 角色D通關結局
    /// </summary>
    public TextAsset[] CharacterD_End_StoryDataJson_Arr;

    /// <summary>
    /// 完全通關結局
    /// </summary>
    public TextAsset All_End_StoryDataJson;

    /// <summary>
    /// Only its StoryData_List is filled in Awake, so SelectEventIndex stays at its default of 0.
    /// </summary>
    public CharacterStoryData All_End_StoryData;

    /// <summary>
    /// Position i in each route list matches position i in the TextAsset array it was built from;
    /// SetStoryData indexes both with the same number.
    /// </summary>
    public List<CharacterStoryData> Common_StoryData_List = new List<CharacterStoryData>();//普通結束的每段劇情

    public List<CharacterStoryData> CharacterA_StoryData_List = new List<CharacterStoryData >();

    public List<CharacterStoryData> CharacterB_StoryData_List = new List<CharacterStoryData>();

    public List<CharacterStoryData> CharacterC_StoryData_List = new List<CharacterStoryData>();

    public List<CharacterStoryData> CharacterD_StoryData_List = new List<CharacterStoryData>();

    /// <summary>
    /// 取得A角色結尾版劇情的段落
    /// </summary>
    public List<CharacterStoryData> CharacterA_End_StoryData_List = new List<CharacterStoryData>();

    /// <summary>
    /// 取得B角色結尾版劇情的段落
    /// </summary>
    public List<CharacterStoryData> CharacterB_End_StoryData_List = new List<CharacterStoryData>();

    /// <summary>
    /// 取得C角色結尾版劇情的段落
    /// </summary>
    public List<CharacterStoryData> CharacterC_End_StoryData_List = new List<CharacterStoryData>();

    /// <summary>
    /// 取得D角色結尾版劇情的段落
    /// </summary>
    public List<CharacterStoryData> CharacterD_End_StoryData_List = new List<CharacterStoryData>();

    private void Awake()
    {
        //載入所以json檔
        Common_StoryDataJson_Arr = Resources.LoadAll<TextAsset>("TextAsset/Story/Common");
        CharacterA_StoryDataJson_Arr = Resources.LoadAll<TextAsset>("TextAsset/Story/CharacterA");
        CharacterB_StoryDataJson_Arr = Resources.LoadAll<TextAsset>("TextAsset/Story/CharacterB");
        CharacterC_StoryDataJson_Arr =  Resources.LoadAll<TextAsset>("TextAsset/Story/CharacterC");
        CharacterD_StoryDataJson_Arr = Resources.LoadAll<TextAsset>("TextAsset/Story/CharacterD");

        All_End_StoryDataJson = Resources.Load<TextAsset>("TextAsset/Story/All_End/END8");

        //將每章劇情資料存放進list
        SetData(Common_StoryDataJson_Arr, Common_StoryData_List,"Common");
        SetData(CharacterA_StoryDataJson_Arr, CharacterA_StoryData_List,"CharacterA");
        SetData(CharacterB_StoryDataJson_Arr, CharacterB_StoryData_List,"CharacterB");       
        SetData(CharacterC_StoryDataJson_Arr, CharacterC_StoryData_List,"CharacterC");
        SetData(CharacterD_StoryDataJson_Arr, CharacterD_StoryData_List,"CharacterD");

        // SetEndData replaces the arrays passed here with a fresh load from each route's _End
        // folder.
        SetEndData(CharacterA_End_StoryDataJson_Arr, CharacterA_End_StoryData_List, "CharacterA");
        SetEndData(CharacterB_End_StoryDataJson_Arr, CharacterB_End_StoryData_List, "CharacterB");
        SetEndData(CharacterC_End_StoryDataJson_Arr, CharacterC_End_StoryData_List, "CharacterC");
        SetEndData(CharacterD_End_StoryDataJson_Arr, CharacterD_End_StoryData_List, "CharacterD");

        // The all-clear ending is a single file parsed straight into the existing object's line
        // list.
        All_End_StoryData.StoryData_List = JsonMapper.ToObject<List<StoryDataClass>>(All_End_StoryDataJson.text);

    }

    /// <summary>
    /// Builds one CharacterStoryData per TextAsset in array order. _List must start empty, because
    /// entry i is read back as _List[i] right after Add.
    /// </summary>
    private void SetData(TextAsset[] _TxtAsset_Arr, List<CharacterStoryData> _List,string _name)
    {
        //計算選項劇情
        int _TempEventIndex = 0;
        for (int i = 0; i < (_TxtAsset_Arr.Length); i++)
        {           
            _List.Add(new CharacterStoryData());          
            _List[i].StoryData_List = JsonMapper.ToObject<List<StoryDataClass>>(_TxtAsset_Arr[i].text);

            //計算章節中選項劇情，如有兩個選項劇情則索引值+2
            for (int j = 0; j < _List[i].StoryData_List.Count; j++)
            {
                // Only selectA is tested. The counter runs across every file of the route, so
                // SelectEventIndex ends as the running number of the segment's last choice line.
                // For example, two choices in file 0 give it 1, one choice in file 1 gives it 2,
                // and a file with none keeps 0.
                if (_List[i].StoryData_List[j].selectA != "n")
                {
                    _List[i].SelectEventIndex = _TempEventIndex;
                    _TempEventIndex++;
                }
            }
        }
    }

    private void SetEndData(TextAsset[] _TxtAsset_Arr, List<CharacterStoryData> _List, string _name)
    {
        // The _TxtAsset_Arr argument is overwritten here, so the list is built from the folder
        // "TextAsset/Story/" + _name + "_End", and _name must match that folder prefix exactly.
        _TxtAsset_Arr = Resources.LoadAll<TextAsset>("TextAsset/Story/"+_name+"_End");
        int _TempEventIndex = 0;
        for (int i = 0; i < (_TxtAsset_Arr.Length); i++)
        {
            _List.Add(new CharacterStoryData());
            _List[i].StoryData_List = JsonMapper.ToObject<List<StoryDataClass>>(_TxtAsset_Arr[i].text);

            //計算章節中選項劇情，如有兩個選項劇情則索引值+2
            for (int j = 0; j < _List[i].StoryData_List.Count; j++)
            {
                if (_List[i].StoryData_List[j].selectA != "n")
                {
                    _List[i].SelectEventIndex = _TempEventIndex;
                    _TempEventIndex++;
                }
            }
        }
    }

    /// <summary>
    /// 找出腳色劇情資料章節
    /// </summary>
    public int GetStoryIndex(int _CharIndex,int _Value)
    {
        // Returns -1 and logs when the character index is not 0–4 or no segment's first line has
        // chapter _Value; otherwise the first matching position wins.
        int _Pos = -1;
        switch (_CharIndex)
        {
           case 0:
                for (int i = 0; i < Common_StoryData_List.Count; i++)
                {
                    // Each segment's chapter is read from its first line, so an empty segment
                    // throws ArgumentOutOfRangeException here.
                    if (Common_StoryData_List[i].StoryData_List[0].Chapter == _Value)
                    {
                        _Pos = i;
                        break;
                    }
                }
               
                break;
            case 1:
                for (int i = 0; i < CharacterA_StoryData_List.Count; i++)
                {
                    if (CharacterA_StoryData_List[i].StoryData_List[0].Chapter == _Value)
                    {
                        _Pos = i;
                        break;
                    }
                }
                break;
            case 2:
                for (int i = 0; i < CharacterB_StoryData_List.Count; i++)
                {
                    if (CharacterB_StoryData_List[i].StoryData_List[0].Chapter == _Value)
                    {
                        _Pos = i;
                        break;
                    }
                }
                break;
            case 3:
                for (int i = 0; i < CharacterC_StoryData_List.Count; i++)
                {
                    if (CharacterC_StoryData_List[i].StoryData_List[0].Chapter == _Value)
                    {
                        _Pos = i;
                        break;
                    }
                }
                break;
            case 4:
                for (int i = 0; i < CharacterD_StoryData_List.Count; i++)
                {
                    if (CharacterD_StoryData_List[i].StoryData_List[0].Chapter == _Value)
                    {
                        _Pos = i;
                        break;
                    }
                }
                break;
        }
        if (_Pos == -1)
        {
            print("找不到腳色：" + _CharIndex+ "的第:"+ _Value+"章");            
        }
        return _Pos;
    }


    public Sprite GetStoryPic(string str)
    {
        Sprite _Sprite = null;
        // Resources.Load returns null when no sprite exists at the path; the error is logged and
        // the null is passed back to the caller.
        _Sprite= Resources.Load<Sprite>("Image/StoryPic/" + str);

        if (_Sprite == null)
        {
            Debug.LogError("找不到圖片：" + str);
        }
        return _Sprite;
    }
    public Sprite GetStoryPicNo(string _CharacherName,int index)
    {
        Sprite _Sprite = null;
        // For example, a portrait sprite named "X" with index 2 loads "Image/StoryPicNo/X_2".
        string _name = _CharacherName+"_"+index;
        _Sprite = Resources.Load<Sprite>("Image/StoryPicNo/" + _name);

        if (_Sprite == null)
        {
            Debug.LogError("找不到圖片：" + _name);
        }
        return _Sprite;
    }
    public Sprite GetStoryBackground(string str)
    {
        Sprite _Sprite = null;
        // Background names are paths relative to Image/StoryBackground inside Resources.
        _Sprite = Resources.Load<Sprite>("Image/StoryBackground/" + str);

        if (_Sprite == null)
        {
            Debug.LogError("找不到圖片：" + str);
        }
        return _Sprite;
    }
}
