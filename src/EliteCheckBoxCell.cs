/*
 * One elite chapter title. A click stores its ChapterId on the parent EliteCheckBoxControl, which
 * then highlights and reports that chapter.
 */
using UnityEngine;

public class EliteCheckBoxCell : MonoBehaviour {

    public UILabel titleLabel;
    private EliteCheckBoxControl _checkBoxCtl;
    public int ChapterId = -1;
	// Use this for initialization
	void Start () 
    {
        _checkBoxCtl = gameObject.transform.parent.GetComponent<EliteCheckBoxControl>();
	}
	
    void OnClick()
    {
        _checkBoxCtl.Selected = ChapterId;
        _checkBoxCtl.OnClickCell();
    }
}
