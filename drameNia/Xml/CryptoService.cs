/*
 * Holds one TripleDES provider set up with a fixed key and IV taken from ASCII strings, and hands
 * out a fresh encryptor or decryptor on each property read.
 */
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

        // A transform per stream: one that cannot be reused carries its state into the next file
        public ICryptoTransform Encryptor { get { return fCryptAlgo.CreateEncryptor(); } }
        public ICryptoTransform Decryptor { get { return fCryptAlgo.CreateDecryptor(); } }

        #endregion

        #region Constructors

        public CryptoService()
        {
            fCryptAlgo = new TripleDESCryptoServiceProvider();

            // Assigning Key and IV replaces the values the provider generated; the setters throw
            // unless the key is 16 or 24 bytes and the IV 8 bytes.
            fCryptAlgo.Key = DES_KEY;
            fCryptAlgo.IV = DES_VECTOR;
        }

        #endregion
    }
}
