/*
 * Returns the MD5 hash of a string's UTF-8 bytes as lowercase hex.
 */
using System;
using UnityEngine;

[NotRenamed]
[NotConverted]
public static class MD5Wrapper
{
	[NotRenamed]
	public static string Md5Sum(string strToEncrypt)
	{
		System.Text.UTF8Encoding utf8Encoding = new System.Text.UTF8Encoding();
		byte[] bytes = utf8Encoding.GetBytes(strToEncrypt);
		System.Security.Cryptography.MD5CryptoServiceProvider md5CryptoServiceProvider = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] hashBytes = md5CryptoServiceProvider.ComputeHash(bytes);
		md5CryptoServiceProvider.Clear();
		string hash = string.Empty;
		for (int i = 0; i < hashBytes.Length; i++)
		{
			// Each byte becomes two lowercase hex digits: 10 gives "a", padded to "0a", so 16
			// bytes give 32 characters.
			hash += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
		return hash.PadLeft(32, '0');
	}
}
