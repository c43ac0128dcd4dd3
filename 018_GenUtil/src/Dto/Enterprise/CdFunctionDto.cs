/*
 * Holds one function-code record and turns it into, and back out of, a single delimited text form.
 * getString passes each of the eleven fields, in a fixed order, through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each one. setObject hands such a
 * string to stringDecryption with a field count of 11 and assigns the pieces back by position.
 * Adding, removing or reordering a field means changing getString, setObject, noOfField and the
 * copy constructor together.
 */
using System;
using GenUtil.Util;
namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// Marks the type for runtime serialization; getString and setObject are a separate,
    /// hand-written text format.
    /// </summary>
    [Serializable]
	public class CdFunctionDto
	{
		private System.DateTime createTs;

		private string createUserid;

		private string feeRelatedInd;

		private string functionDisabledF;

		private int functionId;

		private string functionTxt;

		private string functionUrl;

		private System.DateTime lastUpdTs;

		private string lastUpdUserid;

		private string target;

		private string workstationId;

        /// <summary>
        /// Constructor for CdFunctionDto
        /// </summary>
		public CdFunctionDto()
		{
		}

        /// <summary>
        /// Constructor for CdFunctionDto
        /// </summary>
        /// <param name="cdFunction"></param>
		public CdFunctionDto(CdFunctionDto cdFunction)
		{
			// Copies every field from the source through its properties; a null argument throws
			// NullReferenceException here.
			createTs = cdFunction.CreateTs;
			createUserid = cdFunction.CreateUserid;
			feeRelatedInd = cdFunction.FeeRelatedInd;
			functionDisabledF = cdFunction.FunctionDisabledF;
			functionId = cdFunction.FunctionId;
			functionTxt = cdFunction.FunctionTxt;
			functionUrl = cdFunction.FunctionUrl;
			lastUpdTs = cdFunction.LastUpdTs;
			lastUpdUserid = cdFunction.LastUpdUserid;
			target = cdFunction.Target;
			workstationId = cdFunction.WorkstationId;
		}

		public System.DateTime CreateTs
		{
			get
			{
				return createTs;
			}
			set
			{
				this.createTs = value;
			}
		}

		public string CreateUserid
		{
			get
			{
				return createUserid;
			}
			set
			{
				this.createUserid = value;
			}
		}

		public string FeeRelatedInd
		{
			get
			{
				return feeRelatedInd;
			}
			set
			{
				this.feeRelatedInd = value;
			}
		}

		public string FunctionDisabledF
		{
			get
			{
				return functionDisabledF;
			}
			set
			{
				this.functionDisabledF = value;
			}
		}

		public int FunctionId
		{
			get
			{
				return functionId;
			}
			set
			{
				this.functionId = value;
			}
		}

		public string FunctionTxt
		{
			get
			{
				return functionTxt;
			}
			set
			{
				this.functionTxt = value;
			}
		}

		public string FunctionUrl
		{
			get
			{
				return functionUrl;
			}
			set
			{
				this.functionUrl = value;
			}
		}

		public System.DateTime LastUpdTs
		{
			get
			{
				return lastUpdTs;
			}
			set
			{
				this.lastUpdTs = value;
			}
		}

		public string LastUpdUserid
		{
			get
			{
				return lastUpdUserid;
			}
			set
			{
				this.lastUpdUserid = value;
			}
		}

		public string Target
		{
			get
			{
				return target;
			}
			set
			{
				this.target = value;
			}
		}

		public string WorkstationId
		{
			get
			{
				return workstationId;
			}
			set
			{
				this.workstationId = value;
			}
		}

		/// <summary>
		/// Each field is encrypted on its own before its delimiter is added, so "##" sits between
		/// encrypted pieces and also ends the result, since it follows the last field too.
		/// </summary>
		public string getString()
		{
			string tempString = "";
			GenUtil.Util.DtoEncryptDecrypt EncryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				// An unset date (DateTime.MinValue) is written as an empty string; a set date uses
				// the current culture's ToString format, so the reader must parse it in a
				// compatible culture.
				tempString += EncryptDecrypt.stringEncryption(CreateTs == System.DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
				// Null strings become empty and others are trimmed, so " ab " is stored as "ab"
				// and a round trip need not give back null or the original padding.
				tempString += EncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				tempString += EncryptDecrypt.stringEncryption(FeeRelatedInd == null ? "" : FeeRelatedInd.Trim()) + "##";
				tempString += EncryptDecrypt.stringEncryption(FunctionDisabledF == null ? "" : FunctionDisabledF.Trim()) + "##";
				tempString += EncryptDecrypt.stringEncryption(System.Convert.ToString(FunctionId)) + "##";
				tempString += EncryptDecrypt.stringEncryption(FunctionTxt == null ? "" : FunctionTxt.Trim()) + "##";
				tempString += EncryptDecrypt.stringEncryption(FunctionUrl == null ? "" : FunctionUrl.Trim()) + "##";
				tempString += EncryptDecrypt.stringEncryption(LastUpdTs == System.DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				tempString += EncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				tempString += EncryptDecrypt.stringEncryption(Target == null ? "" : Target.Trim()) + "##";
				tempString += EncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
			}
			catch (System.Exception e)
			{
				throw e;
			}
			return tempString;
		}

        /// <param name="tempString"></param>
		public void setObject(System.String tempString)
		{
			int noOfField = 11;
			System.String[] cdFunction = new System.String[noOfField];
			GenUtil.Util.DtoEncryptDecrypt EncryptDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
			try
			{
				int count = 0;
				// The decrypted slots must come back in the order getString wrote them; count
				// advances one slot per field, so these assignments must keep that order.
				cdFunction = EncryptDecrypt.stringDecryption(tempString, noOfField);
				CreateTs = StringUtil.ConvertToDateTime(cdFunction[count++]);
				CreateUserid = cdFunction[count++];
				FeeRelatedInd = cdFunction[count++];
				FunctionDisabledF = cdFunction[count++];
				// Convert.ToInt32 throws FormatException for text that is not an integer; the
				// exception propagates and the fields already assigned above keep their new
				// values.
				FunctionId = System.Convert.ToInt32(cdFunction[count++]);
				FunctionTxt = cdFunction[count++];
				FunctionUrl = cdFunction[count++];
				LastUpdTs = StringUtil.ConvertToDateTime(cdFunction[count++]);
				LastUpdUserid = cdFunction[count++];
				Target = cdFunction[count++];
				WorkstationId = cdFunction[count++];
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
	}
}
