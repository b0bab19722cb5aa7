/*
 * Runs a named debug command; only "showfps" does anything, showing FPS when param0 is nonzero.
 */
using UnityEngine;

namespace Assets.Core.Helper{
    public class NativeGMOps
    {
        public NativeGMOps()
        {
        }

		public static void ExecuteGM(string type, int param0, int param1)
		{
			if(type == "showfps")
			{
				if(FPS.Instance != null)
					FPS.Instance.Show(param0 != 0);
			}
		}
    }
}
