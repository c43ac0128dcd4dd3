/*
 * Holds one refund transaction, extends IrpDto, and converts most of its fields to and from a
 * single delimited string. Each value lives in a private field exposed both as a C# property and
 * as a get/set method pair over that field. getString passes 25 of the fields, as text, through
 * DtoEncryptDecrypt.stringEncryption with "##" after each. setObject hands such a string to
 * stringDecryption with a count of 25 and assigns the tokens by fixed index. amndNbr, can,
 * programTxn and lessorNm are outside that string, so setObject leaves them as they were. When a
 * field is added, both methods and the count must change together.
 */
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    [Serializable]
    public class RefundTransDto : IrpDto
    {
        private int refundTrans;
        public int RefundTrans { get => refundTrans; set => refundTrans = value; }
        public int getRefundTrans()
        {
            return this.refundTrans;
        }

        public void setRefundTrans(int i)
        {
            this.refundTrans = i;
        }

        private int financialTrans;
        public int FinancialTrans { get => financialTrans; set => financialTrans = value; }

        public int getFinancialTrans()
        {
            return this.financialTrans;
        }

        public void setFinancialTrans(int i)
        {
            this.financialTrans = i;
        }

        private short flExpCcyy;
        public short FlExpCcyy { get => flExpCcyy; set => flExpCcyy = value; }
        public short getFlExpCcyy()
        {
            return this.flExpCcyy;
        }

        public void setFlExpCcyy(short s)
        {
            this.flExpCcyy = s;
        }

        private short flExpMm;
        public short FlExpMm { get => flExpMm; set => flExpMm = value; }

        public short getFlExpMm()
        {
            return this.flExpMm;
        }

        public void setFlExpMm(short s)
        {
            this.flExpMm = s;
        }

        /// <summary>
        /// refundM is a float, so it is written with the current culture's decimal separator and
        /// read back by float.Parse under the current culture. For example, 12.5 becomes "12.5"
        /// where the separator is a period, and it parses back only under a culture with the same
        /// separator.
        /// </summary>
        private float refundM;
        public float RefundM { get => refundM; set => refundM = value; }

        public float getRefundM()
        {
            return this.refundM;
        }

        public void setRefundM(float f)
        {
            this.refundM = f;
        }

        private String plateType;
        public String PlateType { get => plateType; set => plateType = value; }
        public String getPlateType()
        {
            return this.plateType;
        }

        public void setPlateType(String value)
        {
            this.plateType = value;
        }

        private int taxId;
        public int TaxId { get => taxId; set => taxId = value; }
        public int getTaxId()
        {
            return this.taxId;
        }

        public void setTaxId(int i)
        {
            this.taxId = i;
        }

        private String refundAppvUserid;
        public String RefundAppvUserid { get => refundAppvUserid; set => refundAppvUserid = value; }

        public String getRefundAppvUserid()
        {
            return this.refundAppvUserid;
        }

        public void setRefundAppvUserid(String value)
        {
            this.refundAppvUserid = value;
        }

        private int carrierAcNbr;
        public int CarrierAcNbr { get => carrierAcNbr; set => carrierAcNbr = value; }
        public int getCarrierAcNbr()
        {
            return this.carrierAcNbr;
        }

        public void setCarrierAcNbr(int i)
        {
            this.carrierAcNbr = i;
        }

        private short fltNbr;
        public short FltNbr
        { get { return fltNbr; } set { fltNbr = value; } }

        public short getFltNbr()
        {
            return this.fltNbr;
        }

        public void setFltNbr(short s)
        {
            this.fltNbr = s;
        }

        private short supNbr;
        public short SupNbr
        {
            get { return supNbr; }
            set { supNbr = value; }
        }

        public short getSupNbr()
        {
            return this.supNbr;
        }

        public void setSupNbr(short s)
        {
            this.supNbr = s;
        }

        /// <summary>
        /// amndNbr has no token in getString or setObject; it only moves through its property and
        /// get/set pair.
        /// </summary>
        private short amndNbr;
        public short AmndNbr
        {
            get { return amndNbr; }
            set { amndNbr = value; }
        }

        public short getAmndNbr()
        {
            return this.amndNbr;
        }

        public void setAmndNbr(short s)
        {
            this.amndNbr = s;
        }

        private String unitNbr;
        public String UnitNbr { get => unitNbr; set => unitNbr = value; }

        public String getUnitNbr()
        {
            return this.unitNbr;
        }

        public void setUnitNbr(String value)
        {
            this.unitNbr = value;
        }

        private String plateNbr;
        public String PlateNbr { get => plateNbr; set => plateNbr = value; }
        public String getPlateNbr()
        {
            return this.plateNbr;
        }

        public void setPlateNbr(String value)
        {
            this.plateNbr = value;
        }

        private String warrantNbr;
        public String WarrantNbr { get => warrantNbr; set => warrantNbr = value; }

        public String getWarrantNbr()
        {
            return this.warrantNbr;
        }

        public void setWarrantNbr(String value)
        {
            this.warrantNbr = value;
        }

        private String refundTypeInd;
        public String RefundTypeInd { get => refundTypeInd; set => refundTypeInd = value; }

        public String getRefundTypeInd()
        {
            return this.refundTypeInd;
        }

        public void setRefundTypeInd(String value)
        {
            this.refundTypeInd = value;
        }

        private String refundStatusInd;
        public String RefundStatusInd { get => refundStatusInd; set => refundStatusInd = value; }
        public String getRefundStatusInd()
        {
            return this.refundStatusInd;
        }

        public void setRefundStatusInd(String value)
        {
            this.refundStatusInd = value;
        }

        private String vinInd;
        public String VinInd { get => vinInd; set => vinInd = value; }

        public String getVinInd()
        {
            return this.vinInd;
        }

        public void setVinInd(String value)
        {
            this.vinInd = value;
        }

        private String docTypeInd;
        public String DocTypeInd { get => docTypeInd; set => docTypeInd = value; }

        public String getDocTypeInd()
        {
            return this.docTypeInd;
        }

        public void setDocTypeInd(String value)
        {
            this.docTypeInd = value;
        }

        /// <summary>
        /// Date fields default to DateTime.MinValue. For refundStatusDt, plateReturnDt and
        /// claimReceiptDt, that value is written as an empty segment and read back as MinValue.
        /// </summary>
        private DateTime refundStatusDt;
        public DateTime RefundStatusDt
        {
            get { return refundStatusDt; }
            set { refundStatusDt = value; }
        }

        public DateTime getRefundStatusDt()
        {
            return this.refundStatusDt;
        }

        public void setRefundStatusDt(DateTime date)
        {
            this.refundStatusDt = date;
        }

        private DateTime plateReturnDt;
        public DateTime PlateReturnDt { get => plateReturnDt; set => plateReturnDt = value; }

        public DateTime getPlateReturnDt()
        {
            return this.plateReturnDt;
        }

        public void setPlateReturnDt(DateTime date)
        {
            this.plateReturnDt = date;
        }

        private DateTime claimReceiptDt;
        public DateTime ClaimReceiptDt { get => claimReceiptDt; set => claimReceiptDt = value; }

        public DateTime getClaimReceiptDt()
        {
            return this.claimReceiptDt;
        }

        public void setClaimReceiptDt(DateTime date)
        {
            this.claimReceiptDt = date;
        }

        /// <summary>
        /// createTs and lastUpdTs are always written through Convert.ToString, even at
        /// DateTime.MinValue. The string therefore carries the text of MinValue for them rather
        /// than an empty segment.
        /// </summary>
        private DateTime createTs;
        public DateTime CreateTs { get => createTs; set => createTs = value; }

        public DateTime getCreateTs()
        {
            return this.createTs;
        }

        public void setCreateTs(DateTime timestamp)
        {
            this.createTs = timestamp;
        }

        private String createUserid;
        public String CreateUserid { get => createUserid; set => createUserid = value; }

        public String getCreateUserid()
        {
            return this.createUserid;
        }

        public void setCreateUserid(String value)
        {
            this.createUserid = value;
        }

        private DateTime lastUpdTs;
        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime timestamp)
        {
            this.lastUpdTs = timestamp;
        }

        private String lastUpdUserid;
        public String LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }

        public String getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid(String value)
        {
            this.lastUpdUserid = value;
        }

        /// <summary>
        /// can is not part of the delimited string, so it survives setObject unchanged.
        /// </summary>
        private int can;
        public int CAN { get => can; set => can = value; }

        public int getCAN()
        {
            return this.can;
        }

        public void setCAN(int i)
        {
            this.can = i;
        }

        private String programTxn;
        /// <summary>
        /// The Description property reads and writes programTxn, the same field that getProgramTxn
        /// and setProgramTxn use. That field is not included in the delimited string.
        /// </summary>
        public String Description { get => programTxn; set => programTxn = value; }

        public String getProgramTxn()
        {
            return this.programTxn;
        }

        public void setProgramTxn(String value)
        {
            this.programTxn = value;
        }

        /// <summary>
        /// lessorNm is also kept out of getString and setObject.
        /// </summary>
        private String lessorNm;
        public String LessorNm
        {
            get { return lessorNm; }
            set { lessorNm = value; }
        }

        /*Getter and Setter for LessorNm*/
        public String getLessorNm()
        {
            return lessorNm;
        }

        public void setLessorNm(String value)
        {
            this.lessorNm = value;
        }

        /// <summary>
        /// Builds the delimited form in token order 0 to 24. Numbers go through Convert.ToString,
        /// strings are trimmed with null written as empty, three dates are formatted with sdf, and
        /// the two timestamps go through Convert.ToString. "##" follows every segment, the last one
        /// included. The first line assigns rather than appends, which gives the same result
        /// because tempStr starts empty. The catch only rethrows, so helper failures reach the
        /// caller.
        /// </summary>
        public String getString()
        {
            String tempStr = "";
            DtoEncryptDecrypt dtoEDS = new DtoEncryptDecrypt();

            try
            {
                tempStr = dtoEDS.stringEncryption(Convert.ToString(getRefundTrans())) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getFinancialTrans())) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getFlExpCcyy())) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getFlExpMm())) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getRefundM())) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getPlateType() == null ? "" : getPlateType().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getTaxId())) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getRefundAppvUserid() == null ? "" : getRefundAppvUserid().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getCarrierAcNbr())) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getFltNbr())) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getSupNbr())) + "##";
                // unitNbr follows supNbr (token 10) as token 11 because amndNbr is skipped, which
                // is why setObject reads unitNbr from index 11.
                tempStr = tempStr + dtoEDS.stringEncryption(getUnitNbr() == null ? "" : getUnitNbr().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getPlateNbr() == null ? "" : getPlateNbr().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getWarrantNbr() == null ? "" : getWarrantNbr().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getRefundTypeInd() == null ? "" : getRefundTypeInd().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getRefundStatusInd() == null ? "" : getRefundStatusInd().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getVinInd() == null ? "" : getVinInd().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getDocTypeInd() == null ? "" : getDocTypeInd().Trim()) + "##";
                // sdf is not declared in this class, so it comes from IrpDto. setObject reads
                // these dates back with Convert.ToDateTime, so whatever sdf produces has to be
                // text that Convert.ToDateTime can parse under the running culture.
                tempStr = tempStr + dtoEDS.stringEncryption(getRefundStatusDt() == DateTime.MinValue ? "" : getRefundStatusDt().ToString(sdf)) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getPlateReturnDt() == DateTime.MinValue ? "" : getPlateReturnDt().ToString(sdf)) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getClaimReceiptDt() == DateTime.MinValue ? "" : getClaimReceiptDt().ToString(sdf)) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getCreateTs())) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getCreateUserid() == null ? "" : getCreateUserid().Trim()) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(Convert.ToString(getLastUpdTs())) + "##";
                tempStr = tempStr + dtoEDS.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempStr;
        }

        /// <summary>
        /// Reverses getString by explicit index: stringDecryption receives the string and the count
        /// of 25 and returns the tokens, which are parsed by fixed position. The decryption call
        /// sits before the try, but the catch only rethrows, so a failure in either place reaches
        /// the caller the same way.
        /// </summary>
        public void setObject(String addString)
        {

            int totalNumberOfVariables = 25;
            String[] FromToken = new string[totalNumberOfVariables];
            DtoEncryptDecrypt dtoEDS = new DtoEncryptDecrypt();

            FromToken = dtoEDS.stringDecryption(addString, totalNumberOfVariables);

            try
            {
                // int.Parse, short.Parse and float.Parse throw FormatException on an empty token
                // and ArgumentNullException on a null one, so every numeric token must hold a
                // number. A value beyond short's range in tokens 2, 3, 9 or 10 throws
                // OverflowException.
                setRefundTrans(int.Parse(FromToken[0]));
                setFinancialTrans(int.Parse(FromToken[1]));
                setFlExpCcyy(short.Parse(FromToken[2]));
                setFlExpMm(short.Parse(FromToken[3]));
                setRefundM(float.Parse(FromToken[4]));
                setPlateType(FromToken[5]);
                setTaxId(int.Parse(FromToken[6]));
                setRefundAppvUserid(FromToken[7]);
                setCarrierAcNbr(int.Parse(FromToken[8]));
                setFltNbr(short.Parse(FromToken[9]));
                setSupNbr(short.Parse(FromToken[10]));
                setUnitNbr(FromToken[11]);
                setPlateNbr(FromToken[12]);
                setWarrantNbr(FromToken[13]);
                setRefundTypeInd(FromToken[14]);
                setRefundStatusInd(FromToken[15]);
                setVinInd(FromToken[16]);
                setDocTypeInd(FromToken[17]);
                // An empty token becomes DateTime.MinValue, while a null token throws
                // NullReferenceException from Equals instead.
                setRefundStatusDt(FromToken[18].Equals("") ? DateTime.MinValue : Convert.ToDateTime(FromToken[18]));
                setPlateReturnDt(FromToken[19].Equals("") ? DateTime.MinValue : Convert.ToDateTime(FromToken[19]));
                setClaimReceiptDt(FromToken[20].Equals("") ? DateTime.MinValue : Convert.ToDateTime(FromToken[20]));
                // getString never writes an empty segment for createTs or lastUpdTs, so for them
                // this branch only matters for strings not made by getString.
                setCreateTs(FromToken[21].Equals("") ? DateTime.MinValue : Convert.ToDateTime(FromToken[21]));
                setCreateUserid(FromToken[22]);
                setLastUpdTs(FromToken[23].Equals("") ? DateTime.MinValue : Convert.ToDateTime(FromToken[23]));
                // lastUpdUserid is token 24, the last of the 25.
                setLastUpdUserid(FromToken[24]);

            }
            catch (Exception e)
            {
                throw e;
            }


        }
    }
}
