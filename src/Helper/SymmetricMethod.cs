/*
 * Encrypts strings with AES using a key and IV built once per instance from fixed strings, and
 * returns Base64; the same input therefore always gives the same output.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Selrivik.EbidFile.Helper
{
    /// <summary>
    /// 对称加密（AES，UTF-8，Base64输出）
    /// </summary>
    public class SymmetricMethod
    {
        private const string Key = "Q3f8Lk2Xz9Pw4Tn7Bv1Rc6Hm5Yd0Js8A";
        private const string IV = "Nt4Wq7Ze2Ux9Kb5M";

        private readonly byte[] keyBytes;
        private readonly byte[] ivBytes;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SymmetricMethod()
        {
            // The key and IV are the UTF-8 bytes of the constants, and the Aes instance takes its
            // key size from the byte count.
            keyBytes = Encoding.UTF8.GetBytes(Key);
            ivBytes = Encoding.UTF8.GetBytes(IV);
        }

        /// <summary>
        /// 加密字符串，返回单行Base64
        /// </summary>
        /// <param name="source">待加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        public string Encrypto(string source)
        {
            // Null is encrypted as an empty string, which still yields one padded block.
            byte[] data = Encoding.UTF8.GetBytes(source ?? "");
            // Aes.Create defaults to CBC mode with PKCS7 padding, so a 5-byte input becomes 16
            // bytes of ciphertext and 24 Base64 characters.
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(keyBytes, ivBytes))
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                    // Writes the final padded block; without it the last partial block would be
                    // missing from the output.
                    cs.FlushFinalBlock();
                }
                // Disposing the CryptoStream also closes the MemoryStream, but ToArray still
                // returns its contents after that.
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
