/*
 * Holds one audit-tracking sample record as 18 private fields. Each field has a C# property, and
 * every field except the workstation id also has a Java-style get/set method pair that reads and
 * writes the same field. getString turns the record into text: it converts each field to a string,
 * passes it through DtoEncryptDecrypt.stringEncryption and appends "##", always in one fixed
 * order. setObject reverses this. It hands the whole text to stringDecryption and assigns the
 * returned array entries to the fields by position, in that same order. The copy constructor
 * duplicates every field from another instance.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise {
    /// <summary>
    /// Each property and its get/set method pair share one backing field, so a value set through
    /// either is seen by both, and by getString.
    /// </summary>
    public class McsAuditTrackingSampleDto {
        /// <summary>
        /// The fields are declared in the same order that getString writes them and setObject reads
        /// them back, which makes a mismatch between the layout and the declarations easy to spot.
        /// </summary>
        private int accountNbr;
        private int analysisId;
        private string application;
        private int detailsId;
        private int flExpCcyy;
        private int flExpMm;
        private int flNbr;
        /// <summary>
        /// Stays at DateTime.MinValue until it is set. getString treats that value as having no
        /// date and writes empty text for it.
        /// </summary>
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int mileage;
        private int qtr1;
        private int qtr2;
        private int qtr3;
        private int qtr4;
        private int sampleId;
        private string sizeF;
        private decimal weight;
        private string workStationId;

        /// <summary>
        /// Leaves every field at its default: 0 for the ints, 0 for weight, null for the strings
        /// and DateTime.MinValue for lastUpdTs.
        /// </summary>
        public McsAuditTrackingSampleDto () {
        }

        /// <summary>
        /// Copies every field from the source instance. All fields are ints, a decimal, a DateTime
        /// or strings, so the new instance holds no mutable object shared with the source. A null
        /// argument fails on the first getter call with a NullReferenceException.
        /// </summary>
        public McsAuditTrackingSampleDto (McsAuditTrackingSampleDto mcsAuditTrackingSample) {
            this.accountNbr = mcsAuditTrackingSample.getAccountNbr ();
            this.analysisId = mcsAuditTrackingSample.getAnalysisId ();
            this.application = mcsAuditTrackingSample.getApplication ();
            this.detailsId = mcsAuditTrackingSample.getDetailsId ();
            this.flExpCcyy = mcsAuditTrackingSample.getFlExpCcyy ();
            this.flExpMm = mcsAuditTrackingSample.getFlExpMm ();
            this.flNbr = mcsAuditTrackingSample.getFlNbr ();
            this.lastUpdTs = mcsAuditTrackingSample.getLastUpdTs ();
            this.lastUpdUserid = mcsAuditTrackingSample.getLastUpdUserid ();
            this.mileage = mcsAuditTrackingSample.getMileage ();
            this.qtr1 = mcsAuditTrackingSample.getQtr1 ();
            this.qtr2 = mcsAuditTrackingSample.getQtr2 ();
            this.qtr3 = mcsAuditTrackingSample.getQtr3 ();
            this.qtr4 = mcsAuditTrackingSample.getQtr4 ();
            this.sampleId = mcsAuditTrackingSample.getSampleId ();
            this.sizeF = mcsAuditTrackingSample.getSizeF ();
            this.weight = mcsAuditTrackingSample.getWeight ();
            // WorkStationId has no getter method, so the property is read here instead.
            this.workStationId = mcsAuditTrackingSample.WorkStationId;
        }

        public int AccountNbr {
            get {
                return this.accountNbr;
            }

            set {
                this.accountNbr = value;
            }
        }

        /// <summary>
        /// The Java-style accessors like this one are what getString and setObject call for every
        /// field except WorkStationId.
        /// </summary>
        public int getAccountNbr () {
            return this.accountNbr;
        }

        public void setAccountNbr (int value) {
            this.accountNbr = value;
        }

        public int AnalysisId {
            get {
                return this.analysisId;
            }

            set {
                this.analysisId = value;
            }
        }

        public int getAnalysisId () {
            return this.analysisId;
        }

        public void setAnalysisId (int value) {
            this.analysisId = value;
        }

        public String Application {
            get {
                return this.application;
            }

            set {
                this.application = value;
            }
        }

        public String getApplication () {
            return this.application;
        }

        public void setApplication (String value) {
            this.application = value;
        }

        public int DetailsId {
            get {
                return this.detailsId;
            }

            set {
                this.detailsId = value;
            }
        }

        public int getDetailsId () {
            return this.detailsId;
        }

        public void setDetailsId (int value) {
            this.detailsId = value;
        }

        public int FlExpCcyy {
            get {
                return this.flExpCcyy;
            }

            set {
                this.flExpCcyy = value;
            }
        }

        public int getFlExpCcyy () {
            return this.flExpCcyy;
        }

        public void setFlExpCcyy (int value) {
            this.flExpCcyy = value;
        }

        public int FlExpMm {
            get {
                return this.flExpMm;
            }

            set {
                this.flExpMm = value;
            }
        }

        public int getFlExpMm () {
            return this.flExpMm;
        }

        public void setFlExpMm (int value) {
            this.flExpMm = value;
        }

        public int FlNbr {
            get {
                return this.flNbr;
            }

            set {
                this.flNbr = value;
            }
        }

        public int getFlNbr () {
            return this.flNbr;
        }

        public void setFlNbr (int value) {
            this.flNbr = value;
        }

        public DateTime LastUpdTs {
            get {
                return this.lastUpdTs;
            }

            set {
                this.lastUpdTs = value;
            }
        }

        public DateTime getLastUpdTs () {
            return this.lastUpdTs;
        }

        public void setLastUpdTs (DateTime value) {
            this.lastUpdTs = value;
        }

        public String LastUpdUserid {
            get {
                return this.lastUpdUserid;
            }

            set {
                this.lastUpdUserid = value;
            }
        }

        public String getLastUpdUserid () {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid (String value) {
            this.lastUpdUserid = value;
        }

        public int Mileage {
            get {
                return this.mileage;
            }

            set {
                this.mileage = value;
            }
        }

        public int getMileage () {
            return this.mileage;
        }

        public void setMileage (int value) {
            this.mileage = value;
        }

        public int Qtr1 {
            get {
                return this.qtr1;
            }

            set {
                this.qtr1 = value;
            }
        }

        public int getQtr1 () {
            return this.qtr1;
        }

        public void setQtr1 (int value) {
            this.qtr1 = value;
        }

        public int Qtr2 {
            get {
                return this.qtr2;
            }

            set {
                this.qtr2 = value;
            }
        }

        public int getQtr2 () {
            return this.qtr2;
        }

        public void setQtr2 (int value) {
            this.qtr2 = value;
        }

        public int Qtr3 {
            get {
                return this.qtr3;
            }

            set {
                this.qtr3 = value;
            }
        }

        public int getQtr3 () {
            return this.qtr3;
        }

        public void setQtr3 (int value) {
            this.qtr3 = value;
        }

        public int Qtr4 {
            get {
                return this.qtr4;
            }

            set {
                this.qtr4 = value;
            }
        }

        public int getQtr4 () {
            return this.qtr4;
        }

        public void setQtr4 (int value) {
            this.qtr4 = value;
        }

        public int SampleId {
            get {
                return this.sampleId;
            }

            set {
                this.sampleId = value;
            }
        }

        public int getSampleId () {
            return this.sampleId;
        }

        public void setSampleId (int value) {
            this.sampleId = value;
        }

        public String SizeF {
            get {
                return this.sizeF;
            }

            set {
                this.sizeF = value;
            }
        }

        public String getSizeF () {
            return this.sizeF;
        }

        public void setSizeF (string value) {
            this.sizeF = value;
        }

        public decimal Weight {
            get {
                return this.weight;
            }

            set {
                this.weight = value;
            }
        }

        public decimal getWeight () {
            return this.weight;
        }

        public void setWeight (decimal value) {
            this.weight = value;
        }

        /// <summary>
        /// The only field without get/set methods. getString and setObject use this property
        /// directly.
        /// </summary>
        public string WorkStationId {
            get {
                return this.workStationId;
            }

            set {
                this.workStationId = value;
            }
        }

        /// <summary>
        /// Builds the text one field at a time. Each value is encrypted on its own and followed by
        /// "##", so the result also ends in "##". Entry 0 is accountNbr, 7 is lastUpdTs, 16 is
        /// weight and 17 is workStationId, and setObject must read positions in exactly this order.
        /// Ints and the decimal go through Convert.ToString, which formats with the current
        /// culture. For example, a weight of 12.5 is written as "12,5" under a culture that uses a
        /// comma as its decimal separator.
        /// </summary>
        public String getString () {
            var returnStr = "";
            var des = new DtoEncryptDecrypt ();
            try {
                returnStr += des.stringEncryption (Convert.ToString (getAccountNbr ())) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getAnalysisId ())) + "##";
                // A null string is written as empty text and other strings are trimmed. Null,
                // empty and whitespace-only values therefore all produce the same output and can't
                // be told apart after setObject.
                returnStr += des.stringEncryption (getApplication () == null ? "" : getApplication ().Trim ()) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getDetailsId ())) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getFlExpCcyy ())) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getFlExpMm ())) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getFlNbr ())) + "##";
                // A lastUpdTs left at its default equals DateTime.MinValue and becomes empty text.
                // Any other value is formatted by the parameterless ToString, which uses the
                // current culture's date and time pattern, while the two bond records use
                // StringUtil.DateTimeToString.
                returnStr += des.stringEncryption (getLastUpdTs () == DateTime.MinValue ? "" : getLastUpdTs ().ToString ()) + "##";
                returnStr += des.stringEncryption (getLastUpdUserid () == null ? "" : getLastUpdUserid ().Trim ()) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getMileage ())) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getQtr1 ())) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getQtr2 ())) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getQtr3 ())) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getQtr4 ())) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getSampleId ())) + "##";
                returnStr += des.stringEncryption (getSizeF () == null ? "" : getSizeF ().Trim ()) + "##";
                returnStr += des.stringEncryption (Convert.ToString (getWeight ())) + "##";
                // Unlike the other strings here, WorkStationId is neither trimmed nor
                // null-checked. Convert.ToString with a string argument returns that string
                // unchanged, so a null value reaches stringEncryption as null.
                returnStr += des.stringEncryption (Convert.ToString (WorkStationId)) + "##";
            } catch (Exception e) {
                throw e;
            }
            return returnStr;
        }

        /// <summary>
        /// Fills this instance from text produced by getString. stringDecryption receives the whole
        /// text and the expected element count, and its result is read with a running index in the
        /// order getString writes. Fields are assigned one at a time, so a conversion failure
        /// part-way through leaves the earlier fields overwritten and the later ones unchanged.
        /// </summary>
        public void setObject (string tempString) {
            // 19 is one more than the 18 entries read below; only indexes 0 to 17 are used.
            int maxElement = 19;
            // This array is replaced by the result of stringDecryption before any entry is read.
            var completeString = new string[maxElement];

            var des = new DtoEncryptDecrypt ();
            try {
                var stringElementCounter = 0;
                completeString = des.stringDecryption (tempString, maxElement);
                // Convert.ToInt32 returns 0 for a null entry but throws FormatException for empty
                // or non-numeric text, and OverflowException for values outside the int range. An
                // int field written as "0" and one that decrypts to null both come back as 0.
                this.setAccountNbr (Convert.ToInt32 (completeString[stringElementCounter++]));
                this.setAnalysisId (Convert.ToInt32 (completeString[stringElementCounter++]));
                // String entries are stored exactly as returned, with no trimming or null check.
                this.setApplication (completeString[stringElementCounter++]);
                this.setDetailsId (Convert.ToInt32 (completeString[stringElementCounter++]));
                this.setFlExpCcyy (Convert.ToInt32 (completeString[stringElementCounter++]));
                this.setFlExpMm (Convert.ToInt32 (completeString[stringElementCounter++]));
                this.setFlNbr (Convert.ToInt32 (completeString[stringElementCounter++]));
                // The round trip depends on StringUtil.ConvertToDateTime accepting the
                // culture-formatted text that getString writes. An entry written as empty text for
                // DateTime.MinValue also goes through it.
                this.setLastUpdTs (StringUtil.ConvertToDateTime (completeString[stringElementCounter++]));
                this.setLastUpdUserid (completeString[stringElementCounter++]);
                this.setMileage (Convert.ToInt32 (completeString[stringElementCounter++]));
                this.setQtr1 (Convert.ToInt32 (completeString[stringElementCounter++]));
                this.setQtr2 (Convert.ToInt32 (completeString[stringElementCounter++]));
                this.setQtr3 (Convert.ToInt32 (completeString[stringElementCounter++]));
                this.setQtr4 (Convert.ToInt32 (completeString[stringElementCounter++]));
                this.setSampleId (Convert.ToInt32 (completeString[stringElementCounter++]));
                this.setSizeF (completeString[stringElementCounter++]);
                // Convert.ToDecimal parses with the current culture, so "12,5" reads back as 12.5
                // only under a culture that uses a comma as its decimal separator.
                this.setWeight (Convert.ToDecimal (completeString[stringElementCounter++]));
                this.WorkStationId = completeString[stringElementCounter++];
            } catch (Exception e) {
                throw e;
            }
        }
    }
}
