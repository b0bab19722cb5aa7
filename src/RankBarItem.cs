/*
 * Holds a rank sprite and name label; its lifecycle methods are empty.
 */
using UnityEngine;

public class RankBarItem : MonoBehaviour
{
    public UISprite rankSprite;
    public UILabel rankName;
    // Use this for initialization
	void Start () {
	}

    void Awake()
    {
    }

    void OnDestroy()
    {
    }
}
