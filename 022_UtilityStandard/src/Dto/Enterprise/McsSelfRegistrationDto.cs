/*
 * Holds a self-registration's business, contact, insurance and audit details, and converts them to
 * a delimited string and back. getString emits twenty-nine entries in property declaration order,
 * each passed through stringEncryption and followed by "##". setObject decodes with
 * stringDecryption using a count of 29 and assigns the entries in that same order. Numeric and
 * date entries are parsed with StringUtil helpers. Adding or moving a property means updating the
 * copy constructor, getString, setObject and the count together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsSelfRegistrationDto
    {
        public McsSelfRegistrationDto() { }

        /// <summary>
        /// Copies all twenty-nine properties from the source. Strings are immutable and the rest
        /// are value types, so the copy is independent. A null source throws
        /// NullReferenceException.
        /// </summary>
        public McsSelfRegistrationDto(McsSelfRegistrationDto mcsSelfRegistrationDto)
        {
            BussName = mcsSelfRegistrationDto.BussName;
            BussType = mcsSelfRegistrationDto.BussType;
            BusFax = mcsSelfRegistrationDto.BusFax;
            BusPhone = mcsSelfRegistrationDto.BusPhone;
            BusPhoneExt = mcsSelfRegistrationDto.BusPhoneExt;
            CellPhone = mcsSelfRegistrationDto.CellPhone;
            CombLiability = mcsSelfRegistrationDto.CombLiability;
            ContactName = mcsSelfRegistrationDto.ContactName;
            CreateTs = mcsSelfRegistrationDto.CreateTs;
            CreateUserid = mcsSelfRegistrationDto.CreateUserid;
            CredLangPref = mcsSelfRegistrationDto.CredLangPref;
            DbaName = mcsSelfRegistrationDto.DbaName;
            EmailAddr = mcsSelfRegistrationDto.EmailAddr;
            InsCompanyName = mcsSelfRegistrationDto.InsCompanyName;
            InsExpDt = mcsSelfRegistrationDto.InsExpDt;
            InsPolicyNbr = mcsSelfRegistrationDto.InsPolicyNbr;
            LastUpdTs = mcsSelfRegistrationDto.LastUpdTs;
            LastUpdUserid = mcsSelfRegistrationDto.LastUpdUserid;
            OfficeId = mcsSelfRegistrationDto.OfficeId;
            RegType = mcsSelfRegistrationDto.RegType;
            RequestType = mcsSelfRegistrationDto.RequestType;
            SelfRegUid1 = mcsSelfRegistrationDto.SelfRegUid1;
            SrvcPrvdrF = mcsSelfRegistrationDto.SrvcPrvdrF;
            SrvcPrvdrId = mcsSelfRegistrationDto.SrvcPrvdrId;
            StatusInd = mcsSelfRegistrationDto.StatusInd;
            Tin = mcsSelfRegistrationDto.Tin;
            UsdotNbr = mcsSelfRegistrationDto.UsdotNbr;
            WorkstationId = mcsSelfRegistrationDto.WorkstationId;
            CellPhoneCarrier = mcsSelfRegistrationDto.CellPhoneCarrier;
        }

        public string BussName { get; set; }
        public string BussType { get; set; }
        public string BusFax { get; set; }
        public string BusPhone { get; set; }
        public string BusPhoneExt { get; set; }
        public string CellPhone { get; set; }
        /// <summary>
        /// CombLiability is a decimal; it is serialized with Convert.ToString and parsed back with
        /// StringUtil.ConvertToDecimal.
        /// </summary>
        public decimal CombLiability { get; set; }
        public string ContactName { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public string CredLangPref { get; set; }
        public string DbaName { get; set; }
        public string EmailAddr { get; set; }
        public string InsCompanyName { get; set; }
        public DateTime InsExpDt { get; set; }
        public string InsPolicyNbr { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string OfficeId { get; set; }
        public string RegType { get; set; }
        public string RequestType { get; set; }
        public int SelfRegUid1 { get; set; }
        public string SrvcPrvdrF { get; set; }
        public int SrvcPrvdrId { get; set; }
        public string StatusInd { get; set; }
        public int Tin { get; set; }
        public int UsdotNbr { get; set; }
        public string WorkstationId { get; set; }
        public string CellPhoneCarrier { get; set; }

        /// <summary>
        /// Entries follow property declaration order, from BussName to CellPhoneCarrier. Each is
        /// followed by "##", so the result always ends with the separator.
        /// </summary>
        public string getString()
        {
            String data = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Strings are trimmed before encoding, so " Acme " becomes "Acme", and null
                // becomes an empty entry.
                data = data + dtoEncryptDecrypt.stringEncryption((this.BussName == null ? "" : this.BussName.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.BussType == null ? "" : this.BussType.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.BusFax == null ? "" : this.BusFax.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.BusPhone == null ? "" : this.BusPhone.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.BusPhoneExt == null ? "" : this.BusPhoneExt.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.CellPhone == null ? "" : this.CellPhone.Trim())) + "##";
                // Convert.ToString on a decimal uses the current culture and keeps the value's
                // scale. For example, 1500.50m is written as "1500.50" in a culture that uses "."
                // as the decimal separator.
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(CombLiability)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.ContactName == null ? "" : this.ContactName.Trim())) + "##";
                // CreateTs equal to DateTime.MinValue is written as an empty entry. Otherwise
                // StringUtil.DateTimeToString formats it.
                data = data + dtoEncryptDecrypt.stringEncryption((this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs))) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.CreateUserid == null ? "" : this.CreateUserid.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.CredLangPref == null ? "" : this.CredLangPref.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.DbaName == null ? "" : this.DbaName.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.EmailAddr == null ? "" : this.EmailAddr.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.InsCompanyName == null ? "" : this.InsCompanyName.Trim())) + "##";
                // An unset InsExpDt is handled the same way and becomes an empty entry.
                data = data + dtoEncryptDecrypt.stringEncryption((this.InsExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.InsExpDt))) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.InsPolicyNbr == null ? "" : this.InsPolicyNbr.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs))) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.OfficeId == null ? "" : this.OfficeId.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.RegType == null ? "" : this.RegType.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.RequestType == null ? "" : this.RequestType.Trim())) + "##";
                // Int properties such as SelfRegUid1 are always written as digits, so an unset
                // value appears as "0".
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SelfRegUid1)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.SrvcPrvdrF == null ? "" : this.SrvcPrvdrF.Trim())) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SrvcPrvdrId)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.StatusInd == null ? "" : this.StatusInd.Trim())) + "##";
                // Tin and UsdotNbr are ints, so any leading zeros in the source number are not
                // carried; 0012345 is written as "12345".
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Tin)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.UsdotNbr)) + "##";
                data = data + dtoEncryptDecrypt.stringEncryption((this.WorkstationId == null ? "" : this.WorkstationId.Trim())) + "##";
                // CellPhoneCarrier is the last entry and is not trimmed, so its spaces survive the
                // round trip.
                data = data + dtoEncryptDecrypt.stringEncryption((this.CellPhoneCarrier == null ? "" : this.CellPhoneCarrier)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return data;
        }

        /// <summary>
        /// Overwrites every property from a getString result. The index i moves through the decoded
        /// entries in the order they were written.
        /// </summary>
        public void setObject(string tempString)
        {
            int paramCount = 29;
            String[] tempData = new String[paramCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                tempData = dtoEncryptDecrypt.stringDecryption(tempString, paramCount);
                this.BussName = (tempData[i++]);
                this.BussType = (tempData[i++]);
                this.BusFax = (tempData[i++]);
                this.BusPhone = (tempData[i++]);
                this.BusPhoneExt = (tempData[i++]);
                this.CellPhone = (tempData[i++]);
                // Decimal and int entries are parsed with StringUtil.ConvertToDecimal and
                // StringUtil.ConvertToInt, so how empty text is handled is decided there.
                this.CombLiability = StringUtil.ConvertToDecimal(tempData[i++]);
                this.ContactName = (tempData[i++]);
                this.CreateTs = StringUtil.ConvertToDateTime(tempData[i++]);
                this.CreateUserid = (tempData[i++]);
                this.CredLangPref = (tempData[i++]);
                this.DbaName = (tempData[i++]);
                this.EmailAddr = (tempData[i++]);
                this.InsCompanyName = (tempData[i++]);
                // InsExpDt, like the other dates, goes through StringUtil.ConvertToDateTime, which
                // also receives the empty entry written for DateTime.MinValue.
                this.InsExpDt = StringUtil.ConvertToDateTime(tempData[i++]);
                this.InsPolicyNbr = (tempData[i++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempData[i++]);
                this.LastUpdUserid = (tempData[i++]);
                this.OfficeId = (tempData[i++]);
                this.RegType = (tempData[i++]);
                this.RequestType = (tempData[i++]);
                this.SelfRegUid1 = StringUtil.ConvertToInt(tempData[i++]);
                this.SrvcPrvdrF = (tempData[i++]);
                this.SrvcPrvdrId = StringUtil.ConvertToInt(tempData[i++]);
                this.StatusInd = (tempData[i++]);
                this.Tin = StringUtil.ConvertToInt(tempData[i++]);
                this.UsdotNbr = StringUtil.ConvertToInt(tempData[i++]);
                this.WorkstationId = (tempData[i++]);
                // CellPhoneCarrier is assigned as decoded, with no conversion of empty to null.
                this.CellPhoneCarrier = tempData[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
