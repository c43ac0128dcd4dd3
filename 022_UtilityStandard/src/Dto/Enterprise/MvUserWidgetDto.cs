/*
 * Holds one user's widget entry (widget type, two integer values, a visibility string,
 * workstation, office, user and audit stamps) and serializes it to an encrypted, "##"-terminated
 * string. getString writes eleven values in the order CreateTs, CreateUserid, LastUpdTs,
 * LastUpdUserid, LocId, WidgetType, WorkstationId, OfficeId, UserId, Visf, PosOrder. setObject
 * reads the pieces by index in that order. The layout differs from both the field declaration
 * order and the copy-constructor order, so changes must follow getString and setObject.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	public class MvUserWidgetDto
	{
		private DateTime createTs;
		private string userId;
		private string officeId;
		private string createUserid;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private int locId;
		private string widgetType;
		private string workstationId;
		private int posOrder;
		private string visf;

		public MvUserWidgetDto ()
		{
		}

		/// <summary>
		/// Copies every property from another instance, and a null argument throws
		/// NullReferenceException.
		/// </summary>
		public MvUserWidgetDto (MvUserWidgetDto mvUserWidget)
		{
			this.userId = mvUserWidget.UserId;
			this.createTs = mvUserWidget.CreateTs;
			this.createUserid = mvUserWidget.CreateUserid;
			this.lastUpdTs = mvUserWidget.LastUpdTs;
			this.lastUpdUserid = mvUserWidget.LastUpdUserid;
			this.locId = mvUserWidget.LocId;
			this.visf = mvUserWidget.Visf;
			this.widgetType = mvUserWidget.WidgetType;
			this.workstationId = mvUserWidget.WorkstationId;
			this.posOrder = mvUserWidget.PosOrder;
			this.officeId = mvUserWidget.OfficeId;
		}

		public DateTime CreateTs
		{
			get { return this.createTs; }
			set { this.createTs = value; }
		}

		public string UserId
		{
			get { return this.userId; }
			set { this.userId = value; }
		}

		public string OfficeId
		{
			get { return this.officeId; }
			set { this.officeId = value; }
		}

		public string CreateUserid
		{
			get { return this.createUserid; }
			set { this.createUserid = value; }
		}

		public DateTime LastUpdTs
		{
			get { return this.lastUpdTs; }
			set { this.lastUpdTs = value; }
		}

		public string LastUpdUserid
		{
			get { return this.lastUpdUserid; }
			set { this.lastUpdUserid = value; }
		}

		public int LocId
		{
			get { return this.locId; }
			set { this.locId = value; }
		}

		public string WidgetType
		{
			get { return this.widgetType; }
			set { this.widgetType = value; }
		}

		public string WorkstationId
		{
			get { return this.workstationId; }
			set { this.workstationId = value; }
		}

		public int PosOrder
		{
			get { return this.posOrder; }
			set { this.posOrder = value; }
		}

		public string Visf
		{
			get { return this.visf; }
			set { this.visf = value; }
		}

		public string getString()
		{
			string objString = "";
			DtoEncryptDecrypt objEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				// Dates here are formatted with DateTime.ToString, so their text follows the
				// current culture. A date equal to DateTime.MinValue is written as empty.
				objString = objString + objEncryptDecrypt.stringEncryption(((CreateTs == DateTime.MinValue) ? "" : CreateTs.ToString())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((CreateUserid == null) ? "" : CreateUserid.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((LastUpdUserid == null) ? "" : LastUpdUserid.Trim())) + "##";
				// Integers are always written, so a zero LocId appears as "0" rather than as an
				// empty value.
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(LocId)) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((WidgetType == null) ? "" : WidgetType.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((WorkstationId == null) ? "" : WorkstationId.Trim())) + "##";
				// OfficeId is passed to stringEncryption as it is, without the null check or the
				// trimming that the other strings get.
				objString = objString + objEncryptDecrypt.stringEncryption(OfficeId) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((UserId == null) ? "" : UserId.Trim())) + "##";

				objString = objString + objEncryptDecrypt.stringEncryption(((Visf == null) ? "" : Visf.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(PosOrder)) + "##";
			}
			catch (Exception e)
			{
				throw e;
			}

			return objString;
		}

		public void setObject(string tempString)
		{
			// Asks stringDecryption for twelve pieces, then reads indices 0 through 10 in the
			// order getString writes them.
			int noOfFields = 12;
			String[] arrString = new String[noOfFields];
			DtoEncryptDecrypt objEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				int i = 0;
				arrString = objEncryptDecrypt.stringDecryption(tempString, noOfFields);
				CreateTs = StringUtil.ConvertToDateTime(arrString[i++]);
				CreateUserid = arrString[i++];
				LastUpdTs = StringUtil.ConvertToDateTime(arrString[i++]);
				LastUpdUserid = arrString[i++];
				// Convert.ToInt32 returns 0 for a null piece. It throws FormatException for text
				// that is not a whole number, such as an empty string, and the exception is
				// rethrown after the earlier properties are already set.
				LocId = Convert.ToInt32(arrString[i++]);
				WidgetType = arrString[i++];
				WorkstationId = arrString[i++];
				OfficeId = arrString[i++];
				UserId = arrString[i++];

				Visf = arrString[i++];
				PosOrder = Convert.ToInt32(arrString[i++]);
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
