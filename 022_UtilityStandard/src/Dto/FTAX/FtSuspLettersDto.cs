/*
 * Carries one letter record (address and application indicators, account and location numbers,
 * fuel type, letter type and date, five letter variables, return year and quarter, Tpid and audit
 * fields), copies it, and converts it to a delimited string and back. getString encrypts each of
 * its 23 values separately through DtoEncryptDecrypt, in alphabetical property order, each
 * followed by "##". setObject decrypts the string and walks the pieces with a running index in the
 * same order. Because reading is by position, reordering, inserting or removing one line in either
 * method shifts every value after it.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    public class FtSuspLettersDto
    {
        /// <summary>
        /// Leaves dates at DateTime.MinValue, which getString writes as empty fields, and numbers
        /// at 0, which it writes as "0".
        /// </summary>
        public FtSuspLettersDto()
		{
		}
		/// <summary>
		/// Copies all 23 values through the source's getters into the backing fields. A null
		/// argument throws NullReferenceException on the first read.
		/// </summary>
		public FtSuspLettersDto(FtSuspLettersDto mcsFtSuspLetters)
		{
    				this.addrSrvcTs = mcsFtSuspLetters.AddrSrvcTs ;
				this.addrTypeInd  = mcsFtSuspLetters.AddrTypeInd ;
				this.amendmentNbr = mcsFtSuspLetters.AmendmentNbr ;
				this.appTypeInd  = mcsFtSuspLetters.AppTypeInd ;
				this.can= mcsFtSuspLetters. Can ;
				this.createTs= mcsFtSuspLetters.CreateTs ;
				this.createUserid = mcsFtSuspLetters.CreateUserid ;
				this.fuelType  = mcsFtSuspLetters.FuelType ;
				this.lastUpdTs=  mcsFtSuspLetters.LastUpdTs;
				this.lastUpdUserid = mcsFtSuspLetters.LastUpdUserid ;
				this.letterDt=  mcsFtSuspLetters.LetterDt;
				this.letterType  = mcsFtSuspLetters.LetterType ;
				this.letterVariable1  = mcsFtSuspLetters.LetterVariable1 ;
				this.letterVariable2  = mcsFtSuspLetters.LetterVariable2 ;
				this.letterVariable3  = mcsFtSuspLetters.LetterVariable3 ;
				this.letterVariable4  = mcsFtSuspLetters.LetterVariable4 ;
				this.letterVariable5  = mcsFtSuspLetters.LetterVariable5 ;
				this.locNbr = mcsFtSuspLetters.LocNbr ;
				this.officeId  = mcsFtSuspLetters.OfficeId ;
				this.returnQtr = mcsFtSuspLetters.ReturnQtr ;
				this.returnYear = mcsFtSuspLetters.ReturnYear ;
				this.tpid  = mcsFtSuspLetters.Tpid ;
				this.workstationId  = mcsFtSuspLetters.WorkstationId ;
		}
		/// <summary>
		/// MinValue means "not set"; getString writes it as an empty field.
		/// </summary>
		private DateTime addrSrvcTs;
 
    public DateTime AddrSrvcTs {
        get { return addrSrvcTs;}
        set { addrSrvcTs = value;}
    }
 
		private string addrTypeInd;
 
    public string AddrTypeInd {
        get { return addrTypeInd;}
        set { addrTypeInd = value;}
    }
 
		private int amendmentNbr;
 
    public int AmendmentNbr {
        get { return amendmentNbr;}
        set { amendmentNbr = value;}
    }
 
		private string appTypeInd;
 
    public string AppTypeInd {
        get { return appTypeInd;}
        set { appTypeInd = value;}
    }
 
		private int can;
 
    public int Can {
        get { return can;}
        set { can = value;}
    }
 
		private DateTime createTs;
 
    public DateTime CreateTs {
        get { return createTs;}
        set { createTs = value;}
    }
 
		private string createUserid;
 
    public string CreateUserid {
        get { return createUserid;}
        set { createUserid = value;}
    }
 
		private string fuelType;
 
    public string FuelType {
        get { return fuelType;}
        set { fuelType = value;}
    }
 
		private DateTime lastUpdTs;
 
    public DateTime LastUpdTs {
        get { return lastUpdTs;}
        set { lastUpdTs = value;}
    }
 
		private string lastUpdUserid;
 
    public string LastUpdUserid {
        get { return lastUpdUserid;}
        set { lastUpdUserid = value;}
    }
 
		private DateTime letterDt;
 
    public DateTime LetterDt {
        get { return letterDt;}
        set { letterDt = value;}
    }
 
		private string letterType;
 
    public string LetterType {
        get { return letterType;}
        set { letterType = value;}
    }
 
		private string letterVariable1;
 
    public string LetterVariable1 {
        get { return letterVariable1;}
        set { letterVariable1 = value;}
    }
 
		private string letterVariable2;
 
    public string LetterVariable2 {
        get { return letterVariable2;}
        set { letterVariable2 = value;}
    }
 
		private string letterVariable3;
 
    public string LetterVariable3 {
        get { return letterVariable3;}
        set { letterVariable3 = value;}
    }
 
		private string letterVariable4;
 
    public string LetterVariable4 {
        get { return letterVariable4;}
        set { letterVariable4 = value;}
    }
 
		private string letterVariable5;
 
    public string LetterVariable5 {
        get { return letterVariable5;}
        set { letterVariable5 = value;}
    }
 
		private int locNbr;
 
    public int LocNbr {
        get { return locNbr;}
        set { locNbr = value;}
    }
 
		private string officeId;
 
    public string OfficeId {
        get { return officeId;}
        set { officeId = value;}
    }
 
		private int returnQtr;
 
    public int ReturnQtr {
        get { return returnQtr;}
        set { returnQtr = value;}
    }
 
		private int returnYear;
 
    public int ReturnYear {
        get { return returnYear;}
        set { returnYear = value;}
    }
 
		private string tpid;
 
    public string Tpid {
        get { return tpid;}
        set { tpid = value;}
    }
 
		private string workstationId;
 
    public string WorkstationId {
        get { return workstationId;}
        set { workstationId = value;}
    }
     
        
          

		/// <summary>
		/// Retrives the Object values in form of String
		/// </summary>
		/// <returns> returns the String containing all the Values present in Object of type FtSuspLettersDto</returns>
		public String getString(){
			String tempString="";
			// A fresh DtoEncryptDecrypt is created on each call.
			DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
			try{

				// Dates use the current culture's default date-and-time text, and MinValue becomes
				// an empty field.
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.AddrSrvcTs == DateTime.MinValue ? "" : this.AddrSrvcTs.ToString())+"##";
				// Strings are trimmed and null becomes empty text. setObject does not restore
				// null.
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.AddrTypeInd == null ? "":this.AddrTypeInd.Trim())+"##";
				// Ints always produce digits, for example "0", so the Convert.ToInt16 and ToInt32
				// calls in setObject can read them back.
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.AmendmentNbr))+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.AppTypeInd == null ? "":this.AppTypeInd.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Can))+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "":this.CreateUserid.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.FuelType == null ? "":this.FuelType.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.ToString())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "":this.LastUpdUserid.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.LetterDt == DateTime.MinValue ? "" : this.LetterDt.ToString())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.LetterType == null ? "":this.LetterType.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.LetterVariable1 == null ? "":this.LetterVariable1.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.LetterVariable2 == null ? "":this.LetterVariable2.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.LetterVariable3 == null ? "":this.LetterVariable3.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.LetterVariable4 == null ? "":this.LetterVariable4.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.LetterVariable5 == null ? "":this.LetterVariable5.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.LocNbr))+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.OfficeId == null ? "":this.OfficeId.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.ReturnQtr))+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.ReturnYear))+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.Tpid == null ? "":this.Tpid.Trim())+"##";
				tempString=tempString+dtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "":this.WorkstationId.Trim())+"##";
			}
			catch (Exception exp)
			{
				throw exp;
			}
			// The result ends with "##" because every field, the last included, is followed by the
			// delimiter.
			return tempString;
		}


		/// <summary>
		/// Set the Object values with the Values present in String
		/// </summary>
		/// <param name="tempString">tempString containing all the Object related Values</param>
        public void setObject(String tempString)
        {
            int noofFields = 24;
            String[] strArr = new String[noofFields];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // currIndex starts at 0 and moves one step per property, reaching index 22 for
                // WorkstationId in the same order getString writes.
                int currIndex = 0;
                strArr = dtoEncryptDecrypt.stringDecryption(tempString, noofFields);
                // Unlike the numeric reads, no empty check is made here. A date written as an
                // empty field goes straight to StringUtil.ConvertToDateTime, and the property gets
                // whatever that helper returns for empty text.
                AddrSrvcTs = StringUtil.ConvertToDateTime(strArr[currIndex++]);
                // String pieces are assigned as decoded, so a value that was null on the writing
                // side arrives as decoded text.
                AddrTypeInd = strArr[currIndex++];
                // Convert.ToInt16 limits AmendmentNbr to -32768 through 32767 on the way in. A
                // stored 40000 throws OverflowException even though the property is an int.
                AmendmentNbr = Convert.ToInt16(strArr[currIndex++]);
                AppTypeInd = strArr[currIndex++];
                Can = Convert.ToInt32(strArr[currIndex++]);
                CreateTs = StringUtil.ConvertToDateTime(strArr[currIndex++]);
                CreateUserid = strArr[currIndex++];
                FuelType = strArr[currIndex++];
                LastUpdTs = StringUtil.ConvertToDateTime(strArr[currIndex++]);
                LastUpdUserid = strArr[currIndex++];
                LetterDt = StringUtil.ConvertToDateTime(strArr[currIndex++]);
                LetterType = strArr[currIndex++];
                LetterVariable1 = strArr[currIndex++];
                LetterVariable2 = strArr[currIndex++];
                LetterVariable3 = strArr[currIndex++];
                LetterVariable4 = strArr[currIndex++];
                LetterVariable5 = strArr[currIndex++];
                // ReturnQtr and ReturnYear are also read as Int16, so a year such as 2024
                // fits; LocNbr is read as Int32.
                LocNbr = Convert.ToInt32(strArr[currIndex++]);
                OfficeId = strArr[currIndex++];
                ReturnQtr = Convert.ToInt16(strArr[currIndex++]);
                ReturnYear = Convert.ToInt16(strArr[currIndex++]);
                Tpid = strArr[currIndex++];
                WorkstationId = strArr[currIndex++];
            }
            catch (Exception exp)
            {
                // Passes the exception on unchanged. Properties read before the failure keep their
                // new values.
                throw exp;
            }
        }



    }
}
