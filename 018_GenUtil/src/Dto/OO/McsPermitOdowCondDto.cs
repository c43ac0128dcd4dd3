/*
 * Holds one over-dimensional overweight condition row and converts it to and from a flat text
 * form. getString encrypts twenty of the properties one at a time through DtoEncryptDecrypt and
 * appends "##" after each token. setObject asks DtoEncryptDecrypt to decrypt a string of that form
 * into twenty tokens and assigns them back in the same order. The two methods share nothing but
 * that field order, so a property added, removed or moved in one must be changed the same way in
 * the other and in noOfFld. The copy constructor copies all twenty-three fields, including EnText,
 * FrText and IsEnabled, which the text form does not carry.
 */
using System;
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
	/// <summary>
	/// Class <c>McsPermitOdowCondDto</c> implements Data Transfer Object for Over Dimensional Overweight
	/// Autho Condition.
	/// </summary>	
	[Serializable] 
	public class McsPermitOdowCondDto
	{
		#region Private Instance Variables
		private int     accountNbr;
		private string  category;
		private int     condId;
		private int     condVersion;
		private string  enText;
		private string  escortType;
		private string  frText;
		/// <summary>
		/// Left at DateTime.MinValue until set, and getString writes that value as an empty token
		/// instead of a formatted date.
		/// </summary>
		private DateTime lastUpdTs;
		private string  lastUpdUserid;
		private string  officeId;
		private short   permitCcyy;
		private string  permitCd;
		private int     seqNbr;
		private short   supNbr;
		private string  condApplyF;
		private int     condUid;
		/// <summary>
		/// May stay null here, but the WeightType getter never returns null; it reports "N"
		/// instead.
		/// </summary>
		private string  weightType;
		private string  isEnabled;
		private short   permitMm;
		private string  notes;
		private string  prismCondId;
		private string  condcategory;
		/// <summary>
		/// Last token both written by getString and read by setObject.
		/// </summary>
		private int     rowSeqNbr;
		#endregion
		/// <summary>
		/// Constructor.
		/// </summary>
		public McsPermitOdowCondDto() 
		{
		}
		/// <summary>
		/// Copy-Constructor.
		/// </summary>
		/// <param name="mcsPermitOdowCond">an object of class <c>McsPermitOdowCondDto</c></param>
		public McsPermitOdowCondDto(McsPermitOdowCondDto mcsPermitOdowCond) 
		{
			accountNbr = mcsPermitOdowCond.AccountNbr;
			category = mcsPermitOdowCond.Category;
			condId = mcsPermitOdowCond.CondId;
			condVersion = mcsPermitOdowCond.CondVersion;
			enText = mcsPermitOdowCond.EnText;
			escortType = mcsPermitOdowCond.EscortType;
			frText = mcsPermitOdowCond.FrText;
			lastUpdTs = mcsPermitOdowCond.LastUpdTs;
			lastUpdUserid = mcsPermitOdowCond.LastUpdUserid;
			officeId = mcsPermitOdowCond.OfficeId;
			permitCcyy = mcsPermitOdowCond.PermitCcyy;
			permitCd = mcsPermitOdowCond.PermitCd;
			seqNbr = mcsPermitOdowCond.SeqNbr;
			supNbr = mcsPermitOdowCond.SupNbr;
			CondApplyF = mcsPermitOdowCond.CondApplyF;
			condUid = mcsPermitOdowCond.CondUid;
			// Copies through the getter, so a source whose weightType is null gives the copy the
			// string "N", not null.
			weightType = mcsPermitOdowCond.WeightType;
			isEnabled = mcsPermitOdowCond.IsEnabled;
			PermitMm = mcsPermitOdowCond.PermitMm;
			Notes = mcsPermitOdowCond.Notes;
			prismCondId = mcsPermitOdowCond.prismCondId;
			condcategory = mcsPermitOdowCond.CondCategory;
			rowSeqNbr = mcsPermitOdowCond.RowSeqNbr;
		}
		#region Public Properties

		/// <summary>
		/// authos/ad_account_nbr.
		/// </summary>
		public int AccountNbr 
		{
			get 
			{ 
				return accountNbr;
			}
			set 
			{ 
				accountNbr = value;
			}
		}

		/// <summary>
		/// authos/category.
		/// </summary>
		public string Category 
		{
			get 
			{ 
				return category;
			}
			set 
			{ 
				category = value;
			}
		}

		/// <summary>
		/// authos/cond_id.
		/// </summary>
		public int CondId 
		{
			get 
			{ 
				return condId;
			}
			set 
			{ 
				condId = value;
			}
		}

		/// <summary>
		/// authos/cond_version.
		/// </summary>
		public int CondVersion 
		{
			get 
			{ 
				return condVersion;
			}
			set 
			{ 
				condVersion = value;
			}
		}

		/// <summary>
		/// authos/en_text.
		/// </summary>
		public string EnText 
		{
			get 
			{ 
				return enText;
			}
			set 
			{ 
				enText = value;
			}
		}

		/// <summary>
		/// authos/escort_type.
		/// </summary>
		public string EscortType 
		{
			get 
			{ 
				return escortType;
			}
			set 
			{ 
				escortType = value;
			}
		}

		/// <summary>
		/// authos/fr_text.
		/// </summary>
		public string FrText 
		{
			get 
			{ 
				return frText;
			}
			set 
			{ 
				frText = value;
			}
		}

		/// <summary>
		/// authos/last_upd_ts.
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
		/// authos/last_upd_userid.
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
		/// authos/office_id.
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

		/// <summary>
		/// authos/permit_ccyy.
		/// </summary>
		public short PermitCcyy 
		{
			get 
			{ 
				return permitCcyy;
			}
			set 
			{ 
				permitCcyy = value;
			}
		}

		/// <summary>
		/// authos/permit_cd.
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
		/// authos/seq_nbr.
		/// </summary>
		public int SeqNbr 
		{
			get 
			{ 
				return seqNbr;
			}
			set 
			{ 
				seqNbr = value;
			}
		}

		/// <summary>
		/// authos/sup_nbr.
		/// </summary>
		public short SupNbr 
		{
			get 
			{ 
				return supNbr;
			}
			set 
			{ 
				supNbr = value;
			}
		}

		/// <summary>
		/// authos/cond_apply_f
		/// </summary>
		public string CondApplyF
		{
			get
			{
				return condApplyF;
			}
			set
			{
				condApplyF = value;
			}
		}

		/// <summary>
		/// authos/cond_uid
		/// </summary>
		public int CondUid
		{
			get
			{
				return condUid;
			}
			set
			{
				condUid = value;
			}
		}

		/// <summary>
		/// authos.weight_type
		/// </summary>
		public string WeightType
		{
			set 
			{
				weightType = value;
			}
			get
			{
				// A null value reads as "N". For example, a new object with no weight type set
				// serializes this token as an encrypted "N", so after a round trip through
				// setObject the field holds that token rather than null.
				if(weightType == null)
				{
					return "N";
				}
				return weightType;
			}
		}

		/// <summary>
		/// authos.is_enabled
		/// </summary>
		public string IsEnabled
		{
			set 
			{
				isEnabled = value;
			}
			get
			{
				return isEnabled;
			}
		}

		/// <summary>
		/// Permit Start Month
		/// </summary>
		public short PermitMm
		{
			set 
			{
				permitMm = value;
			}
			get
			{
				return permitMm;
			}
		}

		/// <summary>
		/// Notes
		/// </summary>
		public string Notes
		{
			set
			{
				notes = value;
			}
			get
			{
				return notes;
			}
		}

		/// <summary>
		/// Prism Condition Id
		/// </summary>
		public string PrismCondId
		{
			set
			{
				prismCondId = value;
			}
			get
			{
				return prismCondId;
			}
		}

		/// <summary>
		/// Condition Category
		/// </summary>
		public string CondCategory
		{
			set
			{
				condcategory = value;
			}
			get
			{
				return condcategory;
			}
		}

		/// <summary>
		/// Row sequence number
		/// </summary>
		public int RowSeqNbr
		{
			set
			{
				rowSeqNbr = value;
			}
			get
			{
				return rowSeqNbr;
			}
		}
		#endregion

		/// <summary>Creates a formatted string containing the object's internal variables</summary>
		/// <returns>a <c>string</c> containing the object's properties</returns>
		public string getString() 
		{
			// The result is built by repeated concatenation, and each field adds its encrypted
			// text followed by "##", so the last token also ends with "##" and an object yields
			// twenty tokens.
			string tempDto = "";
			{
				DtoEncryptDecrypt enDc = new DtoEncryptDecrypt();
				try
				{
					// Numbers go out as Convert.ToString digits so that setObject's
					// Convert.ToInt32 and Convert.ToInt16 calls can parse them back; the order of
					// these lines is the order setObject reads.
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(AccountNbr)) + "##";
					// Null strings become empty tokens and others are trimmed, so a round trip
					// returns trimmed text and never null for fields handled this way.
					tempDto = tempDto + enDc.stringEncryption(Category == null ? "" : Category.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(CondId)) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(CondVersion)) + "##";
					tempDto = tempDto + enDc.stringEncryption(EscortType == null ? "" : EscortType.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
					tempDto = tempDto + enDc.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(PermitCcyy)) + "##";
					tempDto = tempDto + enDc.stringEncryption(PermitCd == null ? "" : PermitCd.Trim()) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(SeqNbr)) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(SupNbr)) + "##";
					// Unlike the fields around it, CondApplyF is passed as it is, with no null
					// check or trim.
					tempDto = tempDto + enDc.stringEncryption(CondApplyF) + "##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(CondUid)) + "##";
					// Goes through the WeightType getter, so a null field is written as "N".
					tempDto = tempDto + enDc.stringEncryption(WeightType) + "##";
					tempDto = tempDto + enDc.stringEncryption(PermitMm.ToString())+"##";
					// Notes is not trimmed, so leading and trailing spaces survive the round trip.
					tempDto = tempDto + enDc.stringEncryption(Notes == null ? "" : Notes)+"##";
					tempDto = tempDto + enDc.stringEncryption(PrismCondId == null ? "" : PrismCondId.Trim())+"##";
					tempDto = tempDto + enDc.stringEncryption(CondCategory == null ? "" : CondCategory.Trim())+"##";
					tempDto = tempDto + enDc.stringEncryption(Convert.ToString(RowSeqNbr)) + "##";
				}
				catch(Exception e)
				{
					// Any exception from the encryption or formatting calls reaches the caller,
					// and no partial string is returned.
					throw e;
				}
				return tempDto;
			}
		}

		/// <summary>Retrieves an object's internal variables from a delimited string</summary>
		/// <param name="tempString">A <c>string</c> containing the object's internal variables</param>
		public void setObject(string tempString) 
		{
			// Must equal the number of tokens getString writes, twenty here; EnText, FrText and
			// IsEnabled are not among them.
			int noOfFld = 20;
			string[] tempStr = new string[noOfFld];
			DtoEncryptDecrypt enDc = new DtoEncryptDecrypt();
			try
			{
				int i = 0;
				// The array allocated above is replaced by the one stringDecryption returns, and
				// the index i then walks it in getString's order.
				tempStr = enDc.stringDecryption(tempString, noOfFld);
				// Convert.ToInt32 turns a null token into 0, while an empty or non-numeric token
				// throws FormatException.
				AccountNbr = Convert.ToInt32(tempStr[i++]);
				Category = tempStr[i++];
				CondId = Convert.ToInt32(tempStr[i++]);
				CondVersion = Convert.ToInt32(tempStr[i++]);
				EscortType = tempStr[i++];
				// An unset timestamp arrives here as the empty token that getString wrote for
				// DateTime.MinValue.
				LastUpdTs = StringUtil.ConvertToDateTime(tempStr[i++]);
				LastUpdUserid = tempStr[i++];
				OfficeId = tempStr[i++];
				// Convert.ToInt16 throws OverflowException for values outside -32768 to 32767;
				// values written from the short property stay in that range.
				PermitCcyy = Convert.ToInt16(tempStr[i++]);
				PermitCd = tempStr[i++];
				SeqNbr = Convert.ToInt32(tempStr[i++]);
				SupNbr = Convert.ToInt16(tempStr[i++]);
				CondApplyF = tempStr[i++];
				CondUid = Convert.ToInt32(tempStr[i++]);
				WeightType = tempStr[i++];
				PermitMm = Convert.ToInt16(tempStr[i++]); 
				Notes = tempStr[i++];
				PrismCondId = tempStr[i++];
				CondCategory = tempStr[i++];
				// Properties are set one by one, so if a conversion throws partway, the ones
				// before it already hold the new values and the rest keep their old ones.
				RowSeqNbr = Convert.ToInt32(tempStr[i++]);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
