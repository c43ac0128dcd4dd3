/*
 * Holds one customer escrow credit record and turns it into a "##"-separated string of
 * individually encrypted values, or rebuilds it from such a string. getString and setObject must
 * agree on slot order: getString appends 24 values in a fixed sequence, and setObject reads them
 * back by a running index in that same sequence. Both use a fresh DtoEncryptDecrypt for the
 * per-value work and StringUtil to format dates and parse text back into numbers and dates. The
 * copy constructor copies all 31 fields, while the string form carries only the 24 listed in
 * getString.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.Enterprise

{
 /// <summary>
 /// Plain mutable record whose properties each wrap one private field with no validation. Nullable
 /// ints mark values that may be absent, and DateTime.MinValue acts as "no date" when serialized.
 /// </summary>
 public class MvCustCrEscrowDto
 {
  private string appType;
  private int can;
  private decimal crAmtCur;
  private decimal crAmtPrev;
  private decimal crAmtTran;
  private DateTime crDt;
  private DateTime createTs;
  private string createUserid;
  private int escrowNbr;
  private string escrowPayType;
  private string escrowStatInd;
  private int? finTransId;
  private DateTime lastUpdTs;
  private string lastUpdUserid;
  private int payRefId;
  private string prePayInd;
  private int prePaySessionId;
  private string refundInd;
  private DateTime transDt;
  private string workstationId;
  private string officeId;
  private int? sessionNbr;
  private int? srvcTransId;
  private decimal crAmtCurUs;
  private string decritption;
  private string transactionType;
  private string escrowReason;
  private string cartId;
  private int? invoiceId;
  private string invId;
  private string busName;



  public MvCustCrEscrowDto()
  {
  }

  /// <summary>
  /// Copies field by field from the source's properties; a null source throws
  /// NullReferenceException on the first read. Unlike the string round trip, this also carries
  /// CrAmtTran, CrAmtCurUs, Decritption, TransactionType, CartId, InvId and BusName.
  /// </summary>
  public MvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrow)
  {
   appType = mvCustCrEscrow.AppType;
   can = mvCustCrEscrow.Can;
   crAmtCur = mvCustCrEscrow.CrAmtCur;
   crAmtPrev = mvCustCrEscrow.CrAmtPrev;
   crAmtTran = mvCustCrEscrow.CrAmtTran;
   crDt = mvCustCrEscrow.CrDt;
   createTs = mvCustCrEscrow.CreateTs;
   createUserid = mvCustCrEscrow.CreateUserid;
   escrowNbr = mvCustCrEscrow.EscrowNbr;
   escrowPayType = mvCustCrEscrow.EscrowPayType;
   escrowStatInd = mvCustCrEscrow.EscrowStatInd;
   finTransId = mvCustCrEscrow.FinTransId;
   lastUpdTs = mvCustCrEscrow.LastUpdTs;
   lastUpdUserid = mvCustCrEscrow.LastUpdUserid;
   payRefId = mvCustCrEscrow.PayRefId;
   prePayInd = mvCustCrEscrow.PrePayInd;
   prePaySessionId = mvCustCrEscrow.PrePaySessionId;
   refundInd = mvCustCrEscrow.RefundInd;
   transDt = mvCustCrEscrow.TransDt;
   workstationId = mvCustCrEscrow.WorkstationId;
   officeId = mvCustCrEscrow.OfficeId;
   sessionNbr = mvCustCrEscrow.SessionNbr;
   srvcTransId = mvCustCrEscrow.SrvcTransId;
   crAmtCurUs = mvCustCrEscrow.CrAmtCurUs;
   invId = mvCustCrEscrow.InvId;
   decritption = mvCustCrEscrow.Decritption;
   transactionType = mvCustCrEscrow.TransactionType;
   escrowReason = mvCustCrEscrow.EscrowReason;
   cartId = mvCustCrEscrow.CartId;
   invoiceId = mvCustCrEscrow.InvoiceId;
   busName = mvCustCrEscrow.BusName;
  }

  /// <summary>
  /// DataMember comes from System.Runtime.Serialization and marks each property for data-contract
  /// serializers.
  /// </summary>
  [DataMember]
  public string AppType
  {
   get { return appType; }
   set { appType = value; }
  }

  [DataMember]
  public int Can
  {
   get { return can; }
   set { can = value; }
  }

  [DataMember]
  public decimal CrAmtCur
  {
   get { return crAmtCur; }
   set { crAmtCur = value; }
  }

  [DataMember]
  public decimal CrAmtPrev
  {
   get { return crAmtPrev; }
   set { crAmtPrev = value; }
  }

  [DataMember]
  public decimal CrAmtTran
  {
   get { return crAmtTran; }
   set { crAmtTran = value; }
  }

  [DataMember]
  public DateTime CrDt
  {
   get { return crDt; }
   set { crDt = value; }
  }

  [DataMember]
  public DateTime CreateTs
  {
   get { return createTs; }
   set { createTs = value; }
  }

  [DataMember]
  public string CreateUserid
  {
   get { return createUserid; }
   set { createUserid = value; }
  }

  [DataMember]
  public int EscrowNbr
  {
   get { return escrowNbr; }
   set { escrowNbr = value; }
  }

  [DataMember]
  public string EscrowPayType
  {
   get { return escrowPayType; }
   set { escrowPayType = value; }
  }

  [DataMember]
  public string EscrowStatInd
  {
   get { return escrowStatInd; }
   set { escrowStatInd = value; }
  }

  [DataMember]
  public int? FinTransId
  {
   get { return finTransId; }
   set { finTransId = value; }
  }

  [DataMember]
  public DateTime LastUpdTs
  {
   get { return lastUpdTs; }
   set { lastUpdTs = value; }
  }

  [DataMember]
  public string LastUpdUserid
  {
   get { return lastUpdUserid; }
   set { lastUpdUserid = value; }
  }

  [DataMember]
  public int PayRefId
  {
   get { return payRefId; }
   set { payRefId = value; }
  }

  [DataMember]
  public string PrePayInd
  {
   get { return prePayInd; }
   set { prePayInd = value; }
  }

  [DataMember]
  public int PrePaySessionId
  {
   get { return prePaySessionId; }
   set { prePaySessionId = value; }
  }

  [DataMember]
  public string RefundInd
  {
   get { return refundInd; }
   set { refundInd = value; }
  }

  [DataMember]
  public DateTime TransDt
  {
   get { return transDt; }
   set { transDt = value; }
  }

  [DataMember]
  public string WorkstationId
  {
   get { return workstationId; }
   set { workstationId = value; }
  }

  [DataMember]
  public string OfficeId
  {
   get { return officeId; }
   set { officeId = value; }
  }

  [DataMember]
  public int? SessionNbr
  {
   get { return sessionNbr; }
   set { sessionNbr = value; }
  }

  [DataMember]
  public int? SrvcTransId
  {
   get { return srvcTransId; }
   set { srvcTransId = value; }
  }

  [DataMember]
  public decimal CrAmtCurUs
  {
   get { return crAmtCurUs; }
   set { crAmtCurUs = value; }
  }

  [DataMember]
  public string Decritption
  {
   get { return decritption; }
   set { decritption = value; }
  }

  [DataMember]
  public string TransactionType
  {
   get { return transactionType; }
   set { transactionType = value; }
  }

  [DataMember]
  public string EscrowReason
  {
   get { return escrowReason; }
   set { escrowReason = value; }
  }

  [DataMember]
  public string CartId
  {
   get { return cartId; }
   set { cartId = value; }
  }

  [DataMember]
  public int? InvoiceId
  {
   get { return invoiceId; }
   set { invoiceId = value; }
  }

  [DataMember]
  public string InvId
  {
   get { return invId; }
   set { invId = value; }
  }
  /// <summary>
  /// This property has no [DataMember] mark, unlike the others.
  /// </summary>
  public string BusName
  {
   get { return busName; }
   set { busName = value; }
  }
  
  /// <summary>
  /// Builds the string by encrypting each value separately and appending "##" after every one, so
  /// 24 values give 24 markers and the result ends with "##". A null reference string becomes ""
  /// before encryption, and text values are trimmed, so " AB " is encrypted as "AB". Any change to
  /// the order here must be mirrored in setObject.
  /// </summary>
  public string getString()
  {
   // Accumulates by repeated concatenation, which creates a new string for each of the 24 values.
   string tempStr = "";
   DtoEncryptDecrypt ed = new DtoEncryptDecrypt();
   try
   {
    // The null check comes before Trim because Trim on a null string would throw.
    tempStr = tempStr + ed.stringEncryption(this.AppType == null ? "" : this.AppType.Trim()) + "##";



    // Numbers are turned into text by Convert.ToString before encryption; with Can = 1234 the slot
    // holds the encryption of "1234".
    tempStr = tempStr + ed.stringEncryption(Convert.ToString(this.Can) == null ? "" : (Convert.ToString(this.Can))) + "##";



    tempStr = tempStr + ed.stringEncryption(Convert.ToString(this.CrAmtCur) == null ? "" : (Convert.ToString(this.CrAmtCur))) + "##";



    tempStr = tempStr + ed.stringEncryption(Convert.ToString(this.CrAmtPrev) == null ? "" : (Convert.ToString(this.CrAmtPrev))) + "##";

    // A date left at DateTime.MinValue (the default for an unset DateTime) is written as an empty
    // slot; other dates are formatted by StringUtil.DateTimeToString.
    tempStr = tempStr + ed.stringEncryption(this.CrDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CrDt)) + "##";

    tempStr = tempStr + ed.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs)) + "##";

    tempStr = tempStr + ed.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";

    // EscrowNbr is a plain int, so it always yields digit text and needs no empty-value guard.
    tempStr = tempStr + ed.stringEncryption(Convert.ToString(this.EscrowNbr)) + "##";

    tempStr = tempStr + ed.stringEncryption(this.EscrowPayType == null ? "" : this.EscrowPayType.Trim()) + "##";

    tempStr = tempStr + ed.stringEncryption(this.EscrowStatInd == null ? "" : this.EscrowStatInd.Trim()) + "##";



    // FinTransId is int? and is boxed for Convert.ToString, which returns an empty string for
    // null, so an absent id is written as "".
    tempStr = tempStr + ed.stringEncryption(Convert.ToString(this.FinTransId) == null ? "" : (Convert.ToString(this.FinTransId))) + "##";

    tempStr = tempStr + ed.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";

    tempStr = tempStr + ed.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";



    tempStr = tempStr + ed.stringEncryption(Convert.ToString(this.PayRefId) == null ? "" : (Convert.ToString(this.PayRefId))) + "##";

    tempStr = tempStr + ed.stringEncryption(this.PrePayInd == null ? "" : this.PrePayInd.Trim()) + "##";



    tempStr = tempStr + ed.stringEncryption(Convert.ToString(this.PrePaySessionId) == null ? "" : (Convert.ToString(this.PrePaySessionId))) + "##";

    tempStr = tempStr + ed.stringEncryption(this.RefundInd == null ? "" : this.RefundInd.Trim()) + "##";

    tempStr = tempStr + ed.stringEncryption(this.TransDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.TransDt)) + "##";

    tempStr = tempStr + ed.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";

    tempStr = tempStr + ed.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";



    // ToString on an empty Nullable<int> returns "", so a missing SessionNbr yields an empty slot
    // rather than an exception; SrvcTransId below behaves the same.
    tempStr = tempStr + ed.stringEncryption((this.SessionNbr.ToString() == null ? "" : (this.SessionNbr.ToString()))) + "##";

    tempStr = tempStr + ed.stringEncryption((this.SrvcTransId.ToString() == null ? "" : (this.SrvcTransId.ToString()))) + "##";

    tempStr = tempStr + ed.stringEncryption((this.EscrowReason == null ? "" : (this.EscrowReason.ToString()))) + "##";

    // InvoiceId is the 24th and final slot; setObject stops reading at this same position.
    tempStr = tempStr + ed.stringEncryption((this.InvoiceId.ToString() == null ? "" : (this.InvoiceId.ToString()))) + "##";

   }
   catch (Exception ex)
   {
    throw ex;
   }
   // Only the 24 values above are included; properties not written here keep their current values
   // on a receiving object after setObject.
   return tempStr;
  }

  /// <summary>
  /// Reverses getString: decrypts the string into an array of 24 slots, then assigns the slots to
  /// properties in exactly the order getString wrote them. The object is updated in place, and
  /// properties absent from the string are left as they were.
  /// </summary>
  public void setObject(string tempString)
  {
   // Must equal the number of values getString appends; a mismatch would shift or drop slots.
   int noOfFields = 24;
   string[] tempStrArray = new string[noOfFields];
   DtoEncryptDecrypt ed = new DtoEncryptDecrypt();
   try
   {
    int i = 0;
    // stringDecryption receives both the whole string and the expected slot count; the array
    // created above is replaced by its result.
    tempStrArray = ed.stringDecryption(tempString, noOfFields);
    // Strings are assigned as decrypted, with no further trimming or null handling.
    AppType = tempStrArray[i++];



    // i++ returns the current slot and then advances, so each assignment consumes the next slot;
    // Can reads slot 0 + 1 = 1 here because AppType took slot 0.
    Can = StringUtil.ConvertToInt(tempStrArray[i++]);



    CrAmtCur = StringUtil.ConvertToDecimal(tempStrArray[i++]);



    CrAmtPrev = StringUtil.ConvertToDecimal(tempStrArray[i++]);

    // Dates come back through StringUtil.ConvertToDateTime, the counterpart of the
    // DateTimeToString formatting used when writing.
    CrDt = StringUtil.ConvertToDateTime(tempStrArray[i++]);

    CreateTs = StringUtil.ConvertToDateTime(tempStrArray[i++]);

    CreateUserid = tempStrArray[i++];

    EscrowNbr = StringUtil.ConvertToInt(tempStrArray[i++]);

    EscrowPayType = tempStrArray[i++];

    EscrowStatInd = tempStrArray[i++];



    // FinTransId is nullable but is filled from the same int conversion as the non-nullable
    // fields.
    FinTransId = StringUtil.ConvertToInt(tempStrArray[i++]);

    LastUpdTs = StringUtil.ConvertToDateTime(tempStrArray[i++]);

    LastUpdUserid = tempStrArray[i++];



    PayRefId = StringUtil.ConvertToInt(tempStrArray[i++]);

    PrePayInd = tempStrArray[i++];



    PrePaySessionId = StringUtil.ConvertToInt(tempStrArray[i++]);

    RefundInd = tempStrArray[i++];

    TransDt = StringUtil.ConvertToDateTime(tempStrArray[i++]);

    WorkstationId = tempStrArray[i++];

    OfficeId = tempStrArray[i++];



    // SessionNbr and SrvcTransId, slots 21 and 22 (zero-based 20 and 21), are read with the same
    // int conversion.
    SessionNbr = StringUtil.ConvertToInt(tempStrArray[i++]);

    SrvcTransId = StringUtil.ConvertToInt(tempStrArray[i++]);

    EscrowReason = tempStrArray[i++];

    // The 24th value (index 23); after this line i equals 24.
    InvoiceId = StringUtil.ConvertToInt(tempStrArray[i++]);

   }
   catch (Exception ex)
   {
    throw ex;
   }
  }
 }
}
