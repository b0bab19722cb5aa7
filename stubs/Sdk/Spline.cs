// Stand-in for the spline package's Spline component: a Catmull-Rom curve through its nodes (the
// transforms of its children, in order) with rotations blended between nodes; it draws nothing.
using UnityEngine;

public class Spline : MonoBehaviour
{
    /// <summary>Point on the curve at param (0 = first node, 1 = last), segments of equal share.</summary>
    public Vector3 GetPositionOnSpline(float param)
    {
        Transform t = transform;
        int count = t.childCount;
        if (count == 0) return t.position;
        if (count == 1) return t.GetChild(0).position;
        int seg; float u;
        Locate(param, count, out seg, out u);
        Vector3 p0 = t.GetChild(Mathf.Max(seg - 1, 0)).position;
        Vector3 p1 = t.GetChild(seg).position;
        Vector3 p2 = t.GetChild(seg + 1).position;
        Vector3 p3 = t.GetChild(Mathf.Min(seg + 2, count - 1)).position;
        float u2 = u * u, u3 = u2 * u;
        return 0.5f * ((2f * p1) + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (3f * p1 - p0 - 3f * p2 + p3) * u3);
    }

    /// <summary>Rotation at param, blended between the rotations of the two nodes around it.</summary>
    public Quaternion GetOrientationOnSpline(float param)
    {
        Transform t = transform;
        int count = t.childCount;
        if (count == 0) return t.rotation;
        if (count == 1) return t.GetChild(0).rotation;
        int seg; float u;
        Locate(param, count, out seg, out u);
        return Quaternion.Slerp(t.GetChild(seg).rotation, t.GetChild(seg + 1).rotation, u);
    }

    /// <summary>
    /// The param of the curve point nearest to point: starting at start, each of iterations rounds
    /// moves to the nearest of param - step, param, param + step and then halves step.
    /// </summary>
    public float GetClosestPoint(Vector3 point, int iterations, float start, float step)
    {
        float best = Mathf.Clamp01(start);
        float bestDist = (GetPositionOnSpline(best) - point).sqrMagnitude;
        for (int i = 0; i < iterations; i++)
        {
            float lo = Mathf.Clamp01(best - step), hi = Mathf.Clamp01(best + step);
            float dLo = (GetPositionOnSpline(lo) - point).sqrMagnitude;
            float dHi = (GetPositionOnSpline(hi) - point).sqrMagnitude;
            if (dLo < bestDist) { best = lo; bestDist = dLo; }
            if (dHi < bestDist) { best = hi; bestDist = dHi; }
            step *= 0.5f;
        }
        return best;
    }

    private static void Locate(float param, int count, out int seg, out float u)
    {
        float s = Mathf.Clamp01(param) * (count - 1);
        seg = Mathf.Min((int)s, count - 2);
        u = s - seg;
    }
}
