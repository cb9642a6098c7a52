/*
 * Fills the top bar from saved player data: money, achievement points, chapter number, chapter
 * name and story progress. RestDisplay refreshes only money and achievement after spending.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIControl : MonoBehaviour {

	public Text Money_txt;
	public Text Achievement_txt;
	public Text Progress_txt;
	public Image Progress_bar;
	public Text Chapter_txt;
	public Text ChapterName_txt;
	private LocalDataControl LocalData_Control;

	// Use this for initialization
	void Start () {
		LocalData_Control =(LocalDataControl)FindObjectOfType(typeof(LocalDataControl));
		Money_txt.text=LocalData_Control.Player_Data.Money.ToString();
		Achievement_txt.text=LocalData_Control.Player_Data.Achievement.ToString();
		var CharacherIndex=LocalData_Control.Player_Data.CharacherIndex;
		// Clamping keeps the story lookup within 0 to 100 even when a save holds an out-of-range
		// index.
		var _index=Mathf.Clamp(LocalData_Control.Player_Data.StoryIndex,0,100);

		var EventData_Control=(EventDataControl)FindObjectOfType(typeof(EventDataControl));
		var StoryData_Control=(StoryDataControl)FindObjectOfType(typeof(StoryDataControl));
		var StoryData=StoryData_Control.Common_StoryData_List[_index];
		var Chapter=StoryData.StoryData_List[0].Chapter;
		// Chapter is zero-based in the data, so chapter 0 is shown as chapter 1.
		Chapter_txt.text="第 "+(Chapter+1)+" 章";
		// Once CharacherOver is above 1, the title shows that character's ending result, chosen by
		// IsEnd - 1, and progress is full.
		if(LocalData_Control.Player_Data.CharacherOver>1){
			ChapterName_txt.text=""+EventData_Control.EventResultData_Arr[CharacherIndex].Result_List[LocalData_Control.Player_Data.IsEnd-1].Result;
			Progress_txt.text="100/100";
			Progress_bar.fillAmount=1;
		}
		else{
			ChapterName_txt.text=""+EventData_Control.CharacterEvent_Arr[CharacherIndex].ChapterData_List[Chapter].Chapter;
			if(LocalData_Control.Player_Data.IsEnd>0){
				Progress_txt.text="100/100";
				Progress_bar.fillAmount=1;
			}
			else{
				// Each chapter spans five story steps at 25 points each. For example, StoryIndex 7
				// gives 7 % 5 = 2, so the bar shows 50/100 at 0.5.
				Progress_txt.text=""+_index%5*25+"/100";
				Progress_bar.fillAmount=_index%5*25/100f;
			}
		}	
	}

	public void RestDisplay(){
		Money_txt.text=LocalData_Control.Player_Data.Money.ToString();
		Achievement_txt.text=LocalData_Control.Player_Data.Achievement.ToString();
	}
}
