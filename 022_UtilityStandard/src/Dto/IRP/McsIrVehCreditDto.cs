/*
 * Holds one record of account, invoice, vehicle, credit amount and date fields plus audit fields,
 * and converts it to and from one encrypted text string. Each field can be reached both through a
 * property and through a get/set method pair on the same backing field. WorkStationId and Uid are
 * the exceptions, with properties only. getString encrypts the 27 values one by one with
 * DtoEncryptDecrypt and puts "##" after each, and setObject asks stringDecryption for 27 tokens
 * and parses them back in the same order. At the end that order differs from the declaration
 * order, since WorkStationId and Uid come before VinId, so the two methods must always be edited
 * together.
 */
namespace Utility.Standard.Dto.IRP
{
    using System;
    using Utility.Standard.Util;

    public class McsIrVehCreditDto
    {
        /// <summary>
        /// These backing fields serve both the properties and the get/set methods, so a value set
        /// one way reads back the same the other way. DateTime fields that are never set stay
        /// DateTime.MinValue, which getString writes as empty text.
        /// </summary>
        private int accountNbr;
        private decimal conCrdtM;
        private DateTime conDt;
        private int conInvoiceNbr;
        /// <summary>
        /// conSupNbr is an int while supNbr is a short, so setObject reads them with
        /// Convert.ToInt32 and Convert.ToInt16 respectively; a value such as 40000 fits only
        /// conSupNbr.
        /// </summary>
        private int conSupNbr;
        private int conVehId;
        private DateTime crdtEndDt;
        private DateTime crdtStartDt;
        private string crdtStatusInd;
        private string crdtTypeInd;
        private short flExpCcyy;
        private short flExpMm;
        private short flNbr;
        private string jur;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private decimal oriFeeM;
        private DateTime oriVehAddDt;
        private decimal origCrdtM;
        private int origInvoiceNbr;
        private int refundTransId;
        private short supNbr;
        private int vehId;
        private string vinId;
        private string workStationId;

        public McsIrVehCreditDto()
        {
        }

        /// <summary>
        /// Copies all 26 fields and Uid from the source, reading through the get methods and, for
        /// WorkStationId and Uid, through the properties. A null source throws
        /// NullReferenceException. A field added to the class must also be added here, or the copy
        /// keeps that field's default.
        /// </summary>
        public McsIrVehCreditDto(McsIrVehCreditDto mcsIrVehCredit)
        {
            this.accountNbr = mcsIrVehCredit.getAccountNbr();
            this.conCrdtM = mcsIrVehCredit.getConCrdtM();
            this.conDt = mcsIrVehCredit.getConDt();
            this.conInvoiceNbr = mcsIrVehCredit.getConInvoiceNbr();
            this.conSupNbr = mcsIrVehCredit.getConSupNbr();
            this.conVehId = mcsIrVehCredit.getConVehId();
            this.crdtEndDt = mcsIrVehCredit.getCrdtEndDt();
            this.crdtStartDt = mcsIrVehCredit.getCrdtStartDt();
            this.crdtStatusInd = mcsIrVehCredit.getCrdtStatusInd();
            this.crdtTypeInd = mcsIrVehCredit.getCrdtTypeInd();
            this.flExpCcyy = mcsIrVehCredit.getFlExpCcyy();
            this.flExpMm = mcsIrVehCredit.getFlExpMm();
            this.flNbr = mcsIrVehCredit.getFlNbr();
            this.jur = mcsIrVehCredit.getJur();
            this.lastUpdTs = mcsIrVehCredit.getLastUpdTs();
            this.lastUpdUserid = mcsIrVehCredit.getLastUpdUserid();
            this.officeId = mcsIrVehCredit.getOfficeId();
            this.oriFeeM = mcsIrVehCredit.getOriFeeM();
            this.oriVehAddDt = mcsIrVehCredit.getOriVehAddDt();
            this.origCrdtM = mcsIrVehCredit.getOrigCrdtM();
            this.origInvoiceNbr = mcsIrVehCredit.getOrigInvoiceNbr();
            this.refundTransId = mcsIrVehCredit.getRefundTransId();
            this.supNbr = mcsIrVehCredit.getSupNbr();
            this.vehId = mcsIrVehCredit.getVehId();
            this.vinId = mcsIrVehCredit.getVinId();
            this.workStationId = mcsIrVehCredit.WorkStationId;
            this.Uid = mcsIrVehCredit.Uid;
        }

