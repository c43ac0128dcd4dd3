using System;

namespace ZenleVik
{
    /// <summary>Base64 text of a byte array, as ZenleVik.encryptData hands it on.</summary>
    public class Base64Encoder
    {
        private readonly byte[] source;

        public Base64Encoder(byte[] input)
        {
            source = input;
        }

        public char[] GetEncoded()
        {
            return Convert.ToBase64String(source).ToCharArray();
        }
    }

    /// <summary>Bytes of Base64 text, as ZenleVik.decryptData reads it.</summary>
    public class Base64Decoder
    {
        private readonly char[] source;

        public Base64Decoder(char[] input)
        {
            source = input;
        }

        public byte[] GetDecoded()
        {
            return Convert.FromBase64CharArray(source, 0, source.Length);
        }
    }
}
