/*
 * Registers a rectangular spawn area with the city player manager and, in the editor, draws its
 * outline every frame. The rectangle lies on the x-z plane, centered on this object, with Width
 * along x and Height along z.
 */
using UnityEngine;
using Assets.GameLogic.GameModules.MainCityModule;

[ExecuteInEditMode]
public class PlayerSpawnRegion : MonoBehaviour
{
    public float Width;
    public float Height;

    // Use this for initialization
    void Awake()
    {
        if (Assets.Core.Module<MainCityModule>.Instance != null)
        {
            // The Rect starts at its lower corner. For example, at x 10, z 4 with Width 6 and
            // Height 2 it becomes (7, 3, 6, 2).
            Assets.Core.Module<MainCityModule>.Instance.PlayerMgr.PlayerSpawnRegions.Add(new Rect(transform.position.x - Width / 2.0f, transform.position.z - Height / 2.0f, Width, Height));
        }
        // Outside the editor the component is disabled so Update never draws. ExecuteInEditMode
        // lets it draw while editing.
        if (!Application.isEditor)
        {
            this.enabled = false;
        }

    }

    void Update()
    {
        Vector3 p1 = transform.position;
        Vector3 p2 = transform.position;

        // The four lines join the corners in turn: bottom-left to top-left, bottom-left to
        // bottom-right, top-right to bottom-right, and top-right to top-left.
        p1.x -= Width / 2.0f;
        p1.z -= Height / 2.0f;

        p2.x -= Width / 2.0f;
        p2.z += Height / 2.0f;
        Debug.DrawLine(p1, p2, Color.red);

        p2.x += Width;
        p2.z -= Height;
        Debug.DrawLine(p1, p2, Color.red);

        p1.x += Width;
        p1.z += Height;
        Debug.DrawLine(p1, p2, Color.red);

        p2.x -= Width;
        p2.z += Height;
        Debug.DrawLine(p1, p2, Color.red);
    }
}
