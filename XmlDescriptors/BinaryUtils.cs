/*
 * Turns a string of hexadecimal digit pairs into bytes and decodes those bytes as an image by
 * reading them through a memory stream.
 */
using System;

using System.IO;
using System.Drawing;

namespace XmlDescriptors
{
    internal static class BinaryUtils
    {
        public static byte[] HexStringToByteArray(string hex)
        {
            // Two characters make one byte, so "0AFF" gives two bytes; an odd length makes
            // Substring throw on the last character.
            byte[] ret = new byte[hex.Length / 2];
            int byteIdx = 0;
            for (int i = 0; i < hex.Length; i += 2)    // stepping through 2 chars of hex character
            {
                ret[byteIdx] = Convert.ToByte(hex.Substring(i, 2), 16);
                byteIdx++;
            }
            return ret;
        }

        public static Bitmap HexStringToBitmap(string hexStr)
        {
            return new Bitmap(new MemoryStream(BinaryUtils.HexStringToByteArray(hexStr)));
        }


    }
}
