/*
 * Holds one customer organization record in two forms: data contract serialization of its private
 * fields, and a delimited text form. getString runs each of fourteen values through
 * DtoEncryptDecrypt.stringEncryption and joins them with "##". setObject passes the whole string
 * to stringDecryption with a count of fourteen and assigns the returned pieces by position. Both
 * methods share one fixed value order, which differs from the field declaration order. An added or
 * moved value has to change in getString, setObject and totalFields together.
 */
using GenUtil.Util;
using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto.Enterprise {
    /// <summary>
    /// Only members marked [DataMember] take part in data contract serialization, so the private
    /// fields below are serialized and the public properties are not serialized as separate
    /// members.
    /// </summary>
    [DataContract]
    public class MvCustOrgDto {
        [DataMember]
        private DateTime busCloseDt;
        [DataMember]
        private int usDotNumber;
        [DataMember]
        private DateTime busEffDt;
        [DataMember]
        private String busName;
        [DataMember]
        private String busType;
        [DataMember]
        private int can;
        [DataMember]
        private String contName;
        [DataMember]
        private DateTime createTs;
        [DataMember]
        private String createUserid;
        [DataMember]
        private String dbaName;
        [DataMember]
        private int fein;
        [DataMember]
        private DateTime lastUpdTs;
        [DataMember]
        private String lastUpdUserid;
        [DataMember]
        private String workstationId;

        public MvCustOrgDto() {

        }

        /// <summary>
        /// Copies each value from the source through its properties, except usDotNumber, which is
        /// read from the private field; C# allows this because access is checked per class.
        /// Value-type fields are copied, and strings share the same immutable instances. A null
        /// source throws NullReferenceException at the first read.
        /// </summary>
        public MvCustOrgDto(MvCustOrgDto mvCustOrg) {
            this.busCloseDt = mvCustOrg.BusCloseDt;
            this.busEffDt = mvCustOrg.BusEffDt;
            this.busName = mvCustOrg.BusName;
            this.busType = mvCustOrg.BusType;
            this.can = mvCustOrg.Can;
            this.contName = mvCustOrg.ContName;
            this.createTs = mvCustOrg.CreateTs;
            this.createUserid = mvCustOrg.CreateUserid;
            this.dbaName = mvCustOrg.DbaName;
            this.fein = mvCustOrg.Fein;
            this.lastUpdTs = mvCustOrg.LastUpdTs;
            this.lastUpdUserid = mvCustOrg.LastUpdUserid;
            this.workstationId = mvCustOrg.WorkstationId;
            this.usDotNumber = mvCustOrg.usDotNumber;
        }

        // PROPERTISE
        public DateTime BusCloseDt {
            get {
                return busCloseDt;
            }
            set {
                this.busCloseDt = value;
            }
        }

        public Int32 UsDotNumber {
            get { return usDotNumber; }
            set {
                this.usDotNumber = value;
            }
        }

        public DateTime BusEffDt {
            get {
                return busEffDt;
            }
            set {
                this.busEffDt = value;
            }
        }
        public string BusName {
            get {
                return busName;
            }
            set {
                this.busName = value;
            }
        }
        public string BusType {
            get {
                return busType;
            }
            set {
                this.busType = value;
            }
        }
        public int Can {
            get {
                return can;
            }
            set {
                this.can = value;
            }
        }
        public string ContName {
            get {
                return contName;
            }
            set {
                this.contName = value;
            }
        }
        public DateTime CreateTs {
            get {
                return createTs;
            }
            set {
                this.createTs = value;
            }
        }
        public string CreateUserid {
            get {
                return createUserid;
            }
            set {
                this.createUserid = value;
            }
        }
        public string DbaName {
            get {
                return dbaName;
            }
            set {
                this.dbaName = value;
            }
        }
        public int Fein {
            get {
                return fein;
            }
            set {
                this.fein = value;
            }
        }
        public DateTime LastUpdTs {
            get {
                return lastUpdTs;
            }
            set {
                this.lastUpdTs = value;
            }
        }
        public string LastUpdUserid {
            get {
                return lastUpdUserid;
            }
            set {
                this.lastUpdUserid = value;
            }
        }
        public string WorkstationId {
            get {
                return workstationId;
            }
            set {
                this.workstationId = value;
            }
        }

        /// <summary>
        /// Builds the text form by encrypting each value and appending "##" after it, including
        /// after the last one, so a non-empty result always ends in the delimiter. Unset dates
        /// (DateTime.MinValue) and null strings become "" before encryption, and strings are
        /// trimmed. Integers are always written, so 0 becomes "0" rather than empty. Dates use
        /// DateTime.ToString(), which formats with the current culture.
        /// </summary>
        public String getString() {
            String tempString = "";
            DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();

            try {
                // Worked case: an unset BusCloseDt equals DateTime.MinValue, so the encrypted form
                // of "" is written, and setObject later passes that piece to
                // StringUtil.ConvertToDateTime.
                tempString = tempString + dtoObj.stringEncryption(BusCloseDt == DateTime.MinValue ? "" : BusCloseDt.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(BusEffDt == DateTime.MinValue ? "" : BusEffDt.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(BusName == null ? "" : BusName.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(BusType == null ? "" : BusType.Trim()) + "##";
                // Convert.ToString gives plain digits, e.g. 1234 becomes "1234", which
                // Convert.ToInt32 in setObject reads back as 1234.
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(Can)) + "##";
                tempString = tempString + dtoObj.stringEncryption(ContName == null ? "" : ContName.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(DbaName == null ? "" : DbaName.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(Fein)) + "##";
                tempString = tempString + dtoObj.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + dtoObj.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                // usDotNumber is written last here and read last in setObject; these two positions
                // must stay matched.
                tempString = tempString + dtoObj.stringEncryption(System.Convert.ToString(usDotNumber)) + "##";
            } catch (Exception exc) {
                // Any exception from stringEncryption reaches the caller, and no partial string is
                // returned.
                throw exc;
            }

            return tempString;
        }

        /// <summary>
        /// Rebuilds the object from a string produced by getString. stringDecryption is asked for
        /// totalFields pieces, and the pieces are assigned in the order getString wrote them.
        /// Fields are set one at a time, so an exception partway leaves earlier fields updated and
        /// later ones unchanged. One example is a FormatException from Convert.ToInt32 on a
        /// non-numeric piece.
        /// </summary>
        public void setObject(String tempString) {
            // Must equal the number of values getString writes, fourteen here.
            int totalFields = 14;
            String[] stringArray = new String[totalFields];
            DtoEncryptDecrypt dtoObj = new DtoEncryptDecrypt();

            try {

                int i = 0;
                stringArray = dtoObj.stringDecryption(tempString, totalFields);
                // Each read uses the current index and then advances it, so index zero is
                // BusCloseDt and index thirteen is usDotNumber.
                BusCloseDt = StringUtil.ConvertToDateTime(stringArray[i++]);
                BusEffDt = StringUtil.ConvertToDateTime(stringArray[i++]);
                BusName = (string)stringArray[i++];
                BusType = (string)stringArray[i++];
                // Convert.ToInt32 returns 0 for a null piece and throws FormatException for an
                // empty or non-numeric one.
                Can = System.Convert.ToInt32((string)stringArray[i++]);
                ContName = (string)stringArray[i++];
                CreateTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                CreateUserid = (string)stringArray[i++];
                DbaName = (string)stringArray[i++];
                Fein = System.Convert.ToInt32(stringArray[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(stringArray[i++]);
                LastUpdUserid = (string)stringArray[i++];
                WorkstationId = (string)stringArray[i++];
                // Assigns the field directly rather than through UsDotNumber; the setter only
                // stores the value, so the effect is the same.
                usDotNumber = System.Convert.ToInt32((string)stringArray[i++]);
            }
            catch (Exception exc) {
                throw exc;
            }
        }

    }
}
