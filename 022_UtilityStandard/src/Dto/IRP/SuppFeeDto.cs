/*
 * Holds one supplemental fee record and can flatten it into one encrypted text or rebuild it from
 * one. getString passes each value in a fixed order to DtoEncryptDecrypt.stringEncryption and ends
 * every piece with "##". setObject hands the whole text to stringDecryption and assigns the
 * returned pieces back in that same order, so the two methods must change together. Each value has
 * a property, and most also have get/set methods sharing the same private field. WorkStationId is
 * the only property here without DataMember, so DataContractSerializer leaves it out of the
 * contract.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.IRP
{
    [Serializable()]
    [DataContract()]
    public class SuppFeeDto
    {
        /// <summary>
        /// Each instance creates its own AppLogger; the field has no DataMember, so it is not part
        /// of the data contract.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(SuppFeeDto));
        /// <summary>
        /// waiveFlag starts as "" while the other text fields start as null. setObject turns an
        /// empty piece into null, so a WaiveFlag of "" comes back as null after a round trip.
        /// </summary>
        private System.String waiveFlag = "";

        public SuppFeeDto()
        {
        }

        /// <summary>
        /// Decimal amounts such as AdmFeeM and OriFeeM start at 0 until set.
        /// </summary>
        private System.Decimal admFeeM;
        [DataMember]
        public System.Decimal AdmFeeM
        {
            get { return admFeeM; }
            set { admFeeM = value; }
        }

        public System.Decimal getAdmFeeM()
        {
            return this.admFeeM;
        }

        public void setAdmFeeM(System.Decimal admFeeM)
        {
            this.admFeeM = admFeeM;
        }

        private System.String admFeeType = null;
        [DataMember]
        public System.String AdmFeeType
        {
            get { return admFeeType; }
            set { admFeeType = value; }
        }

        public System.String getAdmFeeType()
        {
            return this.admFeeType;
        }

        public void setAdmFeeType(System.String admFeeType)
        {
            this.admFeeType = admFeeType;
        }

        private System.Int32 accountNbr;
        [DataMember]
        public System.Int32 AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public System.Int32 getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(System.Int32 accountNbr)
        {
            this.accountNbr = accountNbr;
        }

        private System.DateTime lastUpdTs;
        [DataMember]
        public System.DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public System.DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        /// <summary>
        /// The method-style setter is spelled setlastUpdTs with a lowercase l, while the getter is
        /// getLastUpdTs.
        /// </summary>
        public void setlastUpdTs(System.DateTime lastUpdTs)
        {
            this.lastUpdTs = lastUpdTs;
        }

        private System.Int16 fltExpCcyy;
        [DataMember]
        public System.Int16 FltExpCcyy
        {
            get { return fltExpCcyy; }
            set { fltExpCcyy = value; }
        }

        public System.Int16 getFltExpCcyy()
        {
            return this.fltExpCcyy;
        }

        public void setFltExpCcyy(System.Int16 value)
        {
            this.fltExpCcyy = value;
        }

        private System.Int16 fltExpMm;
        [DataMember]
        public System.Int16 FltExpMm
        {
            get { return fltExpMm; }
            set { fltExpMm = value; }
        }

        public System.Int16 getFltExpMm()
        {
            return this.fltExpMm;
        }

        public void setFltExpMm(System.Int16 value)
        {
            this.fltExpMm = value;
        }

        private System.Int16 fltNbr;
        [DataMember]
        public System.Int16 FltNbr
        {
            get { return fltNbr; }
            set { fltNbr = value; }
        }

        public System.Int16 getFltNbr()
        {
            return this.fltNbr;
        }

        public void setFltNbr(System.Int16 value)
        {
            this.fltNbr = value;
        }

        private System.String lastUpdUserid = null;
        [DataMember]
        public System.String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public System.String getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(System.String value)
        {
            this.lastUpdUserid = value;
        }

        private System.Int16 suppNbr;
        [DataMember]
        public System.Int16 SuppNbr
        {
            get { return suppNbr; }
            set { suppNbr = value; }
        }

        public System.Int16 getSuppNbr()
        {
            return this.suppNbr;
        }

        public void setSuppNbr(System.Int16 value)
        {
            this.suppNbr = value;
        }
        private System.Decimal oriFeeM;
        [DataMember]
        public System.Decimal OriFeeM
        {
            get { return oriFeeM; }
            set { oriFeeM = value; }
        }

        public System.Decimal getOriFeeM()
        {
            return this.oriFeeM;
        }

        public void setOriFeeM(System.Decimal oriFeeM)
        {
            this.oriFeeM = oriFeeM;
        }
        /// <summary>
        /// WaiveFlag has no field declared beside it; it uses waiveFlag, declared at the top of the
        /// class.
        /// </summary>
        [DataMember]
        public System.String WaiveFlag
        {
            get { return waiveFlag; }
            set { waiveFlag = value; }
        }

        public System.String getWaiveFlag()
        {
            return waiveFlag;
        }

        public void setWaiveFlag(System.String waiveFlag)
        {
            this.waiveFlag = waiveFlag;
        }

        private System.String officeId;
        [DataMember]
        public System.String OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        /// <summary>
        /// WorkStationId has no DataMember, so it travels through getString and setObject but not
        /// through the data contract.
        /// </summary>
        private System.String workStationId;

        public System.String WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        /// <summary>
        /// Builds the text piece by piece. For example, an AccountNbr of 1234 and an FltNbr of 2
        /// start the text with the encryption of "1234", then "##", then the encryption of "2",
        /// then "##". Numbers go through Convert.ToString, which follows the current culture, so an
        /// AdmFeeM of 12.5 is written as "12,5" under a comma-decimal culture and must be read back
        /// under the same culture.
        /// </summary>
        public System.String getString()
        {
            System.String str = "";
            DtoEncryptDecrypt enDeIns = new DtoEncryptDecrypt();
            logger.debug("start - SuppFeeDto.getString()");
            try
            {
                str = enDeIns.stringEncryption(System.Convert.ToString(this.getAccountNbr())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getFltNbr())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getFltExpCcyy())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getFltExpMm())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getSuppNbr())) + "##";
                // A null text is passed as "", so stringEncryption gets no null for this value.
                // setObject maps "" back to null for AdmFeeType, LastUpdUserid and WaiveFlag.
                str = str + enDeIns.stringEncryption(this.getAdmFeeType() == null ? "" : this.getAdmFeeType()) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getAdmFeeM())) + "##";
                str = str + enDeIns.stringEncryption(StringUtil.DateTimeToString(this.getLastUpdTs())) + "##";
                str = str + enDeIns.stringEncryption(this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid()) + "##";
                str = str + enDeIns.stringEncryption(this.getWaiveFlag() == null ? "" : this.getWaiveFlag()) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getOriFeeM())) + "##";
                // A null OfficeId is also written as "", but setObject assigns the piece as it is,
                // so it comes back as "" rather than null.
                str = str + enDeIns.stringEncryption(this.OfficeId == null ? "" : this.OfficeId) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.WorkStationId)) + "##";
            }
            catch (Exception e)
            {
                // The failure is logged at fatal level and rethrown, so the caller still sees the
                // exception and no partial string is returned.
                logger.fatal("Exception - SuppFeeDto.getString() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - SuppFeeDto.getString()");
            return str;
        }

        /// <summary>
        /// Rebuilds this object from text made by getString. pos walks the decrypted pieces from
        /// index 0 to 12 in the order getString wrote them. Numeric pieces go through Convert,
        /// which throws FormatException on text that is not a number.
        /// </summary>
        public void setObject(System.String accString)
        {
            int len = 14;
            int pos = 0;
            System.String[] dataArray = new string[len];
            DtoEncryptDecrypt enDeIns = new DtoEncryptDecrypt();
            logger.debug("start - SuppFeeDto.setObject()");
            try
            {
                dataArray = enDeIns.stringDecryption(accString, len);

                // Each setter runs as soon as its piece is read. If a later conversion throws, the
                // fields already set keep their new values and the rest keep their old ones.
                this.setAccountNbr(System.Convert.ToInt32(dataArray[pos++]));
                this.setFltNbr(System.Convert.ToInt16(dataArray[pos++]));
                this.setFltExpCcyy(System.Convert.ToInt16(dataArray[pos++]));
                this.setFltExpMm(System.Convert.ToInt16(dataArray[pos++]));
                this.setSuppNbr(System.Convert.ToInt16(dataArray[pos++]));
                // dataArray[pos] is read twice in this expression, so pos is advanced on the next
                // line. A pos++ inside the first read would make the second read take the
                // following piece.
                this.setAdmFeeType(dataArray[pos].Equals("") ? null : dataArray[pos]);
                pos++;
                this.setAdmFeeM(System.Convert.ToDecimal(dataArray[pos++]));
                this.setlastUpdTs(StringUtil.ConvertToDateTime(dataArray[pos]).Equals("") ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(dataArray[pos]));
                pos++;
                this.setLastUpdUserid(dataArray[pos].Equals("") ? null : dataArray[pos]);
                pos++;
                this.setWaiveFlag(dataArray[pos].Equals("") ? null : dataArray[pos]);
                pos++;
                // OriFeeM, OfficeId and WorkStationId are the last three pieces; the last two are
                // assigned through their properties with no mapping from empty to null.
                this.setOriFeeM(System.Convert.ToDecimal(dataArray[pos++]));
                this.OfficeId = dataArray[pos++];
                this.WorkStationId = dataArray[pos++];
            }
            catch (Exception e)
            {
                logger.fatal("Exception - SuppFeeDto.setObject() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - SuppFeeDto.setObject()");
        }


    }
}
