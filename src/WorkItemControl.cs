/*
 * Shows and spends the selected work item: item 1 costs 800 Achievement points and item 2 costs
 * one coupon from Player_Data.Product. Update enables the use button only while no buff is active
 * and the player can pay. UseItem deducts the cost, saves, starts the buff with the item index and
 * refreshes the counters.
 */
using UnityEngine;
using UnityEngine.UI;
public class WorkItemControl : MonoBehaviour {

	public int ItemIndex;
	private WorkBuffTimer WorkBuff_Timer;
	public Button Use_Button;
	private LocalDataControl LocalData_Control;
	private UIControl UI_Control;
	public Sprite[] ItemImageArr;
	public Image ItemImage;
	public Text ItemName;
	/// <summary>
	/// The name and description arrays are indexed by ItemIndex - 1, so entry 0 belongs to item 1
	/// and entry 1 to item 2.
	/// </summary>
	private string[] ItemNameArr=new string[]{"折價券","商品券"};
	public Text ItemExp;
	private string[] ItemExpArr=new string[]{"人潮吸引，客人大量發生","人潮超高速真空吸引，客人超絕發生!!"};
	public Text ItemNum;
		
	// Use this for initialization
	void Start () {
		WorkBuff_Timer=(WorkBuffTimer)FindObjectOfType(typeof(WorkBuffTimer));      
		LocalData_Control =(LocalDataControl)FindObjectOfType(typeof(LocalDataControl));
		UI_Control=(UIControl)FindObjectOfType(typeof(UIControl));
	}

	// Update is called once per frame
	void Update () {
		if(WorkBuff_Timer.Workbuff==0){
			if(ItemIndex==1){
				// A threshold of 799 means at least 800 points, the price UseItem deducts.
				Use_Button.interactable =LocalData_Control.Player_Data.Achievement>799?true:false;
			}
			else if(ItemIndex==2){
				Use_Button.interactable =LocalData_Control.Player_Data.Product>0?true:false;
			}
		}
		else{
			Use_Button.interactable =false;
		}
	}

	public void SetItemIndex(int _Index){
		ItemIndex=_Index;
		ItemImage.sprite=ItemImageArr[_Index-1];
		ItemName.text=ItemNameArr[_Index-1];
		ItemExp.text=ItemExpArr[_Index-1];
		if(_Index==1){
			ItemNum.text="消耗業績："+"800";
		}
		else{
			ItemNum.text="擁有數量："+LocalData_Control.Player_Data.Product+"張";
		}
	}

	public void UseItem(){
		if(ItemIndex==1){
			LocalData_Control.Player_Data.Achievement-=800;
		}
		else if(ItemIndex==2){
			LocalData_Control.Player_Data.Product-=1;
		}
		LocalData_Control.SavePlayerData();
		WorkBuff_Timer.SetBuff(ItemIndex);

		UI_Control.RestDisplay();
		SetItemIndex(ItemIndex);
	}
}
