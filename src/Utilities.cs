/*
 * Holds static string fields and a number, and builds salted MD5 hex digests. Md5Sum appends
 * randomString to the input, hashes the UTF-8 bytes, and writes each of the 16 hash bytes as two
 * lowercase hex digits.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public class Utilities
{

    public static string moneyVerifyField = "2sQtVhi5L4";
	public static string carListStrVerifyField = "lX6Me0eLTV";
	public static string playerCarVerifyField = "Uhkqe1jhJi";
    
    public static int randomNumber = 822601; 
	public static string randomString = "YOUR_SALT_HERE";
    public static string Md5Sum(string strToEncrypt)
    {
        strToEncrypt = strToEncrypt + randomString;
        UTF8Encoding utf8 = new UTF8Encoding();
        byte[] bytes = utf8.GetBytes(strToEncrypt);
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hash = md5.ComputeHash(bytes);
        string str = string.Empty;
        for (int index = 0; index < hash.Length; ++index)
          str += Convert.ToString(hash[index], 16).PadLeft(2, '0');
        return str.PadLeft(32, '0');
    }
}
