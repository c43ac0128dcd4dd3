/*
 * Carries one location record as 25 settable properties and turns it into a single text and back
 * through Util.DtoEncryptDecrypt. getString encrypts each field in a fixed order and appends "##"
 * after each one, writing null strings and DateTime.MinValue dates as empty. setObject hands that
 * text and a count of 25 to stringDecryption, then assigns the returned pieces back by position.
 * Both methods list the fields in the same order, so adding, removing or moving a field means
 * changing both, and the count, together. The copy constructor reads every property of another
 * instance into this one's fields.
 */
using System;

namespace GenUtil.Dto.Enterprise
{
    public class CdLocationDto
    {
        #region Variables

        /// <summary>
        /// Backing fields start as null for strings, zero for decimals and DateTime.MinValue for
        /// dates, but a TimeSpan starts at TimeSpan.Zero, not MinValue, so getString writes an
        /// untouched BusCloseTime as "00:00:00" rather than as empty.
        /// </summary>
        string address;
        TimeSpan busCloseTime;
        String busDayF;
        decimal cashDrwrInitAmtCad;
        decimal cashDrwrInitAmtUsd;
        DateTime cdEffDt;
        DateTime cdExpDt;
        string city;
        DateTime createTs;
        String createUserid;
        string denLog;
        string email;
        string invtMgtInd;
        string jur;
        DateTime lastUpdTs;
        String lastUpdUserid;
        string locId;
        string locName;
        string region;
        string obsF;
        string offType;
        string postCd;
        string weekDay;
        string workstationId;
        string phoneNo;

        #endregion Variables

        #region getters and setters

        public CdLocationDto()
        {
        }
        /// <summary>
        /// Copies field by field through the source's properties; strings are immutable, so sharing
        /// their references is harmless. A null argument throws NullReferenceException at the first
        /// read.
        /// </summary>
        public CdLocationDto(CdLocationDto cdLocation)
        {
            this.address = cdLocation.Address;
            this.busCloseTime = cdLocation.BusCloseTime;
            this.busDayF = cdLocation.BusDayF;
            this.cashDrwrInitAmtCad = cdLocation.CashDrwrInitAmtCad;
            this.cashDrwrInitAmtUsd = cdLocation.CashDrwrInitAmtUsd;
            this.cdEffDt = cdLocation.CdEffDt;
            this.cdExpDt = cdLocation.CdExpDt;
            this.city = cdLocation.City;
            this.createTs = cdLocation.CreateTs;
            this.createUserid = cdLocation.CreateUserid;
            this.denLog = cdLocation.DenLog;
            this.email = cdLocation.Email;
            this.invtMgtInd = cdLocation.InvtMgtInd;
            this.jur = cdLocation.Jur;
            this.lastUpdTs = cdLocation.LastUpdTs;
            this.lastUpdUserid = cdLocation.LastUpdUserid;
            this.locId = cdLocation.LocId;
            this.locName = cdLocation.LocName;
            this.region = cdLocation.Region;
            this.obsF = cdLocation.ObsF;
            this.offType = cdLocation.OffType;
            this.postCd = cdLocation.PostCd;
            this.weekDay = cdLocation.WeekDay;
            this.workstationId = cdLocation.WorkstationId;
            this.phoneNo = cdLocation.PhoneNo;
        }
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        public TimeSpan BusCloseTime
        {
            get { return busCloseTime; }
            set { busCloseTime = value; }
        }
        public String BusDayF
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
        public String CreateUserid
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
        public String LastUpdUserid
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
        #endregion getters and setters

        #region Methods

