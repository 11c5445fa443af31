/*
 * Static helpers that turn text into a lowercase hex MD5 digest of its UTF-8 bytes or into Base64
 * under a named encoding.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Nature.Common
{
    /// <summary>
    /// 编码与摘要工具类
    /// </summary>
    public class Util
    {
        /// <summary>
        /// 取文本UTF-8字节的MD5，小写十六进制
        /// </summary>
        public static string GetMD5Hash(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                // The 16 digest bytes become 32 characters, because "x2" pads each byte to two
                // digits: 0x0A is written as "0a".
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 按指定编码把文本转成Base64
        /// </summary>
        public static string EncodeBase64(string encoding, string text)
        {
            // The encoding is looked up by name through Encoding.GetEncoding, which throws for a
            // name it does not know.
            return Convert.ToBase64String(Encoding.GetEncoding(encoding).GetBytes(text));
        }
    }
}
