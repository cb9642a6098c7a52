/*
 * ShakePlay jiggles this transform by up to _Power for a moment, then puts it back.
 */
using UnityEngine;

public class Shake : MonoBehaviour
{
    private Vector3 Origin_Pos;
    private float Power;
    private float Timer;

    public void ShakePlay(float _Power)
    {
        if (Timer <= 0)
        {
            Origin_Pos = transform.localPosition;
        }
        Power = _Power;
        Timer = 0.3f;
    }

    private void Update()
    {
        if (Timer <= 0)
        {
            return;
        }
        Timer -= Time.deltaTime;
        if (Timer > 0)
        {
            transform.localPosition = Origin_Pos + new Vector3(Random.Range(-Power, Power), Random.Range(-Power, Power), 0);
        }
        else
        {
            transform.localPosition = Origin_Pos;
        }
    }
}
