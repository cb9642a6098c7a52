/*
 * One row of spawn weights for eight guest types. GetValue maps index 0 to type1 through 7 to
 * type8, and any other index to 0.
 */
using UnityEngine;

[System.Serializable]
public class GuestWeight
{
	public int No;
	public int type1;
	public int type2;
	public int type3;
	public int type4;
	public int type5;
	public int type6;
	public int type7;
	public int type8;

	public int GetValue(int _Index){
		switch (_Index)
		{
			case 0 :
				return type1;
			case 1 :
				return type2;
			case 2 :
				return type3;
			case 3 :
				return type4;
			case 4 :
				return type5;
			case 5 :
				return type6;
			case 6 :
				return type7;
			case 7 :
				return type8;
			default :
				return 0;
		}
	}

}
