/*
 * Holds one permit rule parameter row and converts it to and from a "##"-delimited string whose
 * fields are each encrypted on their own by DtoEncryptDecrypt. getString writes all twelve
 * properties in declaration order, with nulls as empty tokens and other text trimmed. setObject
 * decrypts a string of that shape into twelve tokens and assigns them back in the same order. The
 * token order in both methods and noOfFld have to stay in step. The copy constructor copies all
 * twelve fields.
 */
using System;
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
	/// <summary>
	/// Class <c>McsPermitRuleparamDto</c> implements Data Transfer Object for PERMIT RULEPARAM
	/// </summary>	
	public class McsPermitRuleparamDto
	{
		#region Private Instance Variables
		private string  dataType;
		/// <summary>
		/// DateTime.MinValue until set, which getString writes as an empty token.
		/// </summary>
		private DateTime lastUpdTs;
		private string  lastUpdUserid;
		private string  paramCategory;
		private string  paramDesc;
		private int     paramId;
		private string  paramName;
		private string  paramType;
		private string  permitCd;
		private int     permitSeqNbr;
		private string  status;
		private	string	officeId;
		#endregion
		/// <summary>
		/// Constructor.
		/// </summary>
		public McsPermitRuleparamDto() 
		{
		}
		/// <summary>
		/// Copy-Constructor.
		/// </summary>
		/// <param name="mcsPermitRuleparam">an object of class <c>McsPermitRuleparamDto</c></param>
		public McsPermitRuleparamDto(McsPermitRuleparamDto mcsPermitRuleparam) 
		{
			dataType = mcsPermitRuleparam.DataType;
			lastUpdTs = mcsPermitRuleparam.LastUpdTs;
			lastUpdUserid = mcsPermitRuleparam.LastUpdUserid;
			paramCategory = mcsPermitRuleparam.ParamCategory;
			paramDesc = mcsPermitRuleparam.ParamDesc;
			paramId = mcsPermitRuleparam.ParamId;
			paramName = mcsPermitRuleparam.ParamName;
			paramType = mcsPermitRuleparam.ParamType;
			permitCd = mcsPermitRuleparam.PermitCd;
			permitSeqNbr = mcsPermitRuleparam.PermitSeqNbr;
			status = mcsPermitRuleparam.Status;
			// Reads the source's private officeId directly, which gives the same value as its
			// OfficeId property.
			officeId = mcsPermitRuleparam.officeId;
		}
		#region Public Properties
		/// <summary>
		/// pr_ruleparam/data_type.
		/// </summary>
		public string DataType 
		{
			get 
			{ 
				return dataType;
			}
			set 
			{ 
				dataType = value;
			}
		}

		/// <summary>
		/// pr_ruleparam/last_upd_ts.
		/// </summary>
		public DateTime LastUpdTs 
		{
			get 
			{ 
				return lastUpdTs;
			}
			set 
			{ 
				lastUpdTs = value;
			}
		}

		/// <summary>
		/// pr_ruleparam/last_upd_userid.
		/// </summary>
		public string LastUpdUserid 
		{
			get 
			{ 
				return lastUpdUserid;
			}
			set 
			{ 
				lastUpdUserid = value;
			}
		}

		/// <summary>
		/// pr_ruleparam/param_category.
		/// </summary>
		public string ParamCategory 
		{
			get 
			{ 
				return paramCategory;
			}
			set 
			{ 
				paramCategory = value;
			}
		}

		/// <summary>
		/// pr_ruleparam/param_desc.
		/// </summary>
		public string ParamDesc 
		{
			get 
			{ 
				return paramDesc;
			}
			set 
			{ 
				paramDesc = value;
			}
		}

		/// <summary>
		/// pr_ruleparam/param_id.
		/// </summary>
		public int ParamId 
		{
			get 
			{ 
				return paramId;
			}
			set 
			{ 
				paramId = value;
			}
		}

		/// <summary>
		/// pr_ruleparam/param_name.
		/// </summary>
		public string ParamName 
		{
			get 
			{ 
				return paramName;
			}
			set 
			{ 
				paramName = value;
			}
		}

		/// <summary>
		/// pr_ruleparam/param_type.
		/// </summary>
		public string ParamType 
		{
			get 
			{ 
				return paramType;
			}
			set 
			{ 
				paramType = value;
			}
		}

		/// <summary>
		/// pr_ruleparam/permit_cd.
		/// </summary>
		public string PermitCd 
		{
			get 
			{ 
				return permitCd;
			}
			set 
			{ 
				permitCd = value;
			}
		}

		/// <summary>
		/// pr_ruleparam/permit_seq_nbr.
		/// </summary>
		public int PermitSeqNbr 
		{
			get 
			{ 
				return permitSeqNbr;
			}
			set 
			{ 
				permitSeqNbr = value;
			}
		}

		/// <summary>
		/// pr_ruleparam/status.
		/// </summary>
		public string Status 
		{
			get 
			{ 
				return status;
			}
			set 
			{ 
				status = value;
			}
		}

		/// <summary>
		/// authos.office_id.
		/// </summary>
		public string OfficeId 
		{
			get 
			{ 
				return officeId;
			}
			set 
			{ 
				officeId = value;
			}
		}
		#endregion

		/// <summary>Creates a formatted string containing the object's internal variables</summary>
		/// <returns>a <c>string</c> containing the object's properties</returns>
		public string getString()
		{
			string tempDto = "";
			DtoEncryptDecrypt enDc = new DtoEncryptDecrypt();
			{
				try
				{
					// Every token is the encrypted text followed by "##". For example, a DataType
					// of " N " is written as the encryption of "N", and a null DataType as the
					// encryption of an empty string.
					tempDto = tempDto + enDc.stringEncryption(DataType == null ? "" : DataType.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
					tempDto = tempDto + enDc.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(ParamCategory == null ? "" : ParamCategory.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(ParamDesc == null ? "" : ParamDesc.Trim()) + "##";
					// The two integer fields are written as Convert.ToString digits so setObject
					// can parse them back with Convert.ToInt32.
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(ParamId)) + "##";
					tempDto = tempDto + enDc.stringEncryption(ParamName == null ? "" : ParamName.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(ParamType == null ? "" : ParamType.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(PermitCd == null ? "" : PermitCd.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(PermitSeqNbr)) + "##";
					tempDto = tempDto + enDc.stringEncryption(Status == null ? "" : Status.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
				}
				catch(Exception e)
				{
					// Exceptions from encryption or date formatting propagate, and no string is
					// returned.
					throw e;
				}
				return tempDto;
			}
		}			

		/// <summary>Retrieves an object's internal variables from a delimited string</summary>
		/// <param name="tempString">A <c>string</c> containing the object's internal variables</param>
		public void setObject(string tempString) 
		{
			// Matches the twelve tokens getString writes.
			int noOfFld = 12;
			string[] tempStr = new string[noOfFld];
			DtoEncryptDecrypt enDc = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// The decrypted array replaces the one allocated above, and i advances one token
				// per property in getString's order.
				tempStr = enDc.stringDecryption(tempString, noOfFld);
				DataType = tempStr[i++];
				// An unset timestamp comes back here as the empty token that getString wrote for
				// DateTime.MinValue.
				LastUpdTs = StringUtil.ConvertToDateTime(tempStr[i++]);
				LastUpdUserid = tempStr[i++];
				ParamCategory = tempStr[i++];
				ParamDesc = tempStr[i++];
				// Convert.ToInt32 maps a null token to 0 and throws FormatException for an empty
				// or non-numeric one.
				ParamId = Convert.ToInt32(tempStr[i++]);
				ParamName = tempStr[i++];
				ParamType = tempStr[i++];
				PermitCd = tempStr[i++];
				PermitSeqNbr = Convert.ToInt32(tempStr[i++]);
				Status = tempStr[i++];
				// Text tokens are assigned as decrypted, with no trim or null check. If a
				// conversion above threw, the earlier properties already hold their new values.
				OfficeId = tempStr[i++];
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
