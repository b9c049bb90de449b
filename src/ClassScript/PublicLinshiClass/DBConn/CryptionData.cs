/*
 * Derives a 32-byte AES key by hashing the UTF-8 passphrase with SHA-256, so a passphrase of any
 * length works and the same passphrase always gives the same key. Text encrypted by one instance
 * can only be decrypted by an instance built from the same passphrase.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Pes_SysFrame
{
    /// <summary>
    /// 数据加密、解密类（AES 对称加密，每次加密取随机 IV，密文为 IV 与加密数据相连后的 Base64 文本）
    /// </summary>
    public class CryptionData
    {
        private byte[] Key;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sKey">密钥</param>
        public CryptionData(string sKey)
        {
            Key = SHA256.HashData(Encoding.UTF8.GetBytes(sKey));
        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        public string EncryptionStringData(string sText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = aes.IV;
                byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(sText), iv);
                byte[] data = new byte[iv.Length + cipher.Length];
                iv.CopyTo(data, 0);
                cipher.CopyTo(data, iv.Length);
                return Convert.ToBase64String(data);
            }
        }

        /// <summary>
        /// 解密字符串
        /// </summary>
        public string DecryptionStringdata(string sText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] data = Convert.FromBase64String(sText);
                // BlockSize is 128 bits, so the first 16 bytes are the IV and the rest is the
                // PKCS7-padded cipher text; with a wrong key, removing the padding usually fails
                // with a CryptographicException.
                int ivLength = aes.BlockSize / 8;
                return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(ivLength), data.AsSpan(0, ivLength)));
            }
        }
    }
}
