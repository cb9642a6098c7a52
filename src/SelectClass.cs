/*
 * One option of a story choice. SetData keeps the option's text, the line it jumps to, the
 * heroine it favours (beau, -1 nobody) and its score.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectClass : MonoBehaviour
{
    public Text Select_Txt;
    public string SelectName;//A或B
    public int Jump;//跳到的劇情編號
    public int beau;//影響的角色
    public int point;//分數

    public void SetData(StoryDataClass _Data, string _Name)
    {
        SelectName = _Name;
        Select_Txt.text = _Name == "A" ? _Data.selectA : _Data.selectB;
        Jump = _Name == "A" ? _Data.JumpA : _Data.JumpB;
        beau = _Name == "A" ? _Data.beauA : _Data.beauB;
        point = _Name == "A" ? _Data.PointA : _Data.PointB;
    }
}