        /// <summary>
        /// Every field from here on has a property plus a get and set method that read and write
        /// the same field with no checks, so callers may mix the two styles freely.
        /// </summary>
        public int AccountNbr { get => accountNbr; set => accountNbr = value; }

        public int getAccountNbr()
        {
            return accountNbr;
        }

        public void setAccountNbr(int value)
        {
            accountNbr = value;
        }

        public decimal ConCrdtM { get => conCrdtM; set => conCrdtM = value; }

        public decimal getConCrdtM()
        {
            return conCrdtM;
        }

        public void setConCrdtM(decimal value)
        {
            conCrdtM = value;
        }

        /// <summary>
        /// The date fields accept any DateTime, and no ordering between CrdtStartDt and CrdtEndDt
        /// is checked anywhere in this class. Only DateTime.MinValue is handled specially, in
        /// getString.
        /// </summary>
        public DateTime ConDt { get => conDt; set => conDt = value; }

        public DateTime getConDt()
        {
            return conDt;
        }

        public void setConDt(DateTime value)
        {
            conDt = value;
        }

        public int ConInvoiceNbr { get => conInvoiceNbr; set => conInvoiceNbr = value; }

        public int getConInvoiceNbr()
        {
            return conInvoiceNbr;
        }

        public void setConInvoiceNbr(int value)
        {
            conInvoiceNbr = value;
        }

        public int ConSupNbr { get => conSupNbr; set => conSupNbr = value; }

        public int getConSupNbr()
        {
            return conSupNbr;
        }

        public void setConSupNbr(int value)
        {
            conSupNbr = value;
        }

        public int ConVehId { get => conVehId; set => conVehId = value; }

        public int getConVehId()
        {
            return conVehId;
        }

        public void setConVehId(int value)
        {
            conVehId = value;
        }

        public DateTime CrdtEndDt { get => crdtEndDt; set => crdtEndDt = value; }

        public DateTime getCrdtEndDt()
        {
            return crdtEndDt;
        }

        public void setCrdtEndDt(DateTime value)
        {
            crdtEndDt = value;
        }

        public DateTime CrdtStartDt { get => crdtStartDt; set => crdtStartDt = value; }

        public DateTime getCrdtStartDt()
        {
            return crdtStartDt;
        }

        public void setCrdtStartDt(DateTime value)
        {
            crdtStartDt = value;
        }

        /// <summary>
        /// The indicator strings are stored exactly as given, with no length or value check; only
        /// getString trims them and turns null into empty text.
        /// </summary>
        public string CrdtStatusInd { get => crdtStatusInd; set => crdtStatusInd = value; }

        public string getCrdtStatusInd()
        {
            return crdtStatusInd;
        }

        public void setCrdtStatusInd(string value)
        {
            crdtStatusInd = value;
        }

        public string CrdtTypeInd { get => crdtTypeInd; set => crdtTypeInd = value; }

        public string getCrdtTypeInd()
        {
            return crdtTypeInd;
        }

        public void setCrdtTypeInd(string value)
        {
            crdtTypeInd = value;
        }

        public short FlExpCcyy { get => flExpCcyy; set => flExpCcyy = value; }

        public short getFlExpCcyy()
        {
            return flExpCcyy;
        }

        public void setFlExpCcyy(short value)
        {
            flExpCcyy = value;
        }

        public short FlExpMm { get => flExpMm; set => flExpMm = value; }

        public short getFlExpMm()
        {
            return flExpMm;
        }

        public void setFlExpMm(short value)
        {
            flExpMm = value;
        }

        public short FlNbr { get => flNbr; set => flNbr = value; }

        public short getFlNbr()
        {
            return flNbr;
        }

        public void setFlNbr(short value)
        {
            flNbr = value;
        }

        /// <summary>
        /// Jur is stored untrimmed as well; trimming happens only when getString encodes it.
        /// </summary>
        public string Jur { get => jur; set => jur = value; }

        public string getJur()
        {
            return jur;
        }

        public void setJur(string value)
        {
            jur = value;
        }

        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            lastUpdTs = value;
        }

