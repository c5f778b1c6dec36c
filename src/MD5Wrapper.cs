using System;
using UnityEngine;

[NotRenamed]
[NotConverted]
public static class MD5Wrapper
{
	/// <summary>
	/// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex digits; each byte is padded to two
	/// digits, so the final pad never adds anything.
	/// </summary>
	[NotRenamed]
	public static string Md5Sum(string strToEncrypt)
	{
		System.Text.UTF8Encoding utf8Encoding = new System.Text.UTF8Encoding();
		byte[] bytes = utf8Encoding.GetBytes(strToEncrypt);
		System.Security.Cryptography.MD5CryptoServiceProvider md5CryptoServiceProvider = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] value = md5CryptoServiceProvider.ComputeHash(bytes);
		md5CryptoServiceProvider.Clear();
		string empty = string.Empty;
		for (int i = 0; i < value.Length; i++)
		{
			empty += Convert.ToString(value[i], 16).PadLeft(2, '0');
		}
		return empty.PadLeft(32, '0');
	}
}
