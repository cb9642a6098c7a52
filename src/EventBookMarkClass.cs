/*
 * Keeps one bookmark tab's status and applies its color; status 2 also turns the tab's button off.
 */
using UnityEngine;
using UnityEngine.UI;
public class EventBookMarkClass : MonoBehaviour
{
    public int Status;
    public Image Img;
    public Button btn;

    void Start()
    {
        Img = GetComponent<Image>();
        btn = GetComponent<Button>();
    }

    /// <summary>
    /// Fetches the components again because this can run before Start. Statuses other than 2 never
    /// switch interactable back on.
    /// </summary>
    public void SetStatus(int _Data,Color _color) {
        Status = _Data;
        Img = GetComponent<Image>();
        btn = GetComponent<Button>();
        Img.color = _color;
       if( _Data == 2) {
            btn.interactable = false;
        }
    }
}
