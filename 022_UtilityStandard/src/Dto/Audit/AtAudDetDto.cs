/*
 * Holds one audit detail record as private fields behind get/set properties, and converts it to
 * and from a single delimited string. getString trims or formats each of the 49 fields, encrypts
 * each piece separately with DtoEncryptDecrypt, and appends "##" after each one in a fixed order.
 * setObject hands such a string to stringDecryption with a count of 49 and assigns the returned
 * tokens back in that same order. The two methods therefore form one format and must change
 * together. The copy constructor duplicates every field of another instance, so a new field must
 * be added there, in getString and in setObject.
 */
using System;
using Newtonsoft.Json;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Audit
{
    /// <summary>
    /// A mutable record with no validation: any value a caller sets is stored as is and later
    /// serialized as is.
    /// </summary>
    public class AtAudDetDto
    {
        /// <summary>
        /// Date fields stay at DateTime.MinValue until set, and getString treats that value as "no
        /// date" and writes an empty piece for it.
        /// </summary>
        private DateTime audAppointmentDt;
        private DateTime audDelvDt;
        private int audId;
        private string caseNbr;
        private string contactFax;
        private string contactName;
        private string contactPhone;
        private string dbaName;
        private string emailAddr;
        private DateTime irpIntBeginDt1;
        private DateTime irpIntBeginDt2;
        private DateTime irpIntBeginDt3;
        /// <summary>
        /// Each of the numbered groups 1 to 3 pairs a short value with a from/to date pair, and all
        /// three groups are serialized in the same value, from, to order.
        /// </summary>
        private short irpLicYr1;
        private DateTime irpLicYr1FromDt;
        private DateTime irpLicYr1ToDt;
        private short irpLicYr2;
        private DateTime irpLicYr2FromDt;
        private DateTime irpLicYr2ToDt;
        private short irpLicYr3;
        private DateTime irpLicYr3FromDt;
        private DateTime irpLicYr3ToDt;
        private short irpMlgYr1;
        private DateTime irpMlgYr1FromDt;
        private DateTime irpMlgYr1ToDt;
        private short irpMlgYr2;
        private DateTime irpMlgYr2FromDt;
        private DateTime irpMlgYr2ToDt;
        private short irpMlgYr3;
        private DateTime irpMlgYr3FromDt;
        private DateTime irpMlgYr3ToDt;
        private short jurCount;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string mailAddr;
        private string physAddr;
        private string problemArea;
        private string reqOwnerAud;
        private string reqSaleTaxAud;
        private string reqTrailAud;
        private string taxPayerName;
        private string taxPayerPhone;
        /// <summary>
        /// Numeric fields default to 0, and unlike dates and strings they have no empty form:
        /// getString always writes their digits, so 0 goes out as "0".
        /// </summary>
        private int tin;
        private int totalMlg;
        private short trailerCount;
        private short truckCount;
        private int usdot;
        /// <summary>
        /// These three string fields come last in both getString and setObject, so they sit at
        /// token positions 46 to 48.
        /// </summary>
        private string auditorName;
        private string audWorkbookName;
        private string audWorkbookPath;


        #region Constructors

        /// <summary>
        /// Leaves dates at DateTime.MinValue, strings null and numbers 0, which getString writes as
        /// empty, empty and "0" pieces respectively.
        /// </summary>
        public AtAudDetDto()
        {
        }

        /// <summary>
        /// Reads the other instance's private fields directly rather than through its properties; a
        /// null argument throws NullReferenceException on the first read. Copying string references
        /// is enough because strings are immutable, so later changes to either object do not affect
        /// the other.
        /// </summary>
        public AtAudDetDto(AtAudDetDto atAudDet)
        {
            audAppointmentDt = atAudDet.audAppointmentDt;
            audDelvDt = atAudDet.audDelvDt;
            audId = atAudDet.audId;
            caseNbr = atAudDet.caseNbr;
            contactFax = atAudDet.contactFax;
            contactName = atAudDet.contactName;
            contactPhone = atAudDet.contactPhone;
            dbaName = atAudDet.dbaName;
            emailAddr = atAudDet.emailAddr;
            irpIntBeginDt1 = atAudDet.irpIntBeginDt1;
            irpIntBeginDt2 = atAudDet.irpIntBeginDt2;
            irpIntBeginDt3 = atAudDet.irpIntBeginDt3;
            irpLicYr1 = atAudDet.irpLicYr1;
            irpLicYr1FromDt = atAudDet.irpLicYr1FromDt;
            irpLicYr1ToDt = atAudDet.irpLicYr1ToDt;
            irpLicYr2 = atAudDet.irpLicYr2;
            irpLicYr2FromDt = atAudDet.irpLicYr2FromDt;
            irpLicYr2ToDt = atAudDet.irpLicYr2ToDt;
            irpLicYr3 = atAudDet.irpLicYr3;
            irpLicYr3FromDt = atAudDet.irpLicYr3FromDt;
            irpLicYr3ToDt = atAudDet.irpLicYr3ToDt;
            irpMlgYr1 = atAudDet.irpMlgYr1;
            irpMlgYr1FromDt = atAudDet.irpMlgYr1FromDt;
            irpMlgYr1ToDt = atAudDet.irpMlgYr1ToDt;
            irpMlgYr2 = atAudDet.irpMlgYr2;
            irpMlgYr2FromDt = atAudDet.irpMlgYr2FromDt;
            irpMlgYr2ToDt = atAudDet.irpMlgYr2ToDt;
            irpMlgYr3 = atAudDet.irpMlgYr3;
            irpMlgYr3FromDt = atAudDet.irpMlgYr3FromDt;
            irpMlgYr3ToDt = atAudDet.irpMlgYr3ToDt;
            jurCount = atAudDet.jurCount;
            lastUpdTs = atAudDet.lastUpdTs;
            lastUpdUserid = atAudDet.lastUpdUserid;
            mailAddr = atAudDet.mailAddr;
            physAddr = atAudDet.physAddr;
            problemArea = atAudDet.problemArea;
            reqOwnerAud = atAudDet.reqOwnerAud;
            reqSaleTaxAud = atAudDet.reqSaleTaxAud;
            reqTrailAud = atAudDet.reqTrailAud;
            taxPayerName = atAudDet.taxPayerName;
            taxPayerPhone = atAudDet.taxPayerPhone;
            tin = atAudDet.tin;
            totalMlg = atAudDet.totalMlg;
            trailerCount = atAudDet.trailerCount;
            truckCount = atAudDet.truckCount;
            usdot = atAudDet.usdot;
            auditorName = atAudDet.auditorName;
            audWorkbookName = atAudDet.audWorkbookName;
            // The final three fields are copied too; any field left out here would keep its
            // default in the copy while the original still serializes its value.
            audWorkbookPath = atAudDet.audWorkbookPath;
        }


        #endregion

        #region Accessor Functions

        /// <summary>
        /// Each property below only reads or writes its backing field, so setting a value through a
        /// property and setting it in setObject have the same effect.
        /// </summary>
        public DateTime AudAppointmentDt
        {
            get { return audAppointmentDt; }
            set { audAppointmentDt = value; }
        }

        public DateTime AudDelvDt
        {
            get { return audDelvDt; }
            set { audDelvDt = value; }
        }

        public int AudId
        {
            get { 
                return audId; 
            }
            set {
                audId = value;
            }
        }

        public string CaseNbr
        {
            get { 
                return caseNbr; 
            }
            set {
                caseNbr = value;
            }
        }

        public string ContactFax
        {
            get {
                return contactFax; 
            }
            set {
                contactFax = value;
            }
        }

        public string ContactName
        {
            get { 
                return contactName; 
            }
            set {
                contactName = value;
            }
        }

        public string ContactPhone
        {
            get {
                return contactPhone; 
            }
            set {
                contactPhone = value;
            }
        }

        public string DbaName
        {
            get {
                return dbaName; 
            }
            set {
                dbaName = value;
            }
        }

        public string EmailAddr
        {
            get { 
                return emailAddr; 
            }
            set {
                emailAddr = value;
            }
        }

        public DateTime IrpIntBeginDt1
        {
            get { return irpIntBeginDt1; }
            set { irpIntBeginDt1 = value; }
        }

        public DateTime IrpIntBeginDt2
        {
            get { return irpIntBeginDt2; }
            set { irpIntBeginDt2 = value; }
        }

        public DateTime IrpIntBeginDt3
        {
            get { return irpIntBeginDt3; }
            set { irpIntBeginDt3 = value; }
        }

        public short IrpLicYr1
        {
            get {
                return irpLicYr1; 
            }
            set {
                irpLicYr1 = value;
            }
        }

        public DateTime IrpLicYr1FromDt
        {
            get { return irpLicYr1FromDt; }
            set { irpLicYr1FromDt = value; }
        }

        public DateTime IrpLicYr1ToDt
        {
            get { return irpLicYr1ToDt; }
            set { irpLicYr1ToDt = value; }
        }

        public short IrpLicYr2
        {
            get {
                return irpLicYr2; 
            }
            set {
                irpLicYr2 = value;
            }
        }

        public DateTime IrpLicYr2FromDt
        {
            get { return irpLicYr2FromDt; }
            set { irpLicYr2FromDt = value; }
        }

        public DateTime IrpLicYr2ToDt
        {
            get { return irpLicYr2ToDt; }
            set { irpLicYr2ToDt = value; }
        }

        public short IrpLicYr3
        {
            get {
                return irpLicYr3; 
            }
            set {
                irpLicYr3 = value;
            }
        }

        public DateTime IrpLicYr3FromDt
        {
            get { return irpLicYr3FromDt; }
            set { irpLicYr3FromDt = value; }
        }

        public DateTime IrpLicYr3ToDt
        {
            get { return irpLicYr3ToDt; }
            set { irpLicYr3ToDt = value; }
        }

        public short IrpMlgYr1
        {
            get {
                return irpMlgYr1; 
            }
            set {
                irpMlgYr1 = value;
            }
        }

        public DateTime IrpMlgYr1FromDt
        {
            get { return irpMlgYr1FromDt; }
            set { irpMlgYr1FromDt = value; }
        }

        public DateTime IrpMlgYr1ToDt
        {
            get { return irpMlgYr1ToDt; }
            set { irpMlgYr1ToDt = value; }
        }

        public short IrpMlgYr2
        {
            get {
                return irpMlgYr2; 
            }
            set {
                irpMlgYr2 = value;
            }
        }

        public DateTime IrpMlgYr2FromDt
        {
            get { return irpMlgYr2FromDt; }
            set { irpMlgYr2FromDt = value; }
        }

        public DateTime IrpMlgYr2ToDt
        {
            get { return irpMlgYr2ToDt; }
            set { irpMlgYr2ToDt = value; }
        }

        public short IrpMlgYr3
        {
            get {
                return irpMlgYr3; 
            }
            set {
                irpMlgYr3 = value;
            }
        }

        public DateTime IrpMlgYr3FromDt
        {
            get { return irpMlgYr3FromDt; }
            set { irpMlgYr3FromDt = value; }
        }

        public DateTime IrpMlgYr3ToDt
        {
            get { return irpMlgYr3ToDt; }
            set { irpMlgYr3ToDt = value; }
        }

        public short JurCount
        {
            get {
                return jurCount; 
            }
            set {
                jurCount = value;
            }
        }

        public DateTime LastUpdTs
        {
            get { 
                return lastUpdTs; 
            }
            set {
                lastUpdTs = value;
            }
        }

        public string LastUpdUserid
        {
            get { 
                return lastUpdUserid; 
            }
            set {
                lastUpdUserid = value;
            }
        }

        public string MailAddr
        {
            get { 
                return mailAddr; 
            }
            set {
                mailAddr = value;
            }
        }

        public string PhysAddr
        {
            get { 
                return physAddr; 
            }
            set {
                physAddr = value;
            }
        }

        public string ProblemArea
        {
            get { 
                return problemArea; 
            }
            set {
                problemArea = value;
            }
        }

        public string ReqOwnerAud
        {
            get { 
                return reqOwnerAud; 
            }
            set {
                reqOwnerAud = value;
            }
        }

        public string ReqSaleTaxAud
        {
            get { 
                return reqSaleTaxAud; 
            }
            set {
                reqSaleTaxAud = value;
            }
        }

        public string ReqTrailAud
        {
            get { 
                return reqTrailAud; 
            }
            set {
                reqTrailAud = value;
            }
        }

        public string TaxPayerName
        {
            get {
                return taxPayerName; 
            }
            set {
                taxPayerName = value;
            }
        }

        public string TaxPayerPhone
        {
            get {
                return taxPayerPhone; 
            }
            set {
                taxPayerPhone = value;
            }
        }

        public int Tin
        {
            get { return tin; }
            set { tin = value; }
        }

        public int TotalMlg
        {
            get { return totalMlg; }
            set { totalMlg = value; }
        }

        public short TrailerCount
        {
            get {
                return trailerCount; 
            }
            set {
                trailerCount = value;
            }
        }

        public short TruckCount
        {
            get { return truckCount; }
            set { truckCount = value; }
        }

        public int Usdot
        {
            get { return usdot; }
            set { usdot = value; }
        }

        public string AuditorName
        {
            get { 
                return auditorName; 
            }
            set {
                auditorName = value;
            }
        }

        public string AudWorkbookName
        {
            get { return audWorkbookName; }
            set { audWorkbookName = value; }
        }

        public string AudWorkbookPath
        {
            get { return audWorkbookPath; }
            set { audWorkbookPath = value; }
        }

        #endregion

        #region Object functions

        /// <summary>
        /// Builds the string piece by piece: each field is turned into text, that text is encrypted
        /// on its own, and "##" is appended, so the result always ends with a trailing separator.
        /// For example, with only AudId = 7 set, the first two pieces are encrypted empty strings
        /// for the two unset dates, and the third is the encryption of "7". The line order below
        /// fixes the token positions that setObject reads, starting at index 0.
        /// </summary>
        public string getString()
        {
            // Starts empty and grows by one encrypted piece plus "##" per field, 49 appends in
            // all.
            string tempString = "";

            // A single encryptor instance is reused for every field of this call.
            DtoEncryptDecrypt t = new DtoEncryptDecrypt();

            try
            {
                // A date equal to DateTime.MinValue is written as an empty string instead of being
                // passed to StringUtil.DateTimeToString, so an unset date and a real date produce
                // different kinds of piece.
                tempString += t.stringEncryption(AudAppointmentDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(AudAppointmentDt)) + "##";
                tempString += t.stringEncryption(AudDelvDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(AudDelvDt)) + "##";
                // Numbers are always converted to digits, so a value of 0 produces "0" rather than
                // an empty piece.
                tempString += t.stringEncryption(Convert.ToString(AudId)) + "##";
                // Null strings become empty and others are trimmed, so a null, an empty and an
                // all-space value all yield the same piece, and leading or trailing spaces are
                // lost.
                tempString += t.stringEncryption(CaseNbr == null ? "" : CaseNbr.Trim()) + "##";
                tempString += t.stringEncryption(ContactFax == null ? "" : ContactFax.Trim()) + "##";
                tempString += t.stringEncryption(ContactName == null ? "" : ContactName.Trim()) + "##";
                tempString += t.stringEncryption(ContactPhone == null ? "" : ContactPhone.Trim()) + "##";
                tempString += t.stringEncryption(DbaName == null ? "" : DbaName.Trim()) + "##";
                tempString += t.stringEncryption(EmailAddr == null ? "" : EmailAddr.Trim()) + "##";
                tempString += t.stringEncryption(IrpIntBeginDt1 == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpIntBeginDt1)) + "##";
                tempString += t.stringEncryption(IrpIntBeginDt2 == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpIntBeginDt2)) + "##";
                tempString += t.stringEncryption(IrpIntBeginDt3 == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpIntBeginDt3)) + "##";
                // Short values go through Convert.ToString the same way as ints; negative values
                // keep their minus sign.
                tempString += t.stringEncryption(Convert.ToString(IrpLicYr1)) + "##";
                tempString += t.stringEncryption(IrpLicYr1FromDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpLicYr1FromDt)) + "##";
                tempString += t.stringEncryption(IrpLicYr1ToDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpLicYr1ToDt)) + "##";
                tempString += t.stringEncryption(Convert.ToString(IrpLicYr2)) + "##";
                tempString += t.stringEncryption(IrpLicYr2FromDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpLicYr2FromDt)) + "##";
                tempString += t.stringEncryption(IrpLicYr2ToDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpLicYr2ToDt)) + "##";
                tempString += t.stringEncryption(Convert.ToString(IrpLicYr3)) + "##";
                tempString += t.stringEncryption(IrpLicYr3FromDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpLicYr3FromDt)) + "##";
                tempString += t.stringEncryption(IrpLicYr3ToDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpLicYr3ToDt)) + "##";
                tempString += t.stringEncryption(Convert.ToString(IrpMlgYr1)) + "##";
                tempString += t.stringEncryption(IrpMlgYr1FromDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpMlgYr1FromDt)) + "##";
                tempString += t.stringEncryption(IrpMlgYr1ToDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpMlgYr1ToDt)) + "##";
                tempString += t.stringEncryption(Convert.ToString(IrpMlgYr2)) + "##";
                tempString += t.stringEncryption(IrpMlgYr2FromDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpMlgYr2FromDt)) + "##";
                tempString += t.stringEncryption(IrpMlgYr2ToDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpMlgYr2ToDt)) + "##";
                tempString += t.stringEncryption(Convert.ToString(IrpMlgYr3)) + "##";
                tempString += t.stringEncryption(IrpMlgYr3FromDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpMlgYr3FromDt)) + "##";
                tempString += t.stringEncryption(IrpMlgYr3ToDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(IrpMlgYr3ToDt)) + "##";
                tempString += t.stringEncryption(Convert.ToString(JurCount)) + "##";
                // The last-update timestamp uses the same MinValue-to-empty rule as the other
                // dates.
                tempString += t.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                tempString += t.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString += t.stringEncryption(MailAddr == null ? "" : MailAddr.Trim()) + "##";
                tempString += t.stringEncryption(PhysAddr == null ? "" : PhysAddr.Trim()) + "##";
                tempString += t.stringEncryption(ProblemArea == null ? "" : ProblemArea.Trim()) + "##";
                tempString += t.stringEncryption(ReqOwnerAud == null ? "" : ReqOwnerAud.Trim()) + "##";
                tempString += t.stringEncryption(ReqSaleTaxAud == null ? "" : ReqSaleTaxAud.Trim()) + "##";
                tempString += t.stringEncryption(ReqTrailAud == null ? "" : ReqTrailAud.Trim()) + "##";
                tempString += t.stringEncryption(TaxPayerName == null ? "" : TaxPayerName.Trim()) + "##";
                tempString += t.stringEncryption(TaxPayerPhone == null ? "" : TaxPayerPhone.Trim()) + "##";
                // Tin, TotalMlg, TrailerCount, TruckCount and Usdot are written back to back here
                // and must be read back in this order, at positions 41 to 45.
                tempString += t.stringEncryption(Convert.ToString(Tin)) + "##";
                tempString += t.stringEncryption(Convert.ToString(TotalMlg)) + "##";
                tempString += t.stringEncryption(Convert.ToString(TrailerCount)) + "##";
                tempString += t.stringEncryption(Convert.ToString(TruckCount)) + "##";
                tempString += t.stringEncryption(Convert.ToString(Usdot)) + "##";
                tempString += t.stringEncryption(AuditorName == null ? "" : AuditorName.Trim()) + "##";
                tempString += t.stringEncryption(AudWorkbookName == null ? "" : AudWorkbookName.Trim()) + "##";
                // Last of the 49 pieces; setObject reads this one at index 48.
                tempString += t.stringEncryption(AudWorkbookPath == null ? "" : AudWorkbookPath.Trim()) + "##";
            }
            catch (Exception x)
            {
                throw x;
            }

            // The returned string is only the joined encrypted pieces; nothing records how many
            // fields it holds, so the reader depends on position alone.
            return (tempString);
        }


        /// <summary>
        /// Reverses getString: decrypts the string into tokens and assigns them to properties by
        /// position. Fields are set one after another, so if a conversion throws partway, the
        /// fields before it already hold new values and those after it keep their old ones.
        /// </summary>
        public void setObject(string tempString)
        {
            DtoEncryptDecrypt t = new DtoEncryptDecrypt();
            // Must equal the number of pieces getString writes, 49; indexing below reads positions
            // 0 to 48.
            int maxToken = 49;
            string[] listStr = new string[maxToken];

            try
            {
                // i moves forward by one on each assignment, so the k-th line below takes token k;
                // inserting or removing a line shifts every later field.
                int i = 0;
                listStr = t.stringDecryption(tempString, maxToken);
                // Dates are parsed by StringUtil.ConvertToDateTime, the counterpart of the
                // DateTimeToString call used when writing.
                AudAppointmentDt = StringUtil.ConvertToDateTime(listStr[i++]);
                AudDelvDt = StringUtil.ConvertToDateTime(listStr[i++]);
                // Convert.ToInt32 returns 0 for a null token but throws FormatException for an
                // empty or non-numeric one. getString always writes digits for this field, so the
                // strings it produces parse.
                AudId = Convert.ToInt32(listStr[i++]);
                // String tokens are stored as decrypted, with no trimming, since getString already
                // trimmed them on the way out.
                CaseNbr = listStr[i++];
                ContactFax = listStr[i++];
                ContactName = listStr[i++];
                ContactPhone = listStr[i++];
                DbaName = listStr[i++];
                EmailAddr = listStr[i++];
                IrpIntBeginDt1 = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpIntBeginDt2 = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpIntBeginDt3 = StringUtil.ConvertToDateTime(listStr[i++]);
                // Convert.ToInt16 throws OverflowException outside -32768 to 32767, for example on
                // a token of "40000"; this applies to every short field below.
                IrpLicYr1 = Convert.ToInt16(listStr[i++]);
                IrpLicYr1FromDt = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpLicYr1ToDt = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpLicYr2 = Convert.ToInt16(listStr[i++]);
                IrpLicYr2FromDt = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpLicYr2ToDt = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpLicYr3 = Convert.ToInt16(listStr[i++]);
                IrpLicYr3FromDt = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpLicYr3ToDt = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpMlgYr1 = Convert.ToInt16(listStr[i++]);
                IrpMlgYr1FromDt = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpMlgYr1ToDt = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpMlgYr2 = Convert.ToInt16(listStr[i++]);
                IrpMlgYr2FromDt = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpMlgYr2ToDt = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpMlgYr3 = Convert.ToInt16(listStr[i++]);
                IrpMlgYr3FromDt = StringUtil.ConvertToDateTime(listStr[i++]);
                IrpMlgYr3ToDt = StringUtil.ConvertToDateTime(listStr[i++]);
                // JurCount is the first token after the three mileage-year groups, at position 30.
                JurCount = Convert.ToInt16(listStr[i++]);
                // The last-update timestamp sits between the short fields and the run of string
                // fields, at position 31.
                LastUpdTs = StringUtil.ConvertToDateTime(listStr[i++]);
                LastUpdUserid = listStr[i++];
                MailAddr = listStr[i++];
                PhysAddr = listStr[i++];
                ProblemArea = listStr[i++];
                ReqOwnerAud = listStr[i++];
                ReqSaleTaxAud = listStr[i++];
                ReqTrailAud = listStr[i++];
                TaxPayerName = listStr[i++];
                TaxPayerPhone = listStr[i++];
                // Tin is read as Int32 at position 41; its neighbours follow the same order
                // getString used.
                Tin = Convert.ToInt32(listStr[i++]);
                TotalMlg = Convert.ToInt32(listStr[i++]);
                // TrailerCount and TruckCount are shorts, so the same range limit applies here as
                // to the year fields.
                TrailerCount = Convert.ToInt16(listStr[i++]);
                TruckCount = Convert.ToInt16(listStr[i++]);
                Usdot = Convert.ToInt32(listStr[i++]);
                AuditorName = listStr[i++];
                AudWorkbookName = listStr[i++];
                // Last assignment, index 48, matching the final piece written by getString.
                AudWorkbookPath = listStr[i++];
            }
            catch (Exception x)
            {
                throw x;
            }
        }
        #endregion
    }
}
