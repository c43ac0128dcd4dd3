/*
 * Holds one location record as a flat set of properties and converts it to and from a delimited,
 * encrypted string. getString encrypts 27 property values in a fixed order and appends "##" after
 * each. setObject asks DtoEncryptDecrypt to decrypt a string into 27 values and assigns them by
 * position. The two methods share no state beyond the properties themselves, so the write order in
 * getString and the indexes in setObject must stay in step. Both methods are virtual, so a
 * subclass can replace the layout as a whole.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    public class FtLocationDto
    {
        /// <summary>
        /// The backing fields carry no validation; value-type fields start at 0 or
        /// DateTime.MinValue, and getString treats DateTime.MinValue as the empty value for the
        /// four date-only fields.
        /// </summary>
        int can;
        int locNbr;
        string fuelType;
        DateTime locEffDt;
        DateTime locExpDt;
        string locStatusInd;
        DateTime locStatusEffDt;
        string locContactName;
        string locPhone;
        string locCell;
        string locPhoneExt;
        string locFax;
        string internetAddr;
        string eFilerF;
        string locDbaName;
        string locDbashortName;
        string registrantName;
        string regShortName;
        /// <summary>
        /// Tin and usdotno are stored as int, so they cannot keep leading zeros and are written by
        /// getString as plain decimal digits.
        /// </summary>
        int tin;
        int usdotno;
        DateTime liabilityDate;
        /// <summary>
        /// lastupdTs and creatTs are serialized with ToBinary rather than a date format, so unlike
        /// the date-only fields they keep time of day and DateTimeKind across a round trip.
        /// </summary>
        DateTime lastupdTs;
        String lastupdUserId;
        DateTime creatTs;
        string creatUserId;
        string workStationId;
        string officeId;

        /// <summary>
        /// Getter and setter for Can
        /// </summary>
        ///
        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_Nbr
        /// </summary>
        ///
        public int LocNbr
        {
            get { return locNbr; }
            set { this.locNbr = value; }
        }


        /// <summary>
        /// Getter and setter for Fuel_Type
        /// </summary>
        ///
        public string FuelType
        {
            get { return fuelType; }
            set { this.fuelType = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_Eff_Dt
        /// </summary>
        ///
        public DateTime LocEffDt
        {
            get { return locEffDt; }
            set { this.locEffDt = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_Exp_Dt
        /// </summary>
        ///
        public DateTime LocExpDt
        {
            get { return locExpDt; }
            set { this.locExpDt = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_Status_Ind
        /// </summary>
        ///
        public string LocStatusInd
        {
            get { return locStatusInd; }
            set { this.locStatusInd = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_Status_Eff_Dt
        /// </summary>
        ///
        public DateTime LocStatusEffDt
        {
            get { return locStatusEffDt; }
            set { this.locStatusEffDt = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_Contact_Name
        /// </summary>
        ///
        public string LocContactName
        {
            get { return locContactName; }
            set { this.locContactName = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_Phone
        /// </summary>
        ///
        public string LocPhone
        {
            get { return locPhone; }
            set { this.locPhone = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_Cell
        /// </summary>
        ///
        public string LocCell
        {
            get { return locCell; }
            set { this.locCell = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_Phone_Ext
        /// </summary>
        ///
        public string LocPhoneExt
        {
            get { return locPhoneExt; }
            set { this.locPhoneExt = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_Fax
        /// </summary>
        ///
        public string LocFax
        {
            get { return locFax; }
            set { this.locFax = value; }
        }


        /// <summary>
        /// Getter and setter for Internet_Addr
        /// </summary>
        ///
        public string InternetAddr
        {
            get { return internetAddr; }
            set { this.internetAddr = value; }
        }


        /// <summary>
        /// Getter and setter for EFilerF
        /// </summary>
        ///
        public string EFilerF
        {
            get { return eFilerF; }
            set { this.eFilerF = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_Dba_Name
        /// </summary>
        ///
        public string LocDbaName
        {
            get { return locDbaName; }
            set { this.locDbaName = value; }
        }


        /// <summary>
        /// Getter and setter for Loc_DbaShort_Name
        /// </summary>
        ///
        public string LocDbaShortName
        {
            // The backing field is spelled locDbashortName with a lower-case s; getString and
            // setObject only go through the property.
            get { return locDbashortName; }
            set { this.locDbashortName = value; }
        }


        /// <summary>
        /// Getter and setter for Registrant_Name
        /// </summary>
        ///
        public string RegistrantName
        {
            get { return registrantName; }
            set { this.registrantName = value; }
        }


        /// <summary>
        /// Getter and setter for Reg_ShortName
        /// </summary>
        ///
        public string RegShortName
        {
            get { return regShortName; }
            set { this.regShortName = value; }
        }


        /// <summary>
        /// Getter and setter for Tin
        /// </summary>
        ///
        public int Tin
        {
            get { return tin; }
            set { this.tin = value; }
        }


        /// <summary>
        /// Getter and setter for Usdotno
        /// </summary>
        ///
        public int Usdotno
        {
            get { return usdotno; }
            set { this.usdotno = value; }
        }


        /// <summary>
        /// Getter and setter for Liability_Date
        /// </summary>
        ///
        public DateTime LiabilityDate
        {
            get { return liabilityDate; }
            set { this.liabilityDate = value; }
        }


        /// <summary>
        /// Getter and setter for Lastupd_Ts
        /// </summary>
        ///
        public DateTime LastupdTs
        {
            get { return lastupdTs; }
            set { this.lastupdTs = value; }
        }


        /// <summary>
        /// Getter and setter for Lastupd_User_Id
        /// </summary>
        ///
        public string LastupdUserId
        {
            get { return lastupdUserId; }
            set { this.lastupdUserId = value; }
        }


        /// <summary>
        /// Getter and setter for Creat_Ts
        /// </summary>
        ///
        public DateTime CreatTs
        {
            get { return creatTs; }
            set { this.creatTs = value; }
        }


        /// <summary>
        /// Getter and setter for Creat_User_Id
        /// </summary>
        ///
        public string CreatUserId
        {
            get { return creatUserId; }
            set { this.creatUserId = value; }
        }


        /// <summary>
        /// Getter and setter for Work_Station_Id
        /// </summary>
        ///
        public string WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }


        /// <summary>
        /// Getter and setter for Office_Id
        /// </summary>
        ///
        public string OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }




        /**
        * retrive values for object and return as strings 
        **/
        public virtual string getString()
        {
            // Built by repeated concatenation; each segment is an encrypted value followed by
            // "##", so the result also ends with "##".
            string accountInfo = "";
            // A new DtoEncryptDecrypt is created on each call, so no encryption helper is kept on
            // the object between calls.
            DtoEncryptDecrypt de = new DtoEncryptDecrypt();

            try
            {
                // The order of these lines defines the positions setObject reads, with Can at 0,
                // LocNbr at 1 and so on up to OfficeId at 26; inserting or moving a line without
                // changing setObject shifts every later value.
                accountInfo = accountInfo + de.stringEncryption(Convert.ToString(this.Can)) + "##";
                accountInfo = accountInfo + de.stringEncryption(Convert.ToString(this.LocNbr)) + "##";
                // FuelType passes through Convert.ToString, which returns the string itself, so it
                // is neither trimmed nor replaced with an empty string when null, unlike the other
                // text fields.
                accountInfo = accountInfo + de.stringEncryption(Convert.ToString(this.FuelType)) + "##";
                // Date-only fields write DateTime.MinValue as an empty string and any other value
                // as month-day-year, dropping the time; for example 3 July 2021 14:30 becomes
                // "07-03-2021", so the 14:30 cannot be recovered by setObject.
                accountInfo = accountInfo + de.stringEncryption(this.LocEffDt == DateTime.MinValue ? "" : this.LocEffDt.ToString("MM-dd-yyyy")) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocExpDt == DateTime.MinValue ? "" : this.LocExpDt.ToString("MM-dd-yyyy")) + "##";
                // Text fields map null to an empty string and trim surrounding white space, so "
                // A " is stored as "A"; setObject therefore never sees the original null or
                // padding.
                accountInfo = accountInfo + de.stringEncryption(this.LocStatusInd == null ? "" : this.LocStatusInd.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocStatusEffDt != DateTime.MinValue ? this.LocStatusEffDt.ToString("MM-dd-yyyy") : "") + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocContactName == null ? "" : this.LocContactName.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocPhone == null ? "" : this.LocPhone.Trim()) + "##";
                // LocPhoneExt is written before LocCell, against the property order, and setObject
                // reads index 9 as LocPhoneExt and index 10 as LocCell to match.
                accountInfo = accountInfo + de.stringEncryption(this.LocPhoneExt == null ? "" : this.LocPhoneExt.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocCell == null ? "" : this.LocCell.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocFax == null ? "" : this.LocFax.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.InternetAddr == null ? "" : this.InternetAddr.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.EFilerF == null ? "" : this.EFilerF.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocDbaName == null ? "" : this.LocDbaName.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LocDbaShortName == null ? "" : this.LocDbaShortName.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.RegistrantName == null ? "" : this.RegistrantName.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.RegShortName == null ? "" : this.RegShortName.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.LiabilityDate != DateTime.MinValue ? this.LiabilityDate.ToString("MM-dd-yyyy") : "") + "##";
                // Tin and Usdotno follow LiabilityDate in the stream; a value of 0 is written as
                // "0" and read back by Int32.Parse, so these positions must never hold an empty
                // string.
                accountInfo = accountInfo + de.stringEncryption(Convert.ToString(this.Tin)) + "##";
                accountInfo = accountInfo + de.stringEncryption(Convert.ToString(this.Usdotno)) + "##";

                // WorkStationId is written before the audit timestamps and user ids, although it
                // is declared after them; setObject reads it at index 21.
                accountInfo = accountInfo + de.stringEncryption((this.WorkStationId == null) ? "" : this.WorkStationId.Trim()) + "##";
                // The timestamp is written as its 64-bit ToBinary value in decimal, never as an
                // empty string; an unset DateTime.MinValue of unspecified kind encodes as "0".
                accountInfo = accountInfo + de.stringEncryption(this.LastupdTs.ToBinary().ToString()) + "##";
                accountInfo = accountInfo + de.stringEncryption((this.LastupdUserId == null) ? "" : this.LastupdUserId.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption(this.CreatTs.ToBinary().ToString()) + "##";
                accountInfo = accountInfo + de.stringEncryption((this.CreatUserId == null) ? "" : this.CreatUserId.Trim()) + "##";
                accountInfo = accountInfo + de.stringEncryption((this.OfficeId == null) ? "" : this.OfficeId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return accountInfo;
        }


        /* Retrive strings values and assign it for object properties  */
        public virtual void setObject(string accString)
        {
            // count must equal the number of segments getString writes, which is 27. It is passed
            // to stringDecryption, and the indexes 0 to 26 below assume that many values come
            // back.
            int count = 27;
            // This array is replaced by the one stringDecryption returns, so its initial contents
            // are never read.
            string[] values = new string[count];
            DtoEncryptDecrypt de = new DtoEncryptDecrypt();
            try
            {
                values = de.stringDecryption(accString, count);
                // Int32.Parse throws on an empty or non-numeric value, and the object is left
                // partly filled: properties assigned before the failing line keep their new
                // values.
                this.Can = Int32.Parse(values[0]);
                this.LocNbr = Int32.Parse(values[1]);
                // FuelType and the other text properties take the decrypted text as it is, with no
                // trimming or null handling here.
                this.FuelType = values[2];
                // An empty segment restores DateTime.MinValue, mirroring getString; any other
                // value goes to StringUtil.ConvertToDateTime, which must accept the "MM-dd-yyyy"
                // text getString produced.
                this.LocEffDt = (values[3].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[3]);
                this.LocExpDt = (values[4].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[4]);
                this.LocStatusInd = values[5];
                this.LocStatusEffDt = (values[6].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[6]);
                this.LocContactName = values[7];
                this.LocPhone = values[8];
                this.LocPhoneExt = values[9];
                this.LocCell = values[10];
                this.LocFax = values[11];
                this.InternetAddr = values[12];
                this.EFilerF = values[13];
                this.LocDbaName = values[14];
                this.LocDbaShortName = values[15];
                this.RegistrantName = values[16];
                this.RegShortName = values[17];
                this.LiabilityDate = (values[18].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(values[18]);
                this.Tin = Int32.Parse(values[19]);
                this.Usdotno = Int32.Parse(values[20]);
                this.WorkStationId = values[21];
                // Convert.ToInt64 and DateTime.FromBinary reverse the ToBinary encoding, so these
                // two timestamps keep their ticks and kind; for example "0" gives back
                // DateTime.MinValue.
                this.LastupdTs = DateTime.FromBinary(Convert.ToInt64(values[22]));
                this.LastupdUserId = values[23];
                this.CreatTs = DateTime.FromBinary(Convert.ToInt64(values[24]));
                this.CreatUserId = values[25];
                this.OfficeId = values[26];

            }
            catch (Exception e)
            {
                throw e;
            }

        }
    }
}
