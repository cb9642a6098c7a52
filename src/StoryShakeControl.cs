using UnityEngine;

public class StoryShakeControl : MonoBehaviour
{
    public Shake[] Shake_Arr;
    public float Power;

    // Use this for initialization
    void Start()
    {
        Shake_Arr = this.GetComponentsInChildren<Shake>(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StoryShake(int Index)
    {
        //反轉
        if (Index == 0)
        {
            Index = 1;
        }
        else
        {
            Index = 0;
        }
        Shake_Arr[Index].ShakePlay(Power);
    }
}
