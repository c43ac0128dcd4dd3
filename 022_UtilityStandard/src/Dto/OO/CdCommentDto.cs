/*
 * Holds twelve comment-code values, eight strings and four dates, and turns them into one text and
 * back. getString trims each string and writes a null string or a default date as an empty value.
 * It passes every value through DtoEncryptDecrypt.stringEncryption and appends "##" after each
 * one. setObject hands such a text to stringDecryption and assigns the returned pieces in the same
 * order. Each value is reachable through a property, a get method and a set method, all over one
 * private field, so a write through any of them is seen by the others.
 */
using Utility.Standard.Util;
namespace Utility.Standard.Dto.OO{


public class CdCommentDto
{

/// <summary>
/// String fields start as null and date fields start as the default DateTime; getString writes both
/// of these as empty values.
/// </summary>
private string applicationType;
private string cdDesc;
private System.DateTime cdEffDt;
private System.DateTime cdExpDt;
private string commentType;
private System.DateTime createTs;
private string createUserid;
private string delAllowed;
private string histF;
private System.DateTime lastUpdTs;
private string lastUpdUserid;
private string workstationId;


public CdCommentDto() 
{

}


/// <summary>
/// Copies every field through the source's get methods. Strings and DateTime values cannot be
/// changed in place, so later changes to the source do not affect the copy. A null argument throws
/// NullReferenceException on the first call.
/// </summary>
public CdCommentDto(CdCommentDto cdComment)
{
this.applicationType = cdComment.getApplicationType();
this.cdDesc = cdComment.getCdDesc();
this.cdEffDt = cdComment.getCdEffDt();
this.cdExpDt = cdComment.getCdExpDt();
this.commentType = cdComment.getCommentType();
this.createTs = cdComment.getCreateTs();
this.createUserid = cdComment.getCreateUserid();
this.delAllowed = cdComment.getDelAllowed();
this.histF = cdComment.getHistF();
this.lastUpdTs = cdComment.getLastUpdTs();
this.lastUpdUserid = cdComment.getLastUpdUserid();
this.workstationId = cdComment.getWorkstationId();
}


public  string ApplicationType 
{
get 
{
return this.applicationType;
}
set
{
this.applicationType = value;
}
}

public string getApplicationType() {
		return applicationType;
	}

	public void setApplicationType(string value){
		this.applicationType = value;
	}

	public  string CdDesc 
{
get 
{
return this.cdDesc;
}
set
{
this.cdDesc = value;
}
}

	public string getCdDesc() {
		return cdDesc;
	}

	public void setCdDesc(string value){
		this.cdDesc = value;
	}

	public  System.DateTime CdEffDt 
{
get 
{
return this.cdEffDt;
}
set
{
this.cdEffDt = value;
}
}

	public System.DateTime getCdEffDt() {
		return cdEffDt;
	}

	public void setCdEffDt(System.DateTime value){
		this.cdEffDt = value;
	}

	public  System.DateTime CdExpDt 
{
get 
{
return this.cdExpDt;
}
set
{
this.cdExpDt = value;
}
}

	public System.DateTime getCdExpDt() {
		return cdExpDt;
	}

	public void setCdExpDt(System.DateTime value){
		this.cdExpDt = value;
	}

	public  string CommentType 
{
get 
{
return this.commentType;
}
set
{
this.commentType = value;
}
}

public string getCommentType() {
		return commentType;
	}

	public void setCommentType(string value){
		this.commentType = value;
	}

	public  System.DateTime CreateTs 
{
get 
{
return this.createTs;
}
set
{
this.createTs = value;
}
}

	public System.DateTime getCreateTs() {
		return createTs;
	}

	public void setCreateTs(System.DateTime value){
		this.createTs = value;
	}

	public  string CreateUserid 
{
get 
{
return this.createUserid;
}
set
{
this.createUserid = value;
}
}

	public string getCreateUserid() {
		return createUserid;
	}

	public void setCreateUserid(string value){
		this.createUserid = value;
	}

	public  string DelAllowed 
{
get 
{
return this.delAllowed;
}
set
{
this.delAllowed = value;
}
}

	public string getDelAllowed() {
		return delAllowed;
	}

	public void setDelAllowed(string value){
		this.delAllowed = value;
	}

	public  string HistF 
{
get 
{
return this.histF;
}
set
{
this.histF = value;
}
}

	public string getHistF() {
		return histF;
	}

