/*
 * Turns an owner address row into one text of 21 encrypted fields and back, following the
 * declaration order of the properties. getString encrypts each value separately and appends "##"
 * after it. setObject asks stringDecryption for 21 entries and walks them with a running index.
 * Adding, removing or reordering a field in one method without the other shifts every later value.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Errorcorrection
{
    /// <summary>
    /// The row as one encrypted text for the trans log (016 writes and reads it), field by field
    /// in declaration order, as CorrectionDto does.
    /// </summary>
    public partial class McsIrCorRegOwnerAddrDto
    {
        public string getString()
        {
            // The text is built by repeated concatenation, and it always ends in "##" because
            // every field, the last included, gets the delimiter.
            string tempString = "";
            DtoEncryptDecrypt encryptor = new DtoEncryptDecrypt();
            // String fields are not trimmed, so surrounding spaces survive the round trip; a null
            // is written as "".
            tempString += encryptor.stringEncryption(AddrLine1 ?? "") + "##";
            tempString += encryptor.stringEncryption(AddrLine2 ?? "") + "##";
            tempString += encryptor.stringEncryption(AddressType ?? "") + "##";
            tempString += encryptor.stringEncryption(City ?? "") + "##";
            tempString += encryptor.stringEncryption(CityCd ?? "") + "##";
            tempString += encryptor.stringEncryption(Cnty ?? "") + "##";
            tempString += encryptor.stringEncryption(CntyCd ?? "") + "##";
            // CorUid and RegId travel as decimal text, so 4021 becomes "4021", and they are read
            // back with StringUtil.ConvertToInt.
            tempString += encryptor.stringEncryption(Convert.ToString(CorUid)) + "##";
            tempString += encryptor.stringEncryption(Country ?? "") + "##";
            tempString += encryptor.stringEncryption(Jur ?? "") + "##";
            // DateTime.MinValue is written as an empty field.
            tempString += encryptor.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
            tempString += encryptor.stringEncryption(LastUpdUserid ?? "") + "##";
            tempString += encryptor.stringEncryption(OfficeId ?? "") + "##";
            tempString += encryptor.stringEncryption(Convert.ToString(RegId)) + "##";
            tempString += encryptor.stringEncryption(Zip ?? "") + "##";
            // ZipDpbc is a short and is read back with StringUtil.ConvertToShort at index 15.
            tempString += encryptor.stringEncryption(Convert.ToString(ZipDpbc)) + "##";
            tempString += encryptor.stringEncryption(CityLimitF ?? "") + "##";
            tempString += encryptor.stringEncryption(WorkStationId ?? "") + "##";
            tempString += encryptor.stringEncryption(TownShipId ?? "") + "##";
            tempString += encryptor.stringEncryption(Township ?? "") + "##";
            tempString += encryptor.stringEncryption(ValidAddressInd ?? "") + "##";
            return tempString;
        }

        /// <summary>Reads the text getString wrote, field by field in the same order.</summary>
        public void setObject(string tempString)
        {
            DtoEncryptDecrypt decryptor = new DtoEncryptDecrypt();
            // 21 must equal the number of fields getString writes.
            string[] values = decryptor.stringDecryption(tempString, 21);
            int i = 0;
            AddrLine1 = values[i++];
            AddrLine2 = values[i++];
            AddressType = values[i++];
            City = values[i++];
            CityCd = values[i++];
            Cnty = values[i++];
            CntyCd = values[i++];
            CorUid = StringUtil.ConvertToInt(values[i++]);
            Country = values[i++];
            Jur = values[i++];
            // The empty entry written for MinValue goes straight to StringUtil.ConvertToDateTime
            // with no separate check.
            LastUpdTs = StringUtil.ConvertToDateTime(values[i++]);
            LastUpdUserid = values[i++];
            OfficeId = values[i++];
            RegId = StringUtil.ConvertToInt(values[i++]);
            Zip = values[i++];
            ZipDpbc = StringUtil.ConvertToShort(values[i++]);
            CityLimitF = values[i++];
            WorkStationId = values[i++];
            TownShipId = values[i++];
            Township = values[i++];
            // ValidAddressInd is the last entry, at index 20.
            ValidAddressInd = values[i++];
        }
    }
}
