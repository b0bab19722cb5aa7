/*
 * Begin calls the inherited PostTouch and then sets every active child renderer's material to
 * render queue 3103, the same queue that ConductEvent.Begin uses.
 */
using UnityEngine;
using Assets.Core;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.DungeonModule;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.DataModule;
using Assets.GameLogic.GameModules.TeachingModule;

public class DestEvent : TraverseEvent
{
    protected void Begin()
    {
        PostTouch();

        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        foreach (Renderer r in renderers)
        {
            r.material.renderQueue = 3103;
        }
    }
}
