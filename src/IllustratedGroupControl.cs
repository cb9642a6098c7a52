/*
 * Drives the catalogue tabs. Each bookmark button selects Girl, Guest or CG; the clicked button
 * gets the highlighted sprite and the child tiles are refilled for that type. Girl and Guest tiles
 * appear only for entries whose unlock status in LocalDataControl is 1, while every CG entry is
 * shown. Tiles beyond the list length are hidden. Start finds the controllers, collects the tiles
 * and opens the first tab.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class IllustratedGroupControl : MonoBehaviour
{
    public Button[] BookMark_Arr;
    private LocalDataControl LocalData_Control;
    private IllustratedDataControl IllustratedData_Control;
    public IllustratedClass[] Illustrated_Arr;
    public Sprite[] BookMark_ImageArr;
    /// <summary>
    /// ClickBookMark indexes this array, so its index must be 0 to 2 and the buttons must follow
    /// this order.
    /// </summary>
    private string[] BookMarkTag_Arr = { "Girl", "Guest", "CG" };
    private void Start()
    {
        LocalData_Control = FindObjectOfType<LocalDataControl>();
        IllustratedData_Control = FindObjectOfType<IllustratedDataControl>();

        // Only children active at this moment are collected; the array is kept afterwards,
        // including tiles that are later hidden.
        Illustrated_Arr = GetComponentsInChildren<IllustratedClass>();
        ClickBookMark(0);
    }
    public void ClickBookMark(int index)
    {
        // BookMark_ImageArr[0] is the normal sprite and [1] the selected one; every button is
        // reset first so that only the clicked one stays highlighted.
        for (int a = 0; a < BookMark_Arr.Length; a++)
        {
            BookMark_Arr[a].image.sprite = BookMark_ImageArr[0];
        }
        BookMark_Arr[index].image.sprite = BookMark_ImageArr[1];

        Set_Illustrated_Arr_Data(BookMarkTag_Arr[index]);
    }
    public void Set_Illustrated_Arr_Data(string _Type)
    {
        if (_Type == "Girl")
        {
            for (int a = 0; a < Illustrated_Arr.Length; a++)
            {
                // Tile a shows list entry a, and its unlock flag is read at the same index, so
                // LocalDataControl's Girl array must be at least as long as the Girl list.
                if (a < IllustratedData_Control.Girl_IllustratedData_List.Count)
                {
                    if (LocalData_Control.Girl_Illustrated_Data[a].Status == 1)
                    {
                        Illustrated_Arr[a].gameObject.SetActive(true);
                        Illustrated_Arr[a].SetData(IllustratedData_Control.Girl_IllustratedData_List[a],_Type, IllustratedData_Control);
                    }
                    else
                    {
                        Illustrated_Arr[a].gameObject.SetActive(false);
                    }
                        
                }
                else
                {
                    Illustrated_Arr[a].gameObject.SetActive(false);
                }
            }
        }
        else if (_Type == "Guest")
        {
            for (int a = 0; a < Illustrated_Arr.Length; a++)
            {
                if (a < IllustratedData_Control.Guest_IllustratedData_List.Count)
                {
                    if (LocalData_Control.Guest_Illustrated_Data[a].Status == 1)
                    {
                        Illustrated_Arr[a].gameObject.SetActive(true);
                        Illustrated_Arr[a].SetData(IllustratedData_Control.Guest_IllustratedData_List[a], _Type, IllustratedData_Control);
                    }
                    else
                    {
                        Illustrated_Arr[a].gameObject.SetActive(false);
                    }
                        
                }
                else
                {
                    Illustrated_Arr[a].gameObject.SetActive(false);
                }
            }
        }
        else if (_Type == "CG")
        {
            // CG tiles have no unlock check: every CG entry up to the tile count is shown.
            for (int a = 0; a < Illustrated_Arr.Length; a++)
            {
                if (a < IllustratedData_Control.CG_IllustratedData_List.Count)
                {
                    Illustrated_Arr[a].gameObject.SetActive(true);
                    Illustrated_Arr[a].SetData(IllustratedData_Control.CG_IllustratedData_List[a], _Type, IllustratedData_Control);
                }
                else
                {
                    Illustrated_Arr[a].gameObject.SetActive(false);
                }
            }
        }
    }
}
