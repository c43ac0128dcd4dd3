/*
 * Holds one permit rule row and turns it into, and back from, a "##"-delimited string of
 * separately encrypted fields. getString writes all twelve properties in the order of the field
 * list. setObject decrypts a string of that shape into twelve tokens and assigns them in the same
 * order, so the two methods and noOfFld must change together. The copy constructor copies the same
 * twelve fields one to one.
 */
using System;
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
	/// <summary>
	/// Class <c>McsPermitRuleDto</c> implements Data Transfer Object for PERMIT RULE.
	/// </summary>	
	[Serializable]
	public class McsPermitRuleDto
	{
		#region Private Instance Variables
		private int     groupId;
		/// <summary>
		/// Stays DateTime.MinValue until set, and getString writes that value as an empty token.
		/// </summary>
		private DateTime lastUpdTs;
		private string  lastUpdUserid;
		private int     paramId;
		private string  paramJoin;
		private int     paramOper;
		private string  paramValue;
		private int     ruleId;
		private int     ruleSeq;
		private int     rulesetId;
		private int     rulesetVersion;
		private string officeId;
		#endregion
		/// <summary>
		/// Constructor.
		/// </summary>
		public McsPermitRuleDto() 
		{
		}
		/// <summary>
		/// Copy-Constructor.
		/// </summary>
		/// <param name="mcsPermitRule">an object of class <c>McsPermitRuleDto</c></param>
		public McsPermitRuleDto(McsPermitRuleDto mcsPermitRule) 
		{
			groupId = mcsPermitRule.GroupId;
			lastUpdTs = mcsPermitRule.LastUpdTs;
			lastUpdUserid = mcsPermitRule.LastUpdUserid;
			paramId = mcsPermitRule.ParamId;
			paramJoin = mcsPermitRule.ParamJoin;
			paramOper = mcsPermitRule.ParamOper;
			paramValue = mcsPermitRule.ParamValue;
			ruleId = mcsPermitRule.RuleId;
			ruleSeq = mcsPermitRule.RuleSeq;
			rulesetId = mcsPermitRule.RulesetId;
			rulesetVersion = mcsPermitRule.RulesetVersion;
			officeId = mcsPermitRule.OfficeId;
		}
		#region Public Properties
		/// <summary>
		/// pr_rule/group_id.
		/// </summary>
		public int GroupId 
		{
			get 
			{ 
				return groupId;
			}
			set 
			{ 
				groupId = value;
			}
		}

		/// <summary>
		/// pr_rule/last_upd_ts.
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
		/// pr_rule/last_upd_userid.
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
		/// pr_rule/param_id.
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
		/// pr_rule/param_join.
		/// </summary>
		public string ParamJoin 
		{
			get 
			{ 
				return paramJoin;
			}
			set 
			{ 
				paramJoin = value;
			}
		}

		/// <summary>
		/// pr_rule/param_oper.
		/// </summary>
		public int ParamOper 
		{
			get 
			{ 
				return paramOper;
			}
			set 
			{ 
				paramOper = value;
			}
		}

		/// <summary>
		/// pr_rule/param_value.
		/// </summary>
		public string ParamValue 
		{
			get 
			{ 
				return paramValue;
			}
			set 
			{ 
				paramValue = value;
			}
		}

		/// <summary>
		/// pr_rule/rule_id.
		/// </summary>
		public int RuleId 
		{
			get 
			{ 
				return ruleId;
			}
			set 
			{ 
				ruleId = value;
			}
		}

		/// <summary>
		/// pr_rule/rule_seq.
		/// </summary>
		public int RuleSeq 
		{
			get 
			{ 
				return ruleSeq;
			}
			set 
			{ 
				ruleSeq = value;
			}
		}

		/// <summary>
		/// pr_rule/ruleset_id.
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
		/// pr_rule/ruleset_version.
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
					// Each token is the encrypted text of one property followed by "##". Integers
					// are written as Convert.ToString digits so setObject can parse them with
					// Convert.ToInt32.
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(GroupId)) + "##";
					tempDto = tempDto + enDc.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
					// Null strings become empty tokens and others are trimmed, so after a round
					// trip these properties hold trimmed, non-null text.
					tempDto = tempDto + enDc.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(ParamId)) + "##";
					tempDto = tempDto + enDc.stringEncryption(ParamJoin == null ? "" : ParamJoin.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(ParamOper)) + "##";
					tempDto = tempDto + enDc.stringEncryption(ParamValue == null ? "" : ParamValue.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(RuleId)) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(RuleSeq)) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(RulesetId)) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(RulesetVersion)) + "##";
					// OfficeId goes through Convert.ToString rather than the null check and Trim
					// used for the other strings, so its surrounding spaces are kept.
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(OfficeId)) + "##";
				}
				catch(Exception e)
				{
					// Exceptions from encryption or formatting reach the caller, and no string is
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
			// Must match the twelve tokens getString writes.
			int noOfFld = 12;
			string[] tempStr = new string[noOfFld];
			DtoEncryptDecrypt enDc = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// The array from stringDecryption replaces the one allocated above, and i then
				// reads it in getString's order.
				tempStr = enDc.stringDecryption(tempString, noOfFld);
				// Convert.ToInt32 turns a null token into 0 but throws FormatException on an empty
				// or non-numeric one.
				GroupId = Convert.ToInt32(tempStr[i++]);
				// An unset LastUpdTs arrives as the empty token that getString wrote for
				// DateTime.MinValue.
				LastUpdTs = StringUtil.ConvertToDateTime(tempStr[i++]);
				LastUpdUserid = tempStr[i++];
				ParamId = Convert.ToInt32(tempStr[i++]);
				ParamJoin = tempStr[i++];
				ParamOper = Convert.ToInt32(tempStr[i++]);
				ParamValue = tempStr[i++];
				RuleId = Convert.ToInt32(tempStr[i++]);
				RuleSeq = Convert.ToInt32(tempStr[i++]);
				RulesetId = Convert.ToInt32(tempStr[i++]);
				RulesetVersion = Convert.ToInt32(tempStr[i++]);
				// Assignments happen in order, so if a conversion above throws, the earlier
				// properties already hold new values and the later ones keep old values.
				OfficeId = tempStr[i++];
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