        public string LastUpdUserid { get => lastUpdUserid; set => lastUpdUserid = value; }

        public string getLastUpdUserid()
        {
            return lastUpdUserid;
        }

        public void setLastUpdUserid(string value)
        {
            lastUpdUserid = value;
        }

        public string OfficeId { get => officeId; set => officeId = value; }

        public string getOfficeId()
        {
            return officeId;
        }

        public void setOfficeId(string value)
        {
            officeId = value;
        }

        public decimal OriFeeM { get => oriFeeM; set => oriFeeM = value; }

        public decimal getOriFeeM()
        {
            return oriFeeM;
        }

        public void setOriFeeM(decimal value)
        {
            oriFeeM = value;
        }

        public DateTime OriVehAddDt { get => oriVehAddDt; set => oriVehAddDt = value; }

        public DateTime getOriVehAddDt()
        {
            return oriVehAddDt;
        }

        public void setOriVehAddDt(DateTime value)
        {
            oriVehAddDt = value;
        }

        public decimal OrigCrdtM { get => origCrdtM; set => origCrdtM = value; }

        public decimal getOrigCrdtM()
        {
            return origCrdtM;
        }

        public void setOrigCrdtM(decimal value)
        {
            origCrdtM = value;
        }

        public int OrigInvoiceNbr { get => origInvoiceNbr; set => origInvoiceNbr = value; }

        public int getOrigInvoiceNbr()
        {
            return origInvoiceNbr;
        }

        public void setOrigInvoiceNbr(int value)
        {
            origInvoiceNbr = value;
        }

        /// <summary>
        /// RefundTransId defaults to 0 and is serialized like the other integers, so an unset id
        /// and an explicit 0 give the same token.
        /// </summary>
        public int RefundTransId { get => refundTransId; set => refundTransId = value; }

        public int getRefundTransId()
        {
            return refundTransId;
        }

        public void setRefundTransId(int value)
        {
            refundTransId = value;
        }

        public short SupNbr { get => supNbr; set => supNbr = value; }

        public short getSupNbr()
        {
            return supNbr;
        }

        public void setSupNbr(short value)
        {
            supNbr = value;
        }

        public int VehId { get => vehId; set => vehId = value; }

        public int getVehId()
        {
            return vehId;
        }

        public void setVehId(int value)
        {
            vehId = value;
        }

        public string VinId { get => vinId; set => vinId = value; }

        public string getVinId()
        {
            return vinId;
        }

        public void setVinId(string value)
        {
            vinId = value;
        }

        /// <summary>
        /// WorkStationId and Uid have no get/set method pair, so code that uses only the methods
        /// cannot reach them.
        /// </summary>
        public string WorkStationId { get => workStationId; set => workStationId = value; }
        /// <summary>
        /// Auto-property with a compiler-made backing field. It defaults to 0 and is the 26th token
        /// in the string, between WorkStationId and VinId.
        /// </summary>
        public int Uid { get; set; }

