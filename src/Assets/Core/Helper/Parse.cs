/*
 * Copies the leading bytes of one array into another, stopping at the shorter of the two lengths
 * so neither index runs past its array's end.
 */
using System.Linq;
using System;
using System.Security.Cryptography;
namespace Assets.Core.Helper
{
    public class Parse
    {
        public static void Bytes(byte[] sourceBytes, ref byte[] targetBytes)
        {
            int index = sourceBytes.Count();
            if (index > targetBytes.Count())
                index = targetBytes.Count();
            for (int i = 0; i < index; i++)
            {
                targetBytes[i] = sourceBytes[i];
            }
        }
    }
}
