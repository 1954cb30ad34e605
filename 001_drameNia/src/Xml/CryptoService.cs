using System.Text;
using System.Security.Cryptography;

namespace drameNia.Xml
{
    internal class CryptoService
    {
        #region Attributes

        private TripleDESCryptoServiceProvider fCryptAlgo;

        private byte[] DES_VECTOR = Encoding.ASCII.GetBytes("IV_PLACE");
        private byte[] DES_KEY = Encoding.ASCII.GetBytes("DES_KEY_PLACEHOLDER_0000");

        public ICryptoTransform Encryptor;
        public ICryptoTransform Decryptor;

        #endregion

        #region Constructors

        public CryptoService()
        {
            fCryptAlgo = new TripleDESCryptoServiceProvider();

            fCryptAlgo.Key = DES_KEY;
            fCryptAlgo.IV = DES_VECTOR;
            Encryptor = fCryptAlgo.CreateEncryptor();
            Decryptor = fCryptAlgo.CreateDecryptor();
        }

        #endregion
    }
}
