/*
 * Holds 13 values as plain properties and turns them into a single text and back. getString
 * encrypts each value on its own with DtoEncryptDecrypt and ends each one with "##". setObject
 * passes such a text and the count 13 to DtoEncryptDecrypt.stringDecryption, then assigns the
 * returned parts to the properties by position. Both methods must keep the same field order and
 * count, so a field added or moved in one must also change in the other and in tableColumnsNumber.
 */
using GenUtil.Util;
using System;

namespace GenUtil.Dto.Enterprise
{
	///<summary>
	/// Object that represents the MvCdReconDto.
	///</summary>
	public class MvCdReconDto
	{
		private string approverUserid;
		private DateTime busDt;
		private int cashDrId;
		private string cdStatInd;
		private DateTime createTs;
		private string createUserid;
		private int? depId;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private int reconId;
		private string userId;
		private string workstationId;
		private string officeId;

		#region PublicConstructors

		///<summary>
		/// Default Constructor.
		///</summary>
		public MvCdReconDto()
		{
		}

		///<summary>
		/// Copy Constructor for the MvCdRecon.
		///</summary>
		public MvCdReconDto(MvCdReconDto mvCdRecon)
		{
			// Copies each of the 13 fields. A null argument throws NullReferenceException at this
			// first access. Strings are immutable, so sharing them still leaves the two objects
			// independent.
			approverUserid = mvCdRecon.ApproverUserid;
			busDt = mvCdRecon.BusDt;
			cashDrId = mvCdRecon.CashDrId;
			cdStatInd = mvCdRecon.CdStatInd;
			createTs = mvCdRecon.CreateTs;
			createUserid = mvCdRecon.CreateUserid;
			depId = mvCdRecon.DepId;
			lastUpdTs = mvCdRecon.LastUpdTs;
			lastUpdUserid = mvCdRecon.LastUpdUserid;
			reconId = mvCdRecon.ReconId;
			userId = mvCdRecon.UserId;
			workstationId = mvCdRecon.WorkstationId;
			officeId = mvCdRecon.OfficeId;
		}

		#endregion PublicConstructors

		#region PublicProperties

		public string ApproverUserid
		{
			get
			{
				return approverUserid;
			}

			set
			{
				approverUserid = value;
			}
		}
		public DateTime BusDt
		{
			get
			{
				return busDt;
			}

			set
			{
				busDt = value;
			}
		}
		public int CashDrId
		{
			get
			{
				return cashDrId;
			}

			set
			{
				cashDrId = value;
			}
		}
		public string CdStatInd
		{
			get
			{
				return cdStatInd;
			}

			set
			{
				cdStatInd = value;
			}
		}
		public DateTime CreateTs
		{
			get
			{
				return createTs;
			}

			set
			{
				createTs = value;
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
				createUserid = value;
			}
		}
		public int? DepId
		{
			get
			{
				return depId;
			}

			set
			{
				depId = value;
			}
		}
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
		public int ReconId
		{
			get
			{
				return reconId;
			}

			set
			{
				reconId = value;
			}
		}
		public string UserId
		{
			get
			{
				return userId;
			}

			set
			{
				userId = value;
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
				workstationId = value;
			}
		}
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
		#endregion PublicProperties


		public string getString()
		{
			// The text is built by appending values in the order setObject reads them. Each value
			// is encrypted on its own and followed by "##", so values encrypted as A, B and C
			// would give A##B##C##, ending with the separator.
			string getString = "";
			DtoEncryptDecrypt dedObj = new DtoEncryptDecrypt();
			try
			{
				// Null and empty strings are both written as an empty field, and trimming drops
				// outer spaces, so neither difference survives a round trip.
				getString += dedObj.stringEncryption(ApproverUserid == null ? "" : ApproverUserid.Trim()) + "##";
				// DateTime.MinValue, the value of a date never set, is written as an empty field.
				// Other dates use DateTime.ToString(), which follows the current culture and drops
				// fractions of a second.
				getString += dedObj.stringEncryption(BusDt == DateTime.MinValue ? "" : BusDt.ToString()) + "##";
				// Integer fields are never written empty, which setObject relies on, since
				// Convert.ToInt32 throws FormatException on an empty string.
				getString += dedObj.stringEncryption(Convert.ToString(CashDrId)) + "##";
				getString += dedObj.stringEncryption(CdStatInd == null ? "" : CdStatInd.Trim()) + "##";
				getString += dedObj.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
				getString += dedObj.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
				getString += dedObj.stringEncryption(Convert.ToString(DepId)) + "##";
				getString += dedObj.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
				getString += dedObj.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
				getString += dedObj.stringEncryption(Convert.ToString(ReconId)) + "##";
				getString += dedObj.stringEncryption(UserId == null ? "" : UserId.Trim()) + "##";
				getString += dedObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
				getString += dedObj.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
			}
			catch (Exception exp)
			{
				throw exp;
			}
			return getString;
		}

		public void setObject(string tempString)
		{
			// Must equal the number of values getString writes, and it is passed to
			// stringDecryption with the text.
			int tableColumnsNumber = 13;
			string[] inputs = new string[tableColumnsNumber];
			DtoEncryptDecrypt dedObj = new DtoEncryptDecrypt();

			try
			{
				int i = 0;
				// Replaces the array allocated above. Parts are then read by position, with i
				// running from 0 to 12 in getString's order.
				inputs = dedObj.stringDecryption(tempString, tableColumnsNumber);
				ApproverUserid = inputs[i++];
				BusDt = StringUtil.ConvertToDateTime(inputs[i++]);
				CashDrId = Convert.ToInt32(inputs[i++]);
				CdStatInd = inputs[i++];
				CreateTs = StringUtil.ConvertToDateTime(inputs[i++]);
				CreateUserid = inputs[i++];
				// An empty DepId field is read back as null, so a DepId with no value
				// stays without a value after a round trip.
				string depIdText = inputs[i++];
				DepId = string.IsNullOrEmpty(depIdText) ? (int?)null : Convert.ToInt32(depIdText);
				LastUpdTs = StringUtil.ConvertToDateTime(inputs[i++]);
				LastUpdUserid = inputs[i++];
				ReconId = Convert.ToInt32(inputs[i++]);
				UserId = inputs[i++];
				WorkstationId = inputs[i++];
				OfficeId = inputs[i++];
			}
			catch (Exception exp)
			{
				throw exp;
			}
		}
	}
}
