/*
 * Holds one vehicle record of 24 values (integer counts and identifiers, two Decimal values,
 * several strings and two audit timestamps) and converts it to and from an encrypted,
 * "##"-terminated string. getString encrypts the values one at a time in the same order as the
 * field declarations. setObject decrypts a string into 24 pieces and assigns them back by index in
 * that order. Numbers travel as text formatted in the current culture and are parsed back with
 * Convert, so writer and reader must agree on culture as well as on field order.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	public class MvVehicleDto
	{
		/// <summary>
		/// The integer and Decimal fields default to 0, which getString writes as "0" rather than
		/// as an empty value, so after a round trip an unset number reads the same as a zero.
		/// </summary>
		private int axles;
		private string bodyStyleInd;
		private string color;
		private string colorMinor;
		private int combinedAxles;
		private DateTime createTs;
		private string createUserid;
		private int cylinder;
		private Decimal factoryM;
		private string fuelType;
		private DateTime lastUpdTs;
		private string lastUpdUserid;
		private int modelCcyy;
		private string modelDesc;
		private string modelMakeInd;
		private Decimal purM;
		private int seats;
		private string shortVinId;
		private int unladenWgt;
		private int vehId;
		private string vehType;
		private string vinId;
		private string vinOrigin;
		private string workstationId;

		public MvVehicleDto ()
		{
		}

		/// <summary>
		/// A field-by-field copy in declaration order. All members are value types or strings, so
		/// the new instance holds no mutable state shared with the source, and a null argument
		/// throws NullReferenceException.
		/// </summary>
		public MvVehicleDto (MvVehicleDto mvVehicle)
		{
			this.axles = mvVehicle.Axles;
			this.bodyStyleInd = mvVehicle.BodyStyleInd;
			this.color = mvVehicle.Color;
			this.colorMinor = mvVehicle.ColorMinor;
			this.combinedAxles = mvVehicle.CombinedAxles;
			this.createTs = mvVehicle.CreateTs;
			this.createUserid = mvVehicle.CreateUserid;
			this.cylinder = mvVehicle.Cylinder;
			this.factoryM = mvVehicle.FactoryM;
			this.fuelType = mvVehicle.FuelType;
			this.lastUpdTs = mvVehicle.LastUpdTs;
			this.lastUpdUserid = mvVehicle.LastUpdUserid;
			this.modelCcyy = mvVehicle.ModelCcyy;
			this.modelDesc = mvVehicle.ModelDesc;
			this.modelMakeInd = mvVehicle.ModelMakeInd;
			this.purM = mvVehicle.PurM;
			this.seats = mvVehicle.Seats;
			this.shortVinId = mvVehicle.ShortVinId;
			this.unladenWgt = mvVehicle.UnladenWgt;
			this.vehId = mvVehicle.VehId;
			this.vehType = mvVehicle.VehType;
			this.vinId = mvVehicle.VinId;
			this.vinOrigin = mvVehicle.VinOrigin;
			this.workstationId = mvVehicle.WorkstationId;
		}

		public int Axles
		{
			get { return this.axles; }
			set { this.axles = value; }
		}

		public string BodyStyleInd
		{
			get { return this.bodyStyleInd; }
			set { this.bodyStyleInd = value; }
		}

		public string Color
		{
			get { return this.color; }
			set { this.color = value; }
		}

		public string ColorMinor
		{
			get { return this.colorMinor; }
			set { this.colorMinor = value; }
		}

		public int CombinedAxles
		{
			get { return this.combinedAxles; }
			set { this.combinedAxles = value; }
		}

		public DateTime CreateTs
		{
			get { return this.createTs; }
			set { this.createTs = value; }
		}

		public string CreateUserid
		{
			get { return this.createUserid; }
			set { this.createUserid = value; }
		}

		public int Cylinder
		{
			get { return this.cylinder; }
			set { this.cylinder = value; }
		}

		public Decimal FactoryM
		{
			get { return this.factoryM; }
			set { this.factoryM = value; }
		}

		public string FuelType
		{
			get { return this.fuelType; }
			set { this.fuelType = value; }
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

		public int ModelCcyy
		{
			get { return this.modelCcyy; }
			set { this.modelCcyy = value; }
		}

		public string ModelDesc
		{
			get { return this.modelDesc; }
			set { this.modelDesc = value; }
		}

		public string ModelMakeInd
		{
			get { return this.modelMakeInd; }
			set { this.modelMakeInd = value; }
		}

		public Decimal PurM
		{
			get { return this.purM; }
			set { this.purM = value; }
		}

		public int Seats
		{
			get { return this.seats; }
			set { this.seats = value; }
		}

		public string ShortVinId
		{
			get { return this.shortVinId; }
			set { this.shortVinId = value; }
		}

		public int UnladenWgt
		{
			get { return this.unladenWgt; }
			set { this.unladenWgt = value; }
		}

		public int VehId
		{
			get { return this.vehId; }
			set { this.vehId = value; }
		}

		public string VehType
		{
			get { return this.vehType; }
			set { this.vehType = value; }
		}

		public string VinId
		{
			get { return this.vinId; }
			set { this.vinId = value; }
		}

		public string VinOrigin
		{
			get { return this.vinOrigin; }
			set { this.vinOrigin = value; }
		}

		public string WorkstationId
		{
			get { return this.workstationId; }
			set { this.workstationId = value; }
		}

		/// <summary>
		/// Appends 24 encrypted values, each followed by "##". Numbers go through Convert.ToString
		/// with no empty case. Strings are trimmed, and a null string is written as empty. Dates
		/// equal to DateTime.MinValue are written as empty, and other dates use DateTime.ToString.
		/// </summary>
		public string getString()
		{
			string objString = "";
			DtoEncryptDecrypt objEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(Axles)) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((BodyStyleInd == null) ? "" : BodyStyleInd.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((Color == null) ? "" : Color.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((ColorMinor == null) ? "" : ColorMinor.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(CombinedAxles)) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((CreateTs == DateTime.MinValue) ? "" : CreateTs.ToString())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((CreateUserid == null) ? "" : CreateUserid.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(Cylinder)) + "##";
				// Decimals use the current culture's separator, so 1234.5 becomes "1234,5" under a
				// culture that uses a decimal comma. setObject reads it back with
				// Convert.ToDecimal, which also follows the current culture.
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(FactoryM)) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((FuelType == null) ? "" : FuelType.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((LastUpdUserid == null) ? "" : LastUpdUserid.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(ModelCcyy)) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((ModelDesc == null) ? "" : ModelDesc.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((ModelMakeInd == null) ? "" : ModelMakeInd.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(PurM)) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(Seats)) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((ShortVinId == null) ? "" : ShortVinId.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(UnladenWgt)) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(Convert.ToString(VehId)) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((VehType == null) ? "" : VehType.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((VinId == null) ? "" : VinId.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((VinOrigin == null) ? "" : VinOrigin.Trim())) + "##";
				objString = objString + objEncryptDecrypt.stringEncryption(((WorkstationId == null) ? "" : WorkstationId.Trim())) + "##";
			}
			catch (Exception e)
			{
				throw e;
			}

			return objString;
		}

		/// <summary>
		/// Assigns the decrypted pieces by position. Indices 0, 4, 7, 12, 16, 18 and 19 are parsed
		/// as integers, 8 and 15 as Decimal, 5 and 10 as dates, and the rest are stored as
		/// returned.
		/// </summary>
		public void setObject(string tempString)
		{
			int noOfFields = 24;
			// Replaced by the array that stringDecryption returns. If that array has fewer than 24
			// entries, the first index past its end throws IndexOutOfRangeException.
			String[] arrString = new String[noOfFields];
			DtoEncryptDecrypt objEncryptDecrypt = new DtoEncryptDecrypt();

			try
			{
				int i = 0;
				arrString = objEncryptDecrypt.stringDecryption(tempString, noOfFields);
				// Convert.ToInt32 and Convert.ToDecimal give 0 for a null piece. They throw
				// FormatException on an empty or non-numeric piece and OverflowException when the
				// value does not fit. Any of these stops the method after the earlier properties
				// have already been set.
				Axles = Convert.ToInt32(arrString[i++]);
				BodyStyleInd = arrString[i++];
				Color = arrString[i++];
				ColorMinor = arrString[i++];
				CombinedAxles = Convert.ToInt32(arrString[i++]);
				CreateTs = StringUtil.ConvertToDateTime(arrString[i++]);
				CreateUserid = arrString[i++];
				Cylinder = Convert.ToInt32(arrString[i++]);
				FactoryM = Convert.ToDecimal(arrString[i++]);
				FuelType = arrString[i++];
				LastUpdTs = StringUtil.ConvertToDateTime(arrString[i++]);
				LastUpdUserid = arrString[i++];
				ModelCcyy = Convert.ToInt32(arrString[i++]);
				ModelDesc = arrString[i++];
				ModelMakeInd = arrString[i++];
				PurM = Convert.ToDecimal(arrString[i++]);
				Seats = Convert.ToInt32(arrString[i++]);
				ShortVinId = arrString[i++];
				UnladenWgt = Convert.ToInt32(arrString[i++]);
				VehId = Convert.ToInt32(arrString[i++]);
				VehType = arrString[i++];
				VinId = arrString[i++];
				VinOrigin = arrString[i++];
				WorkstationId = arrString[i++];
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
