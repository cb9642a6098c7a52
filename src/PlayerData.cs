/*
 * The player's saved progress. StoryIndex is the last finished story of the current route (-1
 * none yet); IsEnd is the ending (1 or 2) reached on a heroine's route; CharacherOver is 0 while
 * playing, 1 when the route is done and its ending story is due, and 2 when the ending was seen.
 */
[System.Serializable]
public class PlayerData
{
    public string Name = "店長";//玩家名稱
    public int Money;//金錢
    public int Achievement;//業績
    public int Product;//折價券
    public int Chapter;//共通路線已做的選擇數
    public int CharacherIndex;//0:共通 1-4:角色A-D
    public int StoryIndex = -1;//目前路線最後看完的劇情
    public int IsEnd;//路線結局 0:無 1:結局一 2:結局二
    public int CharacherOver;//0:進行中 1:待看結局 2:本輪結束
    public int GirlLevel;//看板娘等級
    public int Tutorial_Index;//0:新手教學 1:事件教學 2:完成
    public string WorkTime = "0";//上次離開工作的時間(秒)
}
