/*
 * Holds one supplemental interest record and converts it to and from one encrypted text. getString
 * encrypts fifteen values one by one with DtoEncryptDecrypt.stringEncryption, each followed by
 * "##". setObject passes stringDecryption a count of fifteen and assigns the pieces by fixed index
 * 0 to 14, so the positions in the two methods must stay aligned. Every value has a property plus
 * get/set methods over one private field. Unset receipt dates are written as empty pieces and come
 * back as DateTime.MinValue.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    [Serializable()]
    public class SuppInterestDto
    {
        /// <summary>
        /// The logger is used only by getString and setObject, for start, end and fatal messages.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(SuppInterestDto));

        /// <summary>
        /// Short and int fields start at 0, and DateTime fields start at DateTime.MinValue.
        /// </summary>
        private System.Int16 fltNbr;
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

        /// <summary>
        /// BillReceiptD uses DateTime.MinValue as its unset value: getString writes "" for it, and
        /// setObject turns "" back into MinValue.
        /// </summary>
        private System.DateTime billReceiptD;
        public System.DateTime BillReceiptD
        {
            get { return billReceiptD; }
            set { billReceiptD = value; }
        }

        public System.DateTime getBillReceiptD()
        {
            return billReceiptD;
        }

        public void setBillReceiptD(System.DateTime value)
        {
            this.billReceiptD = value;
        }

        private System.Int32 carrierAcc;
        public System.Int32 CarrierAcc
        {
            get { return carrierAcc; }
            set { carrierAcc = value; }
        }

        public System.Int32 getCarrierAcc()
        {
            return carrierAcc;
        }

        public void setCarrierAcc(System.Int32 value)
        {
            this.carrierAcc = value;
        }

        private System.Int32 financialTrans;
        public System.Int32 FinancialTrans
        {
            get { return financialTrans; }
            set { financialTrans = value; }
        }

        public System.Int32 getFinancialTrans()
        {
            return financialTrans;
        }

        public void setFinancialTrans(System.Int32 value)
        {
            this.financialTrans = value;
        }

        private System.Int16 fltExpCcyy;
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

        private System.Int16 interestAddDays;
        public System.Int16 InterestAddDays
        {
            get { return interestAddDays; }
            set { interestAddDays = value; }
        }

        public System.Int16 getInterestAddDays()
        {
            return interestAddDays;
        }

        public void setInterestAddDays(System.Int16 value)
        {
            this.interestAddDays = value;
        }

        /// <summary>
        /// The explicit 0 matches the decimal default; InterestM, SuppBaseFeeM and VehBaseFeeM all
        /// start at 0.
        /// </summary>
        private System.Decimal interestM = 0;
        public System.Decimal InterestM
        {
            get { return interestM; }
            set { interestM = value; }
        }

        public System.Decimal getInterestM()
        {
            return this.interestM;
        }

        public void setInterestM(System.Decimal value)
        {
            this.interestM = value;
        }

        private System.Int32 intNbr;
        public System.Int32 IntNbr
        {
            get { return intNbr; }
            set { intNbr = value; }
        }

        public System.Int32 getIntNbr()
        {
            return this.intNbr;
        }

        public void setIntNbr(System.Int32 value)
        {
            this.intNbr = value;
        }

        private System.DateTime lastUpdTs;
        public System.DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public System.DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(System.DateTime value)
        {
            this.lastUpdTs = value;
        }

        private System.DateTime payReceiptD;
        public System.DateTime PayReceiptD
        {
            get { return payReceiptD; }
            set { payReceiptD = value; }
        }

        public System.DateTime getPayReceiptD()
        {
            return payReceiptD;
        }

        public void setPayReceiptD(System.DateTime value)
        {
            this.payReceiptD = value;
        }

        private System.Decimal suppBaseFeeM = 0;
        public System.Decimal SuppBaseFeeM
        {
            get { return suppBaseFeeM; }
            set { suppBaseFeeM = value; }
        }

        public System.Decimal getSuppBaseFeeM()
        {
            return this.suppBaseFeeM;
        }

        public void setSuppBaseFeeM(System.Decimal value)
        {
            this.suppBaseFeeM = value;
        }

        private System.Decimal vehBaseFeeM = 0;
        public System.Decimal VehBaseFeeM
        {
            get { return vehBaseFeeM; }
            set { vehBaseFeeM = value; }
        }

        public System.Decimal getVehBaseFeeM()
        {
            return this.vehBaseFeeM;
        }

        public void setVehBaseFeeM(System.Decimal value)
        {
            this.vehBaseFeeM = value;
        }

        /// <summary>
        /// Writes the pieces in this order: IntNbr, FltExpCcyy, FltExpMm, SuppBaseFeeM,
        /// VehBaseFeeM, InterestAddDays, InterestM, FinancialTrans, CarrierAcc, FltNbr, SuppNbr,
        /// BillReceiptD, PayReceiptD, LastUpdTs, LastUpdUserid. Numbers go through Convert.ToString
        /// under the current culture, so an InterestM of 3.75 becomes "3.75" or "3,75" depending on
        /// the culture.
        /// </summary>
        public System.String getString()
        {
            System.String str = "";
            DtoEncryptDecrypt enDeIns = new DtoEncryptDecrypt();
            logger.debug("start - SuppInterestDto.getString()");
            try
            {
                // This order differs from the order of declarations in the class, and setObject's
                // indices follow this order, not the declarations.
                str = enDeIns.stringEncryption(System.Convert.ToString(this.getIntNbr())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getFltExpCcyy())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getFltExpMm())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getSuppBaseFeeM())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getVehBaseFeeM())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getInterestAddDays())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getInterestM())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getFinancialTrans())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getCarrierAcc())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getFltNbr())) + "##";
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getSuppNbr())) + "##";
                // Only MinValue maps to "". Any other date goes through DateTime.ToString(), whose
                // format depends on the current culture, and setObject parses it with
                // StringUtil.ConvertToDateTime.
                str = str + enDeIns.stringEncryption(this.getBillReceiptD() == System.DateTime.MinValue ? "" : this.getBillReceiptD().ToString()) + "##";
                str = str + enDeIns.stringEncryption(this.getPayReceiptD() == System.DateTime.MinValue ? "" : this.getPayReceiptD().ToString()) + "##";
                // LastUpdTs has no MinValue check, so it is always written as date text, even when
                // it was never set. setObject's empty check at index 13 therefore does not match
                // text made here.
                str = str + enDeIns.stringEncryption(System.Convert.ToString(this.getLastUpdTs())) + "##";
                // A null LastUpdUserid is written as "", and setObject maps "" back to null, so
                // null survives the round trip.
                str = str + enDeIns.stringEncryption(this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid()) + "##";
            }
            catch (Exception e)
            {
                // Logs the failure as fatal and rethrows it; no string is returned.
                logger.fatal("Exception - SuppInterestDto.getString() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - SuppInterestDto.getString()");
            return str;
        }

        /// <summary>
        /// Rebuilds the object from text produced by getString, with each index matching one
        /// position written there. For example, index 6 is InterestM and index 10 is SuppNbr.
        /// </summary>
        public void setObject(System.String accString)
        {
            int len = 15;
            System.String[] dataArray = new string[len];
            DtoEncryptDecrypt enDeIns = new DtoEncryptDecrypt();
            logger.debug("start - SuppInterestDto.setObject()" + accString);
            try
            {
                // stringDecryption receives len, which is 15, the same as the number of pieces
                // getString writes; its returned array replaces the one allocated above.
                dataArray = enDeIns.stringDecryption(accString, len);
                // Setters run one at a time. If a Convert call throws on a non-numeric piece, the
                // fields set before it keep their new values.
                this.setIntNbr(System.Convert.ToInt32(dataArray[0]));
                this.setFltExpCcyy(System.Convert.ToInt16(dataArray[1]));
                this.setFltExpMm(System.Convert.ToInt16(dataArray[2]));
                this.setSuppBaseFeeM(System.Convert.ToDecimal(dataArray[3]));
                this.setVehBaseFeeM(System.Convert.ToDecimal(dataArray[4]));
                this.setInterestAddDays(System.Convert.ToInt16(dataArray[5]));
                this.setInterestM(System.Convert.ToDecimal(dataArray[6]));
                this.setFinancialTrans(System.Convert.ToInt32(dataArray[7]));
                this.setCarrierAcc(System.Convert.ToInt32(dataArray[8]));
                this.setFltNbr(System.Convert.ToInt16(dataArray[9]));
                this.setSuppNbr(System.Convert.ToInt16(dataArray[10]));
                // An empty piece becomes DateTime.MinValue without a call to ConvertToDateTime,
                // mirroring how getString writes an unset date.
                this.setBillReceiptD(dataArray[11] == "" ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(dataArray[11]));
                this.setPayReceiptD(dataArray[12] == "" ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(dataArray[12]));
                this.setLastUpdTs(dataArray[13] == "" ? System.DateTime.MinValue : StringUtil.ConvertToDateTime(dataArray[13]));
                // An empty user id piece becomes null.
                this.setLastUpdUserid(dataArray[14] == "" ? null : dataArray[14]);

            }
            catch (Exception e)
            {
                // The failure is logged as fatal and rethrown, which leaves the object partly
                // updated, as described above.
                logger.fatal("Exception - SuppInterestDto.setObject() : " + e.Message, e);
                throw e;
            }
            logger.debug("end - SuppInterestDto.setObject()");
        }

    }
}
