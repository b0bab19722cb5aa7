/*
 * Holds preset placements for the tutorial arrow. Each SpecifyLocation bundles a position, a scale
 * and a rotation, and ArrowLocationMgr builds five of them once, in a shared static instance.
 */
using UnityEngine;

namespace Assets.GameLogic.GameModules.TeachingModule
{
    public class SpecifyLocation
    {
        public Vector3 pos;
        public Vector3 scale;
        public Quaternion rot;
        public SpecifyLocation(float px, float py, float pz, float rx, float ry, float rz, float sx, float sy, float sz)
        {
            pos = new Vector3(px, py, pz);
            scale = new Vector3(sx, sy, sz);
            // The rotation arguments are used as raw quaternion components x, y and z, with w
            // fixed at 1, not as angles.
            rot = new Quaternion(rx, ry, rz, 1);
        }
    }

    public class ArrowLocationMgr
    {
        public SpecifyLocation[] arrowLocs;

        public static ArrowLocationMgr Instance = new ArrowLocationMgr();

        public ArrowLocationMgr()
        {
            arrowLocs = new SpecifyLocation[5];
            arrowLocs[0] = new SpecifyLocation(0, -36f, 0, 0, 0, 0, 1, 1, 1);//下
            arrowLocs[1] = new SpecifyLocation(86f, 3.74f, 0, 0, 0, 90, 1, 1, 1);//右
            arrowLocs[2] = new SpecifyLocation(-92.2f, 0, 0, 0, 0, 269.91f, 1, 1, 1);//左
            arrowLocs[3] = new SpecifyLocation(0, 41.6f, 0, 0, 0, 180, 1, 1, 1);//上
            // The negative x scale mirrors this arrow horizontally.
            arrowLocs[4] = new SpecifyLocation(67.12f, 41.6f, 0, 0, 0, 180, -1, 1, 1);//右
        }
    }
}
