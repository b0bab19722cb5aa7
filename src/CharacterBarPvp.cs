/*
 * Toggles every MonoBehaviour on the bar and its inactive children, and on show restarts
 * tweenScale from zero scale so the bar scales in.
 */
using UnityEngine;
public class CharacterBarPvp : MonoBehaviour
{
    public UILabel meLabel;
    public UILabel cpLabel;
    public TweenScale tweenScale;
    public void Show(bool show)
    {
        foreach (MonoBehaviour tmp in this.GetComponentsInChildren<MonoBehaviour>(true))
        {
            tmp.enabled = show;
        }
        if (show)
        {
            tweenScale.transform.localScale = Vector3.zero;
            tweenScale.Reset();
            tweenScale.Play(true);
        }
    }
}
