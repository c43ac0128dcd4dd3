/*
 * Holds one self-registration question row (id, app type, question type, description, SQL text,
 * data type, input count, parameters, status, workstation, support user, office and audit fields)
 * and converts it to and from a single string. getString encrypts sixteen values in a fixed order
 * with DtoEncryptDecrypt and follows each with "##". setObject hands the string to
 * stringDecryption and reads the values back in the same order. Dates are written with the
 * DateTimeToString extension rather than DateTime.ToString, and ints are read with
 * StringUtil.ConvertToInt rather than Convert.ToInt32.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Generate DTOclass for tabel MV_SELF_REG_QUESTION
    /// </summary>
    public class MvSelfRegQuestionDto
    {
        /// <summary>
		/// Default Constructor for MvSelfRegQuestionDto 
		/// </summary>
        public MvSelfRegQuestionDto()
        {
        }
        /// <summary>
		/// Parameterized Constructor for MvSelfRegQuestionDto 
		/// </summary>
		/// <param name="mvSelfRegQuestionDto">an object of MvSelfRegQuestionDto</param>
        public MvSelfRegQuestionDto(MvSelfRegQuestionDto mvSelfRegQuestionDto)
        {
            // Copies all sixteen auto-properties; a null argument throws NullReferenceException.
            this.QuesId = mvSelfRegQuestionDto.QuesId;
            this.AppType = mvSelfRegQuestionDto.AppType;
            this.QuesType = mvSelfRegQuestionDto.QuesType;
            this.QuesDesc = mvSelfRegQuestionDto.QuesDesc;
            this.QuesSql = mvSelfRegQuestionDto.QuesSql;
            this.DataType = mvSelfRegQuestionDto.DataType;
            this.NoOfInput = mvSelfRegQuestionDto.NoOfInput;
            this.Paramiters = mvSelfRegQuestionDto.Paramiters;
            this.QuesStatus = mvSelfRegQuestionDto.QuesStatus;
            this.WorkstationId = mvSelfRegQuestionDto.WorkstationId;
            this.CreateTs = mvSelfRegQuestionDto.CreateTs;
            this.CreateUserid = mvSelfRegQuestionDto.CreateUserid;
            this.LastUpdTs = mvSelfRegQuestionDto.LastUpdTs;
            this.LastUpdUserid = mvSelfRegQuestionDto.LastUpdUserid;
            this.SupportUserid = mvSelfRegQuestionDto.SupportUserid;
            this.Officeid = mvSelfRegQuestionDto.Officeid;
        }

        /// <summary>
        /// These are auto-properties with no checks. Ints default to 0, dates to DateTime.MinValue
        /// and strings to null.
        /// </summary>
        public int QuesId { get; set; }
        public String AppType { get; set; }
        public String QuesType { get; set; }
        public String QuesDesc { get; set; }
        /// <summary>
        /// QuesSql and the other text properties are stored as given, with no validation.
        /// </summary>
        public String QuesSql { get; set; }
        public String DataType { get; set; }
        public int NoOfInput { get; set; }
        public String Paramiters { get; set; }
        public String QuesStatus { get; set; }
        public String WorkstationId { get; set; }
        public System.DateTime CreateTs { get; set; }
        public String CreateUserid { get; set; }
        public System.DateTime LastUpdTs { get; set; }
        public String LastUpdUserid { get; set; }
        public String SupportUserid { get; set; }
        public String Officeid { get; set; }

        /// <summary>
        /// This method return  MvSelfRegQuestionDto an object as a concatenated string of all the properties of this class.
        /// </summary>
        public String getString()
        {
            
            // One encrypted value per property is concatenated, in setObject's read order.
            String sDto = "";
            DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
       	    try 
            {
                // QuesId is written as Convert.ToString output, so 5 becomes "5".
                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.QuesId)) + "##";
                
                sDto = sDto + dtoEncrypt.stringEncryption(this.AppType == null ? "" : this.AppType.Trim()) + "##";
                
                sDto = sDto + dtoEncrypt.stringEncryption(this.QuesType == null ? "" : this.QuesType.Trim()) + "##";
                
                sDto = sDto + dtoEncrypt.stringEncryption(this.QuesDesc == null ? "" : this.QuesDesc.Trim()) + "##";
                
                // QuesSql is trimmed like the other text, so leading and trailing whitespace in
                // the stored SQL text does not survive a round trip.
                sDto = sDto + dtoEncrypt.stringEncryption(this.QuesSql == null ? "" : this.QuesSql.Trim()) + "##";
                
                sDto = sDto + dtoEncrypt.stringEncryption(this.DataType == null ? "" : this.DataType.Trim()) + "##";
                
                // NoOfInput is written the same way as QuesId.
                sDto = sDto + dtoEncrypt.stringEncryption(Convert.ToString(this.NoOfInput)) + "##";
                
                sDto = sDto + dtoEncrypt.stringEncryption(this.Paramiters == null ? "" : this.Paramiters.Trim()) + "##";
                
                sDto = sDto + dtoEncrypt.stringEncryption(this.QuesStatus == null ? "" : this.QuesStatus.Trim()) + "##";
                
                sDto = sDto + dtoEncrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                
                // An unset CreateTs equal to DateTime.MinValue is written as an empty value. Any
                // other date goes through the DateTimeToString extension, and setObject reads that
                // output back with ConvertToDateTime.
                sDto = sDto + dtoEncrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.DateTimeToString()) + "##";
                
                sDto = sDto + dtoEncrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                
                sDto = sDto + dtoEncrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.DateTimeToString()) + "##";
                
                sDto = sDto + dtoEncrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                
                sDto = sDto + dtoEncrypt.stringEncryption(this.SupportUserid == null ? "" : this.SupportUserid.Trim()) + "##";
                
                // Officeid is null-checked and trimmed like the other strings, and the last value
                // also ends with "##".
                sDto = sDto + dtoEncrypt.stringEncryption(this.Officeid == null ? "" : this.Officeid.Trim()) + "##";
                
            }
            catch (Exception e)
            {
                throw e;
            }
            // The result holds sixteen encrypted values, each followed by "##".
            return sDto;
        }
        /// <summary>
        /// This method split  MvSelfRegQuestionDto an object as a concatenated string based on separation character and set the properties of an object of this class.
        /// </summary>
        /// <param name="tempString">parameter of string which contain the property values of an object </param>
        public void setObject(String tempString)
        {
            // NC is given to stringDecryption with the input; the array it returns replaces the
            // one allocated next.
            int NC = 17;
            String[] arr = new String[NC];
	     	DtoEncryptDecrypt dtoEncrypt = new DtoEncryptDecrypt();
            try
            {
                // k takes one slot per property, in getString's order.
                int k = 0;
                arr = dtoEncrypt.stringDecryption(tempString, NC);

                // StringUtil.ConvertToInt parses the int values; what it returns for empty or
                // non-numeric text is decided in StringUtil, not here.
                this.QuesId = Utility.Standard.Util.StringUtil.ConvertToInt(arr[k++]);
                this.AppType = arr[k++];
                this.QuesType = arr[k++];
                this.QuesDesc = arr[k++];
                this.QuesSql = arr[k++];
                this.DataType = arr[k++];
                this.NoOfInput = Utility.Standard.Util.StringUtil.ConvertToInt(arr[k++]);
                this.Paramiters = arr[k++];
                this.QuesStatus = arr[k++];
                this.WorkstationId = arr[k++];

                // CreateTs is parsed from what getString wrote: empty for DateTime.MinValue,
                // otherwise DateTimeToString output.
                this.CreateTs = arr[k++].ConvertToDateTime();

                this.CreateUserid = arr[k++];

                this.LastUpdTs = arr[k++].ConvertToDateTime();

                this.LastUpdUserid = arr[k++];
                this.SupportUserid = arr[k++];
                // Officeid is the sixteenth and final value read.
                this.Officeid = arr[k++];

            }
             catch (Exception e)
            {
                throw e;
            }
        }
    }//end of class
}
