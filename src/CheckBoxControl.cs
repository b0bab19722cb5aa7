/*
 * Treats three time-choice boxes as a single choice: the selected box gets the highlight sprite
 * and the other two get the normal sprite. A click on a child CheckBoxCell sets Selected and then
 * calls ResetBG. Start caches the three background sprites and selects the first box.
 */
using UnityEngine;

public class CheckBoxControl : MonoBehaviour {

    public enum SelectResult
    {
        Result1 = 1,
        Result2 = 2,
        Result3 = 3,
    }

    public GameObject checkBox1;
    public GameObject checkBox2;
    public GameObject checkBox3;

    private UISprite _checkBox1BG;
    private UISprite _checkBox2BG;
    private UISprite _checkBox3BG;

    /// <summary>
    /// Set by CheckBoxCell on click. ResetBG must run afterwards to update the highlight.
    /// </summary>
    public SelectResult Selected
    {
        get;
        set; 
    }

    private string _normalBG = "autobattle_timenormal";
    private string _hlBG = "autobattle_timehl";

    public void ResetBG()
    {
        // Depends on the sprites cached in Start. A value outside 1 to 3 leaves all three boxes
        // unchanged.
        switch (Selected)
        {
            case SelectResult.Result1:
                _checkBox1BG.spriteName = _hlBG;
                _checkBox2BG.spriteName = _normalBG;
                _checkBox3BG.spriteName = _normalBG;
                break;
            case SelectResult.Result2:
                _checkBox1BG.spriteName = _normalBG;
                _checkBox2BG.spriteName = _hlBG;
                _checkBox3BG.spriteName = _normalBG;
                break;
            case SelectResult.Result3:
                _checkBox1BG.spriteName = _normalBG;
                _checkBox2BG.spriteName = _normalBG;
                _checkBox3BG.spriteName = _hlBG;
                break;
            default:
                break;
        }
    }

	// Use this for initialization
    void Start()
    {
        _checkBox1BG = checkBox1.GetComponentInChildren<UISprite>();
        _checkBox2BG = checkBox2.GetComponentInChildren<UISprite>();
        _checkBox3BG = checkBox3.GetComponentInChildren<UISprite>();

        Selected = SelectResult.Result1;


        ResetBG();
	}
}
