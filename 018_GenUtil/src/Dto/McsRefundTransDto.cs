/*
 * Carries one refund transaction record in 37 private fields and converts 32 of them to and from a
 * delimited string of encrypted segments. Most fields have a property plus a get/set method pair
 * over the same storage; the fields near the end have only properties. getString reads the fields
 * through those members, encrypts each as text with DtoEncryptDecrypt and appends "##". setObject
 * decrypts with an expected count of 32 and assigns by fixed index 0 to 31. AmndNbr, CAN,
 * Description, LessorNm and InvoiceId are not in the string, so setObject leaves whatever values
 * they already had.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto
{
    /// <summary>
    /// Marks the type for .NET runtime serialization, which covers every private field, including
    /// the five that getString leaves out.
    /// </summary>
    [Serializable]
    public class McsRefundTransDto
    {
		/// <summary>
		/// Written and read as segment 0.
		/// </summary>
		private int refundTrans;
        private int financialTrans;
        /// <summary>
        /// The short fields are read back with short.Parse, so text outside -32768 to 32767 throws
        /// OverflowException in setObject.
        /// </summary>
        private short flExpCcyy;
        private short flExpMm;
        /// <summary>
        /// Shared by the RefundMCad property and the getRefundM/setRefundM methods; refundMUsd is
        /// separate storage and its own segment.
        /// </summary>
        private decimal refundMCad;
        private string plateType;
        private int taxId;
        private string refundAppvUserid;
        private int carrierAcNbr;
        private short fltNbr;
        private short supNbr;
        /// <summary>
        /// Not written by getString, so it keeps its previous value after setObject.
        /// </summary>
        private short amndNbr;
        private string unitNbr;
        private string plateNbr;
        private string warrantNbr;
        private string refundTypeInd;
        private string refundStatusInd;
        private string vinInd;
        private string docTypeInd;
        private System.DateTime refundStatusDt;
        private System.DateTime plateReturnDt;
        private System.DateTime claimReceiptDt;
        private System.DateTime createTs;
        private string createUserid;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        /// <summary>
        /// Exposed as CAN/getCAN/setCAN and not part of the string form.
        /// </summary>
        private int can;
        /// <summary>
        /// Exposed both as the Description property and as getProgramTxn/setProgramTxn; none of
        /// them is serialized.
        /// </summary>
        private string programTxn;
        private string lessorNm;
        private string officeId;
        private decimal refundMUsd;
        private string transTypeInd;
        private string reasonCode;
        private string applyAdminFeeF;
        /// <summary>
        /// In setObject a null segment becomes Constants.NO, while an empty segment stays "".
        /// </summary>
        private string duplicateF;
        private int escrowNbr;
        /// <summary>
        /// Declared here, but its property sits after setObject; it is not serialized.
        /// </summary>
        private int invoiceId;

        /// <summary>
        /// Three-letter status codes held as const; C# copies const values into the code that uses
        /// them at compile time, so changing one means recompiling every caller.
        /// </summary>
        public static class RefundStatuses {
            public const string Pending = "PEN";
            public const string Approved = "APP";
            public const string Denied = "DEN";
            public const string Paid = "PYD";
        }

        /// <summary>
        /// Holds the single code "DUP" as a const, under the same compile-time copying rule as
        /// RefundStatuses.
        /// </summary>
        public static class RefundDuplicateValue
        {
            public const string PENDING_DUPLICATES = "DUP";
        }

        //refund_Trans
        public int RefundTrans
        {
            get { return refundTrans; }
            set { refundTrans = value; }
        }
        public int getRefundTrans()
        {
            return refundTrans;
        }

        public void setRefundTrans(int i)
        {
            refundTrans = i;
        }

        //financial_Trans
        public int FinancialTrans
        {
            get { return financialTrans; }
            set { financialTrans = value; }
        }
        public int getFinancialTrans()
        {
            return financialTrans;
        }

        public void setFinancialTrans(int i)
        {
            financialTrans = i;
        }

        //fl_Exp_Ccyy
        public short FlExpCcyy
        {
            get { return flExpCcyy; }
            set { flExpCcyy = value; }
        }
        public short getFlExpCcyy()
        {
            return flExpCcyy;
        }

        public void setFlExpCcyy(short s)
        {
            flExpCcyy = s;
        }

        //fl_Exp_Mm
        public short FlExpMm
        {
            get { return flExpMm; }
            set { flExpMm = value; }
        }
        public short getFlExpMm()
        {
            return flExpMm;
        }

        public void setFlExpMm(short s)
        {
            flExpMm = s;
        }

        //refund_M
        public decimal RefundMCad
        {
            get { return refundMCad; }
            set { refundMCad = value; }
        }
        public decimal getRefundM()
        {
            return refundMCad;
        }

        public void setRefundM(decimal f)
        {
            refundMCad = f;
        }

        //plate_Type
        public string PlateType
        {
            get { return plateType; }
            set { plateType = value; }
        }
        public string getPlateType()
        {
            return plateType;
        }

        public void setPlateType(string value)
        {
            plateType = value;
        }

        //tax_Id
        public int TaxId
        {
            get { return taxId; }
            set { taxId = value; }
        }
        public int getTaxId()
        {
            return taxId;
        }

        public void setTaxId(int i)
        {
            taxId = i;
        }

        //refund_Appv_Userid
        public string RefundAppvUserid
        {
            get { return refundAppvUserid; }
            set { refundAppvUserid = value; }
        }
        public string getRefundAppvUserid()
        {
            return refundAppvUserid;
        }

        public void setRefundAppvUserid(string value)
        {
            refundAppvUserid = value;
        }

        //carrier_Ac_Nbr
        public int CarrierAcNbr
        {
            get { return carrierAcNbr; }
            set { carrierAcNbr = value; }
        }
        public int getCarrierAcNbr()
        {
            return carrierAcNbr;
        }

        public void setCarrierAcNbr(int i)
        {
            carrierAcNbr = i;
        }

        //flt_Nbr
        public short FltNbr
        {
            get { return fltNbr; }
            set { fltNbr = value; }
        }
        public short getFltNbr()
        {
            return fltNbr;
        }

        public void setFltNbr(short s)
        {
            fltNbr = s;
        }

        //sup_Nbr
        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }
        public short getSupNbr()
        {
            return supNbr;
        }

        public void setSupNbr(short s)
        {
            supNbr = s;
        }

        //Amnd_Nbr
        public short AmndNbr
        {
            get { return amndNbr; }
            set { amndNbr = value; }
        }
        public short getAmndNbr()
        {
            return amndNbr;
        }

        public void setAmndNbr(short s)
        {
            amndNbr = s;
        }

        //unit_Nbr
        public string UnitNbr
        {
            get { return unitNbr; }
            set { unitNbr = value; }
        }
        public string getUnitNbr()
        {
            return unitNbr;
        }

        public void setUnitNbr(string value)
        {
            unitNbr = value;
        }

        //plate_Nbr
        public string PlateNbr
        {
            get { return plateNbr; }
            set { plateNbr = value; }
        }
        public string getPlateNbr()
        {
            return plateNbr;
        }

        public void setPlateNbr(string value)
        {
            plateNbr = value;
        }

        //warrant_Nbr
        public string WarrantNbr
        {
            get { return warrantNbr; }
            set { warrantNbr = value; }
        }
        public string getWarrantNbr()
        {
            return warrantNbr;
        }

        public void setWarrantNbr(string value)
        {
            warrantNbr = value;
        }

        //refund_Type_Ind
        public string RefundTypeInd
        {
            get { return refundTypeInd; }
            set { refundTypeInd = value; }
        }
        public string getRefundTypeInd()
        {
            return refundTypeInd;
        }

        public void setRefundTypeInd(string value)
        {
            refundTypeInd = value;
        }

        //refund_Status_Ind
        public string RefundStatusInd
        {
            get { return refundStatusInd; }
            set { refundStatusInd = value; }
        }
        public string getRefundStatusInd()
        {
            return refundStatusInd;
        }

        public void setRefundStatusInd(string value)
        {
            refundStatusInd = value;
        }

        //vin_Ind
        public string VinInd
        {
            get { return vinInd; }
            set { vinInd = value; }
        }
        public string getVinInd()
        {
            return vinInd;
        }

        public void setVinInd(string value)
        {
            vinInd = value;
        }

        //doc_Type_Ind
        public string DocTypeInd
        {
            get { return docTypeInd; }
            set { docTypeInd = value; }
        }
        public string getDocTypeInd()
        {
            return docTypeInd;
        }

        public void setDocTypeInd(string value)
        {
            docTypeInd = value;
        }

        //refund_Status_Dt
        public System.DateTime RefundStatusDt
        {
            get { return refundStatusDt; }
            set { refundStatusDt = value; }
        }
        public System.DateTime getRefundStatusDt()
        {
            return refundStatusDt;
        }

        public void setRefundStatusDt(System.DateTime date)
        {
            refundStatusDt = date;
        }

        //plate_Return_Dt
        public System.DateTime PlateReturnDt
        {
            get { return plateReturnDt; }
            set { plateReturnDt = value; }
        }
        public System.DateTime getPlateReturnDt()
        {
            return plateReturnDt;
        }

        public void setPlateReturnDt(System.DateTime date)
        {
            plateReturnDt = date;
        }

        //claim_Receipt_Dt
        public System.DateTime ClaimReceiptDt
        {
            get { return claimReceiptDt; }
            set { claimReceiptDt = value; }
        }
        public System.DateTime getClaimReceiptDt()
        {
            return claimReceiptDt;
        }

        public void setClaimReceiptDt(System.DateTime date)
        {
            claimReceiptDt = date;
        }

        //create_Ts
        public System.DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        public System.DateTime getCreateTs()
        {
            return createTs;
        }

        public void setCreateTs(System.DateTime timestamp)
        {
            createTs = timestamp;
        }

        //create_Userid
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        public string getCreateUserid()
        {
            return createUserid;
        }

        public void setCreateUserid(string value)
        {
            createUserid = value;
        }

        //last_Upd_Ts
        public System.DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public System.DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(System.DateTime timestamp)
        {
            lastUpdTs = timestamp;
        }

        //last_Upd_Userid
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(string value)
        {
            lastUpdUserid = value;
        }

        //can
        public int CAN
        {
            get { return can; }
            set { can = value; }
        }
        public int getCAN()
        {
            return can;
        }

        public void setCAN(int i)
        {
            can = i;
        }

        /// <summary>
        /// Reads and writes programTxn, the same field as getProgramTxn and setProgramTxn, so a
        /// value set under either name shows under both.
        /// </summary>
        public string Description
        {
            get { return programTxn; }
            set { programTxn = value; }
        }
        public string getProgramTxn()
        {
            return programTxn;
        }

        public void setProgramTxn(string value)
        {
            programTxn = value;
        }

        public string LessorNm
        {
            get { return lessorNm; }
            set { lessorNm = value; }
        }
        public string getLessorNm()
        {
            return lessorNm;
        }

        public void setLessorNm(string value)
        {
            lessorNm = value;
        }


        /// <summary>
        /// OfficeId and the fields after it have only properties, and getString reads them through
        /// this.
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public decimal RefundMUsd
        {
            get { return refundMUsd; }
            set { refundMUsd = value; }
        }

        public string TransTypeInd
        {
            get { return transTypeInd; }
            set { transTypeInd = value; }
        }

        public string ReasonCode
        {
            get { return reasonCode; }
            set { reasonCode = value; }
        }
        
        public string ApplyAdminFeeF
        {
            get { return applyAdminFeeF; }
            set { applyAdminFeeF = value; }
        }

        public string DuplicateF
        {
            get { return duplicateF; }
            set { duplicateF = value; }
        }

        public int EscrowNbr
        {
            get { return escrowNbr; }
            set { escrowNbr = value; }
        }

        /// <summary>
        /// Writes 32 segments in the order that setObject's indexes 0 to 31 expect, each encrypted
        /// and followed by "##".
        /// </summary>
        public string getString()
        {
           
            string tempString = "";
            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
            try
            {
                // The first segment is assigned instead of appended; every later step appends to
                // it.
                tempString = enc.stringEncryption(Convert.ToString(
                    getRefundTrans())) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(
                    getFinancialTrans())) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(
                    getFlExpCcyy())) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(
                    getFlExpMm())) + "##";
                // Convert.ToString(decimal) uses the current culture, and decimal.Parse in
                // setObject also uses it, so a value such as 12.50 round-trips when both run under
                // the same culture.
                tempString = tempString + enc.stringEncryption(Convert.ToString(
                    getRefundM())) + "##";
                // String fields from here up to LastUpdUserid are written as "" when null and
                // trimmed otherwise.
                tempString = tempString + enc.stringEncryption(
                    getPlateType() == null ? "" : getPlateType().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(
                    getTaxId())) + "##";
                tempString = tempString + enc.stringEncryption(
                    getRefundAppvUserid() == null ? "" : getRefundAppvUserid().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(
                    getCarrierAcNbr())) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(
                    getFltNbr())) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(
                    getSupNbr())) + "##";
                tempString = tempString + enc.stringEncryption(
                    getUnitNbr() == null ? "" : getUnitNbr().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(
                    getPlateNbr() == null ? "" : getPlateNbr().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(
                    getWarrantNbr() == null ? "" : getWarrantNbr().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(
                    getRefundTypeInd() == null ? "" : getRefundTypeInd().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(
                    getRefundStatusInd() == null ? "" : getRefundStatusInd().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(
                    getVinInd() == null ? "" : getVinInd().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(
                    getDocTypeInd() == null ? "" : getDocTypeInd().Trim()) + "##";
                // These three dates are written as "" when they equal DateTime.MinValue and
                // otherwise with DateTime.ToString in the current culture's format.
                tempString = tempString + enc.stringEncryption(
                    getRefundStatusDt() == DateTime.MinValue ? "" : getRefundStatusDt().ToString()) + "##";
                tempString = tempString + enc.stringEncryption(
                    getPlateReturnDt() == DateTime.MinValue ? "" : getPlateReturnDt().ToString()) + "##";
                tempString = tempString + enc.stringEncryption(
                    getClaimReceiptDt() == DateTime.MinValue ? "" : getClaimReceiptDt().ToString()) + "##";
                // CreateTs is converted without a MinValue check, so an unset timestamp is written
                // as the text of DateTime.MinValue, not as an empty segment; LastUpdTs below works
                // the same way.
                tempString = tempString + enc.stringEncryption(
                    Convert.ToString(getCreateTs())) + "##";
                tempString = tempString + enc.stringEncryption(
                    getCreateUserid() == null ? "" : getCreateUserid().Trim()) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(
                    getLastUpdTs())) + "##";
                tempString = tempString + enc.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                // From here the values go to stringEncryption as they are, without the
                // null-to-empty and Trim step used above.
                tempString = tempString + enc.stringEncryption(this.OfficeId) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(this.RefundMUsd)) + "##";
                tempString = tempString + enc.stringEncryption(this.TransTypeInd) + "##";
                tempString = tempString + enc.stringEncryption(this.ReasonCode) + "##";
                tempString = tempString + enc.stringEncryption(this.ApplyAdminFeeF) + "##";
                tempString = tempString + enc.stringEncryption(this.DuplicateF) + "##";
                // Segment 31 is the last; like the others it is followed by "##", so the string
                // ends with the separator.
                tempString = tempString + enc.stringEncryption(this.EscrowNbr.ToString()) + "##";

            }

            catch (Exception e)
            {
                // Rethrows the failure to the caller, so no partial string is returned.
                throw e;
            }

            return tempString;
        }

        /// <summary>
        /// Rebuilds 32 fields from a getString result; the positions must match the writing order
        /// exactly.
        /// </summary>
        public void setObject(string addString)
        {
            // Must equal the 32 segments getString produces.
            int len = 32;
            string[] strTemp = new string[len];

            DtoEncryptDecrypt enc = new DtoEncryptDecrypt();
            // Decryption runs outside the try block, so its exceptions reach the caller before any
            // field is changed.
            strTemp = enc.stringDecryption(addString, len);
            try
            {
                // int.Parse throws on null, empty or non-numeric text, and any throw leaves fields
                // assigned so far already changed.
                setRefundTrans(int.Parse(strTemp[0]));
                setFinancialTrans(int.Parse(strTemp[1]));
                setFlExpCcyy(short.Parse(strTemp[2]));
                setFlExpMm(short.Parse(strTemp[3]));
                setRefundM(decimal.Parse(strTemp[4]));
                setPlateType(strTemp[5]);
                setTaxId(int.Parse(strTemp[6]));
                setRefundAppvUserid(strTemp[7]);
                setCarrierAcNbr(int.Parse(strTemp[8]));
                setFltNbr(short.Parse(strTemp[9]));
                setSupNbr(short.Parse(strTemp[10]));
                setUnitNbr(strTemp[11]);
                setPlateNbr(strTemp[12]);
                setWarrantNbr(strTemp[13]);
                setRefundTypeInd(strTemp[14]);
                setRefundStatusInd(strTemp[15]);
                setVinInd(strTemp[16]);
                setDocTypeInd(strTemp[17]);
                // An empty segment gives MinValue; otherwise Convert.ToDateTime parses with the
                // current culture, which matches DateTime.ToString in getString when both run
                // under the same culture.
                setRefundStatusDt((strTemp[18].Equals("")) ? DateTime.MinValue : Convert.ToDateTime(strTemp[18]));
                setPlateReturnDt((strTemp[19].Equals("")) ? DateTime.MinValue : Convert.ToDateTime(strTemp[19]));
                setClaimReceiptDt((strTemp[20].Equals("")) ? DateTime.MinValue : Convert.ToDateTime(strTemp[20]));
                // An empty segment gives MinValue, but getString always writes a text value for
                // CreateTs, so the empty case only arises from strings built another way.
                setCreateTs((strTemp[21].Equals("")) ? DateTime.MinValue : Convert.ToDateTime(strTemp[21]));
                setCreateUserid(strTemp[22]);
                setLastUpdTs((strTemp[23].Equals("")) ? DateTime.MinValue : Convert.ToDateTime(strTemp[23]));
                setLastUpdUserid(strTemp[24]);
                this.OfficeId = strTemp[25];
                // Convert.ToDecimal returns 0 for a null string, while decimal.Parse at index 4
                // would throw on one.
                this.RefundMUsd = Convert.ToDecimal(strTemp[26]);
                this.TransTypeInd = strTemp[27];
                this.ReasonCode = strTemp[28];
                this.ApplyAdminFeeF = strTemp[29];
                // Only null maps to Constants.NO; any other text, including "", is stored
                // unchanged.
                this.DuplicateF = strTemp[30] != null ? strTemp[30] : Constants.NO;
                // Null or empty text yields 0, and other text must parse as an int or the call
                // throws.
                this.EscrowNbr = !string.IsNullOrEmpty(strTemp[31]) ? int.Parse(strTemp[31]) : 0;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Not written by getString or read by setObject, so a round trip keeps the value the
        /// instance already had.
        /// </summary>
        public int InvoiceId
        {
            get { return invoiceId; }
            set { invoiceId = value; }
        }
    }
}
