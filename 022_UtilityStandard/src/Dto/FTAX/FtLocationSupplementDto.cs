/*
 * Carries the values of one supplement record (Can, LocNbr, SupNbr, type and status indicators,
 * effective and bill dates, invoice and payment details, and audit fields), can copy itself, and
 * can turn itself into one delimited string and back. getString encrypts each of its 22 values
 * separately through DtoEncryptDecrypt and appends "##" after each one, in a fixed order.
 * setObject passes the whole string and the field count to stringDecryption and assigns the
 * returned pieces by position in that same order. The order, the count and the copy constructor
 * must all change together whenever a field is added or removed.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    public class FtLocationSupplementDto
    {
        /// <summary>
        /// Leaves ints and the long at 0, strings null and dates at DateTime.MinValue; getString
        /// writes every date property except CreateTs and LastUpdTs as an empty field while it
        /// still holds MinValue.
        /// </summary>
        public FtLocationSupplementDto()
        {
        }

 
	private int can;
	 
    public int Can {
        get { return can;}
        set { can = value;}
    }
 

private int locNbr;
 
    public int LocNbr {
        get { return locNbr;}
        set { locNbr = value;}
    }
 

private int supNbr;
 
    public int SupNbr {
        get { return supNbr;}
        set { supNbr = value;}
    }
 

private string supTypeInd;
 
    public string SupTypeInd {
        get { return supTypeInd;}
        set { supTypeInd = value;}
    }
 

private string supStatInd;
 
    public string SupStatInd {
        get { return supStatInd;}
        set { supStatInd = value;}
    }
 

/// <summary>
/// DateTime.MinValue stands for "no date" here and in the other date fields written as MM-dd-yyyy;
/// getString writes it as an empty field and setObject turns an empty field back into MinValue.
/// </summary>
private DateTime supEffDt;
 
    public DateTime SupEffDt {
        get { return supEffDt;}
        set { supEffDt = value;}
    }
 

private int sessionNbr;
 
    public int SessionNbr {
        get { return sessionNbr;}
        set { sessionNbr = value;}
    }
 

private long financialTrans;
 
    public long FinancialTrans {
        get { return financialTrans;}
        set { financialTrans = value;}
    }
 

private DateTime billDt;
 
    public DateTime BillDt {
        get { return billDt;}
        set { billDt = value;}
    }
 

private int origInvNbr;
 
    public int OrigInvNbr {
        get { return origInvNbr;}
        set { origInvNbr = value;}
    }
    
private DateTime origInvDt;
 
    public DateTime OrigInvDt {
        get { return origInvDt;}
        set { origInvDt = value;}
    }
 

private int invoiceNbr;
 
    public int InvoiceNbr {
        get { return invoiceNbr;}
        set { invoiceNbr = value;}
    }
 

private DateTime invoiceDt;
 
    public DateTime InvoiceDt {
        get { return invoiceDt;}
        set { invoiceDt = value;}
    }
 

private string invoiceGeneratedF;
 
    public string InvoiceGeneratedF {
        get { return invoiceGeneratedF;}
        set { invoiceGeneratedF = value;}
    }
 

private string paymentMadeF;
 
    public string PaymentMadeF {
        get { return paymentMadeF;}
        set { paymentMadeF = value;}
    }
 

private DateTime paymentDt;
 
    public DateTime PaymentDt {
        get { return paymentDt;}
        set { paymentDt = value;}
    }
 

private string workstationId;
 
    public string WorkstationId {
        get { return workstationId;}
        set { workstationId = value;}
    }
 

private DateTime createTs;
 
    public DateTime CreateTs {
        get { return createTs;}
        set { createTs = value;}
    }
 

private string createUserId;
 
    public string CreateUserId {
        get { return createUserId;}
        set { createUserId = value;}
    }
 

private DateTime lastUpdTs;
 
    public DateTime LastUpdTs {
        get { return lastUpdTs;}
        set { lastUpdTs = value;}
    }
 

private string lastUpdUserId;
 
    public string LastUpdUserId {
        get { return lastUpdUserId;}
        set { lastUpdUserId = value;}
    }
 

private string officeId;
 
    public string OfficeId {
        get { return officeId;}
        set { officeId = value;}
    }
 


 		/// <summary>
 		/// Copies every one of the 22 fields straight from the other instance's backing fields.
 		/// Ints, the long and DateTime values are copied by value, and strings share the same
 		/// immutable instances. A null argument throws NullReferenceException on the first read.
 		/// </summary>
 		public FtLocationSupplementDto(FtLocationSupplementDto oldSupplementDto)
		{
			this.can = oldSupplementDto.can ;
			this.locNbr = oldSupplementDto.locNbr ;
			this.supNbr = oldSupplementDto.supNbr ;
			this.sessionNbr = oldSupplementDto.sessionNbr ;
			this.financialTrans = oldSupplementDto.financialTrans ;
			this.supTypeInd = oldSupplementDto.supTypeInd ;
			this.supStatInd = oldSupplementDto.supStatInd ;
			this.supEffDt = oldSupplementDto.supEffDt ;
			this.billDt = oldSupplementDto.billDt ;
			this.origInvNbr = oldSupplementDto.origInvNbr ;
			this.origInvDt = oldSupplementDto.origInvDt ;
			this.invoiceNbr = oldSupplementDto.invoiceNbr ;
			this.invoiceDt = oldSupplementDto.invoiceDt ;
			this.paymentDt = oldSupplementDto.paymentDt ;
			this.paymentMadeF = oldSupplementDto.paymentMadeF ;
			this.invoiceGeneratedF = oldSupplementDto.invoiceGeneratedF ;
			this.createTs = oldSupplementDto.createTs ;
			this.createUserId = oldSupplementDto.createUserId ;
			this.lastUpdTs = oldSupplementDto.lastUpdTs ;
			this.lastUpdUserId = oldSupplementDto.lastUpdUserId ;
			this.workstationId = oldSupplementDto.workstationId ;
			this.officeId = oldSupplementDto.officeId ;

		}


		/// <summary>
		/// Retrives the Object values in form of String
		/// </summary>
		/// <returns> returns the String containing all the Values present in Object of type FtLocationSupplementDto</returns>
        public String getString()
        {
            String addString = "";
            // A new DtoEncryptDecrypt is created on each call, so no encryption state is kept on
            // the DTO between calls.
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Numbers go through Convert.ToString, so a zero is written as "0" and never as an
                // empty field; setObject depends on this because int.Parse rejects empty text.
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(LocNbr)) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SupNbr)) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SessionNbr)) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FinancialTrans)) + "##";
                // Strings are trimmed and null becomes empty text. setObject assigns the decoded
                // text directly and does not turn it back into null, so a field that was null does
                // not come back as null.
                addString = addString + dtoEncryptDecrypt.stringEncryption(SupTypeInd == null ? "" : SupTypeInd.Trim()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(SupStatInd == null ? "" : SupStatInd.Trim()) + "##";
                // Dates are written as two-digit month, two-digit day and four-digit year joined
                // by hyphens, so the third month's seventh day becomes "03-07-" followed by the
                // year; only the date part is kept and the time of day is dropped.
                addString = addString + dtoEncryptDecrypt.stringEncryption(SupEffDt == DateTime.MinValue ? "" : SupEffDt.ToString("MM-dd-yyyy")) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(BillDt == DateTime.MinValue ? "" : BillDt.ToString("MM-dd-yyyy")) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(OrigInvNbr)) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(OrigInvDt == DateTime.MinValue ? "" : OrigInvDt.ToString("MM-dd-yyyy")) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(InvoiceNbr)) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(InvoiceDt == DateTime.MinValue ? "" : InvoiceDt.ToString("MM-dd-yyyy")) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(PaymentDt == DateTime.MinValue ? "" : PaymentDt.ToString("MM-dd-yyyy")) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(PaymentMadeF == null ? "" : PaymentMadeF.Trim()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(InvoiceGeneratedF == null ? "" : InvoiceGeneratedF.Trim()) + "##";
                // CreateTs and LastUpdTs use Convert.ToString, which gives the current culture's
                // full date-and-time text rather than MM-dd-yyyy, and a MinValue timestamp is
                // written as that text instead of as an empty field.
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(CreateTs)) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(CreateUserId == null ? "" : CreateUserId.Trim()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(LastUpdTs)) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId.Trim()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
            }
            catch (Exception exception)
            {
                // Any failure from conversion or encryption is passed on to the caller, and no
                // partial string is returned.
                throw exception;
            }
            // The result ends with "##" because a delimiter follows every field, the last one
            // included.
            return addString;
        }


		/// <summary>
		/// Set the Object values with the Values present in String
		/// </summary>
		/// <param name="accString">accString containing all the Object related Values</param>
        public void setObject(String accString)
        {
            // Indexes 0 through 21 are read below, one for each value getString writes, in the
            // same order.
            int noofFields = 22;
            String[] strArr = new String[noofFields];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                strArr = dtoEncryptDecrypt.stringDecryption(accString, noofFields);
                // int.Parse throws FormatException on empty or non-numeric text and
                // OverflowException outside the Int32 range; properties assigned before the
                // failing one keep their new values.
                Can = int.Parse(strArr[0]);
                LocNbr = int.Parse(strArr[1]);
                SupNbr = int.Parse(strArr[2]);
                SessionNbr = int.Parse(strArr[3]);
                // FinancialTrans is a long, so it is parsed with long.Parse and accepts values
                // beyond the Int32 range.
                FinancialTrans = long.Parse(strArr[4]);
                SupTypeInd = strArr[5];
                SupStatInd = strArr[6];
                // An empty field restores DateTime.MinValue, mirroring getString. Any other text
                // goes to StringUtil.ConvertToDateTime.
                SupEffDt = strArr[7].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[7]);
                BillDt = strArr[8].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[8]);
                OrigInvNbr = int.Parse(strArr[9]);
                OrigInvDt = strArr[10].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[10]);
                InvoiceNbr = int.Parse(strArr[11]);
                InvoiceDt = strArr[12].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[12]);
                PaymentDt = strArr[13].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[13]);
                PaymentMadeF = strArr[14];
                InvoiceGeneratedF = strArr[15];
                // getString always writes text for CreateTs and LastUpdTs, so the empty branch
                // applies only when the decoded field itself is empty.
                CreateTs = strArr[16].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[16]);
                CreateUserId = strArr[17];
                LastUpdTs = strArr[18].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[18]);
                LastUpdUserId = strArr[19];
                WorkstationId = strArr[20];
                OfficeId = strArr[21];
            }
            catch (Exception exception)
            {
                // Passes the exception on unchanged. The object may be left with only some of its
                // properties set from the string.
                throw exception;
            }
        }



    }
}
