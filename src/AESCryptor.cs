/*
 * Wraps one Rijndael instance set to CBC mode, zero padding and 128-bit key and block sizes.
 * ResetKey installs a key and IV pair. Each of Encrypting and Decrypting comes in two forms: one
 * returns a new array, and the other copies that array into a caller's buffer. Failures are logged
 * and reported as null or 0 rather than thrown.
 */
using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;
using Assets.Core.Network;

public class AESCryptor
{
	private Rijndael _rijndael;

	public AESCryptor()
	{
		_rijndael = Rijndael.Create();
		_rijndael.Mode = CipherMode.CBC;
		// Zero padding rounds the output up to a multiple of 16 bytes, so 20 bytes in give 32 out
		// while 32 give 32. Decryption leaves the pad zeros in place.
		_rijndael.Padding = PaddingMode.Zeros;
		_rijndael.KeySize = 128;
		_rijndael.BlockSize = 128;
	}

	/// <summary>
	/// Both arrays must match the current key and IV lengths, 16 bytes each here. Otherwise the
	/// error is logged and the previous key and IV stay in use.
	/// </summary>
	public void ResetKey(byte[] key, byte[] IV)
	{
		if(key.Length == _rijndael.Key.Length
		   && IV.Length == _rijndael.IV.Length)
		{
			_rijndael.Key = key;
			_rijndael.IV = IV;
		}
		else
		{
			Debug.LogError("crypt key length error.");
		}
	}
	
	/// <summary>
	/// Returns null when the crypto stream throws.
	/// </summary>
	public byte[] Encrypting(byte[] source, int sourceStartIndex, int length)
	{
		MemoryStream ms = new MemoryStream();
		CryptoStream encStream = new CryptoStream(ms, _rijndael.CreateEncryptor(), CryptoStreamMode.Write);
		byte[] sendData = new byte[length];
		ArrayHelper.Copy(source, (uint)sourceStartIndex, sendData, 0, (uint)length);
		byte[] encrypteddata = null;
		try
		{
			encStream.Write(sendData, 0, length);
			// FlushFinalBlock pads and emits the last block, so ms.ToArray must come after it.
			encStream.FlushFinalBlock();
			encrypteddata = ms.ToArray();
		}
		catch(Exception msg)
		{
			Debug.LogError("Encrypt error: " + msg.Message);
		}
		finally{
			encStream.Close();
			ms.Close();
		}
		return encrypteddata;
	}
	
	//加密, target must big enough...
	public int Encrypting(byte[] source, int sourceStartIndex, byte[] target, int targetStartIndex, int length)
	{
		// Returns the bytes written into target, or 0 on failure. Target needs room for the padded
		// length, not for length.
		byte[] temp = Encrypting(source, sourceStartIndex, length);
		if (temp != null)
		{
			if(ArrayHelper.Copy(temp, 0, target, (uint)targetStartIndex, (uint)temp.Length))
				return temp.Length;
			
			Debug.LogError("Copying encrypted data error.");
		}
		return 0;
	}
	
	/// <summary>
	/// The result has the ciphertext's full length, trailing pad zeros included.
	/// </summary>
	public byte[] Decrypting(byte[] source, int sourceStartIndex, int length)
	{
		MemoryStream ms = new MemoryStream();
		CryptoStream encStream = new CryptoStream(ms, _rijndael.CreateDecryptor(), CryptoStreamMode.Write);
		byte[] sendData = new byte[length];
		ArrayHelper.Copy(source, (uint)sourceStartIndex, sendData, 0, (uint)length);
		byte[] decrypteddata = null;
		try
		{
			encStream.Write(source, sourceStartIndex, length);
			encStream.FlushFinalBlock();
			decrypteddata = ms.ToArray();
		}
		catch (Exception msg)
		{
			Debug.LogError("Decrypt error: " + msg.Message);
		}
		finally
		{
			//Close the memory buffer and CryptoStream.
			encStream.Close();
			ms.Close();
		}
		return decrypteddata;
	}

	//解密, target must big enough...
	public int Decrypting(byte[] source, int sourceStartIndex, byte[] target, int targetStartIndex, int length)
	{
		// Returns the decrypted byte count or 0, logging when the copy into target is refused.
		byte[] temp = Decrypting(source, sourceStartIndex, length);
		if (temp != null)
		{
			if(ArrayHelper.Copy(temp, 0, target, (uint)targetStartIndex, (uint)temp.Length))
				return temp.Length;
			
			Debug.Log("Copying decrypted data error.");
		}
		return 0;
	}
}
