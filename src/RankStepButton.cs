/*
 * Shows one rank step's passed state by swapping sprites, lets only the current step take clicks
 * through its collider, and lights the highlight while the button is pressed.
 */
using UnityEngine;
using System.Collections;

public class RankStepButton : MonoBehaviour 
{
    public UISprite bg_highlight;
    public UISprite arrowUI;
    public UISprite passUI;

    public void SetPassed(bool bPassed)
    {
        if (bPassed)
        {
            // Missing sprites are skipped, so a step without an arrow or pass sprite can still be
            // marked.
            if (passUI != null) passUI.spriteName = "armyrank_pass";
            if (arrowUI != null) arrowUI.spriteName = "armyrank_arrow";
        }
        else 
        {
            if (passUI != null) passUI.spriteName = "armyrank_failed";
            if (arrowUI != null) arrowUI.spriteName = "armyrank_arrownor";
        }
    }

    public void SetCurrentStep(bool bCurrent)
    {
        BoxCollider coll = gameObject.GetComponent<BoxCollider>();
        coll.enabled = bCurrent;
    }

    void Start()
    {
    }

    void OnEnable()
    {
        StartCoroutine( SetButtonInActive() );
    }

    void Update()
    {
    }

    IEnumerator SetButtonInActive()
    {
        // Waiting one frame before hiding the highlight lets the hide run after the object becomes
        // active.
        yield return 1;
        bg_highlight.gameObject.SetActiveRecursively(false);
    }

    void OnPress(bool isDown)
    {
        bg_highlight.gameObject.SetActiveRecursively(isDown);
    }
 }
