using System.Security.Cryptography;
using System.Text;

namespace RijndaelClassLibrary
{
    /// <summary>
    /// 文字列を Rijndael（ブロック 128 ビット、鍵 256 ビット、CBC、PKCS7）で暗号化、復号します。
    /// </summary>
    /// <remarks>
    /// Encrypt は Original（UTF-8）を Key と IV で暗号化して Encrypted に、
    /// Decrypt は Encrypted を Key と IV で復号して Original に設定します。
    /// </remarks>
    public class Rijndael
    {
        #region フィールドの定義
        /// <summary>
        /// 平文
        /// </summary>
        private string m_strOriginal;

        /// <summary>
        /// 初期化ベクター
        /// </summary>
        private byte[] m_aIV;

        /// <summary>
        /// 鍵
        /// </summary>
        private byte[] m_aKey;

        /// <summary>
        /// 暗号文
        /// </summary>
        private byte[] m_aEncrypted;
        #endregion

        #region プロパティ
        /// <summary>
        /// 平文を取得または設定します。
        /// </summary>
        public string Original
        {
            get { return m_strOriginal; }
            set { m_strOriginal = value; }
        }

        /// <summary>
        /// 初期化ベクターを取得または設定します。
        /// </summary>
        public byte[] IV
        {
            get { return m_aIV; }
            set { m_aIV = value; }
        }

        /// <summary>
        /// 鍵を取得または設定します。
        /// </summary>
        public byte[] Key
        {
            get { return m_aKey; }
            set { m_aKey = value; }
        }

        /// <summary>
        /// 暗号文を取得または設定します。
        /// </summary>
        public byte[] Encrypted
        {
            get { return m_aEncrypted; }
            set { m_aEncrypted = value; }
        }
        #endregion

        #region 鍵の生成
        /// <summary>
        /// ランダムな初期化ベクターを生成して、IV に設定します。
        /// </summary>
        public void GenerateIV()
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                rijndael.GenerateIV();
                m_aIV = rijndael.IV;
            }
        }

        /// <summary>
        /// ランダムな鍵を生成して、Key に設定します。
        /// </summary>
        public void GenerateKey()
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            {
                rijndael.KeySize = 256;
                rijndael.GenerateKey();
                m_aKey = rijndael.Key;
            }
        }
        #endregion

        #region 暗号化と復号
        /// <summary>
        /// Original を暗号化して、Encrypted に設定します。
        /// </summary>
        public void Encrypt()
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            using (ICryptoTransform encryptor = rijndael.CreateEncryptor(m_aKey, m_aIV))
            {
                byte[] aOriginal = Encoding.UTF8.GetBytes(m_strOriginal);
                m_aEncrypted = encryptor.TransformFinalBlock(aOriginal, 0, aOriginal.Length);
            }
        }

        /// <summary>
        /// Encrypted を復号して、Original に設定します。鍵や暗号文が合わなければ CryptographicException になります。
        /// </summary>
        public void Decrypt()
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            using (ICryptoTransform decryptor = rijndael.CreateDecryptor(m_aKey, m_aIV))
            {
                byte[] aOriginal = decryptor.TransformFinalBlock(m_aEncrypted, 0, m_aEncrypted.Length);
                m_strOriginal = Encoding.UTF8.GetString(aOriginal);
            }
        }
        #endregion
    }
}
