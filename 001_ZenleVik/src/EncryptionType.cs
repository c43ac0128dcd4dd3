using System;

namespace ZenleVik
{
    /// <summary>Algorithm of EncryptData/DecryptData. Only Triple DES is offered.</summary>
    public enum EncryptionType
    {
        TripleDes
    }

    /// <summary>The forms that name the algorithm first, as the modern callers write them.</summary>
    public partial class ZenleVik
    {
        public static string EncryptData(EncryptionType encryptionType, string inputString, string key, DateTime keyDate)
        {
            checkType(encryptionType);
            return EncryptData(inputString, key, keyDate);
        }

        public static string DecryptData(EncryptionType encryptionType, string inputString, string key, DateTime keyDate)
        {
            checkType(encryptionType);
            return DecryptData(inputString, key, keyDate);
        }

        private static void checkType(EncryptionType encryptionType)
        {
            if (encryptionType != EncryptionType.TripleDes)
            {
                throw new NotSupportedException("Encryption type " + encryptionType + " is not supported.");
            }
        }
    }
}
