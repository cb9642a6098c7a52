/*
 * A speech bubble that follows a target at offset (1, 2.5, 0) and hides itself three seconds after
 * SetTalkData. Because each call resets the timer, a new line always gets the full three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class TalkDialog : MonoBehaviour
{
    public Text Dialog_txt;
    float timer;
    Transform target;

    void Start()
    {

    }
    void Update()
    {
        timer += Time.deltaTime;
        transform.position = target.position + new Vector3(1, 2.5f, 0);
        if (timer >= 3)
        {
            gameObject.SetActive(false);
        }
    }
    public void SetTalkData(string _str, Transform _Tra)
    {
        target = _Tra;
        timer = 0;
        Dialog_txt.text = _str;
        gameObject.SetActive(true);
        transform.position = target.position + new Vector3(1, 2.5f, 0);
    }
}
