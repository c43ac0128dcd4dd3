/*
 * A plain data holder for one vehicle's selection details: identifiers, plate and title numbers,
 * fleet expiry, service type and several fee-override and flag strings. It has no logic beyond
 * storing values, with no validation, no defaults other than the language's and no string encoding
 * like the other DTOs in this namespace. Many fields have both a property and a get/set method
 * pair on the same backing field, while others have only a property.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
	/// <summary>
	/// The Serializable attribute lets .NET runtime serialization copy every private field of an
	/// instance.
	/// </summary>
	[Serializable()]
	public class VehicleSelectionDto
	{
		

		/// <summary>
		/// String fields start as null and integer fields start as 0; no member trims, checks or
		/// converts what it is given.
		/// </summary>
		private string _UnitNo;
		public  string UnitNo
		{
			get{ return _UnitNo ;}
			set{ _UnitNo = value ;}
		}
		public   string getUnitNo()
		{
			return _UnitNo ;
		}
		public   void setUnitNo(string value)
		{
			this._UnitNo = value ;
		}

		private string _Vin;
		public  string Vin
		{
			get{ return _Vin ;}
			set{ _Vin = value ;}
		}
		public   string getVin()
		{
			return _Vin ;
		}
		public   void setVin(string value)
		{
			this._Vin = value ;
		}

		/// <summary>
		/// The SuppNo property and the getSupNo/setSupNo methods share this field; SuppType,
		/// declared between them, is a separate string with only a property.
		/// </summary>
		private short suppNo;
		public  short SuppNo
		{
			get{ return suppNo ;}
			set{ suppNo = value ;}
		}

		private string suppType;
		public string SuppType
		{
			get { return suppType; }
			set { suppType = value; }
		}
		public   short getSupNo()
		{
			return suppNo ;
		}
		public   void setSupNo(short value)
		{
			this.suppNo = value ;
		}

		private string vehStsInd;
		public  string VehStsInd
		{
			get{ return vehStsInd ;}
			set{ vehStsInd = value ;}
		}
		public   string getVehStsInd()
		{
			return vehStsInd ;
		}
		public   void setVehStsInd(string value)
		{
			this.vehStsInd = value ;
		}

		private string _TitleNo;
		public  string TitleNo
		{
			get{ return _TitleNo ;}
			set{ _TitleNo = value ;}
		}
		public   string getTitleNo()
		{
			return _TitleNo ;
		}
		public   void setTitleNo(string value)
		{
			this._TitleNo = value ;
		}

		/// <summary>
		/// Number, VehicleId, SeqNo and RegId are independent integers; setting one never changes
		/// another.
		/// </summary>
		private int _Number;
		public  int Number
		{
			get{ return _Number ;}
			set{ _Number = value ;}
		}
		public   int getNumber()
		{
			return _Number ;
		}
		public   void setNumber(int value)
		{
			this._Number = value ;
		}

		private int _VehicleId;
		public  int VehicleId
		{
			get{ return _VehicleId ;}
			set{ _VehicleId = value ;}
		}
		public   int getVehicleId()
		{
			return _VehicleId ;
		}
		public   void setVehicleId(int value)
		{
			this._VehicleId = value ;
		}

		private int _SeqNo;
		public  int SeqNo
		{
			get{ return _SeqNo ;}
			set{ _SeqNo = value ;}
		}
		public   int getSeqNo()
		{
			return _SeqNo ;
		}
		public   void setSeqNo(int value)
		{
			this._SeqNo = value ;
		}

		private int _RegId;
		public  int RegId
		{
			get{ return _RegId ;}
			set{ _RegId = value ;}
		}
		public   int getRegId()
		{
			return _RegId ;
		}
		public   void setRegId(int value)
		{
			this._RegId = value ;
		}

		private string _PlateNo;
		public  string PlateNo
		{
			get{ return _PlateNo ;}
			set{ _PlateNo = value ;}
		}
		public   string getPlateNo()
		{
			return _PlateNo ;
		}
		public   void setPlateNo(string value)
		{
			this._PlateNo = value ;
		}

		private string _Mcs150;
		public  string Mcs150
		{
			get{ return _Mcs150 ;}
			set{ _Mcs150 = value ;}
		}
		public   string getMcs150()
		{
			return _Mcs150 ;
		}
		public   void setMcs150(string value)
		{
			this._Mcs150 = value ;
		}


		private string _Fhvut;
		public   string Fhvut
		{
			get{ return _Fhvut ;}
			set{ _Fhvut = value ;}
		}
		public   string getFhvut()
		{
			return _Fhvut ;
		}
		public   void setFhvut(string value)
		{
			this._Fhvut = value ;
		}

		private int _AccountNo;
		public  int AccountNo
		{
			get{ return _AccountNo ;}
			set{ _AccountNo = value ;}
		}
		public   int getAccountNo()
		{
			return _AccountNo ;
		}
		public   void setAccountNo(int value)
		{
			this._AccountNo = value ;
		}

		private short _FleetNo;
		public  short FleetNo
		{
			get{ return _FleetNo ;}
			set{ _FleetNo = value ;}
		}
		public   short getFleetNo()
		{
			return _FleetNo ;
		}
		public   void setFleetNo(short value)
		{
			this._FleetNo = value ;
		}

		/// <summary>
		/// FltExpYear and FltExpMonth accept any short value, for example a month of 13, since
		/// nothing checks their range.
		/// </summary>
		private short _FltExpYear;
		public  short FltExpYear
		{
			get{ return _FltExpYear ;}
			set{ _FltExpYear = value ;}
		}
		public   short getFltExpYear()
		{
			return _FltExpYear ;
		}
		public   void setFltExpYear(short value)
		{
			this._FltExpYear = value ;
		}

		private short _FltExpMonth;
		public  short FltExpMonth
		{
			get{ return _FltExpMonth ;}
			set{ _FltExpMonth = value ;}
		}
		public   short getFltExpMonth()
		{
			return _FltExpMonth ;
		}
		public   void setFltExpMonth(short value)
		{
			this._FltExpMonth = value ;
		}

		private string reason;
		public  string Reason
		{
			get{ return reason ;}
			set{ reason = value ;}
		}
		public   string getReason()
		{
			return reason ;
		}
		public   void setReason(string value)
		{
			this.reason = value ;
		}

		private string admf;
		public  string Admf
		{
			get{ return admf ;}
			set{ admf = value ;}
		}
		public   string getAdmf()
		{
			return admf ;
		}
		public   void setAdmf(string value)
		{
			this.admf = value ;
		}

		private string _ServiceTypeInd;
		public  string ServiceTypeInd
		{
			get{ return _ServiceTypeInd ;}
			set{ _ServiceTypeInd = value ;}
		}

		/// <summary>
		/// ServiceTypeDescription is stored on its own; setting ServiceTypeInd does not fill it,
		/// and it has no get/set methods.
		/// </summary>
		private string _ServiceTypeDescription;
		public string ServiceTypeDescription
		{
			get { return _ServiceTypeDescription; }
			set { _ServiceTypeDescription = value; }
		}

		public   string getServiceTypeInd()
		{
			return _ServiceTypeInd ;
		}
		public   void setServiceTypeInd(string value)
		{
			this._ServiceTypeInd = value ;
		}

		/// <summary>
		/// From here on, members have only properties, except TearFeeOvrrd and CabCardFeeOverride,
		/// which also have get/set methods.
		/// </summary>
		private string useExistPlateF;
		public  string UseExistPlateF
		{
			get{ return useExistPlateF ;}
			set{ useExistPlateF = value ;}
		}

		private string existingPlate;
		public  string ExistingPlate
		{
			get{ return existingPlate ;}
			set{ existingPlate = value ;}
		}

		private string modelMake;
		public  string ModelMake
		{
			get{ return modelMake ;}
			set{ modelMake = value ;}
		}

		/// <summary>
		/// ModelYear is kept as a string, so it is never parsed or range-checked.
		/// </summary>
		private string modelYear;
		public  string ModelYear
		{
			get{ return modelYear ;}
			set{ modelYear = value ;}
		}

		/// <summary>
		/// PhoenixVehId is a separate integer from VehicleId, and nothing in this class links the
		/// two.
		/// </summary>
		private int phoenixVehId;
		public  int PhoenixVehId
		{
			get{ return phoenixVehId ;}
			set{ phoenixVehId = value ;}
		}
		
		private string mv1Nbr;
		public   string MV1Nbr
		{
			get{ return mv1Nbr ;}
			set{ mv1Nbr = value ;}
		}

		private string mv2Nbr;
		public   string MV2Nbr
		{
			get{ return mv2Nbr ;}
			set{ mv2Nbr = value ;}
		}

		private string tmpAuthF;
		public  string TmpAuthF
		{
			get{ return tmpAuthF ;}
			set{ tmpAuthF = value ;}
		}

		private string tmpAthFeeOvrrdF;
		public  string TmpAthFeeOvrrdF
		{
			get{ return tmpAthFeeOvrrdF ;}
			set{ tmpAthFeeOvrrdF = value ;}
		}

		private string tearFeeOvrrd;
		public   string TearFeeOvrrd
		{
			get{ return tearFeeOvrrd ;}
			set{ tearFeeOvrrd = value ;}
		}
		/// <summary>
		/// These methods and the TearFeeOvrrd property read and write the same field.
		/// </summary>
		public   string getTearFeeOvrrd()
		{
			return tearFeeOvrrd ;
		}
		public   void setTearFeeOvrrd(string value)
		{
			this.tearFeeOvrrd = value ;
		}

		private string cabCardFeeOverride;
		public   string CabCardFeeOverride
		{
			get{ return cabCardFeeOverride ;}
			set{ cabCardFeeOverride = value ;}
		}
		public   string getCabCardFeeOverride()
		{
			return cabCardFeeOverride ;
		}
		public   void setCabCardFeeOverride(string value)
		{
			this.cabCardFeeOverride = value ;
		}

		private string stickerAssignF;
		public  string StickerAssignF
		{
			get{ return stickerAssignF ;}
			set{ stickerAssignF = value ;}
		}

		/// <summary>
		/// The CC_PERMANENT_F property is the only accessor for this field.
		/// </summary>
		private string cc_permanent_f;
		public string CC_PERMANENT_F
		{
			get { return cc_permanent_f; }
			set { cc_permanent_f = value; }
		}
	}
}