	public void setHistF(string value){
		this.histF = value;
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

	public  string WorkstationId 
{
get 
{
return this.workstationId;
}
set
{
this.workstationId = value;
}
}

	public string getWorkstationId() {
		return workstationId;
	}

	public void setWorkstationId(string value){
		this.workstationId = value;
	}
/**
*Function to convert object into string
*@return all values encrypted, each followed by ##
*/
public string getString()
    {string tempPrio="";

      DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
      // Any exception raised while the text is being built reaches the caller, so a partial text
      // is never returned.
      try

       {

            
            // The order of these lines fixes the position of each value in the text, and setObject
            // reads positions 0 to 11 in the same order. Adding or moving a field means changing
            // both methods and NO_OF_VARIABLE.
            tempPrio = tempPrio + encryptDecrypt.stringEncryption((getApplicationType() == null) ? "": getApplicationType().Trim()) + "##" ;             
	        tempPrio = tempPrio + encryptDecrypt.stringEncryption((getCdDesc() == null) ? "" : getCdDesc().Trim()) + "##" ;             
	        // new System.DateTime() equals DateTime.MinValue, so an unset date is written as
	        // empty. Other dates use ToString(), which formats with the current culture and writes
	        // no fractions of a second. setObject parses with the current culture too, so both
	        // ends need the same culture settings, and sub-second parts are lost.
	        tempPrio = tempPrio + encryptDecrypt.stringEncryption((getCdEffDt()  == new System.DateTime()  ) ? "" : getCdEffDt() .ToString()) + "##" ;             
	        tempPrio = tempPrio + encryptDecrypt.stringEncryption((getCdExpDt()  == new System.DateTime()  ) ? "" : getCdExpDt() .ToString()) + "##" ;             
	        tempPrio = tempPrio + encryptDecrypt.stringEncryption((getCommentType() == null) ? "" : getCommentType().Trim()) + "##" ;             
	        tempPrio = tempPrio + encryptDecrypt.stringEncryption((getCreateTs()  == new System.DateTime()  ) ? "" : getCreateTs() .ToString()) + "##" ;             
	        tempPrio = tempPrio + encryptDecrypt.stringEncryption((getCreateUserid() == null) ? "" : getCreateUserid().Trim()) + "##" ;             
	        tempPrio = tempPrio + encryptDecrypt.stringEncryption((getDelAllowed() == null) ? "" : getDelAllowed().Trim()) + "##" ;             
	        tempPrio = tempPrio + encryptDecrypt.stringEncryption((getHistF() == null) ? "" : getHistF().Trim()) + "##" ;             
	        tempPrio = tempPrio + encryptDecrypt.stringEncryption((getLastUpdTs()  == new System.DateTime()  ) ? "" : getLastUpdTs() .ToString()) + "##" ;             
	        tempPrio = tempPrio + encryptDecrypt.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##" ;             
	        tempPrio = tempPrio + encryptDecrypt.stringEncryption((getWorkstationId() == null) ? "" : getWorkstationId().Trim()) + "##" ;   
       } catch(System.Exception e){
            throw e;
        }
        return tempPrio;
   }

    /**
     *Function to fill this CdCommentDto from a string made by getString
     *@param Takes String which have all values of DTO encrypted and separated by ##
     */
    public void setObject(string tempString)
    {
        // Must equal the twelve values getString writes. It is passed to stringDecryption, and the
        // lines below read indexes 0 to 11 of the array that comes back; a shorter array throws
        // IndexOutOfRangeException.
        int NO_OF_VARIABLE = 12;
        // This array is replaced by the one stringDecryption returns, so its size here does not
        // limit the result.
        string[] tempArray = new string[NO_OF_VARIABLE];

        DtoEncryptDecrypt encryptDecrypt = new DtoEncryptDecrypt();
        try {
            int i = 0;
            tempArray = encryptDecrypt.stringDecryption(tempString, NO_OF_VARIABLE);
            
			// Strings are stored exactly as decoded. A field that was null before getString comes
			// back as an empty string, and whitespace removed by Trim is not restored.
			setApplicationType(tempArray[i++]);
			setCdDesc(tempArray[i++]);
			// The i++ in the test has already moved i on, so tempArray[i-1] is the element that
			// was tested. For example, with i at 2, tempArray[2] is compared to "", i becomes 3,
			// and tempArray[2] is parsed. An empty piece gives the default DateTime. Text that
			// Convert.ToDateTime cannot parse throws FormatException, and the fields assigned
			// before it keep their new values.
			setCdEffDt(tempArray[i++] == ""?new System.DateTime():System.Convert.ToDateTime(tempArray[i-1]));
			setCdExpDt(tempArray[i++] == ""?new System.DateTime():System.Convert.ToDateTime(tempArray[i-1]));
			setCommentType(tempArray[i++]);
			setCreateTs(tempArray[i++] == ""?new System.DateTime():System.Convert.ToDateTime(tempArray[i-1]));
			setCreateUserid(tempArray[i++]);
			setDelAllowed(tempArray[i++]);
			setHistF(tempArray[i++]);
			setLastUpdTs(tempArray[i++] == ""?new System.DateTime():System.Convert.ToDateTime(tempArray[i-1]));
			setLastUpdUserid(tempArray[i++]);
			setWorkstationId(tempArray[i++]);
		
        }
        catch (System.Exception e)
        {
            throw e;
        }

    }

}
}
