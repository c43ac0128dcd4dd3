using System;
using System.Text;
using System.Security.Cryptography;

namespace ZenleVik
{
    public partial class ZenleVik {
        static string defaultKey = "CelticDefaultKey";
        // key date = keyDate formatted as MMddyyyy
        // eg. if key date = 03/06/2007 (for "mm/dd/yyyy"), key date = 03062007
        #region Public Methods
        public static string EncryptData(string inputString, string key, DateTime keyDate, string iv) {
            // if the input string is null, throw an exception.
            if (inputString == null) {
                throw new Exception("inputString cannot be null.");
            }

            // if there's no key, use the default key.
            if (key == null) {
                key = defaultKey;
            }

            // if there's no key date, that means use today as the key date.
            if (keyDate == DateTime.MinValue) {
                keyDate = DateTime.Today;
            }
            
            // concatenet the key and formatted key date
            // sample: CelticDefaultKey03032007
            key = key + keyDate.ToString("MMddyyyy");

            // if the key is still less than 24 characters,
            // add zeroes to the end to make it 24.
            if (key.Length < 24) {
                key = key + getString('0', 24 - key.Length);
            }
            // otherwise, truncate it at 24 characters
            else {
                key = key.Substring(0, 24);
            }
            // if the initialization vector (iv) is given, pad it with the
            // same code
            if (iv != null) {
                if (iv.Length < 8) {
                    iv = iv + getString('0', 8 - iv.Length);
                } else {
                    iv = iv.Substring(0, 8);
                }
            }

            // convert the key and iv into Byte arrays
            byte[] tdesKey = System.Text.Encoding.GetEncoding(28591).GetBytes(key);
            byte[] tdesIV = new byte[8];
            if (iv != null) {
                tdesIV = System.Text.Encoding.GetEncoding(28591).GetBytes(iv);
            }

            // encrypt the data.
            return encryptData(inputString, tdesKey, tdesIV);
        }
        public static string EncryptData(string inputString) {
            return (EncryptData(inputString, null, DateTime.MinValue, null));
        }
        public static string EncryptData(string inputString, string key) {
            return (EncryptData(inputString, key, DateTime.MinValue,null));
        }
        public static string EncryptData(string inputString, DateTime keyDate) {
            return (EncryptData(inputString, null, keyDate,null));
        }
        public static string EncryptData(string inputString, string key, string iv) {
            return (EncryptData(inputString, key, DateTime.MinValue, iv));
        }
        public static string EncryptData(string inputString, string key, DateTime keyDate) {
            return (EncryptData(inputString, key, keyDate,null));
        }
        #endregion

        #region Private / protected / internal methods, properties, etc.
        static string getString(Char char1, int length) {
            StringBuilder keyBuilder = new StringBuilder();
            for (int index = 0; index < length; index++) {
                keyBuilder.Append(char1);
            }
            return keyBuilder.ToString();
        }
        private static string encryptData(string inputString,
           byte[] tdesKey, byte[] tdesIV) {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            StringBuilder builder = new System.Text.StringBuilder();
            
            TripleDESCryptoServiceProvider tdesProvider =
                new TripleDESCryptoServiceProvider();

            CryptoStream cryptStream =  new CryptoStream(ms,
                tdesProvider.CreateEncryptor(tdesKey, tdesIV),
                CryptoStreamMode.Write);
            cryptStream.Write(System.Text.Encoding.GetEncoding(28591).
                GetBytes(inputString), 0, inputString.Length);
            cryptStream.Close();

            Base64Encoder encodedToBase64 = new Base64Encoder(ms.ToArray());
            char[] charArray = encodedToBase64.GetEncoded();
            for (int i = 0; i < charArray.Length;i++) {
                char data=charArray[i];
                builder.Append(data);
            }
            ms.Close();
            return builder.ToString();
        }

        public static string DecryptData(string inputString, string key, DateTime keyDate, string iv) {
            // if the input string is null, throw an exception.
            if (inputString == null) {
                throw new Exception("inputString cannot be null.");
            }

            // if there's no key, use the default key.
            if (key == null) {
                key = defaultKey;
            }

            // if there's no key date, that means use today as the key date.
            if (keyDate == DateTime.MinValue) {
                keyDate = DateTime.Today;
            }

            // concatenet the key and formatted key date
            // sample: CelticDefaultKey03032007
            key = key + keyDate.ToString("MMddyyyy");

            // if the key is still less than 24 characters,
            // add zeroes to the end to make it 24.
            if (key.Length < 24) {
                key = key + getString('0', 24 - key.Length);
            }
            // otherwise, truncate it at 24 characters
            else {
                key = key.Substring(0, 24);
            }
            // if the initialization vector (iv) is given, pad it with the
            // same code
            if (iv != null) {
                if (iv.Length < 8) {
                    iv = iv + getString('0', 8 - iv.Length);
                } else {
                    iv = iv.Substring(0, 8);
                }
            }

            // convert the key and iv into Byte arrays
            byte[] tdesKey = System.Text.Encoding.GetEncoding(28591).GetBytes(key);
            byte[] tdesIV = new byte[8];
            if (iv != null) {
                tdesIV = System.Text.Encoding.GetEncoding(28591).GetBytes(iv);
            }

            // decrypt the data.
            return decryptData(inputString, tdesKey, tdesIV);
        }
        public static string DecryptData(string inputString) {
            return (DecryptData(inputString, null, DateTime.MinValue, null));
        }
        public static string DecryptData(string inputString, string key) {
            return (DecryptData(inputString, key, DateTime.MinValue,null));
        }
        public static string DecryptData(string inputString, DateTime keyDate) {
            return (DecryptData(inputString, null, keyDate,null));
        }
        public static string DecryptData(string inputString, string key, DateTime keyDate) {
            return (DecryptData(inputString, key, keyDate,null));
        }
        public static string DecryptData(string inputString, string key, string iv) {
            return (DecryptData(inputString, key, DateTime.MinValue, iv));
        }
        private static string decryptData(string inputString,
            byte[] tdesKey, byte[] tdesIV) {

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            StringBuilder builder = new System.Text.StringBuilder();

            Base64Decoder decodedFromBase64 = new Base64Decoder(inputString.ToCharArray());
            byte[] decodedData = decodedFromBase64.GetDecoded();

            TripleDESCryptoServiceProvider tdesProvider =
                                new TripleDESCryptoServiceProvider();

            CryptoStream cryptStream = new CryptoStream(ms,
                tdesProvider.CreateDecryptor(tdesKey, tdesIV),
                CryptoStreamMode.Write);
            cryptStream.Write(decodedData, 0, decodedData.Length);
            cryptStream.Close();
            byte[] returnBytes = ms.ToArray();
            for (int i = 0; i < returnBytes.Length; i++) {
                byte b = returnBytes[i];
                builder.Append((char)b);
            }
            return builder.ToString();;
        }

        #endregion
    }
}
