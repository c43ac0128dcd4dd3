/*
 * Checks that ZenleVik.EncryptData and DecryptData give back the original text under the same key
 * text and date, and that decrypting with another date does not.
 */
using System;
using System.Security.Cryptography;
using Xunit;

namespace Enterprise.Tests.ZenleVikTests
{
    public class ZenleVikTests
    {
        private static readonly DateTime KeyDate = new DateTime(2007, 3, 6);

        [Fact]
        public void EncryptedValueComesBackUnderTheSameKeyDate()
        {
            string secret = ZenleVik.ZenleVik.EncryptData("ACCT-1029|FLEET 3", "AgencyKey", KeyDate);

            Assert.NotEqual("ACCT-1029|FLEET 3", secret);
            Assert.Equal("ACCT-1029|FLEET 3", ZenleVik.ZenleVik.DecryptData(secret, "AgencyKey", KeyDate));
        }

        [Fact]
        public void EncryptedValueDoesNotComeBackUnderAnotherKeyDate()
        {
            string secret = ZenleVik.ZenleVik.EncryptData("ACCT-1029|FLEET 3", "AgencyKey", KeyDate);

            string other;
            // A wrong date may fail by throwing CryptographicException or by returning different
            // text. Both count as a pass, with null standing in for the thrown case.
            try { other = ZenleVik.ZenleVik.DecryptData(secret, "AgencyKey", new DateTime(2008, 11, 21)); }
            catch (CryptographicException) { other = null; }
            Assert.NotEqual("ACCT-1029|FLEET 3", other);
        }
    }
}
