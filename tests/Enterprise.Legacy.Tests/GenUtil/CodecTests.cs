/*
 * Checks the text codecs. The Base64 encoder and decoder round-trip non-ASCII text. DTO fields are
 * escaped, joined by DOUBLE_HASH and split back by position. A DTO's getString output read back by
 * setObject restores its fields.
 */
using GenUtil.Dto;
using GenUtil.Util;
using Xunit;

namespace Enterprise.Legacy.Tests.GenUtil
{
    public class CodecTests
    {
        [Fact]
        public void Base64PairRoundTripsText()
        {
            string encoded = new Base64Encoder().getEncoded("pässword#1");
            // The expected value is fixed, so a change in how the non-ASCII character is turned
            // into bytes fails here.
            Assert.Equal("cMOkc3N3b3JkIzE=", encoded);
            Assert.Equal("pässword#1", new Base64Decoder().GetDecoded(encoded));
        }

        [Fact]
        public void DtoStringEscapesDelimitersAndSplitsOnDoubleHash()
        {
            DtoEncryptDecrypt encoder = new DtoEncryptDecrypt();
            string whole = encoder.stringEncryption("a#b/c") + DtoMediator.DOUBLE_HASH
                + StringUtil.stringEncryption(null) + DtoMediator.DOUBLE_HASH
                + encoder.stringEncryption("x") + DtoMediator.DOUBLE_HASH;
            // Trace: '#' becomes "/#" and '/' becomes "//", so "a#b/c" gives "a/#b//c". Null gives
            // "". Each field is followed by "##", which yields "a/#b//c" + "##" + "" + "##" + "x"
            // + "##".
            Assert.Equal("a/#b//c####x##", whole);

            // The escaped "/#" is not a separator. Asking for 4 fields gives back an empty fourth
            // field after the last "##".
            string[] fields = new DtoEncryptDecrypt().stringDecryption(whole, 4);
            Assert.Equal(new[] { "a#b/c", "", "x", "" }, fields);
        }

        [Fact]
        public void AVehicleDocumentReadsBackItsStatusAndReferenceNumber()
        {
            McsDocumentRelIrpDto read = new McsDocumentRelIrpDto();
            read.setObject(new McsDocumentRelIrpDto { DocNbr = 5, DocStatus = "R", DocRefNbr = 4000000001, WorkStationId = "WS1" }.getString());

            Assert.Equal(5, read.DocNbr);
            Assert.Equal("WS1", read.WorkStationId);
            Assert.Equal("R", read.DocStatus);
            // 4000000001 is above int.MaxValue, so the string form must carry the reference number
            // without narrowing it.
            Assert.Equal(4000000001, read.DocRefNbr);
        }
    }
}
