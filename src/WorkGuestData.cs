/*
 * One guest left in the Work scene, saved so that it comes back where it was.
 */
[System.Serializable]
public class WorkGuestData
{
    public int Type;//客人種類
    public string Pos_X;
    public string Pos_Y;
    public string Pos_Z;
    public int Stauts;//0:站著 1:倒下
}
