/*
 * Carries one vehicle description record as a data contract: VIN prefix and pattern, make, model,
 * style and series identifiers, weight ratings, list price, retail factor, NCIC codes and audit
 * stamps. Each property reads and writes only its own private field. There is no validation,
 * derived value or required call order, so whatever a caller sets is what gets serialized.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.IRP
{
	
	/// <summary>
	/// With DataContract, DataContractSerializer writes only members marked DataMember, under their
	/// property names. Renaming a property such as OrigStyleID or OrigVINVehypeID therefore changes
	/// the serialized shape, even though its backing field has a different name.
	/// </summary>
	[DataContract, Serializable]
	public class NADAVehicleDto
	{     
		AppLogger logger = new AppLogger(typeof(NADAVehicleDto));
		#region Var
		/// <summary>
		/// Until set, the int fields read 0 and the DateTime fields read DateTime.MinValue, so a
		/// new record cannot tell an unset ID from a real zero.
		/// </summary>
		private int vinVehDescID;
		private string modelYear;
		private string vinPrefix;
		private string makeID;
		private string modelID;
		private int styleID;
		private int seriesID;
		private int vinVehTypeID;
		private int origtyleID;
		private int origVINVehTypeID;
		private string vinFuelTypeID;
		private int numOfCylindersID;
		private int vinGrssVehWgtRatingID;
		private int grssCombWgt;
		private int manufacturersGrsVehWgt;
		private int baseShipWeight;
		private int baseListPrice;
		private decimal retailValueFactor;
		private string ncicMake;
		private string ncicSeries;
		private string fullVinPattern;
		/// <summary>
		/// This is the only field with an initializer, so on a new instance ProactiveVin reads as
		/// an empty string while the other strings read null. DataContractSerializer runs neither
		/// initializers nor the constructor when it deserializes, so a payload without ProactiveVin
		/// still yields null.
		/// </summary>
		private string proactiveVin = string.Empty;		        
		private string createdBy;
		private DateTime createdDate;
		private string updatedBy;
		private DateTime updatedDate;
		#endregion


		#region constructor
		/// <summary>
		/// The constructor does nothing; every value comes from the setters or from
		/// deserialization.
		/// </summary>
		public NADAVehicleDto()
		{            
		}
		#endregion

		#region DataMember

		[DataMember]
		public int VINVehDescID
        {
            get { return vinVehDescID; }
            set { vinVehDescID = value; }
        }

		/// <summary>
		/// ModelYear is held as text, so a caller's ordering or range check compares strings unless
		/// it parses the value first.
		/// </summary>
		[DataMember]
		public string ModelYear
        {
            get { return modelYear; }
            set { modelYear = value; }
        }

		[DataMember]
		public string VinPrefix
        {
            get { return vinPrefix; }
            set { vinPrefix = value; }
        }

		[DataMember]
		public string MakeID
        {
            get { return makeID; }
            set { makeID = value; }
        }

		[DataMember]
		public string ModelID
        {
            get { return modelID; }
            set { modelID = value; }
        }

		[DataMember]
		public int StyleID
        {
            get { return styleID; }
            set { styleID = value; }
        }

		[DataMember]
		public int SeriesID
        {
            get { return seriesID; }
            set { seriesID = value; }
        }

		[DataMember]
		public int VINVehTypeID
        {
            get { return vinVehTypeID; }
            set { vinVehTypeID = value; }
        }

		/// <summary>
		/// OrigStyleID and OrigVINVehypeID are stored separately from StyleID and VINVehTypeID;
		/// nothing here copies one into the other.
		/// </summary>
		[DataMember]
		public int OrigStyleID
        {
            get { return origtyleID; }
            set { origtyleID = value; }
        }

		[DataMember]
		public int OrigVINVehypeID
        {
            get { return origVINVehTypeID; }
            set { origVINVehTypeID = value; }
        }

		[DataMember]
		public string VINFuelTypeID
        {
            get { return vinFuelTypeID; }
            set { vinFuelTypeID = value; }
        }
	
		[DataMember]
		public int NumOfCylindersID
        {
            get { return numOfCylindersID; }
            set { numOfCylindersID = value; }
        }

		[DataMember]
		public int VINGrssVehWgtRatingID
        {
            get { return vinGrssVehWgtRatingID; }
            set { vinGrssVehWgtRatingID = value; }
        }

		[DataMember]
		public int GrssCombWgt
        {
            get { return grssCombWgt; }
            set { grssCombWgt = value; }
        }

		[DataMember]
		public int ManufacturersGrsVehWgt
        {
            get { return manufacturersGrsVehWgt; }
            set { manufacturersGrsVehWgt = value; }
        }

		[DataMember]
		public int BaseShipWeight
        {
            get { return baseShipWeight; }
            set { baseShipWeight = value; }
        }

		[DataMember]
		public int BaseListPrice
        {
            get { return baseListPrice; }
            set { baseListPrice = value; }
        }

		/// <summary>
		/// RetailValueFactor is the only decimal member; the prices and weights are whole-number
		/// ints.
		/// </summary>
		[DataMember]
		public decimal RetailValueFactor
        {
            get { return retailValueFactor; }
            set { retailValueFactor = value; }
        }

		[DataMember]
		public string NCICMake
        {
            get { return ncicMake; }
            set { ncicMake = value; }
        }

		[DataMember]
		public string NCICSeries
        {
            get { return ncicSeries; }
            set { ncicSeries = value; }
        }

		[DataMember]
		public string FullVinPattern
        {
            get { return fullVinPattern; }
            set { fullVinPattern = value; }
        }

        [DataMember]
        public string ProactiveVin
        {
            get { return proactiveVin; }
            set { proactiveVin = value; }
        }

        [DataMember]
        public string CreatedBy
        {
            get { return createdBy; }
            set { createdBy = value; }
        }

		/// <summary>
		/// CreatedDate and UpdatedDate are not stamped automatically and stay DateTime.MinValue
		/// unless a caller sets them.
		/// </summary>
		[DataMember]
		public DateTime CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

		[DataMember]
		public string UpdatedBy
        {
            get { return updatedBy; }
            set { updatedBy = value; }
        }

		[DataMember]
		public DateTime UpdatedDate
        {
            get { return updatedDate; }
            set { updatedDate = value; }
        }
		#endregion

	}
}
