/*
 * Effect control that clears inWorld before init and runs the base updateMotion every frame.
 */
using UnityEngine;

public class EffectShowHanlder : EffectControlBase
{
    void Start()
    {

        inWorld = false;
        init();
    }

    void Update()
    {
        updateMotion();
    }

    public override void init()
    {
        base.init();

    }

    
}
