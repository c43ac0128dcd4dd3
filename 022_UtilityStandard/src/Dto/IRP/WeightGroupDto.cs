/*
 * Holds one weight group record and converts it to and from a "##"-joined string of fifteen
 * separately encrypted values through DtoEncryptDecrypt. Most fields have both a property and a
 * get/set method pair over the same storage. getString and setObject must keep the same positional
 * order: CarrierAcNbr, FltNbr, WgtGroupNbr, FltExpCcYy, FltExpMm, MaxGrossWgtQ, OldMaxGrossWgtQ,
 * SupNbr, WgtGrpTypeInd, LastUpdTs, LastUpdUserId, MaxGrossWgtKgs, OldMaxGrossWgtKgs, OfficeId and
 * WorkStationId. RegistrantName, SuppDesc and DocCollectedF have no place in that string, so they
 * are lost when a record goes through it.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Data-contract serialization covers only the DataMember properties. It leaves out
    /// WorkStationId but does carry RegistrantName, SuppDesc and DocCollectedF, which getString
    /// omits.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WeightGroupDto
    {
        private int carrierAcNbr;
        private short fltExpCcYy;
        private short fltExpMm;
        private DateTime lastUpdTs;
        /// <summary>
        /// The gross weights sit beside the kilogram weights as independent fields, and nothing
        /// here derives one from another.
        /// </summary>
        private int maxGrossWgtQ;
        private int oldMaxGrossWgtQ;
        private short supNbr;
        private int wgtGroupNbr;
        private string wgtGrpTypeInd;
        private string lastUpdUserId;
        private short fltNbr;
        private string registrantName;
        private string suppDesc;
        private int maxGrossWgtKgs;
        private int oldMaxGrossWgtKgs;
        private string officeId;
        private string workStationId;
        private string docCollectedF;
        private AppLogger logger = new AppLogger(typeof(WeightGroupDto));

        [DataMember]
        public int CarrierAcNbr
        {
            get { return carrierAcNbr; }
            set { this.carrierAcNbr = value; }
        }
        public int getCarrierAcNbr()
        {
            return carrierAcNbr;
        }

        public void setCarrierAcNbr(int value)
        {
            this.carrierAcNbr = value;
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
        public int MaxGrossWgtQ
        {
            get { return maxGrossWgtQ; }
            set { this.maxGrossWgtQ = value; }
        }
        public int getMaxGrossWgtQ()
        {
            return maxGrossWgtQ;
        }

        public void setMaxGrossWgtQ(int value)
        {
            this.maxGrossWgtQ = value;
        }

        [DataMember]
        public int OldMaxGrossWgtQ
        {
            get { return oldMaxGrossWgtQ; }
            set { this.oldMaxGrossWgtQ = value; }
        }
        public int getOldMaxGrossWgtQ()
        {
            return oldMaxGrossWgtQ;
        }

        public void setOldMaxGrossWgtQ(int value)
        {
            this.oldMaxGrossWgtQ = value;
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
        public string WgtGrpTypeInd
        {
            get { return wgtGrpTypeInd; }
            set { this.wgtGrpTypeInd = value; }
        }
        public string getWgtGrpTypeInd()
        {
            return wgtGrpTypeInd;
        }

        public void setWgtGrpTypeInd(string value)
        {
            this.wgtGrpTypeInd = value;
        }

        [DataMember]
        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }
        /// <summary>
        /// This setter is spelled setlastUpdUserId with a lower-case l, unlike its getter
        /// getLastUpdUserId, and setObject calls it by that name.
        /// </summary>
        public void setlastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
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
        public string RegistrantName
        {
            get { return registrantName; }
            set { this.registrantName = value; }
        }
        public string getRegistrantName()
        {
            return registrantName;
        }

        public void setRegistrantName(string value)
        {
            this.registrantName = value;
        }

        [DataMember]
        public string SuppDesc
        {
            get { return suppDesc; }
            set { this.suppDesc = value; }
        }
        public string getSuppDesc()
        {
            return suppDesc;
        }

        public void setSuppDesc(string value)
        {
            this.suppDesc = value;
        }

        /// <summary>
        /// The kilogram weights, OfficeId, WorkStationId and DocCollectedF have properties only,
        /// with no get/set methods.
        /// </summary>
        [DataMember]
        public int MaxGrossWgtKgs
        {
            get { return this.maxGrossWgtKgs; }
            set { this.maxGrossWgtKgs = value; }
        }
        [DataMember]
        public int OldMaxGrossWgtKgs
        {
            get { return this.oldMaxGrossWgtKgs; }
            set { this.oldMaxGrossWgtKgs = value; }
        }

        [DataMember]
        public string OfficeId
        {
            get { return this.officeId; }
            set { this.officeId = value; }
        }

        public string WorkStationId
        {
            get { return this.workStationId; }
            set { this.workStationId = value; }
        }

        [DataMember]
        public string DocCollectedF
        {
            get { return this.docCollectedF; }
            set { this.docCollectedF = value; }
        }


        /// <summary>
        /// This method is to convert the weightGroupDto Object to string.
        /// </summary>
        /// <returns>string</returns>
        public string getString()
        {
            // Fifteen pieces are written, each encrypted separately and followed by "##". Numbers
            // go through ToString, so a fleet number 3 is encrypted as "3".
            String returnStr = "";
            DtoEncryptDecrypt dtoencdec = new DtoEncryptDecrypt();
            logger.debug("start - WeightGroupDto.getString()");
            try
            {
                returnStr = dtoencdec.stringEncryption(this.getCarrierAcNbr().ToString()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getFltNbr().ToString()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getWgtGroupNbr().ToString()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getFltExpCcYy().ToString()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getFltExpMm().ToString()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getMaxGrossWgtQ().ToString()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getOldMaxGrossWgtQ().ToString()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.getSupNbr().ToString()) + "##";
                // A null type indicator is written as an empty string and any value is trimmed;
                // setObject turns an empty piece back into null.
                returnStr = returnStr + dtoencdec.stringEncryption((this.getWgtGrpTypeInd() == null) ? "" : this.getWgtGrpTypeInd().Trim()) + "##";
                // An unset timestamp, DateTime.MinValue, is written as an empty string instead of
                // being formatted by StringUtil.DateTimeToString.
                returnStr = returnStr + dtoencdec.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption((getLastUpdUserId() == null) ? "" : getLastUpdUserId().Trim()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.MaxGrossWgtKgs.ToString()) + "##";
                returnStr = returnStr + dtoencdec.stringEncryption(this.OldMaxGrossWgtKgs.ToString()) + "##";
                // A null OfficeId becomes an empty string here, but setObject assigns position 13
                // directly with no empty-to-null mapping, so it does not restore a null.
                returnStr = returnStr + dtoencdec.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
                // WorkStationId is passed as it is, without the null check used for OfficeId.
                returnStr = returnStr + dtoencdec.stringEncryption(this.WorkStationId) + "##";
            }
            catch (Exception exp)
            {
                // Failures are logged as fatal and the same exception is rethrown, so the closing
                // debug entry is skipped.
                logger.fatal("Exception - WeightGroupDto.getString() : " + exp.Message, exp);
                throw exp;
            }
            logger.debug("end - WeightGroupDto.getString()");
            return returnStr;
        }

        /// <summary>
        /// This method is to convert string to WeightGroupDto Object
        /// </summary>
        /// <param name="addString">String</param>
        public void setObject(string addString)
        {

            // The count must equal the fifteen pieces getString writes. stringDecryption receives
            // it together with the input, and its result is read at indexes 0 to 14.
            int fieldCount = 15;
            string encryData = addString;
            string[] tempvalue = new string[fieldCount];
            DtoEncryptDecrypt dtoencdec = new DtoEncryptDecrypt();
            logger.debug("start - WeightGroupDto.setObject()");
            try
            {
                // Assignments run in order, so a conversion failure part-way through leaves the
                // earlier fields already overwritten. Convert.ToInt16 and Convert.ToInt32 throw on
                // an empty, non-numeric or out-of-range piece in positions 0 to 7.
                tempvalue = dtoencdec.stringDecryption(encryData, fieldCount);
                setCarrierAcNbr(Convert.ToInt32(tempvalue[0]));
                setFltNbr(Convert.ToInt16(tempvalue[1]));
                setWgtGroupNbr(Convert.ToInt32(tempvalue[2]));
                setFltExpCcYy(Convert.ToInt16(tempvalue[3]));
                setFltExpMm(Convert.ToInt16(tempvalue[4]));
                setMaxGrossWgtQ(Convert.ToInt32(tempvalue[5]));
                setOldMaxGrossWgtQ(Convert.ToInt32(tempvalue[6]));
                setSupNbr(Convert.ToInt16(tempvalue[7]));
                setWgtGrpTypeInd((tempvalue[8].Equals("")) ? null : tempvalue[8]);
                setLastUpdTs((Utility.Standard.Util.StringUtil.ConvertToDateTime(tempvalue[9]).Equals("")) ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(tempvalue[9]));
                setlastUpdUserId((tempvalue[10].Equals("")) ? null : tempvalue[10]);
                // Only the two kilogram weights accept an empty piece, mapping it to 0; the other
                // numeric positions throw on empty.
                MaxGrossWgtKgs = tempvalue[11].Equals("") ? 0 : Convert.ToInt32(tempvalue[11]);
                OldMaxGrossWgtKgs = tempvalue[12].Equals("") ? 0 : Convert.ToInt32(tempvalue[12]);
                // OfficeId and WorkStationId are assigned exactly as decrypted, with no
                // empty-to-null mapping.
                OfficeId = tempvalue[13];
                WorkStationId = tempvalue[14];
            }
            catch (Exception exp)
            {

                // This logs as fatal and rethrows the caught exception, so the closing debug entry
                // is written only on success.
                logger.fatal("Exception - WeightGroupDto.setObject() : " + exp.Message, exp);
                throw exp;
            }
            logger.debug("End - WeightGroupDto.setObject()");
        }
    }
}
