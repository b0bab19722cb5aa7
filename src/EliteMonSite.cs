/*
 * Holds one monster model under this transform and builds it over several frames. SetAppearance
 * reuses the existing model when asked for the path it last built; otherwise it destroys the model
 * and creates, configures and places a new one. ClearSite only hides the model, so a later request
 * for the same path reactivates it, while DestroySite removes the model and forgets its path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Core.Helper;
using Assets.GameLogic.GameModules.Worldmap;
using Assets.Core;
using Assets.GameLogic.GameModules.CharacterModule;

public class EliteMonSite : MonoBehaviour
{
    public string strLastPath = string.Empty;

    void Start ()
    {
	
	}
	
	void Update ()
    {
	}

    public IEnumerator SetAppearance(string strPath)
    {
        if(strLastPath == strPath)
        {
            foreach (Transform child in transform)
            {
                child.gameObject.SetActiveRecursively(true);

                Transform aper = child.Find("Appearance");
                if (aper != null && aper.animation != null)
                {
                    WelnoRio.DoAction(aper.animation, "ready", true);
                }
            }
            yield break;
        }

        DestroySite();

        // Each yield is one step. When driven one step per frame, destruction, creation, material
        // and layer setup, and placement each land on a separate frame.
        yield return 1;

        GameObject character = Module<CharacterManager>.Instance.CreateCharacterAppearance(null, strPath, true, 0);
        yield return 1;

        WelnoRio.UnlitMaterial(character);
        WelnoRio.SetLayer(character, gameObject.layer);
        yield return 1;

        character.transform.parent = gameObject.transform;
        character.transform.localPosition = new Vector3();
        character.transform.localRotation = new Quaternion();
        character.transform.localScale = new Vector3(1, 1, 1);

        // Pose data for the path, when present, overrides the default local transform set just
        // above.
        SElitePosData posData = Module<WorldmapModule>.Instance.EliteCopyInst.GetPosDataByPath(strPath);
        if(posData != null)
        {
            character.transform.localPosition = posData.pos;
            character.transform.localRotation = posData.rot;
            character.transform.localScale = posData.scale;
        }

        Transform actualAppearance = character.transform.Find("Appearance");
        if (actualAppearance != null && actualAppearance.animation != null)
        {
            WelnoRio.DoAction(actualAppearance.animation, "ready", true);
        }

        // The path is recorded last, so a build stopped partway leaves it empty (DestroySite
        // cleared it), and the next call rebuilds.
        strLastPath = strPath;
    }

    public void ClearSite()
    {
        List<GameObject> childGOs = new List<GameObject>();
        foreach (Transform child in transform)
        {
            child.gameObject.SetActiveRecursively(false);
        }
    }

    public void DestroySite()
    {
        List<GameObject> childGOs = new List<GameObject>();
        foreach (Transform child in transform)
        {
            childGOs.Add(child.gameObject);
        }

        strLastPath = string.Empty;
        childGOs.ForEach(child => {
            Destroy(child);
        });
    }
}
