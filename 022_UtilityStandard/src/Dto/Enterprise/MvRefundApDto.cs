/*
 * Holds one refund record bound for accounts payable in 26 field-backed properties plus one
 * auto-property, and converts it to and from a single string. getString turns each field into
 * text, encrypts each piece separately through DtoEncryptDecrypt and appends "##" after each, in a
 * fixed order. setObject hands such a string to stringDecryption with an element count and assigns
 * the returned elements back in that same order. The two methods share no state beyond the
 * properties, so a field that is added or moved must sit at the same position in both, and also be
 * copied in the copy constructor.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
   
    public class MvRefundApDto
    {
        #region Private Instance Variables  

    private int accountNbr;
    private decimal amount;
    private int apBatchId;
    private String apStatus;
    private int apVendorAddrSeq;
    private String apVendorId;
    private int batchId;
    private DateTime createTs;
    private String createUserid;
    private int financialTrans;
    private short fiscalCcyy;
    private String interfaceType;
    private String invoiceDesc;
    private DateTime invoiceDt;
    private String jurCd;
    private DateTime lastUpdTs;
    private String lastUpdUserid;
    private int lineNumber;
    private String officeId;
    private String openItemKey;
    private String refundType;
    private String evrevanAccount;
    private String evrevanOrg;
    private String transactionType;
    private int uid1;
    private String workstationId;

        #endregion  

        #region Constructors
        public MvRefundApDto()
        {
        }

        /// <summary>
        /// Field-by-field copy through the source's getters. Every member is a value type or an
        /// immutable string, so the new object shares nothing mutable with the source. RefundTrans
        /// is not copied and starts as null.
        /// </summary>
        public MvRefundApDto(MvRefundApDto mvRefundAp)
        {  

        this.accountNbr = mvRefundAp.AccountNbr;
        this.amount = mvRefundAp.Amount;
        this.apBatchId = mvRefundAp.ApBatchId;
        this.apStatus = mvRefundAp.ApStatus;
        this.apVendorAddrSeq = mvRefundAp.ApVendorAddrSeq;
        this.apVendorId = mvRefundAp.ApVendorId;
        this.batchId = mvRefundAp.BatchId;
        this.createTs = mvRefundAp.CreateTs;
        this.createUserid = mvRefundAp.CreateUserid;
        this.financialTrans = mvRefundAp.FinancialTrans;
        this.fiscalCcyy = mvRefundAp.FiscalCcyy;
        this.interfaceType = mvRefundAp.InterfaceType;
        this.invoiceDesc = mvRefundAp.InvoiceDesc;
        this.invoiceDt = mvRefundAp.InvoiceDt;
        this.jurCd = mvRefundAp.JurCd;
        this.lastUpdTs = mvRefundAp.LastUpdTs;
        this.lastUpdUserid = mvRefundAp.LastUpdUserid;
        this.lineNumber = mvRefundAp.LineNumber;
        this.officeId = mvRefundAp.OfficeId;
        this.openItemKey = mvRefundAp.OpenItemKey;
        this.refundType = mvRefundAp.RefundType;
        this.evrevanAccount = mvRefundAp.EvrevanAccount;
        this.evrevanOrg = mvRefundAp.EvrevanOrg;
        this.transactionType = mvRefundAp.TransactionType;
        this.uid1 = mvRefundAp.Uid1;
        this.workstationId = mvRefundAp.WorkstationId;
        }      
        #endregion  

        #region Properties  


        /// <summary>
        /// Unlike the other properties, this one has no backing field. getString, setObject and the
        /// copy constructor never touch it, so its value is lost on a string round trip or a copy.
        /// </summary>
        public string RefundTrans { get; set; }
    public int AccountNbr
    {
        get{return accountNbr;}
        set{ accountNbr = value;}
    }
    public decimal Amount
    {
        get{return amount;}
        set{ amount = value;}
    }
    public int ApBatchId
    {
        get{return apBatchId;}
        set{ apBatchId = value;}
    }
    public String ApStatus
    {
        get{return apStatus;}
        set{ apStatus = value;}
    }
    public int ApVendorAddrSeq
    {
        get{return apVendorAddrSeq;}
        set{ apVendorAddrSeq = value;}
    }
    public String ApVendorId
    {
        get{return apVendorId;}
        set{ apVendorId = value;}
    }
    public int BatchId
    {
        get{return batchId;}
        set{ batchId = value;}
    }
    public DateTime CreateTs
    {
        get{return createTs;}
        set{ createTs = value;}
    }
    public String CreateUserid
    {
        get{return createUserid;}
        set{ createUserid = value;}
    }
    public int FinancialTrans
    {
        get{return financialTrans;}
        set{ financialTrans = value;}
    }
    public short FiscalCcyy
    {
        get{return fiscalCcyy;}
        set{ fiscalCcyy = value;}
    }
    public String InterfaceType
    {
        get{return interfaceType;}
        set{ interfaceType = value;}
    }
    public String InvoiceDesc
    {
        get{return invoiceDesc;}
        set{ invoiceDesc = value;}
    }
    public DateTime InvoiceDt
    {
        get{return invoiceDt;}
        set{ invoiceDt = value;}
    }
    public String JurCd
    {
        get{return jurCd;}
        set{ jurCd = value;}
    }
    public DateTime LastUpdTs
    {
        get{return lastUpdTs;}
        set{ lastUpdTs = value;}
    }
    public String LastUpdUserid
    {
        get{return lastUpdUserid;}
        set{ lastUpdUserid = value;}
    }
    public int LineNumber
    {
        get{return lineNumber;}
        set{ lineNumber = value;}
    }
    public String OfficeId
    {
        get{return officeId;}
        set{ officeId = value;}
    }
    public String OpenItemKey
    {
        get{return openItemKey;}
        set{ openItemKey = value;}
    }
    public String RefundType
    {
        get{return refundType;}
        set{ refundType = value;}
    }
    public String EvrevanAccount
    {
        get{return evrevanAccount;}
        set{ evrevanAccount = value;}
    }
    public String EvrevanOrg
    {
        get{return evrevanOrg;}
        set{ evrevanOrg = value;}
    }
    public String TransactionType
    {
        get{return transactionType;}
        set{ transactionType = value;}
    }
    public int Uid1
    {
        get{return uid1;}
        set{ uid1 = value;}
    }
    public String WorkstationId
    {
        get{return workstationId;}
        set{ workstationId = value;}
    }  
        #endregion 

        #region Serialization   
 

        /// <summary>
        /// Builds the record left to right, so the output ends with a separator. With three fields
        /// the shape would be enc0##enc1##enc2##; here there are 26 encrypted pieces and 26
        /// separators. A new DtoEncryptDecrypt is created for every call.
        /// </summary>
        public String getString()
        {
        String strRecord = "";
        DtoEncryptDecrypt dtoEncryptDecryptObj = new DtoEncryptDecrypt();
        try
        {  
            // Numbers are written with Convert.ToString, which uses the current culture. setObject
            // parses them with the same culture-sensitive Convert methods, so writer and reader
            // must run under the same culture.
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(AccountNbr)) + "##";
            // Decimal keeps its scale when written, so 12.50m becomes "12.50", not "12.5", and
            // Convert.ToDecimal in setObject restores 12.50m.
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(Amount)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(ApBatchId)) + "##";
            // Strings are trimmed and null becomes empty text, so null, empty and all-blank values
            // produce the same output.
            strRecord += dtoEncryptDecryptObj.stringEncryption((ApStatus == null ? "" : ApStatus.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(ApVendorAddrSeq)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((ApVendorId == null ? "" : ApVendorId.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(BatchId)) + "##";
            // DateTime.MinValue, the value of a date that was never set, is written as empty text.
            // Any other date is formatted by StringUtil.DateTimeToString.
            strRecord += dtoEncryptDecryptObj.stringEncryption((CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(CreateTs))) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(FinancialTrans)) + "##";
            // FiscalCcyy is a short. setObject reads it back with Convert.ToInt16, which throws
            // OverflowException for text outside -32768 to 32767.
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(FiscalCcyy)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((InterfaceType == null ? "" : InterfaceType.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((InvoiceDesc == null ? "" : InvoiceDesc.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((InvoiceDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(InvoiceDt))) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((JurCd == null ? "" : JurCd.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs))) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((LastUpdUserid == null ? "" : LastUpdUserid.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(LineNumber)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((OfficeId == null ? "" : OfficeId.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((OpenItemKey == null ? "" : OpenItemKey.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((RefundType == null ? "" : RefundType.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((EvrevanAccount == null ? "" : EvrevanAccount.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((EvrevanOrg == null ? "" : EvrevanOrg.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((TransactionType == null ? "" : TransactionType.Trim())) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption(Convert.ToString(Uid1)) + "##";
            strRecord += dtoEncryptDecryptObj.stringEncryption((WorkstationId == null ? "" : WorkstationId.Trim())) + "##";  
        }
        catch(Exception e)
        {
            throw e;
        }

        return strRecord;
        }

        /// <summary>
        /// Reverses getString. The whole string goes to stringDecryption together with fieldsCount,
        /// and the returned array is consumed in order through decFieldIndex. That order must match
        /// the write order exactly: a shift of one puts every later value into the wrong property
        /// or makes a numeric parse fail.
        /// </summary>
        public void setObject(String tempString)
        {
        // Passed to stringDecryption as the expected element count; it is one more than the 26
        // elements read below.
        int fieldsCount = 27;
        String[] tempStringArr = new String[fieldsCount];
        DtoEncryptDecrypt dtoEncryptDecryptObj = new DtoEncryptDecrypt();

         try
        {  
            int decFieldIndex = 0;
            //Decrypting String Object into Array
            tempStringArr = dtoEncryptDecryptObj.stringDecryption(tempString, fieldsCount);

            // Convert.ToInt32 returns 0 for null but throws FormatException for empty or
            // non-numeric text. The catch rethrows, and properties assigned before the failing
            // element keep their new values.
            AccountNbr = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            Amount = Convert.ToDecimal(tempStringArr[decFieldIndex++]);
            ApBatchId = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            // String fields are assigned exactly as decrypted, with no trimming and no null
            // handling.
            ApStatus = tempStringArr[decFieldIndex++];
            ApVendorAddrSeq = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            ApVendorId = tempStringArr[decFieldIndex++];
            BatchId = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            // Text written by StringUtil.DateTimeToString is parsed here by
            // StringUtil.ConvertToDateTime, so those two helpers must agree on the date format.
            CreateTs = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            CreateUserid = tempStringArr[decFieldIndex++];
            FinancialTrans = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            FiscalCcyy = Convert.ToInt16(tempStringArr[decFieldIndex++]);
            InterfaceType = tempStringArr[decFieldIndex++];
            InvoiceDesc = tempStringArr[decFieldIndex++];
            InvoiceDt = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            JurCd = tempStringArr[decFieldIndex++];
            LastUpdTs = StringUtil.ConvertToDateTime(tempStringArr[decFieldIndex++]);
            LastUpdUserid = tempStringArr[decFieldIndex++];
            LineNumber = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            OfficeId = tempStringArr[decFieldIndex++];
            OpenItemKey = tempStringArr[decFieldIndex++];
            RefundType = tempStringArr[decFieldIndex++];
            EvrevanAccount = tempStringArr[decFieldIndex++];
            EvrevanOrg = tempStringArr[decFieldIndex++];
            TransactionType = tempStringArr[decFieldIndex++];
            Uid1 = Convert.ToInt32(tempStringArr[decFieldIndex++]);
            // WorkstationId is the 26th element read, at index 25.
            WorkstationId = tempStringArr[decFieldIndex++]; 
        }
        catch(Exception e)
        {
            throw e;
        }
        }  
        #endregion 
    }
}
