/*
 * Holds one weight record and moves it between an in-memory object and a delimited, encrypted
 * string. Most fields are reachable both through a property and through a Java-style get/set
 * method pair, and both routes change the same storage. getString encrypts fifteen values one by
 * one with DtoEncryptDecrypt and joins them with "##". setObject hands such a string to
 * stringDecryption with a count of fifteen and assigns the pieces back by position, so the two
 * methods must list the fields in the same order. toString builds a numbered, readable dump.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Both attributes are applied. Serializable covers the runtime serializers that copy fields,
    /// while DataContract limits data-contract serialization to the properties marked DataMember,
    /// which leaves out WorkStationId.
    /// </summary>
    [Serializable]
    [DataContract]

    public class WeightDto
    {
        private int accountNbr;
        private short fltNbr;
        private int wgtGroupNbr;
        private string juris;
        private short fltExpCcYy;
        private short fltExpMm;
        private short supNbr;
        /// <summary>
        /// wgtQ and oldWgtQ, like wgtKgs and oldwgtKgs, are independent fields. Nothing in this
        /// class copies one into the other, so callers must set both the current and the previous
        /// value.
        /// </summary>
        private int wgtQ;
        private int oldWgtQ;
        /// <summary>
        /// When it is never set, lastUpdTs stays DateTime.MinValue, the default for DateTime, and
        /// getString still passes that value to StringUtil.DateTimeToString.
        /// </summary>
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string officeId;
        private int wgtKgs;
        private int oldwgtKgs;
        private string workStationId;
        /// <summary>
        /// Each instance creates its own AppLogger. It is not a DataMember, so data-contract
        /// serialization skips it.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(WeightDto));
        [DataMember]
        public int AccountNbr
        {
            get { return accountNbr; }
            set { this.accountNbr = value; }
        }

        /// <summary>
        /// The get/set methods duplicate the property on the same field; getString and setObject
        /// call these methods for the first eleven values.
        /// </summary>
        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        [DataMember]
        public short FltNbr
        {
            get { return fltNbr; }
            set { this.fltNbr = value; }
        }
        public short getFltNbr()
        {
            return fltNbr;
        }

        public void setFltNbr(short value)
        {
            this.fltNbr = value;
        }

        [DataMember]
        public int WgtGroupNbr
        {
            get { return wgtGroupNbr; }
            set { this.wgtGroupNbr = value; }
        }
        public int getWgtGroupNbr()
        {
            return wgtGroupNbr;
        }

        public void setWgtGroupNbr(int value)
        {
            this.wgtGroupNbr = value;
        }

        [DataMember]
        public string Juris
        {
            get { return juris; }
            set { this.juris = value; }
        }

        public string getJuris()
        {
            return juris;
        }

        public void setJuris(string value)
        {
            this.juris = value;
        }

        [DataMember]
        public short FltExpCcYy
         {
            get { return fltExpCcYy; }
            set { this.fltExpCcYy = value; }
        }
        public short getFltExpCcYy()
        {
            return fltExpCcYy;
        }

        public void setFltExpCcYy(short value)
        {
            this.fltExpCcYy = value;
        }

        [DataMember]
        public short FltExpMm
         {
            get { return fltExpMm; }
            set { this.fltExpMm = value; }
        }
        public short getFltExpMm()
        {
            return fltExpMm;
        }

        public void setFltExpMm(short value)
        {
            this.fltExpMm = value;
        }

        [DataMember]
        public short SupNbr
        {
            get { return supNbr; }
            set { this.supNbr = value; }
        }
        public short getSupNbr()
        {
            return supNbr;
        }

        public void setSupNbr(short value)
        {
            this.supNbr = value;
        }

        [DataMember]
        public int WgtQ
        {
            get { return wgtQ; }
            set { this.wgtQ = value; }
        }
        public int getWgtQ()
        {
            return wgtQ;
        }

        public void setWgtQ(int value)
        {
            this.wgtQ = value;
        }

        [DataMember]
        public int OldWgtQ
        {
            get { return oldWgtQ; }
            set { this.oldWgtQ = value; }
        }
        public int getOldWgtQ()
        {
            return oldWgtQ;
        }

        public void setOldWgtQ(int value)
        {
            this.oldWgtQ = value;
        }

        [DataMember]
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime timestamp)
        {
            this.lastUpdTs = timestamp;
        }

        [DataMember]
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        /// <summary>
        /// OfficeId, WgtKgs, OldWgtKgs and WorkStationId have only properties and no get/set
        /// methods.
        /// </summary>
        [DataMember]
        public string OfficeId
        {
            get { return officeId; }
            set { this.officeId = value; }
        }

        [DataMember]
        public int WgtKgs
        {
            get { return wgtKgs; }
            set { this.wgtKgs = value; }
        }

        [DataMember]
        public int OldWgtKgs
        {
            get { return oldwgtKgs; }
            set { this.oldwgtKgs = value; }
        }

        /// <summary>
        /// WorkStationId has no DataMember attribute, so data-contract serialization leaves it out,
        /// but it still travels at position 14 in getString and setObject.
        /// </summary>
        public string WorkStationId
        {
            get { return workStationId; }
            set { this.workStationId = value; }
        }

        /* To write the object in Readable format.*/
        public string toString()
        {
            // Because it is named toString in lower case, this method does not override
            // Object.ToString, so ToString() and string interpolation still give the default type
            // name and callers must call toString explicitly. It lists thirteen numbered values
            // under a "User:" heading and omits OfficeId and WorkStationId.
            StringBuilder objDataString = new StringBuilder("User:");

            objDataString.Append("\n 1. Carrier Account Number = [");
            objDataString.Append(this.accountNbr);
            objDataString.Append("]");

            objDataString.Append("\n 2. Fleet Number = [");
            objDataString.Append(this.fltNbr);
            objDataString.Append("]");

            objDataString.Append("\n 3. Weight Group Number = [");
            objDataString.Append(this.wgtGroupNbr);
            objDataString.Append("]");

            objDataString.Append("\n 4. Jurisdiction = [");
            objDataString.Append(this.juris);
            objDataString.Append("]");

            objDataString.Append("\n 5. Fleet Exp Year = [");
            objDataString.Append(this.fltExpCcYy);
            objDataString.Append("]");

            objDataString.Append("\n 6. Fleet Exp Month = [");
            objDataString.Append(this.fltExpMm);
            objDataString.Append("]");

            objDataString.Append("\n 7. Suppliment Number = [");
            objDataString.Append(this.supNbr);
            objDataString.Append("]");

            objDataString.Append("\n 8. Weight Q = [");
            objDataString.Append(this.wgtQ);
            objDataString.Append("]");

            objDataString.Append("\n 9. Old Weight Q = [");
            objDataString.Append(this.oldWgtQ);
            objDataString.Append("]");

            objDataString.Append("\n 10. Last Update Ts = [");
            // lastUpdTs goes through StringBuilder.Append(object), so it is formatted by
            // DateTime.ToString using the current culture.
            objDataString.Append(this.lastUpdTs);
            objDataString.Append("]");

            objDataString.Append("\n 11. Last Update UserId = [");
            objDataString.Append(this.lastUpdUserId);
            objDataString.Append("]");

            objDataString.Append("\n 12. Wgt KGS = [");
            objDataString.Append(this.wgtKgs);
            objDataString.Append("]");

            objDataString.Append("\n 13. Old Wgt KGS = [");
            objDataString.Append(this.oldwgtKgs);
            objDataString.Append("]");

            objDataString.Append("\n\t");

            return objDataString.ToString();
        }
        #region converting object data to string

        /// <summary>
        /// This method is used to convert the weightdto object to string.
        /// </summary>
        /// <returns>string</returns>
        public string getString()
        {
            // Each value is encrypted on its own and followed by "##", so the result holds fifteen
            // encrypted pieces and ends with the separator. For example, account 12345 and fleet 2
            // start the string as enc("12345")##enc("2")##, where enc is the stringEncryption
            // output.
            String returnStr = "";
            DtoEncryptDecrypt dtoencdec = new DtoEncryptDecrypt();
            try
            {
                returnStr = dtoencdec.stringEncryption(Convert.ToString(this.getAccountNbr())) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(Convert.ToString(this.getFltNbr())) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(Convert.ToString(this.getWgtGroupNbr())) + "##";
                // A null jurisdiction is written as an empty string and surrounding spaces are
                // trimmed, so " AB " is stored as "AB". setObject turns an empty piece back into
                // null.
                returnStr = returnStr + dtoencdec.stringEncryption((this.getJuris() == null) ? "" : this.getJuris().Trim()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(Convert.ToString(this.getFltExpCcYy())) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(Convert.ToString(this.getFltExpMm())) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(Convert.ToString(this.getSupNbr())) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(Convert.ToString(this.getWgtQ())) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(Convert.ToString(this.getOldWgtQ())) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                // The user id follows the same rules as the jurisdiction: null becomes empty and
                // the value is trimmed.
                returnStr = returnStr + dtoencdec.stringEncryption((getLastUpdUserId() == null) ? "" : Convert.ToString(getLastUpdUserId().Trim())) + "##";
                // OfficeId is passed as it is, with no null substitution or trimming.
                returnStr = returnStr + dtoencdec.stringEncryption(OfficeId) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(Convert.ToString(WgtKgs)) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(Convert.ToString(OldWgtKgs)) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(Convert.ToString(WorkStationId)) + "##";

            }
            catch (Exception ex)
            {
                // Any failure is logged as fatal and rethrown wrapped in a new Exception whose
                // message names this method, with the original kept as InnerException.
                logger.fatal("Exception - WeightDto.getString()" + ex.Message, ex);
                throw new Exception("Exception - WeightDto.getString()" + ex.Message, ex);
            }
            return returnStr;
        }


        #endregion

        #region setting string data to object

        /// <summary>
        /// This method is used to convert string to weightdto Object.
        /// </summary>
        /// <param name="addString">string</param>
        public void setObject(string addString)
        {
            // The count of fifteen must match the number of pieces getString writes. It is passed
            // to stringDecryption, and the result is read at indexes 0 to 14.
            int fieldCount = 15;
            string encryData = addString;
            // This initial array is replaced by the one stringDecryption returns.
            string[] tempvalue = new string[fieldCount];
            DtoEncryptDecrypt dtoencdec = new DtoEncryptDecrypt();
            try
            {

                tempvalue = dtoencdec.stringDecryption(encryData, fieldCount);
                // Fields are assigned in order, so if a later conversion throws, the earlier
                // fields already hold the new values. Convert.ToInt32 and Convert.ToInt16 throw
                // FormatException on an empty or non-numeric piece, and OverflowException when the
                // number does not fit, for example "40000" in a short field.
                setAccountNbr(Convert.ToInt32(tempvalue[0]));
                setFltNbr(Convert.ToInt16(tempvalue[1]));
                setWgtGroupNbr(Convert.ToInt32(tempvalue[2]));
                // An empty piece becomes a null jurisdiction, matching the null-to-empty rule in
                // getString.
                setJuris((tempvalue[3].Equals("")) ? null : tempvalue[3]);
                setFltExpCcYy(Convert.ToInt16(tempvalue[4]));
                setFltExpMm(Convert.ToInt16(tempvalue[5]));
                setSupNbr(Convert.ToInt16(tempvalue[6]));
                setWgtQ(Convert.ToInt32(tempvalue[7]));
                setOldWgtQ(Convert.ToInt32(tempvalue[8]));
                setLastUpdTs((Utility.Standard.Util.StringUtil.ConvertToDateTime(tempvalue[9]).Equals("")) ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(tempvalue[9]));
                setLastUpdUserId((tempvalue[10].Equals("")) ? null : tempvalue[10]);
                OfficeId = tempvalue[11];
                WgtKgs = Convert.ToInt32(tempvalue[12]);
                // This assigns the backing field directly, which has the same effect as setting
                // the OldWgtKgs property.
                oldwgtKgs = Convert.ToInt32(tempvalue[13]);
                WorkStationId = tempvalue[14];

            }
            catch (Exception exp)
            {
                // Unlike getString, this handler rethrows the caught exception itself instead of
                // wrapping it.
                logger.fatal("Exception - WeightDto.setObject() : " + exp.Message, exp);
                throw exp;
            }
            // This debug entry is written only when every field was assigned without an exception.
            logger.debug("End - WeightDto.setObject()");
        }

        #endregion

    }
}
