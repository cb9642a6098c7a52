/*
 * Applies one palette entry to every outline and image in the group, so _Index must be valid for
 * both Color_Arr and OutLineColor_Arr.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryColorControl : MonoBehaviour {

	public Color[] Color_Arr;
	public Color[] OutLineColor_Arr;
	public Outline[] Outline_Arr;
	public Image[] Image_Arr;

	void Start () {
		
	}

	public void SetColor(int _Index){
		for(int i=0;i<Outline_Arr.Length;i++){
			Outline_Arr[i].effectColor=OutLineColor_Arr[_Index];
		}

		for(int i=0;i<Image_Arr.Length;i++){
			Image_Arr[i].color=Color_Arr[_Index];
		}
	}
}
