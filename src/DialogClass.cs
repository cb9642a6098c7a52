/*
 * A message box with two buttons. SetMessage(text) writes the message and shows the box;
 * SetMessage() shows it with the message it already holds.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogClass : MonoBehaviour
{
    public Text Message_Txt;
    public Button SelectA;
    public Button SelectB;

    public void SetMessage(string _Message)
    {
        Message_Txt.text = _Message;
        SetMessage();
    }

    public void SetMessage()
    {
        gameObject.SetActive(true);
    }
}
