/*
 * Loads the three catalogues (Girl, Guest, CG) from JSON resources at Awake into lists of
 * IllustratedDataClass, then resolves sprites by type and ID for the tiles. Icons for all types,
 * and pictures for Girl and Guest, come straight from Resources paths built from the ID. CG
 * pictures are looked up through StoryDataControl using the Picture name stored in the CG list.
 * Any other type string yields null.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

[System.Serializable]
public class IllustratedDataClass
{
    public int ID;
    public string Name;
    public string Explanation;
    public string Icon;
    public string Picture;
}
public class IllustratedDataControl : MonoBehaviour
{
    public TextAsset Girl_Illustrated_Json;
    public TextAsset Guest_Illustrated_Json;
    public TextAsset CG_Illustrated_Json;
    private StoryDataControl StoryData_Control;
    public List<IllustratedDataClass> Girl_IllustratedData_List = new List<IllustratedDataClass>();
    public List<IllustratedDataClass> Guest_IllustratedData_List = new List<IllustratedDataClass>();
    public List<IllustratedDataClass> CG_IllustratedData_List = new List<IllustratedDataClass>();
    /// <summary>
    /// Each Resources load replaces whatever TextAsset was assigned in the inspector, and each list
    /// is rebuilt from that text.
    /// </summary>
    private void Awake()
    {
        StoryData_Control = FindObjectOfType<StoryDataControl>();
        Girl_Illustrated_Json = (Resources.Load("TextAsset/Illustrated/Girl_IllustratedData")) as TextAsset;
        Girl_IllustratedData_List = JsonMapper.ToObject<List<IllustratedDataClass>>(Girl_Illustrated_Json.text);
        Guest_Illustrated_Json = (Resources.Load("TextAsset/Illustrated/Guest_IllustratedData")) as TextAsset;
        Guest_IllustratedData_List = JsonMapper.ToObject<List<IllustratedDataClass>>(Guest_Illustrated_Json.text);
        CG_Illustrated_Json = (Resources.Load("TextAsset/Illustrated/CG_IllustratedData")) as TextAsset;
        CG_IllustratedData_List = JsonMapper.ToObject<List<IllustratedDataClass>>(CG_Illustrated_Json.text);

    }
    public Sprite GetIcon(string _type, int _Index)
    {
        Sprite _Image = null;
        switch (_type)
        {
            case "Girl":
                // Example: type "Girl" with index 3 loads "Image/Girl_Icon/Icon_3"; a missing
                // asset leaves null rather than raising an error.
                _Image = Resources.Load<Sprite>("Image/Girl_Icon/Icon_" + _Index);
                break;
            case "Guest" :
                _Image = Resources.Load<Sprite>("Image/Guest_Icon/Icon_" + _Index);
                break;
            case "CG":
                _Image = Resources.Load<Sprite>("Image/CG_Icon/Icon_" + _Index);
                break;
        }
        return _Image;
    }
    public Sprite GetPicture(string _type, int _Index)
    {
        Sprite _Image = null;
        switch (_type)
        {
            case "Girl":
                _Image = Resources.Load<Sprite>("Image/Girl/Picture_" + _Index);
                break;
            case "Guest":
                _Image = Resources.Load<Sprite>("Image/Guest/Picture_" + _Index);
                break;
            case "CG":
                // Here the ID is used as a position in CG_IllustratedData_List, so CG IDs must
                // match their list order, and an ID past the end of the list throws.
                _Image = StoryData_Control.GetStoryBackground(CG_IllustratedData_List[_Index].Picture);
                break;
        }
        return _Image;
    }
}
