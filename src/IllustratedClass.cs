/*
 * Holds one catalogue tile's data. SetData copies the entry's ID, name and text, asks the data
 * control for that type's icon and full picture, and keeps the type string for the detail page.
 */
using UnityEngine;
using UnityEngine.UI;
public class IllustratedClass : MonoBehaviour
{
    private Image Icon_img;
    private Text Name_Txt;
    private int ID;
    public string Name;
    public string Explanation;
    public Sprite Picture;
    public string Type;

    /// <summary>
    /// SetData uses these cached components, so it needs Awake to have run first, i.e. the object
    /// must have been active once.
    /// </summary>
    private void Awake()
    {
        Icon_img = GetComponent<Image>();
        Name_Txt = GetComponentInChildren<Text>();
    }

    void Start()
    {

    }

    public void SetData(IllustratedDataClass _Data,string _Type, IllustratedDataControl _Library)
    {
        ID = _Data.ID;
        Icon_img.sprite = _Library.GetIcon(_Type, ID);
        Picture = _Library.GetPicture(_Type, ID);
        Name_Txt.text = Name = _Data.Name;
        Explanation = _Data.Explanation;
        Type = _Type;
    }
}
