/*
 * Holds five document-code values, one of them a DateTime, and converts them to one encrypted text
 * and back. Each value has a property and a matching get and set method over one field. getString
 * writes the values in field order, each encrypted and followed by "##", with the date formatted
 * by StringUtil.DateTimeToString. setObject decrypts with a count of five and assigns the pieces
 * in that same order.
 */
using Utility.Standard.Util;
namespace Utility.Standard.Dto.OO{

public class CdDocumentsDto
{
private string baseJur;
private string docCd;
private string docDesc;
private System.DateTime lastUpdTs;
private string lastUpdUserid;
public CdDocumentsDto() 
{
}

/// <summary>
/// Copies all five fields through the source's get methods. A null argument throws
/// NullReferenceException.
/// </summary>
public CdDocumentsDto(CdDocumentsDto cdDocuments)
{
	this.baseJur = cdDocuments.getBaseJur();
	this.docCd = cdDocuments.getDocCd();
	this.docDesc = cdDocuments.getDocDesc();
	this.lastUpdTs = cdDocuments.getLastUpdTs();
	this.lastUpdUserid = cdDocuments.getLastUpdUserid();
}


public  string BaseJur 
{
get 
{
return this.baseJur;
}
set
{
this.baseJur = value;
}
}

	public string getBaseJur() {
		return baseJur;
	}

	public void setBaseJur(string value){
		this.baseJur = value;
	}

	public  string DocCd 
{
get 
{
return this.docCd;
}
set
{
this.docCd = value;
}
}

	public string getDocCd() {
		return docCd;
	}

	public void setDocCd(string value){
		this.docCd = value;
	}

	public  string DocDesc 
{
get 
{
return this.docDesc;
}
set
{
this.docDesc = value;
}
}

	public string getDocDesc() {
		return docDesc;
	}

	public void setDocDesc(string value){
		this.docDesc = value;
	}

	public  System.DateTime LastUpdTs 
{
get 
{
return this.lastUpdTs;
}
set
{
this.lastUpdTs = value;
}
}

	public System.DateTime getLastUpdTs() {
		return lastUpdTs;
	}

	public void setLastUpdTs(System.DateTime value){
		this.lastUpdTs = value;
	}

	public  string LastUpdUserid 
{
get 
{
return this.lastUpdUserid;
}
set
{
this.lastUpdUserid = value;
}
}

	public string getLastUpdUserid() {
		return lastUpdUserid;
	}

	public void setLastUpdUserid(string value){
		this.lastUpdUserid = value;
	}
/**
*Function to convert object into string
*@return all values encrypted, each followed by ##
*/
public string getString()
    {
        string tempUser = "";
        DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();

        try
        {

            tempUser = tempUser + encryptDecrypt.stringEncryption((getBaseJur() == null) ? "" : getBaseJur().Trim()) + "##";
            tempUser = tempUser + encryptDecrypt.stringEncryption((getDocCd() == null) ? "" : getDocCd().Trim()) + "##";
            tempUser = tempUser + encryptDecrypt.stringEncryption((getDocDesc() == null) ? "" : getDocDesc().Trim()) + "##";
            // A default DateTime is written as empty, and any other value is formatted by
            // StringUtil.DateTimeToString. setObject reads it back with
            // StringUtil.ConvertToDateTime, so the two must use a matching format.
            tempUser = tempUser + encryptDecrypt.stringEncryption((getLastUpdTs() == new System.DateTime()) ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
            tempUser = tempUser + encryptDecrypt.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
        } catch(System.Exception e){
            throw e;
        }
        return tempUser;
   }

    /**
     *Function to fill this CdDocumentsDto from a string made by getString
     *@param Takes String which have all values of DTO encrypted and separated by ##
     */
    public void setObject(string tempString)
    {
        // Must equal the five values getString writes. Indexes 0 to 4 of the decrypted array are
        // read.
        int NO_OF_VARIABLE = 5;
        string[] tempArray = new string[NO_OF_VARIABLE];

        DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
        try
        {
            int i = 0;
            tempArray = encryptDecrypt.stringDecryption(tempString, NO_OF_VARIABLE);

            // Strings are stored exactly as decoded, so a field that was null when getString ran
            // comes back as an empty string.
            setBaseJur(tempArray[i++]);
            setDocCd(tempArray[i++]);
            setDocDesc(tempArray[i++]);
            // The piece goes straight to StringUtil.ConvertToDateTime, including the empty piece
            // written for a default date, so that helper decides what a blank date becomes.
            setLastUpdTs(StringUtil.ConvertToDateTime(tempArray[i++]));
            setLastUpdUserid(tempArray[i++]);

        }
        catch (System.Exception e)
        {
            throw e;
        }

    }

}
}
