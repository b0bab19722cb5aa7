using UnityEngine;

/// <summary>
/// Holds the background and description label for a detail panel; no refresh logic runs here.
/// </summary>
public class BibleInfo : MonoBehaviour {
    public UISprite Bg;
    public UILabel DecLabel;


    //更新信息
    public void RefreshInfo()
    {
        
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
