/*
 * Copies bytes forward one at a time after checking that both ranges fit; if either would overrun,
 * it returns false and copies nothing.
 */
namespace Assets.Core.Network
{
    internal class ArrayHelper
    {
        public static bool Copy(byte[] source, uint sourceStartIndex, byte[] target, uint targetStartIndex, uint length)
        {
            if (source.Length < sourceStartIndex + length)
            {
                return false;
            }
            if (target.Length < targetStartIndex + length)
            {
                return false;
            }

            // Forward order lets one array shift its data leftward.
            for (var i = 0u; i < length; i++)
            {
                target[targetStartIndex + i] = source[sourceStartIndex + i];
            }

            return true;
        }
    }
}
