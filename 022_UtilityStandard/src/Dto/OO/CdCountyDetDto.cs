/*
 * Holds eighteen county detail values, among them address, contact and bank account texts and two
 * dates, behind Java-style get and set methods. It converts them to one text and back. Every field
 * starts as null or DateTime.MinValue, and reset returns all of them to those values so one
 * instance can be reused. getString trims each string, turns null and MinValue into empty values,
 * encrypts each value through DtoEncryptDecrypt and ends each with "##". setObject decrypts such a
 * text and turns empty pieces back into null or MinValue, so an object in its reset state comes
 * back in the same state.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.OO{

public class CdCountyDetDto
{
    private string jur = null;
    private string cntyCd = null;
    /// <summary>
    /// DateTime.MinValue is the same value as new DateTime(), which getString compares against, so
    /// this starting value is written as empty.
    /// </summary>
    private DateTime effDt = DateTime.MinValue;
    private string cntyDesc = null;
    private string cntyTin = null;
    private string addrLine1 = null;
    private string addrLine2 = null;
    private string contactName = null;
    private string contactPhone = null;
    private string contactPhoneExt = null;
    private string contactFax = null;
    private string contactEmail = null;
    private string bankRoutNbr = null;
    private string bankAcNbr = null;
    private string bankAcName = null;
    private string bankAcType = null;
    private DateTime lastUpdTs = DateTime.MinValue;
    private string  lastUpdUserId = null;

    public string getAddrLine1()
    {
        return addrLine1;
    }
    public void setAddrLine1(string addrLine1)
    {
        this.addrLine1 = addrLine1;
    }
    public string getAddrLine2()
    {
        return addrLine2;
    }
    public void setAddrLine2(string addrLine2)
    {
        this.addrLine2 = addrLine2;
    }
    public string getBankAcName()
    {
        return bankAcName;
    }
    public void setBankAcName(string bankAcName)
    {
        this.bankAcName = bankAcName;
    }
    public string getBankAcNbr()
    {
        return bankAcNbr;
    }
    public void setBankAcNbr(String bankAcNbr)
    {
        this.bankAcNbr = bankAcNbr;
    }
    public string getBankAcType()
    {
        return bankAcType;
    }
    public void setBankAcType(string bankAcType)
    {
        this.bankAcType = bankAcType;
    }
    public string getBankRoutNbr()
    {
        return bankRoutNbr;
    }
    public void setBankRoutNbr(string bankRoutNbr)
    {
        this.bankRoutNbr = bankRoutNbr;
    }
    public string getCntyCd()
    {
        return cntyCd;
    }
    public void setCntyCd(string cntyCd)
    {
        this.cntyCd = cntyCd;
    }
    public string getCntyDesc()
    {
        return cntyDesc;
    }
    public void setCntyDesc(string cntyDesc)
    {
        this.cntyDesc = cntyDesc;
    }
    public string getCntyTin()
    {
        return cntyTin;
    }
    public void setCntyTin(string cntyTin)
    {
        this.cntyTin = cntyTin;
    }
    public string getContactEmail()
    {
        return contactEmail;
    }
    public void setContactEmail(string contactEmail) 
    {
        this.contactEmail = contactEmail;
    }
    public string getContactFax()
    {
        return contactFax;
    }

    public void setContactFax(string contactFax)
    {
        this.contactFax = contactFax;
    }

    public string getContactName()
    {
        return contactName;
    }

    public void setContactName(string contactName)
    {
        this.contactName = contactName;
    }

    public string getContactPhone()
    {
        return contactPhone;
    }

    public void setContactPhone(string contactPhone)
    {
        this.contactPhone = contactPhone;
    }

    public string getContactPhoneExt()
    {
        return contactPhoneExt;
    }

    public void setContactPhoneExt(string contactPhoneExt)
    {
        this.contactPhoneExt = contactPhoneExt;
    }

    public DateTime getEffDt()
    {
        return effDt;
    }

    public void setEffDt(DateTime effDt)
    {
        this.effDt = effDt;
    }

    public string getJur()
    {
        return jur;
    }

    public void setJur(string jur)
    {
        this.jur = jur;
    }

    public DateTime getLastUpdTs()
    {
        return lastUpdTs;
    }

    public void setLastUpdTs(DateTime lastUpdTs)
    {
        this.lastUpdTs = lastUpdTs;
    }

    public string getLastUpdUserId()
    {
        return lastUpdUserId;
    }

    public void setLastUpdUserId(string lastUpdUserId)
    {
        this.lastUpdUserId = lastUpdUserId;
    }

     /// <summary>
     /// Sets every field back to the value it has at declaration. A field added to the class needs
     /// a matching line here, or reset leaves its old value in place.
     /// </summary>
     public void reset()
    {
        jur= null;
        cntyCd = null;
        effDt = DateTime.MinValue;
        cntyDesc = null;
        cntyTin = null;
        addrLine1 = null;
        addrLine2 = null;
        contactName = null;
        contactPhone = null;
        contactPhoneExt = null;
        contactFax = null;
        contactEmail = null;
        bankRoutNbr = null;
        bankAcNbr = null;
        bankAcName = null;
        bankAcType = null;
        lastUpdTs = DateTime.MinValue;
        lastUpdUserId = null;
    }

    
    /// <summary>
    /// Each value is encrypted and followed by "##"; eighteen values are written, in the order
    /// setObject reads them.
    /// </summary>
    public string getString()    {
      string tempUser="";
      DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
      try
      {
          // This first line assigns rather than appends, which starts the text. The other
          // seventeen lines append values in the positions setObject reads them from.
          tempUser = encryptDecrypt.stringEncryption((getJur() == null) ? "": getJur().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getCntyCd() == null) ? "": getCntyCd().Trim()) + "##" ;
          // Convert.ToString(DateTime) formats with the current culture, and Convert.ToDateTime in
          // setObject parses with it, so writer and reader must share culture settings. Fractions
          // of a second are not written.
          tempUser = tempUser + encryptDecrypt.stringEncryption((getEffDt()==new DateTime()) ? "": Convert.ToString(getEffDt())) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getCntyDesc() == null) ? "" : getCntyDesc().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getCntyTin() == null) ? "" : getCntyTin().Trim()) + "##" ;
          // Because of Trim, whitespace-only text is written as empty. An address line of three
          // spaces becomes "", which setObject then turns into null.
          tempUser = tempUser + encryptDecrypt.stringEncryption((getAddrLine1() == null) ? "" : getAddrLine1().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getAddrLine2() == null) ? "" : getAddrLine2().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getContactName() == null) ? "" : getContactName().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getContactPhone() == null) ? "" : getContactPhone().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getContactPhoneExt() == null) ? "" : getContactPhoneExt().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getContactFax() == null) ? "" : getContactFax().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getContactEmail() == null) ? "" : getContactEmail().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getBankRoutNbr() == null) ? "" : getBankRoutNbr().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getBankAcNbr() == null) ? "" : getBankAcNbr().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getBankAcName() == null) ? "" : getBankAcName().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getBankAcType() == null) ? "" : getBankAcType().Trim()) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getLastUpdTs() == new DateTime()) ? "" : Convert.ToString(getLastUpdTs())) + "##" ;
          tempUser = tempUser + encryptDecrypt.stringEncryption((getLastUpdUserId() == null) ? "" : getLastUpdUserId().Trim()) + "##" ;
      }
       catch(Exception e) {
            throw e;
      }
      return tempUser;
   }


    public void setObject(string addString)
    {
        // Must match the eighteen values getString writes. The lines below read indexes 0 to 17 of
        // the array stringDecryption returns, and a shorter array throws IndexOutOfRangeException,
        // which is passed on to the caller.
        int NO_OF_VARIABLE = 18;
        // This array is replaced by the one stringDecryption returns, so its size here does not
        // limit the result.
        string[] tempArray = new string[NO_OF_VARIABLE];

        DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
        try
        {
            tempArray = encryptDecrypt.stringDecryption(addString, NO_OF_VARIABLE);
            // Empty pieces become null, matching the starting values, rather than empty strings.
            setJur((tempArray[0].Equals("")) ? null : tempArray[0]);
            setCntyCd((tempArray[1].Equals("")) ? null : tempArray[1]);
            // An empty piece gives DateTime.MinValue. Any other text must parse with
            // Convert.ToDateTime, or a FormatException reaches the caller, with the fields set
            // before it already changed.
            setEffDt((tempArray[2].Equals("")) ? DateTime.MinValue : Convert.ToDateTime(tempArray[2]));
            setCntyDesc((tempArray[3].Equals("")) ? null : tempArray[3]);
            setCntyTin((tempArray[4].Equals("")) ? null : tempArray[4]);
            setAddrLine1((tempArray[5].Equals("")) ? null : tempArray[5]);
            setAddrLine2((tempArray[6].Equals("")) ? null : tempArray[6]);
            setContactName((tempArray[7].Equals("")) ? null : tempArray[7]);
            setContactPhone((tempArray[8].Equals("")) ? null : tempArray[8]);
            setContactPhoneExt((tempArray[9].Equals("")) ? null : tempArray[9]);
            setContactFax((tempArray[10].Equals("")) ? null : tempArray[10]);
            setContactEmail((tempArray[11].Equals("")) ? null : tempArray[11]);
            setBankRoutNbr((tempArray[12].Equals("")) ? null : tempArray[12]);
            setBankAcNbr((tempArray[13].Equals("")) ? null : tempArray[13]);
            setBankAcName((tempArray[14].Equals("")) ? null : tempArray[14]);
            setBankAcType((tempArray[15].Equals("")) ? null : tempArray[15]);
            setLastUpdTs((tempArray[16].Equals("")) ? DateTime.MinValue : Convert.ToDateTime(tempArray[16]));
            setLastUpdUserId((tempArray[17].Equals("")) ? null : tempArray[17]);
        }
        catch (Exception e)
        {
            throw e;
        }
    }

}
}
