/*
 * Drives a background transition by raising the Image material's "_Amount" float from 0 to 1 over
 * about half a second, then switching itself off. EffectChangeBg starts a run, Init sets a sprite
 * without animating, and Skip jumps to the end.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryChangeBackGroundEffect : MonoBehaviour
{
    private Image FadeOutBackground;
    private float Value;

    // Use this for initialization
    void Start()
    {
        FadeOutBackground = GetComponent<Image>();
        this.enabled = false;
    }	
	void Update ()
    {
        // Grows by 2 per second, so at 60 fps Value reaches 1 after about 30 frames.
        Value += Time.deltaTime*2;
        FadeOutBackground.material.SetFloat("_Amount", Value);
        if (Value >= 1)
        {
            this.enabled = false;
        }
    }

    public void Skip()
    {
        if (this.enabled)
        {
            Value = 1;
            FadeOutBackground.material.SetFloat("_Amount", Value);
            this.enabled = false;
        }     
    }

    public void Init(Sprite _Sprite)
    {
        FadeOutBackground.sprite= _Sprite;
        Value = 0;
        FadeOutBackground.material.SetFloat("_Amount", Value);
    }

    public void EffectChangeBg(Sprite _Sprite)
    {
        FadeOutBackground.sprite = _Sprite;
        this.enabled = true;
        Value = 0;
        FadeOutBackground.material.SetFloat("_Amount", Value);
    }
}
