/*
 * Sets up the main-screen girl at Awake from saved progress. It takes the route (character index)
 * and story index from LocalDataControl, reads that story's first chapter from StoryDataControl,
 * and fetches the matching talk lines from MainGirlDataControl. Once a route has ended, ending
 * talk replaces chapter talk. The saved girl level picks the animation prefab, and some route
 * states make the sprite half transparent. MainGirlDataControl's Awake must already have run,
 * since its prefabs and JSON are used here.
 */
using UnityEngine;

public class MainGirControl : MonoBehaviour
{
    private LocalDataControl LocalData_Control;
    private MainGirlDataControl MainGirlData_Control;
    public MainGirlClass Main_Girl;
    public Animator[] Anim_Arr;
    public int nowChapter;
    private int tempLevel;

    private void Awake()
    {
        LocalData_Control = FindObjectOfType<LocalDataControl>();
        MainGirlData_Control = FindObjectOfType<MainGirlDataControl>();

        // tempLevel indexes Anim_Arr, so the saved level must be below the prefab count; it can be
        // forced to 0 below.
        tempLevel = LocalData_Control.Player_Data.GirlLevel;
        InitAnimArr();
        int _index = LocalData_Control.Player_Data.CharacherIndex;
        // The story index is clamped to 0..100 before indexing the route lists, so a saved -1
        // becomes 0; the clamped value must still exist in the chosen list.
        int _Temp_Index = Mathf.Clamp(LocalData_Control.Player_Data.StoryIndex, 0, 100);
        StoryDataControl _StoryData_Control = FindObjectOfType<StoryDataControl>();
        GirlTalkData _Data = null;
        // Full opacity is restored first, because the branches below may lower alpha to 0.5.
        Main_Girl.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

        switch (_index)
        {
            case 0: //共通
                nowChapter = _StoryData_Control.Common_StoryData_List[_Temp_Index].StoryData_List[0].Chapter;
                _Data = MainGirlData_Control.GetTalkData(_index, nowChapter);
                break;
            case 1: //A
                // Each route subtracts its own offset so the chapter becomes a position in that
                // route's talk list. For example, a first chapter of 10 on route A gives entry 2,
                // which also makes the sprite half transparent.
                nowChapter = _StoryData_Control.CharacterA_StoryData_List[_Temp_Index].StoryData_List[0].Chapter - 8;
                if (LocalData_Control.Player_Data.IsEnd == 0)
                {
                    _Data = MainGirlData_Control.GetTalkData(_index, nowChapter);
                    if (nowChapter == 2)
                    {
                        Main_Girl.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                }
                else
                {
                    // IsEnd counts endings from 1, so IsEnd 1 reads ending entry 0 and IsEnd 2
                    // reads entry 1.
                    _Data = MainGirlData_Control.GetEndTalkData(_index, LocalData_Control.Player_Data.IsEnd - 1);

                    if (LocalData_Control.Player_Data.CharacherOver < 2)
                    {
                        Main_Girl.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                    // After ending 2 with CharacherOver above 1, the first animation set is used
                    // whatever the saved level.
                    if(LocalData_Control.Player_Data.IsEnd == 2 && LocalData_Control.Player_Data.CharacherOver > 1)
                    {
                        tempLevel = 0;
                    }
                }
                break;
            case 2: //B
                nowChapter = _StoryData_Control.CharacterB_StoryData_List[_Temp_Index].StoryData_List[0].Chapter - 11;
                if (LocalData_Control.Player_Data.IsEnd == 0)
                {
                    _Data = MainGirlData_Control.GetTalkData(_index, nowChapter);
                }
                else
                {
                    _Data = MainGirlData_Control.GetEndTalkData(_index, LocalData_Control.Player_Data.IsEnd - 1);
                    if(LocalData_Control.Player_Data.CharacherOver > 1 && LocalData_Control.Player_Data.IsEnd == 2)
                    {
                        Main_Girl.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
                    }
                }
                break;
            case 3: //C
                nowChapter = _StoryData_Control.CharacterC_StoryData_List[_Temp_Index].StoryData_List[0].Chapter - 13;
                if (LocalData_Control.Player_Data.IsEnd == 0)
                {
                    _Data = MainGirlData_Control.GetTalkData(_index, nowChapter);
                }
                else
                {
                    _Data = MainGirlData_Control.GetEndTalkData(_index, LocalData_Control.Player_Data.IsEnd - 1);
                }
                break;
            case 4: //D
                nowChapter = _StoryData_Control.CharacterD_StoryData_List[_Temp_Index].StoryData_List[0].Chapter - 15;
                if (LocalData_Control.Player_Data.IsEnd == 0)
                {
                    _Data = MainGirlData_Control.GetTalkData(_index, nowChapter);
                }
                else
                {
                    // Route D reads ending entry 0 for any non-zero IsEnd.
                    _Data = MainGirlData_Control.GetEndTalkData(_index, 0);
                }
                break;
        }

        // _Data stays null only for a character index outside 0..4. In that case init is skipped
        // and the character and chapter are printed.
        if (_Data != null)
        {
            Main_Girl.init(Anim_Arr[tempLevel], _Data);
        }
        else
        {
            print("找不到對話資料  人物："+_index+ "  章節:"+nowChapter);
        }
        
    }
    private void InitAnimArr()
    {
        // One Animator per prefab, in the order GirlPrefab_Arr holds them, so the array position
        // equals the level.
        Anim_Arr = new Animator[MainGirlData_Control.GirlPrefab_Arr.Length];
        for (int a = 0; a < Anim_Arr.Length; a++)
        {
            Anim_Arr[a] = MainGirlData_Control.GirlPrefab_Arr[a].GetComponent<Animator>();
        }
    }
}
