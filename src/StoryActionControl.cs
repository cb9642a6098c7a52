/*
 * Carries out a story line's action: 0 and 1 shake the screen, 2 dissolves the old background.
 * BackMain returns to Main with its music.
 */
using UnityEngine;

public class StoryActionControl : MonoBehaviour
{
    private StoryShakeControl StoryShake_Control;
    private StoryChangeBackGroundEffect StoryChangeBackGround_Effect;
    private StoryPlayer Story_Player;

    private void Awake()
    {
        StoryShake_Control = FindObjectOfType<StoryShakeControl>();
        StoryChangeBackGround_Effect = FindObjectOfType<StoryChangeBackGroundEffect>();
        Story_Player = FindObjectOfType<StoryPlayer>();
    }

    public void StoryAction(int _Action)
    {
        switch (_Action)
        {
            case 0:
            case 1:
                StoryShake_Control.StoryShake(_Action);
                break;
            case 2:
                StoryChangeBackGround_Effect.EffectChangeBg(Story_Player.GetBackGround());
                break;
        }
    }

    public void BackMain()
    {
        FindObjectOfType<BGMControl>().SetBGM("BGM_02");
        FindObjectOfType<SenceFadeEffect>().FadeOut();
    }
}
