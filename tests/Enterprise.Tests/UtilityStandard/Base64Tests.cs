/*
 * Round-trips text through the Base64 encoder and decoder, and a value through ZenleVik encryption
 * with the default type.
 */
using System;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.UtilityStandardTests
{
    public class Base64Tests
    {
        [Fact]
        public void EncodedTextDecodesBackToTheSameText()
        {
            // The é checks that non-ASCII text survives the round trip.
            string encoded = new Base64Encoder().getEncoded("LocId=HQ é");

            Assert.NotEqual("LocId=HQ é", encoded);
            Assert.Equal("LocId=HQ é", new Base64Decoder().GetDecoded(encoded));
        }

        [Fact]
        public void UrlTokenMadeWithTheDefaultEncryptionTypeComesBack()
        {
            // A fixed date, so encryption and decryption use the same key date.
            DateTime keyDate = new DateTime(2024, 5, 3);
            string token = ZenleVik.ZenleVik.EncryptData(Constants.DefaultEncryptionType, "ACCT-1029", "AgencyKey", keyDate);

            Assert.Equal("ACCT-1029", ZenleVik.ZenleVik.DecryptData(Constants.DefaultEncryptionType, token, "AgencyKey", keyDate));
        }
    }
}
