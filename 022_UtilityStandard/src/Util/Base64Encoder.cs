using System;
using System.Text;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Base64 encoding. The string form encodes the UTF-8 bytes of a text
    /// (new Base64Encoder().getEncoded(text)); the byte form encodes the bytes given to the
    /// constructor (new Base64Encoder(bytes).GetEncoded()).
    /// </summary>
    public class Base64Encoder
    {
        private readonly byte[] source;

        public Base64Encoder()
        {
        }

        public Base64Encoder(byte[] input)
        {
            source = input;
        }

        public string getEncoded(string input)
        {
            if (input == null)
            {
                return null;
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(input));
        }

        public char[] GetEncoded()
        {
            return Convert.ToBase64String(source ?? new byte[0]).ToCharArray();
        }
    }

    /// <summary>
    /// Base64 decoding, the reverse of Base64Encoder: GetDecoded(text) gives back the text,
    /// new Base64Decoder(chars).GetDecoded() the bytes.
    /// </summary>
    public class Base64Decoder
    {
        private readonly char[] source;

        public Base64Decoder()
        {
        }

        public Base64Decoder(char[] input)
        {
            source = input;
        }

        public string GetDecoded(string input)
        {
            if (input == null)
            {
                return null;
            }
            return Encoding.UTF8.GetString(Convert.FromBase64String(input));
        }

        public byte[] GetDecoded()
        {
            if (source == null)
            {
                return new byte[0];
            }
            return Convert.FromBase64CharArray(source, 0, source.Length);
        }
    }
}
