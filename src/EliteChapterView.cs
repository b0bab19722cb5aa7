/*
 * Shows one chapter page of up to five monster slots, each made of a label item, a texture strip
 * and a sweep marker sprite. Awake gathers the five inspector references into indexed collections,
 * so SetTex and SetMonData work only after it has run. SetTex points every strip at one shared
 * render texture, and SetMonData fills the slots from a monster list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Assets.Core.Helper;
using Assets.Core;
using Assets.GameLogic.GameModules.Worldmap;

public class EliteChapterView : MonoBehaviour
{
    public EliteItem item1;
    public EliteItem item2;
    public EliteItem item3;
    public EliteItem item4;
    public EliteItem item5;

    public UITexture tex1;
    public UITexture tex2;
    public UITexture tex3;
    public UITexture tex4;
    public UITexture tex5;

    public UISprite sprite1;
    public UISprite sprite2;
    public UISprite sprite3;
    public UISprite sprite4;
    public UISprite sprite5;

    /// <summary>
    /// Index i in items, uiText and uiSprite names the same slot, with i from 0 to 4.
    /// </summary>
    protected List<EliteItem> items = new List<EliteItem>();
    protected List<UITexture> uiText = new List<UITexture>();
    protected UISprite[] uiSprite = new UISprite[5];

    void Awake()
    {
        items.Add(item1);
        items.Add(item2);
        items.Add(item3);
        items.Add(item4);
        items.Add(item5);

        uiText.Add(tex1);
        uiText.Add(tex2);
        uiText.Add(tex3);
        uiText.Add(tex4);
        uiText.Add(tex5);

        uiSprite[0] = sprite1;
        uiSprite[1] = sprite2;
        uiSprite[2] = sprite3;
        uiSprite[3] = sprite4;
        uiSprite[4] = sprite5;
    }

	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}

    public void SetTex(RenderTexture tex)
    {
        uiText.ForEach( iter => 
        { 
            iter.mainTexture = tex;
        });

        // Each strip samples its own horizontal fifth of the shared texture at full height, so
        // strip 3 reads u from 0.4 to 0.6. With the 800 by 256 targets that the container creates,
        // each strip shows a slice 160 pixels wide.
        tex1.uvRect = new Rect(0f, 0f, 0.2f, 1f);
        tex2.uvRect = new Rect(0.2f, 0f, 0.2f, 1f);
        tex3.uvRect = new Rect(0.4f, 0f, 0.2f, 1f);
        tex4.uvRect = new Rect(0.6f, 0f, 0.2f, 1f);
        tex5.uvRect = new Rect(0.8f, 0f, 0.2f, 1f);

    }

    public void SetMonData(List<SMonGrpIdAndMapId> mondata)
    {
        // Only the first five entries are shown. Slots past the end of the list get an empty label
        // and a hidden sweep marker.
        for (int i = 0; i < 5; ++i)
        {
            if(i < mondata.Count)
            {
                items[i].label.text = mondata[i].monName;
                // The quality color is set before bAvail because the bAvail setter grays the label
                // for an unavailable entry, and that gray must win.
                Color c = Assets.GameLogic.GameDefines.QualityTextColor(mondata[i].monQuality);
                items[i].label.color = c;
                items[i].MapId = mondata[i].MapId;
                items[i].bAvail = mondata[i].bAvail;
                if(mondata[i].bAvail)
                {
                    uiText[i].material.shader = Shader.Find("Unlit/Transparent Colored (SoftClip)");
                }
                else
                {
                    uiText[i].material.shader = Shader.Find("DRAVEVAN/Grayed Texture (SoftClip)");
                }
                uiSprite[i].gameObject.SetActiveRecursively(mondata[i].bSweep);
            }
            else
            {
                items[i].label.text = string.Empty;
                uiSprite[i].gameObject.SetActiveRecursively(false);
            }
        }
    }
}
