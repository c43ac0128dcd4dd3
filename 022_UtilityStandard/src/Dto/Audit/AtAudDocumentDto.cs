/*
 * Holds one audit document record (audit id, document code, sequence number, status, file name and
 * path, last-update time and user) and converts it to and from a single string. getString passes
 * each field, in a fixed order, through DtoEncryptDecrypt.stringEncryption and appends "##" after
 * each one. setObject gives a string to stringDecryption, asks for eight values, and assigns them
 * back by position in that same order. The two methods must keep their field order and count in
 * step, or values land in the wrong properties.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Audit
{
    public class AtAudDocumentDto
    {
        #region Data Members
        private int audId;
        private string docCd;
        private short docSeqNbr;
        private string docStatInd;
        private string fileName;
        private string filePath;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        #endregion

        #region Constructors 
        public AtAudDocumentDto ()
        {
        }

        /// <summary>
        /// Copies all eight fields from the given instance one by one; a null argument fails with
        /// NullReferenceException on the first property read.
        /// </summary>
        public AtAudDocumentDto (AtAudDocumentDto atAudDocument)
        {            
            this.audId=atAudDocument.AudId;
            this.docCd=atAudDocument.DocCd;
            this.docSeqNbr=atAudDocument.DocSeqNbr;
            this.docStatInd=atAudDocument.DocStatInd;
            this.fileName=atAudDocument.FileName;
            this.filePath=atAudDocument.FilePath;
            this.lastUpdTs=atAudDocument.LastUpdTs;
            this.lastUpdUserid=atAudDocument.LastUpdUserid;
        }
        #endregion

        #region Encapsulation Methods
        
        public int AudId { 
            get { 
			    return audId; 
            } 
            set { 
			    this.audId =  value ; 
            } 
        } 
        public string DocCd { 
            get { 
			    return docCd; 
            } 
            set { 
			    this.docCd =  value ; 
            } 
        } 
        public short DocSeqNbr { 
            get { 
			    return docSeqNbr; 
            } 
            set { 
			    this.docSeqNbr =  value ; 
            } 
        } 
        public string DocStatInd { 
            get { 
			    return docStatInd; 
            } 
            set { 
			    this.docStatInd =  value ; 
            } 
        } 
        public string FileName { 
            get { 
			    return fileName; 
            } 
            set { 
			    this.fileName =  value ; 
            } 
        } 
        public string FilePath { 
            get { 
			    return filePath; 
            } 
            set { 
			    this.filePath =  value ; 
            } 
        } 
        public DateTime LastUpdTs { 
            get { 
			    return lastUpdTs; 
            } 
            set { 
			    this.lastUpdTs =  value ; 
            } 
        } 
        public string LastUpdUserid { 
            get { 
			    return lastUpdUserid; 
            } 
            set { 
			    this.lastUpdUserid =  value ; 
            } 
        } 

		public string getString ()
        {
            // Built by appending one encrypted field plus "##" per step, so the finished string
            // ends with a trailing "##" after the eighth field.
            string tempString="";
            DtoEncryptDecrypt  tempConv=new DtoEncryptDecrypt ();
            try {
                // Numbers are turned into text before encryption; for example, an AudId of 42
                // becomes "42", and its encrypted form is followed by "##".
                tempString=tempString + tempConv.stringEncryption (Convert.ToString (this.AudId))+"##";
                // Null strings are sent as empty and other strings are trimmed, so leading and
                // trailing spaces do not survive a round trip.
                tempString=tempString + tempConv.stringEncryption (this.DocCd == null ? "" : this.DocCd.Trim ())+"##";
                tempString=tempString + tempConv.stringEncryption (Convert.ToString (this.DocSeqNbr))+"##";
                tempString=tempString + tempConv.stringEncryption (this.DocStatInd == null ? "" : this.DocStatInd.Trim ())+"##";
                tempString=tempString + tempConv.stringEncryption (this.FileName == null ? "" : this.FileName.Trim ())+"##";
                tempString=tempString + tempConv.stringEncryption (this.FilePath == null ? "" : this.FilePath.Trim ())+"##";
                // An unset timestamp (DateTime.MinValue) is written as an empty value instead of
                // being formatted.
                tempString=tempString + tempConv.stringEncryption (this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString (this.LastUpdTs))+"##";
                tempString=tempString + tempConv.stringEncryption (this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim ())+"##";
            } catch (Exception ex) {
                throw ex;
            }
            return tempString;
        }

        public void setObject (string tempString)
        {
            // Must equal the eight fields written by getString.
            int noOfValues=8;
            string[] values=new string[noOfValues];
            DtoEncryptDecrypt  tempConv=new DtoEncryptDecrypt ();
            try {
                int i=0;
                // The array returned here replaces the preallocated one and is read strictly by
                // position through i.
                values=tempConv.stringDecryption (tempString, noOfValues);
                // A conversion failure, such as text that is not numeric, leaves the fields
                // assigned before it already changed when the exception leaves the method.
                this.AudId=Convert.ToInt32 (values[i++]);
                this.DocCd=values[i++];
                this.DocSeqNbr=Convert.ToInt16 (values[i++]);
                this.DocStatInd=values[i++];
                this.FileName=values[i++];
                this.FilePath=values[i++];
                // Parsed with StringUtil.ConvertToDateTime, the reading side of the
                // DateTimeToString call in getString.
                this.LastUpdTs=StringUtil.ConvertToDateTime (values[i++]);
                this.LastUpdUserid=values[i++];
            } catch (Exception ex) {
                throw ex;
            }
        }
   #endregion EncapSulation
	}
}
