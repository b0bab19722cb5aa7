// Stand-in for MD5Managed (managed MD5 for Mono/Unity): hands the hashing on to .NET's MD5.
using System.Security.Cryptography;

public class MD5Managed
{
    public byte[] ComputeHash(byte[] buffer) { return MD5.HashData(buffer); }
}
