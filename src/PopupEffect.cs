/*
 * A short scale-up from nothing to full size over 0.2 s. SetPopup() shows the object and plays
 * it; SetPopup(false) replays it without showing the object.
 */
using UnityEngine;

public class PopupEffect : MonoBehaviour
{
    private float Timer = 1;

    public void SetPopup()
    {
        SetPopup(true);
    }

    public void SetPopup(bool _Show)
    {
        Timer = 0;
        transform.localScale = Vector3.zero;
        if (_Show)
        {
            gameObject.SetActive(true);
        }
    }

    private void Update()
    {
        if (Timer >= 1)
        {
            return;
        }
        Timer += Time.deltaTime * 5;
        float _Size = Mathf.Lerp(0, 1, Timer);
        transform.localScale = new Vector3(_Size, _Size, 1);
    }
}
