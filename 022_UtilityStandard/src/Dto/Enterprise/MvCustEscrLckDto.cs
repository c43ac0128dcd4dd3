/*
 * Holds one escrow lock row tying a customer number, cart and escrow number to the creating and
 * updating user, workstation and office. getString encrypts each value separately and appends "##"
 * after each, and setObject decrypts the string and assigns the values back in the same order. The
 * two methods share no state and rely only on that agreed slot order.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.Enterprise

{
 /// <summary>
 /// Mutable record of ten fields exposed through pass-through properties, none of them nullable
 /// numbers.
 /// </summary>
 public class MvCustEscrLckDto
 {
  private int can;
  private int cartId;
  private DateTime createTs;
  private string createUserid;
  private int escrowNbr;
  private string escrowType;
  private DateTime lastUpdTs;
  private string lastUpdUserid;
  private string workstationId;
  private string officeId;



  public MvCustEscrLckDto()
  {
  }

  /// <summary>
  /// Copies all ten fields from the source's properties; a null source throws
  /// NullReferenceException.
  /// </summary>
  public MvCustEscrLckDto(MvCustEscrLckDto mvCustEscrLck)
  {
   can = mvCustEscrLck.Can;
   cartId = mvCustEscrLck.CartId;
   createTs = mvCustEscrLck.CreateTs;
   createUserid = mvCustEscrLck.CreateUserid;
   escrowNbr = mvCustEscrLck.EscrowNbr;
   escrowType = mvCustEscrLck.EscrowType;
   lastUpdTs = mvCustEscrLck.LastUpdTs;
   lastUpdUserid = mvCustEscrLck.LastUpdUserid;
   workstationId = mvCustEscrLck.WorkstationId;
   officeId = mvCustEscrLck.OfficeId;
  }

  public int Can
  {
   get { return can; }
   set { can = value; }
  }

  public int CartId
  {
   get { return cartId; }
   set { cartId = value; }
  }

  public DateTime CreateTs
  {
   get { return createTs; }
   set { createTs = value; }
  }

  public string CreateUserid
  {
   get { return createUserid; }
   set { createUserid = value; }
  }

  public int EscrowNbr
  {
   get { return escrowNbr; }
   set { escrowNbr = value; }
  }

  public string EscrowType
  {
   get { return escrowType; }
   set { escrowType = value; }
  }

  public DateTime LastUpdTs
  {
   get { return lastUpdTs; }
   set { lastUpdTs = value; }
  }

  public string LastUpdUserid
  {
   get { return lastUpdUserid; }
   set { lastUpdUserid = value; }
  }

  public string WorkstationId
  {
   get { return workstationId; }
   set { workstationId = value; }
  }

  public string OfficeId
  {
   get { return officeId; }
   set { officeId = value; }
  }

  //getString
  public string getString()
  {
   // Writes ten values in declaration order, each encrypted and followed by "##", so the result
   // ends with "##".
   string tempStr = "";
   DtoEncryptDecrypt ed = new DtoEncryptDecrypt();
   try
   {
    // Integers always give digit text; CartId 0 is written as "0", not left empty.
    tempStr = tempStr + ed.stringEncryption(Convert.ToString(this.Can)) + "##";



    tempStr = tempStr + ed.stringEncryption(Convert.ToString(this.CartId)) + "##";

    // Dates use DateTime.ToString, which formats according to the current culture, unlike the
    // StringUtil formatting used elsewhere; MinValue is written as an empty slot.
    tempStr = tempStr + ed.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";

    tempStr = tempStr + ed.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";



    tempStr = tempStr + ed.stringEncryption(Convert.ToString(this.EscrowNbr)) + "##";

    tempStr = tempStr + ed.stringEncryption(this.EscrowType == null ? "" : this.EscrowType.Trim()) + "##";

    tempStr = tempStr + ed.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString()) + "##";

    tempStr = tempStr + ed.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";

    tempStr = tempStr + ed.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";

    tempStr = tempStr + ed.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";

   }
   catch (Exception ex)
   {
    throw ex;
   }
   // The concatenated string, which setObject expects to receive unchanged.
   return tempStr;
  }

  //setObject
  public void setObject(string tempString)
  {
   // The slot count passed to stringDecryption; assignments below consume the slots in getString's
   // order.
   int noOfFields = 11;
   string[] tempStrArray = new string[noOfFields];
   DtoEncryptDecrypt ed = new DtoEncryptDecrypt();
   try
   {
    int i = 0;
    // The array from stringDecryption replaces the one allocated above.
    tempStrArray = ed.stringDecryption(tempString, noOfFields);
    // Convert.ToInt32 on a string throws FormatException for "" or non-numeric text and returns 0
    // for null, so an empty integer slot stops the method here.
    Can = Convert.ToInt32(tempStrArray[i++]);



    CartId = Convert.ToInt32(tempStrArray[i++]);

    // Dates are parsed by StringUtil.ConvertToDateTime rather than by the framework parser used to
    // write them.
    CreateTs = StringUtil.ConvertToDateTime(tempStrArray[i++]);

    CreateUserid = tempStrArray[i++];



    EscrowNbr = Convert.ToInt32(tempStrArray[i++]);

    EscrowType = tempStrArray[i++];

    LastUpdTs = StringUtil.ConvertToDateTime(tempStrArray[i++]);

    LastUpdUserid = tempStrArray[i++];

    WorkstationId = tempStrArray[i++];

    OfficeId = tempStrArray[i++];

   }
   catch (Exception ex)
   {
    throw ex;
   }
  }
 }
}
