/*
 * Registers its transform with MainUI as the chosen area on Awake.
 */
using UnityEngine;

public class UIArea : MonoBehaviour 
{
    public MainUI.UIAreas Area; 

    void Awake()
    {
        MainUI.Instance.RegisterUIArea(Area, transform);
    }
}
