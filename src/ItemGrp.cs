using UnityEngine;

/// <summary>
/// A single grid page that holds three ExamItem rows.
/// </summary>
public class ItemGrp : MonoBehaviour 
{
    public ExamItem[] items = new ExamItem[3];
    // Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
}
