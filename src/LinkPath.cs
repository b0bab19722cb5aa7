/*
 * Path segment between link nodes whose highlight child is hidden at start and toggled by
 * Highlight, which LinkNode.OnLanded turns off.
 */
using UnityEngine;

public class LinkPath : MonoBehaviour {
	
	public Transform highlight;
	
	void Start () {
        highlight.gameObject.SetActive(false);
    }
	
	public void Highlight(bool hilit)
	{
	    highlight.gameObject.SetActive(hilit);
	}
	
	public void ResetRenderMatters()
	{
	    renderer.sharedMaterial.renderQueue = 3100;
	    highlight.renderer.sharedMaterial.renderQueue = 3101;
	}
}
