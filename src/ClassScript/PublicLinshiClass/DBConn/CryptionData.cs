using System;
using System.Security.Cryptography;
using System.Text;

namespace Pes_SysFrame
{
    /// <summary>
    /// 数据加密、解密类（AES 对称加密，密文为 Base64 文本）
    /// </summary>
    public class CryptionData
    {
        private byte[] Key;
        private byte[] IV;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sKey">密钥</param>
        public CryptionData(string sKey)
        {
            Key = SHA256.HashData(Encoding.UTF8.GetBytes(sKey));
            IV = MD5.HashData(Encoding.UTF8.GetBytes(sKey));
        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        public string EncryptionStringData(string sText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(sText), IV));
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
                return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(sText), IV));
            }
        }
    }
}
