/*
 * Fills the detail view from a clicked entry. A CG entry only swaps in its sprite and reveals the
 * separate full-size CG image. Any other type writes the name, text and picture into this object's
 * widgets and activates the page itself.
 */
using UnityEngine;
using UnityEngine.UI;
public class ExplanationPageControl : MonoBehaviour
{
    private IllustratedGroupControl IllustratedGroup_Control;
    public Text Name;
    public Text Explanation;
    public Image Picture;
    public Image Cg_Picture;
    private void Start()
    {
        IllustratedGroup_Control = FindObjectOfType<IllustratedGroupControl>();
    }
    void Update()
    {

    }
    public void ShowExplanationPage(IllustratedClass _Data)
    {
        if (_Data.Type == "CG")
        {
            Cg_Picture.sprite = _Data.Picture;
            Cg_Picture.gameObject.SetActive(true);
        }
        else
        {
            Name.text = _Data.Name;
            Explanation.text = _Data.Explanation;
            Picture.sprite = _Data.Picture;
            gameObject.SetActive(true);
        }
    }
}
