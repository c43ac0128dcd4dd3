/*
 * Holds the data for one location record as plain fields and properties, and turns it into one
 * delimited, encrypted string and back. getString converts each of 32 values to text, encrypts
 * each piece on its own with DtoEncryptDecrypt and ends each piece with "##". setObject gives such
 * a string to the same helper, which splits and decrypts it into 32 parts, then parses them back
 * in the same fixed order. The two methods share nothing but the properties, so the piece order in
 * both must stay identical. Adding a field means changing both methods, the copy constructor and
 * FIELD_SIZE together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdLocationDto
    {
        /// <summary>
        /// Each of the 32 backing fields below maps to one property and one position in the
        /// serialized string; unset numbers and times stay zero, and unset dates stay
        /// DateTime.MinValue.
        /// </summary>
        private string address;
        /// <summary>
        /// A time that was never set stays TimeSpan.Zero, not TimeSpan.MinValue, so getString
        /// writes it as "00:00:00" rather than as an empty piece.
        /// </summary>
        private TimeSpan busStartTime;
        private TimeSpan busCloseTime;
        private int buNbr;
        private string busDayF;
        private decimal cashDrwrInitAmtCad;
        private decimal cashDrwrInitAmtUsd;
        private DateTime cdEffDt;
        private DateTime cdExpDt;
        private string city;
        private DateTime createTs;
        private string createUserid;
        private string denLog;
        private string email;
        private string invtMgtInd;
        private string jur;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string locId;
        private string locName;
        private string region;
        private string obsF;
        private string offType;
        private string postCd;
        private string weekDay;
        private string workstationId;
        private string phoneNo;
        private int cntyCd;
        private string cntyName;
        private string contactName;
        private string printerName;
        private string bankCodeReqF;

        /// <summary>
        /// Leaves every field at its default: strings null, numbers and times zero, dates
        /// DateTime.MinValue.
        /// </summary>
        public CdLocationDto()
        {
        }

        /// <param name="cdLocation"></param>
        public CdLocationDto(CdLocationDto cdLocation)
        {
            // Assigns all 32 values from the source through its properties, in an order that
            // differs from the serialization order; a null argument throws NullReferenceException
            // at this first read.
            address = cdLocation.Address;
            busCloseTime = cdLocation.BusCloseTime;
            busStartTime = cdLocation.BusStartTime;
            busDayF = cdLocation.BusDayF;
            cashDrwrInitAmtCad = cdLocation.CashDrwrInitAmtCad;
            cashDrwrInitAmtUsd = cdLocation.CashDrwrInitAmtUsd;
            cdEffDt = cdLocation.CdEffDt;
            cdExpDt = cdLocation.CdExpDt;
            city = cdLocation.City;
            createTs = cdLocation.CreateTs;
            createUserid = cdLocation.CreateUserid;
            denLog = cdLocation.DenLog;
            email = cdLocation.Email;
            invtMgtInd = cdLocation.InvtMgtInd;
            jur = cdLocation.Jur;
            lastUpdTs = cdLocation.LastUpdTs;
            lastUpdUserid = cdLocation.LastUpdUserid;
            locId = cdLocation.LocId;
            locName = cdLocation.LocName;
            region = cdLocation.Region;
            obsF = cdLocation.ObsF;
            offType = cdLocation.OffType;
            postCd = cdLocation.PostCd;
            weekDay = cdLocation.WeekDay;
            workstationId = cdLocation.WorkstationId;
            phoneNo = cdLocation.PhoneNo;
            cntyCd = cdLocation.CntyCd;
            cntyName = cdLocation.CntyName;
            contactName = cdLocation.ContactName;
            buNbr = cdLocation.BuNbr;
            printerName = cdLocation.PrinterName;
            bankCodeReqF = cdLocation.BankCodeReqF;
        }

        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        public TimeSpan BusStartTime
        {
            get { return busStartTime; }
            set { busStartTime = value; }
        }
        public TimeSpan BusCloseTime
        {
            get { return busCloseTime; }
            set { busCloseTime = value; }
        }
        public int BuNbr
        {
            get { return buNbr; }
            set { buNbr = value; }
        }
        public string BusDayF
        {
            get { return busDayF; }
            set { busDayF = value; }
        }
        public decimal CashDrwrInitAmtCad
        {
            get { return cashDrwrInitAmtCad; }
            set { cashDrwrInitAmtCad = value; }
        }
        public decimal CashDrwrInitAmtUsd
        {
            get { return cashDrwrInitAmtUsd; }
            set { cashDrwrInitAmtUsd = value; }
        }
        public DateTime CdEffDt
        {
            get { return cdEffDt; }
            set { cdEffDt = value; }
        }
        public DateTime CdExpDt
        {
            get { return cdExpDt; }
            set { cdExpDt = value; }
        }
        public string City
        {
            get { return city; }
            set { city = value; }
        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        public string DenLog
        {
            get { return denLog; }
            set { denLog = value; }
        }
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        public string InvtMgtInd
        {
            get { return invtMgtInd; }
            set { invtMgtInd = value; }
        }
        public string Jur
        {
            get { return jur; }
            set { jur = value; }
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        public string LocId
        {
            get { return locId; }
            set { locId = value; }
        }
        public string LocName
        {
            get { return locName; }
            set { locName = value; }
        }
        public string Region
        {
            get { return region; }
            set { region = value; }
        }
        public string ObsF
        {
            get { return obsF; }
            set { obsF = value; }
        }
        public string OffType
        {
            get { return offType; }
            set { offType = value; }
        }
        public string PostCd
        {
            get { return postCd; }
            set { postCd = value; }
        }
        public string WeekDay
        {
            get { return weekDay; }
            set { weekDay = value; }
        }
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
        public string PhoneNo
        {
            get { return phoneNo; }
            set { phoneNo = value; }
        }
        public int CntyCd
        {
            get { return cntyCd; }
            set { cntyCd = value; }
        }
        public string CntyName
        {
            get { return cntyName; }
            set { cntyName = value; }
        }
        public string ContactName
        {
            get { return contactName; }
            set { contactName = value; }
        }
        public string PrinterName
        {
            get { return printerName; }
            set { printerName = value; }
        }
        public string BankCodeReqF
        {
            get { return bankCodeReqF; }
            set { bankCodeReqF = value; }
        }

        /// <returns></returns>
        public string getString()
        {
            // Pieces are appended in a fixed order that setObject reads back by position: Address
            // at index 0, BusCloseTime at 1 and BusStartTime at 2 (close before start), through to
            // BankCodeReqF at 31.
            string result = "";

            // One helper instance encrypts every piece, each value separately; the "##" separators
            // are appended after encryption, outside the encrypted text.
            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Null strings become an empty piece and all others are trimmed, so leading or
                // trailing spaces do not survive a round trip through setObject, which stores the
                // decrypted text as it is.
                result += objDtoEncryptDecrypt.stringEncryption(Address == null ? "" : Address.Trim()) + "##";
                // TimeSpan.MinValue is written as an empty piece; any other value uses the
                // constant format, so 8 h 30 min gives "08:30:00", which TimeSpan.TryParse in
                // setObject accepts.
                result += objDtoEncryptDecrypt.stringEncryption(BusCloseTime == TimeSpan.MinValue ? "" : BusCloseTime.ToString()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(BusStartTime == TimeSpan.MinValue ? "" : BusStartTime.ToString()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(BusDayF == null ? "" : BusDayF.Trim()) + "##";
                // Decimals are always written, even when zero, in the current culture's format,
                // which Convert.ToDecimal in setObject parses under that same culture.
                result += objDtoEncryptDecrypt.stringEncryption(Convert.ToString(CashDrwrInitAmtCad)) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(Convert.ToString(CashDrwrInitAmtUsd)) + "##";
                // A date equal to DateTime.MinValue, the default of an unset field, becomes an
                // empty piece; any other date uses DateTime.ToString, whose text depends on the
                // current culture.
                result += objDtoEncryptDecrypt.stringEncryption(CdEffDt == DateTime.MinValue ? "" : CdEffDt.ToString()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(CdExpDt == DateTime.MinValue ? "" : CdExpDt.ToString()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(City == null ? "" : City.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(DenLog == null ? "" : DenLog.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(Email == null ? "" : Email.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(InvtMgtInd == null ? "" : InvtMgtInd.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(Convert.ToString(LocId)) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(LocName == null ? "" : LocName.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(Region == null ? "" : Region.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(ObsF == null ? "" : ObsF.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(OffType == null ? "" : OffType.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(PostCd == null ? "" : PostCd.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(WeekDay == null ? "" : WeekDay.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(PhoneNo == null ? "" : PhoneNo.Trim()) + "##";
                // BuNbr and CntyCd are written here near the end rather than at their declared
                // position, so setObject reads them at indexes 26 and 27.
                result += objDtoEncryptDecrypt.stringEncryption(Convert.ToString(BuNbr)) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(Convert.ToString(CntyCd)) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(CntyName == null ? "" : CntyName.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(ContactName == null ? "" : ContactName.Trim()) + "##";
                result += objDtoEncryptDecrypt.stringEncryption(PrinterName == null ? "" : PrinterName.Trim()) + "##";
                // The last piece also ends with "##", so the result always ends with the
                // separator: 32 pieces give 32 separators.
                result += objDtoEncryptDecrypt.stringEncryption(BankCodeReqF == null ? "" : BankCodeReqF.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            // An object whose strings are all null and whose dates are all unset still yields a
            // non-empty result, because numbers, times and separators are always written.
            return result;
        }

        /// <param name="tempString"></param>
        public void setObject(string tempString)
        {
            // Must equal the number of pieces getString writes; the decryption helper is asked for
            // exactly this many parts.
            int FIELD_SIZE = 32;

            String[] strArray = new String[FIELD_SIZE];

            DtoEncryptDecrypt objDtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                int j = 0;
                // Returns the decrypted pieces indexed by position; j rises by one on each
                // assignment, so each line takes the next piece, and j ends at 32.
                strArray = objDtoEncryptDecrypt.stringDecryption(tempString, FIELD_SIZE);
                // String pieces are assigned exactly as decrypted, with no trimming and no
                // conversion of empty text back to null.
                Address = strArray[j++];
                // A piece that does not parse, including the empty piece written for
                // TimeSpan.MinValue, falls back to TimeSpan.MinValue, so that value survives a
                // round trip; "08:30:00" parses to 8 h 30 min.
                BusCloseTime = TimeSpan.TryParse(strArray[j++], out TimeSpan closeTime) ? closeTime : TimeSpan.MinValue;
                BusStartTime = TimeSpan.TryParse(strArray[j++], out TimeSpan startTime) ? startTime : TimeSpan.MinValue;
                BusDayF = strArray[j++];
                // Convert.ToDecimal throws FormatException on text it cannot parse, such as an
                // empty piece, and the exception reaches the caller through the catch below.
                CashDrwrInitAmtCad = Convert.ToDecimal(strArray[j++]);
                CashDrwrInitAmtUsd = Convert.ToDecimal(strArray[j++]);
                // Dates at indexes 6, 7, 9 and 15 are parsed by StringUtil.ConvertToDateTime
                // rather than directly here.
                CdEffDt = StringUtil.ConvertToDateTime(strArray[j++]);
                CdExpDt = StringUtil.ConvertToDateTime(strArray[j++]);
                City = strArray[j++];
                CreateTs = StringUtil.ConvertToDateTime(strArray[j++]);
                CreateUserid = strArray[j++];
                DenLog = strArray[j++];
                Email = strArray[j++];
                InvtMgtInd = strArray[j++];
                Jur = strArray[j++];
                LastUpdTs = StringUtil.ConvertToDateTime(strArray[j++]);
                LastUpdUserid = strArray[j++];
                LocId = strArray[j++];
                LocName = strArray[j++];
                Region = strArray[j++];
                ObsF = strArray[j++];
                OffType = strArray[j++];
                PostCd = strArray[j++];
                WeekDay = strArray[j++];
                WorkstationId = strArray[j++];
                PhoneNo = strArray[j++];
                // Convert.ToInt32 throws on an empty or non-numeric piece, and the properties
                // already assigned above keep their new values, so a failed call leaves the object
                // partly updated.
                BuNbr = Convert.ToInt32(strArray[j++]);
                CntyCd = Convert.ToInt32(strArray[j++]);
                CntyName = strArray[j++];
                ContactName = strArray[j++];
                PrinterName = strArray[j++];
                // Index 31 is the last piece; if the decryption result has fewer than 32 entries,
                // an IndexOutOfRangeException is thrown partway, after the earlier properties have
                // already been overwritten.
                BankCodeReqF = strArray[j++];
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
    }
}
