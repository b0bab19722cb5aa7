/*
 * Shows a reward dialog with a sprite and message; Yes hides it and then runs the callback from
 * SetContent, No only hides it.
 */
using UnityEngine;

public class LevelRewardBox : MonoBehaviour
{
    public delegate void OnYesClick();

    public UISprite Sprite;
    public UILabel MsgLabel;

    OnYesClick _onYesClick;

    public void SetContent(string spriteName, string msg, OnYesClick onYesClick)
    {
        Sprite.spriteName = spriteName;
        MsgLabel.text = msg;
        _onYesClick = onYesClick;
    }

    void OnBoxYesClick()
    {
        NGUITools.SetActive(gameObject, false);
        // The callback may be null, in which case Yes only hides the box.
        if (_onYesClick != null)
            _onYesClick();
    }

    void OnBoxNoClick()
    {
        NGUITools.SetActive(gameObject, false);
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
    void Update()
    {

	}
}
