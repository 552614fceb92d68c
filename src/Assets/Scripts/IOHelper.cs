/*
 * Stores objects as Json.NET text in PlayerPrefs and parses save text the same way, and encrypts
 * or decrypts strings with AES in ECB mode, Base64 on the outside, under a key padded or cut to 32
 * bytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

//存档读写(JSON存于PlayerPrefs)与礼包加解密
public static class IOHelper
{
    public static void SetData(string key, object obj)
    {
        PlayerPrefs.SetString(key, JsonConvert.SerializeObject(obj));
    }
    public static object GetData(string key, Type type)
    {
        return JsonConvert.DeserializeObject(PlayerPrefs.GetString(key), type);
    }
    //解析存档文本(与SetData保存的格式相同)
    public static object yz_save(string text, Type type)
    {
        return JsonConvert.DeserializeObject(text, type);
    }

    //密钥：UTF8字节补0或截断到32字节(AES-256,ECB,PKCS7)
    static Aes miyao(string key)
    {
        // E.g. a 5-byte key is followed by 27 zero bytes; bytes past the 32nd are dropped.
        byte[] k = new byte[32];
        byte[] b = Encoding.UTF8.GetBytes(key);
        Array.Copy(b, k, Math.Min(b.Length, 32));
        Aes aes = Aes.Create();
        aes.Key = k;
        aes.Mode = CipherMode.ECB;
        aes.Padding = PaddingMode.PKCS7;
        return aes;
    }
    public static string RijndaelEncrypt(string text, string key)
    {
        using (Aes aes = miyao(key))
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(b, 0, b.Length));
        }
    }
    public static string RijndaelDecrypt(string text, string key)
    {
        using (Aes aes = miyao(key))
        {
            byte[] b = Convert.FromBase64String(text);
            // Bad Base64 or a wrong key can make this throw instead of returning text.
            return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(b, 0, b.Length));
        }
    }
}