        /// <summary>
        /// Produces 27 tokens, each the encrypted text of one value followed by "##". For an object
        /// left at its defaults, the numeric tokens encode "0", the null strings and MinValue dates
        /// encode empty text, and WorkStationId is passed to Convert.ToString with no null check.
        /// </summary>
        public string getString()
        {
            string tempStr = "";
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                // Decimals and integers are formatted in the current culture, and setObject parses
                // them in the current culture, so both ends must agree on the decimal separator;
                // "1.5" written under one culture can fail or change value under another.
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getConCrdtM())) + "##";
                // Dates use DateTime.ToString in the current culture's default format, and
                // StringUtil.ConvertToDateTime must read that same format back for the round trip
                // to hold.
                tempStr = tempStr + encryptDecrypt.stringEncryption(getConDt() == DateTime.MinValue ? "" : getConDt().ToString()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getConInvoiceNbr())) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getConSupNbr())) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getConVehId())) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(getCrdtEndDt() == DateTime.MinValue ? "" : getCrdtEndDt().ToString()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(getCrdtStartDt() == DateTime.MinValue ? "" : getCrdtStartDt().ToString()) + "##";
                // Null indicator strings become empty text and others are trimmed, so " P " and
                // "P" encode the same way.
                tempStr = tempStr + encryptDecrypt.stringEncryption(getCrdtStatusInd() == null ? "" : getCrdtStatusInd().Trim()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(getCrdtTypeInd() == null ? "" : getCrdtTypeInd().Trim()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getFlExpCcyy())) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getFlExpMm())) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getFlNbr())) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(getJur() == null ? "" : getJur().Trim()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(getOfficeId() == null ? "" : getOfficeId().Trim()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getOriFeeM())) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(getOriVehAddDt() == DateTime.MinValue ? "" : getOriVehAddDt().ToString()) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getOrigCrdtM())) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getOrigInvoiceNbr())) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getRefundTransId())) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getSupNbr())) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(getVehId())) + "##";
                // WorkStationId is converted without a trim or null check, unlike the other
                // strings. Uid then follows as a number, and VinId is written last even though it
                // is declared before WorkStationId.
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(WorkStationId)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
                tempStr = tempStr + encryptDecrypt.stringEncryption(getVinId() == null ? "" : getVinId().Trim()) + "##";
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex makes the caller's stack trace start here, not at the
                // failing conversion or encryption call.
                throw ex;
            }
            return tempStr;
        }

        /// <summary>
        /// Decodes tempString into 27 tokens and assigns them in getString's order, advancing pos
        /// once per field. String tokens are stored as returned, while numeric and date tokens are
        /// parsed.
        /// </summary>
        public void setObject(string tempString)
        {
            int totTokens = 27;
            string[] fieldTokens = new string[totTokens];
            DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int pos = 0;
                fieldTokens = encryptDecrypt.stringDecryption(tempString, totTokens);
                // An empty or non-numeric token makes Convert throw FormatException, and an
                // out-of-range one throws OverflowException, for example 70000 into the Int16
                // FlExpCcyy. Fields assigned before the failing token keep their new values, so
                // the object is left partly updated.
                setAccountNbr(Convert.ToInt32(fieldTokens[pos++]));
                setConCrdtM(Convert.ToDecimal(fieldTokens[pos++]));
                // Dates come back through StringUtil.ConvertToDateTime, which also receives the
                // empty tokens that getString writes for DateTime.MinValue.
                setConDt(StringUtil.ConvertToDateTime(fieldTokens[pos++]));
                setConInvoiceNbr(Convert.ToInt32(fieldTokens[pos++]));
                setConSupNbr(Convert.ToInt32(fieldTokens[pos++]));
                setConVehId(Convert.ToInt32(fieldTokens[pos++]));
                setCrdtEndDt(StringUtil.ConvertToDateTime(fieldTokens[pos++]));
                setCrdtStartDt(StringUtil.ConvertToDateTime(fieldTokens[pos++]));
                setCrdtStatusInd(fieldTokens[pos++]);
                setCrdtTypeInd(fieldTokens[pos++]);
                setFlExpCcyy(Convert.ToInt16(fieldTokens[pos++]));
                setFlExpMm(Convert.ToInt16(fieldTokens[pos++]));
                setFlNbr(Convert.ToInt16(fieldTokens[pos++]));
                setJur(fieldTokens[pos++]);
                setLastUpdTs(StringUtil.ConvertToDateTime(fieldTokens[pos++]));
                setLastUpdUserid(fieldTokens[pos++]);
                setOfficeId(fieldTokens[pos++]);
                setOriFeeM(Convert.ToDecimal(fieldTokens[pos++]));
                setOriVehAddDt(StringUtil.ConvertToDateTime(fieldTokens[pos++]));
                setOrigCrdtM(Convert.ToDecimal(fieldTokens[pos++]));
                setOrigInvoiceNbr(Convert.ToInt32(fieldTokens[pos++]));
                setRefundTransId(Convert.ToInt32(fieldTokens[pos++]));
                setSupNbr(Convert.ToInt16(fieldTokens[pos++]));
                setVehId(Convert.ToInt32(fieldTokens[pos++]));
                // WorkStationId and Uid are assigned through their properties because they have no
                // set methods. The order WorkStationId, Uid, VinId must match getString exactly.
                WorkStationId = fieldTokens[pos++];
                Uid = Convert.ToInt32(fieldTokens[pos++]);
                setVinId(fieldTokens[pos++]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
