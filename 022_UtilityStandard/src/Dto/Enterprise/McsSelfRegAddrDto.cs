/*
 * Carries one address record with its audit fields and turns it into a delimited string and back.
 * getString emits twenty-one entries in fixed order, each passed through stringEncryption and
 * followed by "##". setObject decodes with stringDecryption using a count of 21 and reads the
 * entries back in the same order. Null strings are written as empty entries. When reading, only
 * AttnTo is turned from empty back into null; every other entry is assigned as decoded.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsSelfRegAddrDto
    {
        public McsSelfRegAddrDto() { }

        /// <summary>
        /// Copies all twenty-one properties from the source. Strings are immutable and DateTime is
        /// a value type, so the copy is independent of the source. A null source throws
        /// NullReferenceException.
        /// </summary>
        public McsSelfRegAddrDto(McsSelfRegAddrDto mcsSelfRegAddrDto)
        {
            AddrLine1 = mcsSelfRegAddrDto.AddrLine1;
            AddrLine2 = mcsSelfRegAddrDto.AddrLine2;
            AddrType = mcsSelfRegAddrDto.AddrType;
            AppTypeInd = mcsSelfRegAddrDto.AppTypeInd;
            City = mcsSelfRegAddrDto.City;
            CityCd = mcsSelfRegAddrDto.CityCd;
            Cnty = mcsSelfRegAddrDto.Cnty;
            CntyCd = mcsSelfRegAddrDto.CntyCd;
            Country = mcsSelfRegAddrDto.Country;
            CreateTs = mcsSelfRegAddrDto.CreateTs;
            CreateUserid = mcsSelfRegAddrDto.CreateUserid;
            Jur = mcsSelfRegAddrDto.Jur;
            LastUpdTs = mcsSelfRegAddrDto.LastUpdTs;
            LastUpdUserid = mcsSelfRegAddrDto.LastUpdUserid;
            OfficeId = mcsSelfRegAddrDto.OfficeId;
            SelfRegUid1 = mcsSelfRegAddrDto.SelfRegUid1;
            Uid1 = mcsSelfRegAddrDto.Uid1;
            ValidAddressInd = mcsSelfRegAddrDto.ValidAddressInd;
            WorkstationId = mcsSelfRegAddrDto.WorkstationId;
            Zip = mcsSelfRegAddrDto.Zip;
            AttnTo = mcsSelfRegAddrDto.AttnTo;
        }

        /// <summary>
        /// Auto-properties with default values: null for the strings, DateTime.MinValue for
        /// CreateTs and LastUpdTs, and 0 for SelfRegUid1 and Uid1.
        /// </summary>
        public string AddrLine1 { get; set; }
        public string AddrLine2 { get; set; }
        public string AddrType { get; set; }
        public string AppTypeInd { get; set; }
        public string City { get; set; }
        public string CityCd { get; set; }
        public string Cnty { get; set; }
        public string CntyCd { get; set; }
        public string Country { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public string Jur { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string OfficeId { get; set; }
        public int SelfRegUid1 { get; set; }
        public int Uid1 { get; set; }
        public string ValidAddressInd { get; set; }
        public string WorkstationId { get; set; }
        public string Zip { get; set; }
        public string AttnTo { get; set; }

        /// <summary>
        /// Entries are written in property declaration order, from AddrLine1 to AttnTo. setObject
        /// reads them back in that same sequence.
        /// </summary>
        public string getString()
        {
            String data = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Each string is trimmed before encoding, so " Main St " is stored as "Main St",
                // and null becomes an empty entry.
                data = data + dtoEncryptDecrypt.stringEncryption((this.AddrLine1 == null ? "" : this.AddrLine1.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.AddrLine2 == null ? "" : this.AddrLine2.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.AddrType == null ? "" : this.AddrType.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.AppTypeInd == null ? "" : this.AppTypeInd.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.City == null ? "" : this.City.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.CityCd == null ? "" : this.CityCd.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.Cnty == null ? "" : this.Cnty.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.CntyCd == null ? "" : this.CntyCd.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.Country == null ? "" : this.Country.Trim())) + "##";
                // An unset CreateTs (DateTime.MinValue) is written as an empty entry. Any other
                // value goes through StringUtil.DateTimeToString.
                data = data + dtoEncryptDecrypt.stringEncryption((this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs))) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.CreateUserid == null ? "" : this.CreateUserid.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.Jur == null ? "" : this.Jur.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs))) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.OfficeId == null ? "" : this.OfficeId.Trim())) + "##";
                // The int identifiers are always written as digits, so an unset SelfRegUid1
                // appears as "0".
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SelfRegUid1)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Uid1)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.ValidAddressInd == null ? "" : this.ValidAddressInd.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.WorkstationId == null ? "" : this.WorkstationId.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.Zip == null ? "" : this.Zip.Trim())) + "##";
                // AttnTo is the only string written without Trim, so a value such as " Jones "
                // keeps its spaces through the round trip.
                data = data + dtoEncryptDecrypt.stringEncryption((this.AttnTo == null ? "" : this.AttnTo)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return data;
        }

        /// <summary>
        /// Overwrites this instance from a getString result. The index i advances once per property
        /// in the order getString wrote them.
        /// </summary>
        public void setObject(string tempString)
        {
            int paramCount = 21;
            String[] tempData = new String[paramCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                tempData = dtoEncryptDecrypt.stringDecryption(tempString, paramCount);
                this.AddrLine1 = (tempData[i++]);
                this.AddrLine2 = (tempData[i++]);
                this.AddrType = (tempData[i++]);
                this.AppTypeInd = (tempData[i++]);
                this.City = (tempData[i++]);
                this.CityCd = (tempData[i++]);
                this.Cnty = (tempData[i++]);
                this.CntyCd = (tempData[i++]);
                this.Country = (tempData[i++]);
                this.CreateTs = StringUtil.ConvertToDateTime(tempData[i++]);
                this.CreateUserid = (tempData[i++]);
                this.Jur = (tempData[i++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempData[i++]);
                this.LastUpdUserid = (tempData[i++]);
                this.OfficeId = (tempData[i++]);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric entry and
                // OverflowException beyond the int range. Properties assigned before the failure
                // keep their new values.
                this.SelfRegUid1 = Convert.ToInt32(tempData[i++]);
                this.Uid1 = Convert.ToInt32(tempData[i++]);
                this.ValidAddressInd = (tempData[i++]);
                this.WorkstationId = (tempData[i++]);
                this.Zip = (tempData[i++]);
                // An empty AttnTo entry becomes null, so an AttnTo that was null before getString
                // comes back as null. A City that was null is written as empty and is assigned
                // whatever stringDecryption returned for it.
                string attnTo = tempData[i++];
                this.AttnTo = attnTo.Equals("") ? null : attnTo;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
