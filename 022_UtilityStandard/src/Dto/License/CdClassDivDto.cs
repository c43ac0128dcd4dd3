/*
 * Holds three dates and four strings, and turns them into one encrypted string and back. getString
 * encrypts each value in turn and appends "##" after each one. setObject asks
 * DtoEncryptDecrypt.stringDecryption for seven values and assigns them by position, so both
 * methods must list the fields in the same order. The copy constructor makes an independent
 * snapshot of another instance.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
    public class CdClassDivDto
    {
        private System.DateTime cdEffDt;
        private System.DateTime cdExpDt;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;

        private string tableCd;
        private string tableE;
        private string tableF;
        /// <summary>
        ///empty constructor
        /// </summary>
        public CdClassDivDto()
	    {
	    }
        /// <summary>
        /// For Clone purpose
        /// </summary>
        /// <param name = "cdClassDiv"></param>
		public CdClassDivDto(CdClassDivDto cdClassDiv)
		{
            // Copies all seven fields. DateTime is a value type and strings are immutable, so
            // later changes to the source leave the copy unchanged. A null argument throws
            // NullReferenceException here.
            cdEffDt = cdClassDiv.CdEffDt;
			cdExpDt = cdClassDiv.CdExpDt;
			lastUpdTs = cdClassDiv.LastUpdTs;
			lastUpdUserid = cdClassDiv.LastUpdUserid;
			tableCd = cdClassDiv.TableCd;
			tableE = cdClassDiv.TableE;
			tableF = cdClassDiv.TableF;
		}
		public DateTime CdEffDt
		{
		    get { return cdEffDt; }
		    set { cdEffDt = value; }
		} 

		public DateTime CdExpDt
		{
		    get { return cdExpDt; }
		    set { cdExpDt = value; }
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

		public string TableCd
		{
		    get { return tableCd; }
		    set { tableCd = value; }
		} 

		public string TableE
		{
		    get { return tableE; }
		    set { tableE = value; }
		} 

		public string TableF
		{
		    get { return tableF; }
		    set { tableF = value; }
		} 
        //To encrypt the string format of the object
        public string getString()
        {
            string str = "";
            DtoEncryptDecrypt httEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // A date equal to DateTime.MinValue, the default for an unset field, is encoded as
                // an empty string instead of being formatted.
                str = str + httEncryptDecrypt.stringEncryption(this.CdEffDt == DateTime.MinValue ? "" : CdEffDt.DateTimeToString()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.CdExpDt == DateTime.MinValue ? "" : CdExpDt.DateTimeToString()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.DateTimeToString()) + "##";
                // Strings are trimmed before encryption, so "  AB " is stored as "AB", and a null
                // is stored as an empty string. After a round trip through setObject the property
                // holds "" rather than null.
                str = str + httEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.TableCd == null ? "" : this.TableCd.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.TableE == null ? "" : this.TableE.Trim()) + "##";
                // Every field, the last one included, is followed by "##", so seven fields produce
                // seven separators.
                str = str + httEncryptDecrypt.stringEncryption(this.TableF == null ? "" : this.TableF.Trim()) + "##";
            }
            catch (Exception th)
            {
                throw th;
            }
            return str;
        }
        //To decrypt the string format of the object
        public void setObject(string tempString)
        {
            int noOfFields = 7;
            string[] tempArray = new string[noOfFields];
            DtoEncryptDecrypt httEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                // The result is read strictly by position: index 0 is CdEffDt, 1 is CdExpDt, and
                // so on, matching the write order in getString. A new field must go in the same
                // place in both methods, and noOfFields must be raised to match.
                tempArray = httEncryptDecrypt.stringDecryption(tempString, noOfFields);
                CdEffDt = tempArray[index++].ConvertToDateTime();
                CdExpDt = tempArray[index++].ConvertToDateTime();
                LastUpdTs = tempArray[index++].ConvertToDateTime();
                LastUpdUserid = tempArray[index++];
                TableCd = tempArray[index++];
                TableE = tempArray[index++];
                TableF = tempArray[index++];
            }
            catch (Exception th)
            {
                throw th;
            }
        }
    }
}
