/*
 * Switches scene detail by level. Level 0 hides the NoShows roots, every active point light and
 * every active particle system, remembering the hidden lights and particles. Levels 1 to 5
 * reactivate all of them. OptimizaMethod applies the three steps together. Levels outside 0 to 5
 * leave lights and particles alone, while OptimizaOther shows NoShows for any level other than 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneOptimization : MonoBehaviour
{
    //不需要显示的根节点
    public GameObject[] NoShows = new GameObject[40];

    private List<GameObject> hiddenLights = new List<GameObject>();
    private List<GameObject> hiddenParticles = new List<GameObject>();

    // Use this for initialization
    void Start()
    {

    }

    //设置次数优化等级
    virtual public void OptimizaMethod(int level)
    {
        // Runs first, so at level 0 lights and particles under the NoShows roots are already
        // inactive and are neither found nor recorded by the later searches. At higher levels the
        // roots come back before those searches run.
        OptimizaOther(level);
        OptimizaLight(level);
        OptimizaParticle(level);

    }

    //设置其他物体优化等级
    public void OptimizaOther(int level)
    {
        if (level == 0)
            foreach (GameObject go in NoShows)
            {
                if (go != null)
                    go.SetActiveRecursively(false);
            }
        else
            foreach (GameObject go in NoShows)
            {
                if (go != null)
                    go.SetActiveRecursively(true);
            }
    }

    //设置光源优化等级
    public void OptimizaLight(int level)
    {
        // Only active lights are returned, so lights hidden earlier come back through
        // hiddenLights.
        Light[] lights = (Light[])FindObjectsOfType(typeof(Light));
        switch (level)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                foreach (Light light in lights)
                {
                    light.gameObject.SetActiveRecursively(true);
                }
                // Entries destroyed since they were recorded compare equal to null and are
                // skipped.
                foreach (GameObject go in hiddenLights)
                {
                    if (go != null)
                        go.SetActiveRecursively(true);
                }
                hiddenLights.Clear();
                break;
            case 0:
                foreach (Light light in lights)
                {
                    // Only point lights are hidden at level 0; other light types stay on.
                    if (light.type == LightType.Point)
                    {
                        light.gameObject.SetActiveRecursively(false);
                        hiddenLights.Add(light.gameObject);
                    }
                }
                break;
            default:
                break;
        }
    }

    //设置粒子特效
    public void OptimizaParticle(int level)
    {
        // FindObjectsOfType returns active objects only, so particles hidden at level 0 are kept
        // in a list and switched back on from it when the level is raised.
        ParticleSystem[] particles = (ParticleSystem[])FindObjectsOfType(typeof(ParticleSystem));
        switch (level)
        {            
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                foreach (ParticleSystem p in particles)
                {
                    p.gameObject.SetActiveRecursively(true);
                }
                foreach (GameObject go in hiddenParticles)
                {
                    if (go != null)
                        go.SetActiveRecursively(true);
                }
                hiddenParticles.Clear();
                break;
            case 0:
                foreach (ParticleSystem p in particles)
                {
                    p.gameObject.SetActiveRecursively(false);
                    hiddenParticles.Add(p.gameObject);
                }
                break; 
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
