/*
 * Holds one permit ruleset row and converts it to and from a string of seven separately encrypted
 * fields, each followed by "##". getString and setObject handle the same seven properties in the
 * same order, and noOfFld must equal that count. The copy constructor copies the same fields.
 */
using System;
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
	/// <summary>
	/// Class <c>McsPermitRulesetDto</c> implements Data Transfer Object for PERMIT RULESET
	/// </summary>	
	public class McsPermitRulesetDto
	{
		#region Private Instance Variables
		/// <summary>
		/// Left at DateTime.MinValue until set, and getString writes that as an empty token.
		/// </summary>
		private DateTime lastUpdTs;
		private string  lastUpdUserid;
		private string  rulesetDesc;
		private int     rulesetId;
		private int     rulesetVersion;
		private string  status;
		private string officeId;
		#endregion
		/// <summary>
		/// Constructor.
		/// </summary>
		public McsPermitRulesetDto() 
		{
		}
		/// <summary>
		/// Copy-Constructor.
		/// </summary>
		/// <param name="mcsPermitRuleset">an object of class <c>McsPermitRulesetDto</c></param>
		public McsPermitRulesetDto(McsPermitRulesetDto mcsPermitRuleset) 
		{
			lastUpdTs = mcsPermitRuleset.LastUpdTs;
			lastUpdUserid = mcsPermitRuleset.LastUpdUserid;
			rulesetDesc = mcsPermitRuleset.RulesetDesc;
			rulesetId = mcsPermitRuleset.RulesetId;
			rulesetVersion = mcsPermitRuleset.RulesetVersion;
			status = mcsPermitRuleset.Status;
			officeId = mcsPermitRuleset.officeId;
		}
		#region Public Properties
		/// <summary>
		/// pr_ruleset/last_upd_ts.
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
		/// pr_ruleset/last_upd_userid.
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
		/// pr_ruleset/ruleset_desc.
		/// </summary>
		public string RulesetDesc 
		{
			get 
			{ 
				return rulesetDesc;
			}
			set 
			{ 
				rulesetDesc = value;
			}
		}

		/// <summary>
		/// pr_ruleset/ruleset_id.
		/// </summary>
		public int RulesetId 
		{
			get 
			{ 
				return rulesetId;
			}
			set 
			{ 
				rulesetId = value;
			}
		}

		/// <summary>
		/// pr_ruleset/ruleset_version.
		/// </summary>
		public int RulesetVersion 
		{
			get 
			{ 
				return rulesetVersion;
			}
			set 
			{ 
				rulesetVersion = value;
			}
		}

		/// <summary>
		/// pr_ruleset/status.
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
			{
				DtoEncryptDecrypt enDc = new DtoEncryptDecrypt();
				try
				{
					// Each line appends one encrypted token and "##". Nulls become empty tokens
					// and other text is trimmed, so the timestamp, four strings and two integers
					// round-trip as a date or empty token, trimmed strings and digits.
					tempDto = tempDto + enDc.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
					tempDto = tempDto + enDc.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(RulesetDesc == null ? "" : RulesetDesc.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(RulesetId)) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(RulesetVersion)) + "##";
					tempDto = tempDto + enDc.stringEncryption(Status == null ? "" : Status.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
				}
				catch(Exception e)
				{
					// Exceptions from encryption or formatting propagate, and no partial string is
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
			// Seven, the number of tokens getString writes.
			int noOfFld = 7;
			string[] tempStr = new string[noOfFld];
			DtoEncryptDecrypt enDc = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// The decrypted array replaces the one allocated above and is read in getString's
				// order.
				tempStr = enDc.stringDecryption(tempString, noOfFld);
				LastUpdTs = StringUtil.ConvertToDateTime(tempStr[i++]);
				LastUpdUserid = tempStr[i++];
				RulesetDesc = tempStr[i++];
				// Convert.ToInt32 maps a null token to 0 but throws FormatException on an empty or
				// non-numeric one.
				RulesetId = Convert.ToInt32(tempStr[i++]);
				RulesetVersion = Convert.ToInt32(tempStr[i++]);
				Status = tempStr[i++];
				// If any conversion above throws, the properties already assigned keep their new
				// values.
				OfficeId = tempStr[i++];
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
