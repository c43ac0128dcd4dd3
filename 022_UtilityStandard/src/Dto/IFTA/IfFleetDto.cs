/*
 * Holds one fleet account record as plain properties and converts it to and from one text record
 * in which each value is encrypted on its own by DtoEncryptDecrypt and followed by "##". getString
 * writes a fixed sequence of values, and setObject reads them back by array position from
 * stringDecryption. The two lists must therefore stay in the same order, and the count passed to
 * stringDecryption must equal the number written: 35 for IfFleetDto and 42 for IfFleetHistoryDto.
 * The history subclass overrides both methods with its own layout, which adds a service timestamp,
 * the fuel flags and two old-number fields and drops others such as Tin and the power-of-attorney
 * dates. Properties outside a layout, such as the address, FleetNbr and IsCVIEWWarning, are never
 * touched by setObject, and two static helpers build tab-separated log text.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Utility.Standard.Util;

using Utility.Standard.Dto.IRP;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Dto object for IF_FLEET database table.
    /// </summary>	
    public class IfFleetDto : IftaBaseDto
    {
        /// <summary>
        /// First value in both string layouts and the account number printed by getLoggerString;
        /// setObject reads it with int.Parse, so it can never come back from an empty value.
        /// </summary>
        private int can;

        private int flNbr;

        private int flExpCcyy;

        private DateTime flEffDt;

        private string flStatusInd;

        private DateTime flStatusEffDt;

        private string flContactName;

        private string flPhone;

        private string flAltPhone;

        private string flPhoneExt;

        private string flFax;

        private string internetAddr;

        private string eFilerF;

        private string a55F;

        private string otherFuelI;

        private int iftaVehCount;

        private string licenseType;

        private string flDbaName;

        private string registrantName;

        private string regShortName;

        /// <summary>
        /// Starts as the empty string rather than null because both getString versions pass
        /// AuditFlag to the encryptor with no null check or trim; a null assigned later reaches
        /// stringEncryption as null.
        /// </summary>
        private string auditFlag = "";

        private DateTime lastAuditDate;

        private int tin;

        private int usdotno;

        private DateTime liabilityDate;

        private string biodieselF;

        private string cngF;

        private string comment;

        private string dieselF;

        private string e85F;

        private string ethanolF;

        private string flDbaShortName;

        private string gasaholF;

        private string gasolineF;

        private int srvcProviderId;

        private string powerOfAttrney;

        private DateTime lastupdTs;

        private string lastupdUserId;

        private string workStationId;

        private string lngF;

        private string lpgF;

        private string m85F;

        private string methanolF;

        private string officeId;

        private DateTime poaEffDt;

        private DateTime poaExpDt;

        /// <summary>
        /// Not part of either string layout: getString never writes it and setObject never sets it.
        /// </summary>
        private bool isCVIEWWarning;

        /// <summary>
        /// Reached only through setAddress and getAddress, starts null, and is not carried by
        /// either string layout.
        /// </summary>
        private AddressDto _address = null;

        /// <summary>
        /// Leaves every field at its default (zero, null or DateTime.MinValue), except auditFlag,
        /// which starts empty.
        /// </summary>
        public IfFleetDto()
        {
        }
        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }
        public int FlNbr
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }
        public int FlExpCcyy
        {
            get { return flExpCcyy; }
            set { this.flExpCcyy = value; }
        }
        public DateTime FlEffDt
        {
            get { return flEffDt; }
            set { this.flEffDt = value; }
        }
        public string FlStatusInd
        {
            get { return flStatusInd; }
            set { this.flStatusInd = value; }
        }
        public DateTime FlStatusEffDt
        {
            get { return flStatusEffDt; }
            set { this.flStatusEffDt = value; }
        }
        public string FlContactName
        {
            get { return flContactName; }
            set { this.flContactName = value; }
        }
        public string FlPhone
        {
            get { return flPhone; }
            set { this.flPhone = value; }
        }

        public string FlAltPhone
        {
            get { return flAltPhone; }
            set { this.flAltPhone = value; }
        }

        public string FlPhoneExt
        {
            get { return flPhoneExt; }
            set { this.flPhoneExt = value; }
        }
        public string FlFax
        {
            get { return flFax; }
            set { this.flFax = value; }
        }
        public string InternetAddr
        {
            get { return internetAddr; }
            set { this.internetAddr = value; }
        }
        public string EFilerF
        {
            get { return eFilerF; }
            set { this.eFilerF = value; }
        }

        /// <summary>
        /// Written in both layouts, right after EFilerF in the base layout and after the fuel flags
        /// in the history layout.
        /// </summary>
        public string OtherFuelI
        {
            get { return otherFuelI; }
            set { this.otherFuelI = value; }
        }
        public int IftaVehCount
        {
            get { return iftaVehCount; }
            set { this.iftaVehCount = value; }
        }
        public string LicenseType
        {
            get { return licenseType; }
            set { this.licenseType = value; }
        }
        public string FlDbaName
        {
            get { return flDbaName; }
            set { this.flDbaName = value; }
        }

        public string RegistrantName
        {
            get { return registrantName; }
            set { this.registrantName = value; }
        }
        public string RegShortName
        {
            get { return regShortName; }
            set { this.regShortName = value; }
        }
        /// <summary>
        /// Written with Convert.ToString in the current culture and empty when equal to
        /// DateTime.MinValue; setObject maps empty back to MinValue.
        /// </summary>
        public DateTime LastAuditDate
        {
            get { return lastAuditDate; }
            set { this.lastAuditDate = value; }
        }
        public string AuditFlag
        {
            get { return auditFlag; }
            set { this.auditFlag = value; }
        }
        /// <summary>
        /// Written only in the base layout, at index 25; the history layout leaves it out, so a
        /// history setObject does not change it.
        /// </summary>
        public int Tin
        {
            get { return tin; }
            set { this.tin = value; }
        }
        /// <summary>
        /// Int32 is the same type as int, so this behaves like Tin; it is written only in the base
        /// layout, at index 26.
        /// </summary>
        public Int32 Usdotno
        {
            get { return usdotno; }
            set { this.usdotno = value; }
        }
        /// <summary>
        /// Written only in the base layout, with Convert.ToString in the current culture and with
        /// no DateTime.MinValue check.
        /// </summary>
        public DateTime LiabilityDate
        {
            get { return liabilityDate; }
            set { this.liabilityDate = value; }
        }
        /// <summary>
        /// The property and the getA55F and setA55F pair read and write the same a55F field; only
        /// the history layout writes it.
        /// </summary>
        public String A55F
        {
            get { return a55F; }
            set { this.a55F = value; }
        }

        public string getA55F()
        {
            return a55F;
        }
        public void setA55F(string a55f)
        {
            a55F = a55f;
        }
        /// <summary>
        /// This and the other fuel flags from CngF to MethanolF are written only by the history
        /// layout; the base getString leaves them out.
        /// </summary>
        public string BiodieselF
        {
            get { return biodieselF; }
            set { this.biodieselF = value; }
        }
        public string CngF
        {
            get { return cngF; }
            set { this.cngF = value; }
        }
        public string Comment
        {
            get { return comment; }
            set { this.comment = value; }
        }
        public string DieselF
        {
            get { return dieselF; }
            set { this.dieselF = value; }
        }
        public string E85F
        {
            get { return e85F; }
            set { this.e85F = value; }
        }
        public string EthanolF
        {
            get { return ethanolF; }
            set { this.ethanolF = value; }
        }
        public string FlDbaShortName
        {
            get { return flDbaShortName; }
            set { this.flDbaShortName = value; }
        }
        public string GasaholF
        {
            get { return gasaholF; }
            set { this.gasaholF = value; }
        }
        public string GasolineF
        {
            get { return gasolineF; }
            set { this.gasolineF = value; }
        }
        /// <summary>
        /// Written only in the base layout, at index 20, as a plain integer that setObject reads
        /// with int.Parse.
        /// </summary>
        public int SrvcProviderId
        {
            get { return srvcProviderId; }
            set { this.srvcProviderId = value; }
        }
        public string PowerOfAttrney
        {
            get { return powerOfAttrney; }
            set { this.powerOfAttrney = value; }
        }
        /// <summary>
        /// The two layouts encode this differently: the base writes the Int64 from ToBinary, and
        /// the history layout writes culture-formatted text.
        /// </summary>
        public DateTime LastupdTs
        {
            get { return lastupdTs; }
            set { this.lastupdTs = value; }
        }
        public string LastupdUserId
        {
            get { return lastupdUserId; }
            set { this.lastupdUserId = value; }
        }
        public string WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }
        public string LngF
        {
            get { return lngF; }
            set { this.lngF = value; }
        }
        public string LpgF
        {
            get { return lpgF; }
            set { this.lpgF = value; }
        }
        public string M85F
        {
            get { return m85F; }
            set { this.m85F = value; }
        }
        public string MethanolF
        {
            get { return methanolF; }
            set { this.methanolF = value; }
        }
        public string OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }
        /// <summary>
        /// PoaEffDt and PoaExpDt are written only in the base layout, through
        /// StringUtil.DateTimeToString.
        /// </summary>
        public DateTime PoaEffDt
        {
            get { return poaEffDt; }
            set { this.poaEffDt = value; }
        }
        public DateTime PoaExpDt
        {
            get { return poaExpDt; }
            set { this.poaExpDt = value; }
        }
        public bool IsCVIEWWarning
        {
            get { return isCVIEWWarning; }
            set { this.isCVIEWWarning = value; }
        }

        /// <summary>
        /// Stores the reference as given; null is accepted, and getAddress then returns null.
        /// </summary>
        public void setAddress(AddressDto address)
        {
            _address = address;
        }

        public AddressDto getAddress()
        {
            return _address;
        }
        /// <summary>
        /// A short, separate from the int flNbr; FleetNbr and setFleetNbr/getFleetNbr share it, and
        /// neither string layout includes it.
        /// </summary>
        private short fleetNbr;

        public Int16 FleetNbr
        {
            get { return fleetNbr; }
            set { this.fleetNbr = value; }
        }

        public void setFleetNbr(short s)
        {
            fleetNbr = s;
        }

        public short getFleetNbr()
        {
            return fleetNbr;
        }
        /// <summary>
        /// The last value of the base layout, at index 34; the history layout leaves it out.
        /// </summary>
        private String plateType;
        public String PlateType
        {
            get { return plateType; }
            set { this.plateType = value; }
        }

        /// <summary>
        /// Builds the record by appending, for each property in a fixed order, the encrypted text
        /// of its value. Strings are trimmed and null becomes an empty value, numbers go through
        /// Convert.ToString, and dates equal to DateTime.MinValue are written as empty where a
        /// check exists. For Can = 12 and FlNbr = 3, the text begins with the encryption of "12",
        /// then "##", then the encryption of "3", then "##". The history subclass replaces this
        /// method, so a call through an IfFleetDto reference to a history object produces the
        /// 42-value layout instead.
        /// </summary>
        public virtual string getString()
        {
            //
            //Construct similar to C++ code & CopyMem on the other end
            //
            string ifFleetString = "";
            // One encryptor instance serves every value written in this call.
            Utility.Standard.Util.DtoEncryptDecrypt textEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            // Dates use several encodings that setObject must mirror. FlEffDt and FlStatusEffDt
            // use the base format sdf. LastupdTs is the Int64 from ToBinary, so FromBinary
            // restores its ticks and Kind exactly. LiabilityDate and LastAuditDate use
            // Convert.ToString in the current culture, and LiabilityDate is written even when it
            // equals DateTime.MinValue. SrvcProviderId, Tin and Usdotno are plain integers, and
            // AuditFlag is passed untrimmed.
            try
            {
                //
                //Append can
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.Can)) + "##";
                //
                //Append Account Number
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.FlNbr)) + "##";
                //
                //Append expiration year
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.FlExpCcyy)) + "##";
                //
                //Append effective date
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.FlEffDt == DateTime.MinValue ? "" : this.FlEffDt.ToString(sdf)) + "##";
                //
                //Append fL status indicator
                //

                ifFleetString += textEncryptDecrypt.stringEncryption(this.FlStatusInd == null ? "" : this.FlStatusInd.Trim()) + "##";
                //
                //Append fL status effective date
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.FlStatusEffDt != DateTime.MinValue ? this.FlStatusEffDt.ToString(sdf) : "") + "##";
                //
                //Append fL contact name
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.FlContactName == null ? "" : this.FlContactName.Trim()) + "##";
                //
                //Append fL Phone Number
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.FlPhone == null ? "" : this.FlPhone.Trim()) + "##";
                //
                //Append fL Phone Ext
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.FlPhoneExt == null ? "" : this.FlPhoneExt.Trim()) + "##";
                //
                //Append fl fax
                //

                ifFleetString += textEncryptDecrypt.stringEncryption(this.FlFax == null ? "" : this.FlFax.Trim()) + "##";
                //
                //Append internet address
                //

                ifFleetString += textEncryptDecrypt.stringEncryption(this.InternetAddr == null ? "" : this.InternetAddr.Trim()) + "##";
                //
                //Append eFilerF flag
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.EFilerF == null ? "" : this.EFilerF.Trim()) + "##";
                //
                //Append other fuel I flag
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.OtherFuelI == null ? "" : this.OtherFuelI.Trim()) + "##";
                //
                //Append ifta veh count
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.IftaVehCount)) + "##";
                //
                //Append license type
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.LicenseType == null ? "" : this.LicenseType.Trim()) + "##";
                //
                //Append fL Dba name
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.FlDbaName == null ? "" : this.FlDbaName.Trim()) + "##";
                //
                //Append fL Dba short name
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.FlDbaShortName == null ? "" : this.FlDbaShortName.Trim()) + "##";
                //
                //Append registrant name
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.RegistrantName == null ? "" : this.RegistrantName.Trim()) + "##";
                //
                //Append registrant short name
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.RegShortName == null ? "" : this.RegShortName.Trim()) + "##";
                //
                //Append register comment
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.Comment == null ? "" : this.Comment.Trim()) + "##";
                //
                //Append service provider id
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.SrvcProviderId)) + "##";
                //
                //Append power of attorney
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.PowerOfAttrney == null ? "" : this.PowerOfAttrney.Trim()) + "##";
                //
                //Append last update time stamp
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.LastupdTs.ToBinary().ToString()) + "##";
                //
                //Append last update user id
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.LastupdUserId == null ? "" : this.LastupdUserId.Trim()) + "##";
                //
                //Append liability_date
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.LiabilityDate)) + "##";
                //
                //Append tin
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.Tin)) + "##";
                //
                //Append usdotno
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.Usdotno)) + "##";
                //
                //Append Last Audit Date
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.LastAuditDate == DateTime.MinValue ? "" : System.Convert.ToString(this.LastAuditDate)) + "##";
                //
                //Append Audit Flag
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.AuditFlag) + "##";
                //
                //Append Alt Phone
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.FlAltPhone == null ? "" : this.FlAltPhone.Trim()) + "##";
                //
                //Append workstation id
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.WorkStationId == null ? "" : this.WorkStationId.Trim()) + "##";
                //
                //Append office id
                //
                ifFleetString += textEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";

                //POA Date
                ifFleetString += textEncryptDecrypt.stringEncryption(this.PoaEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.PoaEffDt)) + "##";
                // Both POA dates are empty when equal to DateTime.MinValue. PlateType follows as
                // the 35th and last value; it goes through Convert.ToString, which returns a
                // string argument unchanged, so it is neither trimmed nor replaced when null.
                ifFleetString += textEncryptDecrypt.stringEncryption(this.PoaExpDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.PoaExpDt)) + "##";

                //PlateType
                ifFleetString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.PlateType)) + "##";


            }
            catch (Exception ex)
            {
                // Any failure from the encryptor or a formatter goes to the caller, and no partial
                // record is returned.
                throw ex;
            }
            // Every value, including PlateType, is followed by its own "##", so the record always
            // ends with a separator.
            return ifFleetString;
        }


        /// <summary>
        /// Fills this object from a record written by getString. stringDecryption splits and
        /// decrypts accString, and the values are assigned by position 0 to 34 in the same order
        /// getString writes them. Properties outside that layout keep whatever they held before the
        /// call.
        /// </summary>
        public virtual void setObject(string accString)
        {
            // Must equal the number of values getString writes; index 34 is read, so
            // stringDecryption must return at least 35 entries, or an IndexOutOfRangeException
            // results.
            int len = 35; //there are 35 fields

            string[] handlerDataArray = new string[len];
            DtoEncryptDecrypt textEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // stringDecryption receives the expected count, and every index below relies on
                // its result holding the values in getString's order.
                handlerDataArray = textEncryptDecrypt.stringDecryption(accString, len);
                // Integer values use int.Parse, so an empty or non-numeric value throws
                // FormatException. Can, FlNbr, FlExpCcyy, IftaVehCount, SrvcProviderId, Tin and
                // Usdotno must always be present as digits.
                this.Can = int.Parse(handlerDataArray[0]);
                this.FlNbr = int.Parse(handlerDataArray[1]);
                this.FlExpCcyy = int.Parse(handlerDataArray[2]);
                // An empty value maps back to DateTime.MinValue, matching getString, which writes
                // MinValue as empty; otherwise the sdf-formatted text goes to
                // StringUtil.ConvertToDateTime.
                this.FlEffDt = handlerDataArray[3].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(handlerDataArray[3]);
                // String values are stored exactly as decrypted, with no trim or null mapping
                // here; getString already trimmed them on the way out.
                this.FlStatusInd = handlerDataArray[4];
                this.FlStatusEffDt = handlerDataArray[5].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(handlerDataArray[5]);
                this.FlContactName = handlerDataArray[6];
                this.FlPhone = handlerDataArray[7];
                this.FlPhoneExt = handlerDataArray[8];
                this.FlFax = handlerDataArray[9];
                this.InternetAddr = handlerDataArray[10];
                this.EFilerF = handlerDataArray[11];
                this.OtherFuelI = handlerDataArray[12];
                this.IftaVehCount = int.Parse(handlerDataArray[13]);
                this.LicenseType = handlerDataArray[14];
                this.FlDbaName = handlerDataArray[15];
                this.FlDbaShortName = handlerDataArray[16];
                this.RegistrantName = handlerDataArray[17];
                this.RegShortName = handlerDataArray[18];
                this.Comment = handlerDataArray[19];
                this.SrvcProviderId = int.Parse(handlerDataArray[20]);
                this.PowerOfAttrney = handlerDataArray[21];
                // Reverses ToBinary: Convert.ToInt64 and then FromBinary restore the ticks and
                // Kind, so LastupdTs comes back exactly as written. An empty value makes
                // Convert.ToInt64 throw FormatException.
                this.LastupdTs = DateTime.FromBinary(Convert.ToInt64(handlerDataArray[22]));
                this.LastupdUserId = handlerDataArray[23];
                // LiabilityDate was written by Convert.ToString in the current culture, so the
                // text given to StringUtil.ConvertToDateTime is in that form, not sdf.
                this.LiabilityDate = handlerDataArray[24].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(handlerDataArray[24]);
                this.Tin = int.Parse(handlerDataArray[25]);
                this.Usdotno = int.Parse(handlerDataArray[26]);
                // Uses == where the lines above use Equals; for a non-null string both compare the
                // text, but == returns false for null instead of throwing.
                this.LastAuditDate = handlerDataArray[27] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(handlerDataArray[27]);
                this.AuditFlag = handlerDataArray[28];
                this.FlAltPhone = handlerDataArray[29];
                this.WorkStationId = handlerDataArray[30];
                this.OfficeId = handlerDataArray[31];
                // The POA dates go to StringUtil.ConvertToDateTime without the empty check the
                // other dates get, so a MinValue written as empty yields whatever that method
                // returns for empty text.
                this.PoaEffDt = StringUtil.ConvertToDateTime(handlerDataArray[32]);
                this.PoaExpDt = StringUtil.ConvertToDateTime(handlerDataArray[33]);

                this.PlateType = handlerDataArray[34];


            }
            catch (Exception ex)
            {
                // A parsing failure such as FormatException goes to the caller. Properties
                // assigned before the failing index keep their new values, so the object can be
                // left partly updated.
                throw ex;
            }
        }
        /// <summary>
        /// Returns the column titles for rows from getLoggerString, in the same order as its
        /// values: "Account No." for Can, "License EXP YEAR" for FlExpCcyy, "Mail Address" for
        /// InternetAddr and "Mail Sending" for Comment.
        /// </summary>
        public static string getHeaderLoggerString()
        {
            StringBuilder returnValue = new StringBuilder();

            returnValue.Append("Account No.\t");
            returnValue.Append("License EXP YEAR");
            returnValue.Append("\t");
            returnValue.Append("Mail Address");
            returnValue.Append("\t\t");
            returnValue.Append("Mail Sending");
            returnValue.Append("\t");


            return returnValue.ToString();
        }
        /// <summary>
        /// Builds one log row from Can, FlExpCcyy, InternetAddr and Comment, separated by runs of
        /// tabs. A null argument throws NullReferenceException when Can is read.
        /// </summary>
        public static string getLoggerString(IfFleetDto ifFleetDto)
        {
            StringBuilder returnValue = new StringBuilder();

            // PadRight fills to 9 characters but never truncates: Can = 1234 becomes "1234"
            // followed by five spaces, while a 10-digit Can stays 10 characters.
            returnValue.Append(ifFleetDto.Can.ToString().PadRight(9, ' '));
            returnValue.Append("\t");
            returnValue.Append(ifFleetDto.FlExpCcyy.ToString());
            returnValue.Append("\t\t\t");
            // InternetAddr and Comment are appended as stored, untrimmed; a null value appends
            // nothing and leaves only the tabs around it.
            returnValue.Append(ifFleetDto.InternetAddr);
            returnValue.Append("\t\t");
            returnValue.Append(ifFleetDto.Comment);
            returnValue.Append("\t\t");


            return returnValue.ToString();
        }

    } //endof class IfFleetDto

    /// <summary>
    /// Extends IfFleetDto with a service timestamp and two old-number strings and replaces both
    /// serialization methods with its own 42-value layout; these overrides do not call the base
    /// versions.
    /// </summary>
    public class IfFleetHistoryDto : IfFleetDto
    {
        /// <summary>
        /// Written at index 3 as the Int64 from ToBinary; setObject rounds it to whole microseconds
        /// when reading it back.
        /// </summary>
        private DateTime flSrvcTs;

        /// <summary>
        /// Kept as text, unlike the int Can and FlNbr, so setObject applies no parse and an empty
        /// value is accepted.
        /// </summary>
        private String oldAccountNbr;

        /// <summary>
        /// Written at index 39, directly after OldAccountNbr.
        /// </summary>
        private String oldFlNbr;


        public DateTime FlSrvcTs
        {
            get { return flSrvcTs; }
            set { this.flSrvcTs = value; }
        }


        public string OldAccountNbr
        {
            get { return oldAccountNbr; }
            set { this.oldAccountNbr = value; }
        }
        public string OldFlNbr
        {
            get { return oldFlNbr; }
            set { this.oldFlNbr = value; }
        }
        /// <summary>
        /// Writes the history layout with the same encrypt-and-"##" pattern as the base. FlSrvcTs
        /// is inserted at index 3, and the twelve fuel flags from DieselF to MethanolF follow
        /// EFilerF. OldAccountNbr and OldFlNbr follow AuditFlag. FlAltPhone, SrvcProviderId,
        /// LiabilityDate, Tin, Usdotno, both POA dates and PlateType are left out.
        /// </summary>
        public override string getString()
        {
            //
            //Construct similar to C++ code & CopyMem on the other end
            //
            string ifFleetHistoryString = "";
            Utility.Standard.Util.DtoEncryptDecrypt textEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            // Unlike the base layout, LastupdTs is written here with Convert.ToString in the
            // current culture rather than ToBinary, and setObject in this class reads it with
            // StringUtil.ConvertToDateTime.
            try
            {
                //
                //Append can
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.Can)) + "##";
                //
                //Append Account Number
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.FlNbr)) + "##";
                //
                //Append expiration year
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.FlExpCcyy)) + "##";
                //
                //Append service timestamp
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.FlSrvcTs.ToBinary().ToString()) + "##";
                //
                //Append effective date
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.FlEffDt == DateTime.MinValue ? "" : this.FlEffDt.ToString(sdf)) + "##";
                //
                //Append fL status indicator
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.FlStatusInd == null ? "" : this.FlStatusInd.Trim()) + "##";
                //
                //Append fL status effective date
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.FlStatusEffDt != DateTime.MinValue ? this.FlStatusEffDt.ToString(sdf) : "") + "##";
                //
                //Append fL contact name
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.FlContactName == null ? "" : this.FlContactName.Trim()) + "##";
                //
                //Append fL Phone Number
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.FlPhone == null ? "" : this.FlPhone.Trim()) + "##";
                //
                //Append fL Phone Ext
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.FlPhoneExt == null ? "" : this.FlPhoneExt.Trim()) + "##";
                //
                //Append fl fax
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.FlFax == null ? "" : this.FlFax.Trim()) + "##";
                //
                //Append internet address
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.InternetAddr == null ? "" : this.InternetAddr.Trim()) + "##";
                //
                //Append eFilerF flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.EFilerF == null ? "" : this.EFilerF.Trim()) + "##";
                //
                //Append Diesel F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.DieselF == null ? "" : this.DieselF.Trim()) + "##";
                //
                //Append BioDiesel F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.BiodieselF == null ? "" : this.BiodieselF.Trim()) + "##";
                //
                //Append Gasoline F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.GasolineF == null ? "" : this.GasolineF.Trim()) + "##";
                //
                //Append Gasahol F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.GasaholF == null ? "" : this.GasaholF.Trim()) + "##";
                //
                //Append Lpg F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.LpgF == null ? "" : this.LpgF.Trim()) + "##";
                //
                //Append Cng F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.CngF == null ? "" : this.CngF.Trim()) + "##";
                //
                //Append M85 F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.M85F == null ? "" : this.M85F.Trim()) + "##";
                //
                //Append E85 F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.E85F == null ? "" : this.E85F.Trim()) + "##";
                //
                //Append A55 F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.A55F == null ? "" : this.A55F.Trim()) + "##";
                //
                //Append Lng F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.LngF == null ? "" : this.LngF.Trim()) + "##";
                //
                //Append Ethanol F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.EthanolF == null ? "" : this.EthanolF.Trim()) + "##";
                //
                //Append Methanol F flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.MethanolF == null ? "" : this.MethanolF.Trim()) + "##";
                //
                //Append other fuel I flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.OtherFuelI == null ? "" : this.OtherFuelI.Trim()) + "##";
                //
                //Append ifta veh count
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.IftaVehCount)) + "##";
                //
                //Append license type
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.LicenseType == null ? "" : this.LicenseType.Trim()) + "##";
                //
                //Append fL Dba name
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.FlDbaName == null ? "" : this.FlDbaName.Trim()) + "##";
                //
                //Append fL Dba short name
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.FlDbaShortName == null ? "" : this.FlDbaShortName.Trim()) + "##";
                //
                //Append registrant name
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.RegistrantName == null ? "" : this.RegistrantName.Trim()) + "##";
                //
                //Append registrant short name
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.RegShortName == null ? "" : this.RegShortName.Trim()) + "##";
                //
                //Append register comment
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.Comment == null ? "" : this.Comment.Trim()) + "##";
                //
                //Append power of attorney
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.PowerOfAttrney == null ? "" : this.PowerOfAttrney.Trim()) + "##";
                //
                //Append last update time stamp
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(System.Convert.ToString(this.LastupdTs)) + "##";
                //
                //Append last update user id
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.LastupdUserId == null ? "" : this.LastupdUserId.Trim()) + "##";
                //
                //Append Last Audit Date
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.LastAuditDate == DateTime.MinValue ? "" : System.Convert.ToString(this.LastAuditDate)) + "##";
                //
                //Append Audit Flag
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.AuditFlag) + "##";
                //
                //Append Old Account Number
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.OldAccountNbr == null ? "" : this.OldAccountNbr) + "##";
                //
                //Append Old FlNbr
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.OldFlNbr == null ? "" : this.OldFlNbr) + "##";

                //
                //Append Workstation id
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.WorkStationId == null ? "" : this.WorkStationId.Trim()) + "##";
                //
                //Append Office id
                //
                ifFleetHistoryString += textEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";


            }
            catch (Exception ex)
            {
                // Failures go to the caller, and no partial record is returned.
                throw ex;
            }
            // The record ends with "##" after OfficeId, the 42nd value.
            return ifFleetHistoryString;
        }


        /// <summary>
        /// Reads the history layout by position, 0 to 41. Properties outside this layout, including
        /// Tin, Usdotno, the POA dates and PlateType, keep their earlier values, and a parse
        /// failure leaves assignments made before it in place.
        /// </summary>
        public override void setObject(string accString)
        {
            // Must match the 42 values written by the getString override; indexes up to 41 are
            // read, so stringDecryption must return at least 42 entries.
            int len = 42;

            string[] handlerDataArray = new string[len];
            Utility.Standard.Util.DtoEncryptDecrypt textEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                handlerDataArray = textEncryptDecrypt.stringDecryption(accString, len);
                this.Can = int.Parse(handlerDataArray[0]);
                this.FlNbr = int.Parse(handlerDataArray[1]);
                this.FlExpCcyy = int.Parse(handlerDataArray[2]);
                DateTime dateTime;
                // Reverses ToBinary for FlSrvcTs; an empty value makes Convert.ToInt64 throw
                // FormatException, so this value can never be empty.
                dateTime = DateTime.FromBinary(Convert.ToInt64(handlerDataArray[3]));

                long ticks = dateTime.Ticks;
                // Rounds ticks to the nearest multiple of 10, which is one microsecond, since a
                // tick is 100 nanoseconds. Math.Round on a decimal rounds halves to even: ticks
                // ending in 17 become ...20, ending in 15 become ...20, and ending in 25 also
                // become ...20. Ticks just below DateTime.MaxValue.Ticks can round past it, and
                // the constructor then throws ArgumentOutOfRangeException.
                ticks = ((long)Math.Round((decimal)ticks / 10, 0)) * 10;
                // The Kind restored by FromBinary is passed to new DateTime, so it is kept.
                dateTime = new DateTime(ticks, dateTime.Kind);
                // The stored value can differ from the one written by up to 5 ticks, half a
                // microsecond, so an exact comparison with the original may fail.
                this.FlSrvcTs = dateTime;
                // An empty value maps back to DateTime.MinValue, matching the empty value
                // getString writes for MinValue.
                this.FlEffDt = handlerDataArray[4].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(handlerDataArray[4]);
                this.FlStatusInd = handlerDataArray[5];
                this.FlStatusEffDt = handlerDataArray[6].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(handlerDataArray[6]);
                this.FlContactName = handlerDataArray[7];
                this.FlPhone = handlerDataArray[8];
                this.FlPhoneExt = handlerDataArray[9];
                this.FlFax = handlerDataArray[10];
                this.InternetAddr = handlerDataArray[11];
                this.EFilerF = handlerDataArray[12];
                // The fuel flags occupy indexes 13 to 24, from DieselF to MethanolF, in the order
                // the override writes them.
                this.DieselF = handlerDataArray[13];
                this.BiodieselF = handlerDataArray[14];
                this.GasolineF = handlerDataArray[15];
                this.GasaholF = handlerDataArray[16];
                this.LpgF = handlerDataArray[17];
                this.CngF = handlerDataArray[18];
                this.M85F = handlerDataArray[19];
                this.E85F = handlerDataArray[20];
                this.A55F = handlerDataArray[21];
                this.LngF = handlerDataArray[22];
                this.EthanolF = handlerDataArray[23];
                this.MethanolF = handlerDataArray[24];
                this.OtherFuelI = handlerDataArray[25];
                // int.Parse makes IftaVehCount, like Can, FlNbr and FlExpCcyy, unable to come back
                // from an empty value.
                this.IftaVehCount = int.Parse(handlerDataArray[26]);
                this.LicenseType = handlerDataArray[27];
                this.FlDbaName = handlerDataArray[28];
                this.FlDbaShortName = handlerDataArray[29];
                this.RegistrantName = handlerDataArray[30];
                this.RegShortName = handlerDataArray[31];
                this.Comment = handlerDataArray[32];
                this.PowerOfAttrney = handlerDataArray[33];
                // Read from culture-formatted text rather than a ToBinary value, so sub-second
                // parts are not carried by this layout; empty maps to DateTime.MinValue.
                this.LastupdTs = handlerDataArray[34].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(handlerDataArray[34]);
                this.LastupdUserId = handlerDataArray[35];
                // Empty maps back to DateTime.MinValue, matching the MinValue check in the
                // override's getString.
                this.LastAuditDate = handlerDataArray[36] == "" ? DateTime.MinValue : StringUtil.ConvertToDateTime(handlerDataArray[36]);
                this.AuditFlag = handlerDataArray[37];
                // These two are stored exactly as decrypted; getString writes null as "" and
                // passes them to the encryptor without a trim.
                this.OldAccountNbr = handlerDataArray[38];
                this.OldFlNbr = handlerDataArray[39];

                // WorkStationId and OfficeId are the last two values, at indexes 40 and 41.
                this.WorkStationId = handlerDataArray[40];
                this.OfficeId = handlerDataArray[41];


            }
            catch (Exception ex)
            {
                // Parsing failures go to the caller, and properties assigned before the failing
                // index keep their new values.
                throw ex;
            }
        }//setObject

    } //endof class IfFleetHistoryDto
}