        /// <summary>
        /// Builds the text by concatenating one encrypted piece per field, each followed by "##",
        /// so a finished result ends with the separator and even a fully default instance yields 25
        /// pieces. Any exception from encryption is rethrown.
        /// </summary>
        public String getString()
        {
            String tempString = "";

            Util.DtoEncryptDecrypt dto = new Util.DtoEncryptDecrypt();

            try
            {
                // Strings are trimmed before encryption, so " Main St " travels as "Main St" and
                // its padding is lost on the round trip; null is sent as empty.
                tempString = tempString + dto.stringEncryption(Address == null ? "" : Address.Trim()) + "##";
                // The check is against TimeSpan.MinValue because that is what setObject stores
                // when parsing fails; any other value, such as 17:30, is written through ToString
                // as "17:30:00".
                tempString = tempString + dto.stringEncryption(BusCloseTime == TimeSpan.MinValue ? "" : BusCloseTime.ToString()) + "##";
                tempString = tempString + dto.stringEncryption(BusDayF == null ? "" : BusDayF.Trim()) + "##";
                // Decimals are always written and never empty, using the current culture's format,
                // so 150.25 may come out as "150.25" or "150,25"; setObject also parses with the
                // current culture, so both ends need the same culture.
                tempString = tempString + dto.stringEncryption(Convert.ToString(CashDrwrInitAmtCad)) + "##";
                tempString = tempString + dto.stringEncryption(Convert.ToString(CashDrwrInitAmtUsd)) + "##";
                // MinValue marks an unset date and is written as empty; any other date uses the
                // current culture's default ToString format, which setObject passes to
                // Util.StringUtil.ConvertToDateTime.
                tempString = tempString + dto.stringEncryption(CdEffDt == DateTime.MinValue ? "" : CdEffDt.ToString()) + "##";
                tempString = tempString + dto.stringEncryption(CdExpDt == DateTime.MinValue ? "" : CdExpDt.ToString()) + "##";
                tempString = tempString + dto.stringEncryption(City == null ? "" : City.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString = tempString + dto.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(DenLog == null ? "" : DenLog.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(Email == null ? "" : Email.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(InvtMgtInd == null ? "" : InvtMgtInd.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(Jur == null ? "" : Jur.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + dto.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                // LocId goes through Convert.ToString without a Trim, unlike the other strings, so
                // any surrounding spaces stay in the text; LocIdText gives the trimmed form.
                tempString = tempString + dto.stringEncryption(Convert.ToString(LocId)) + "##";
                tempString = tempString + dto.stringEncryption(LocName == null ? "" : LocName.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(Region == null ? "" : Region.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(ObsF == null ? "" : ObsF.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(OffType == null ? "" : OffType.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(PostCd == null ? "" : PostCd.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(WeekDay == null ? "" : WeekDay.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                tempString = tempString + dto.stringEncryption(PhoneNo == null ? "" : PhoneNo.Trim()) + "##";
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

            return tempString;
        }

        /// <summary>
        /// Reads the pieces back strictly by position with a running index, so the n-th piece lands
        /// on the n-th field written by getString. Properties are set one at a time: if a
        /// conversion throws, the fields before it already hold new values, the later ones keep
        /// their old values, and the exception is rethrown.
        /// </summary>
        public void setObject(string tempString)
        {
            int splitCount = 25;
            String[] splitArray = new String[splitCount];

            Util.DtoEncryptDecrypt dto = new Util.DtoEncryptDecrypt();

            try
            {
                int i = 0;
                // The count of 25 must equal the number of pieces getString writes; the returned
                // array replaces the one allocated above.
                splitArray = dto.stringDecryption(tempString, splitCount);

                // String pieces are assigned as returned, with no empty-to-null mapping, unlike
                // EntClientAddressDto.setObject.
                Address = splitArray[i++];                
                TimeSpan closeTime;
                // TryParse avoids an exception: an empty or unparsable piece, such as the empty
                // text written for MinValue, becomes TimeSpan.MinValue, while "17:30:00" gives
                // 17:30.
                BusCloseTime = TimeSpan.TryParse(splitArray[i++], out closeTime) ? closeTime : TimeSpan.MinValue;
                BusDayF = splitArray[i++];
                // Convert.ToDecimal throws FormatException on empty or non-numeric text, and the
                // catch rethrows it, leaving the object partly set.
                CashDrwrInitAmtCad = Convert.ToDecimal(splitArray[i++]);
                CashDrwrInitAmtUsd = Convert.ToDecimal(splitArray[i++]);
                CdEffDt = Util.StringUtil.ConvertToDateTime(splitArray[i++]);
                CdExpDt = Util.StringUtil.ConvertToDateTime(splitArray[i++]);
                City = splitArray[i++];
                CreateTs = Util.StringUtil.ConvertToDateTime(splitArray[i++]);
                CreateUserid = splitArray[i++];
                DenLog = splitArray[i++];
                Email = splitArray[i++];
                InvtMgtInd = splitArray[i++];
                Jur = splitArray[i++];                
                LastUpdTs = Util.StringUtil.ConvertToDateTime(splitArray[i++]);
                LastUpdUserid = splitArray[i++];
                LocId = splitArray[i++];
                LocName = splitArray[i++];
                Region = splitArray[i++];
                ObsF = splitArray[i++];
                OffType = splitArray[i++];
                PostCd = splitArray[i++];
                WeekDay = splitArray[i++];
                WorkstationId = splitArray[i++];
                PhoneNo = splitArray[i++];
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion Methods

        /// <summary>Y when the location is left out of read-only lists.</summary>
        public string excludereadonly { get; set; } = string.Empty;

        /// <summary>LocId as text, for matching against lists of location ids.</summary>
        public string LocIdText
        {
            // A null LocId stays null rather than becoming empty; " 0123 " gives "0123".
            get { return LocId == null ? null : LocId.Trim(); }
        }
}
}
