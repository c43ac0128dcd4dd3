/*
 * Holds the details of one vehicle in a search: unit, VIN, plate and body style, the vehicle id
 * and sequence number, fleet and supplement numbers, the account number and three string flags.
 * Each value is a private field exposed by a property. Body style, unit, plate, VIN and vehicle id
 * also have get/set methods that use the same field, so the two routes stay in step. Nothing is
 * validated or converted on the way in.
 */
using System;
namespace Utility.Standard.Dto.IRP
{
	public class SearchVehilceDto
	{
	
		private String bodystyle;
		
		private String unitNo;
		
		private String vin;
		
		private String plateNo;
		
		private System.Int32 vehId;
		
		private System.Int32 seqNo;
		
		private String mcs150F;
		
		private String tfr180DayF;
		
		private String fedVehUseTaxF;
		
		/// <summary>
		/// The fleet and supplement fields are 16-bit shorts, so they hold values from -32768 to
		/// 32767. A caller narrowing a larger int must cast, and an out-of-range cast wraps in an
		/// unchecked context; for example (short)40000 gives -25536.
		/// </summary>
		private short fleetNo;
		
		private short fleetExpYy;
		
		private short fleetExpMm;
		
		private short suppNo;
		
		private System.Int32 accountNo;
		
		public String BodyStyle
		{
			get{
				return this.bodystyle;
			}
			set{
				this.bodystyle = value;
			}
		}
		public String UnitNo
		{
			get{
				return this.unitNo;
			}
			set{
				this.unitNo = value;
			}
		}
		/// <summary>
		/// Named VIN here but reached through getVin/setVin; both read and write the vin field.
		/// </summary>
		public String VIN
		{
			get{
				return this.vin;
			}
			set{
				this.vin = value;
			}
		}
		public String PlateNo
		{
			get{
				return this.plateNo;
			}
			set{
				this.plateNo = value;
			}
		}
		public System.Int32 VehId
		{
			get{
				return this.vehId;
			}
			set{
				this.vehId = value;
			}
		}
		public System.Int32 SeqNo
		{
			get{
				return this.seqNo;
			}
			set{
				this.seqNo = value;
			}
		}
		public String Mcs150F
		{
			get{
				return this.mcs150F;
			}
			set{
				this.mcs150F = value;
			}
		}
		public String Tfr180DayF
		{
			get{
				return this.tfr180DayF;
			}
			set{
				this.tfr180DayF = value;
			}
		}
		public String FedVehUseTaxF
		{
			get{
				return this.fedVehUseTaxF;
			}
			set{
				this.fedVehUseTaxF = value;
			}
		}
		public short FleetNo
		{
			get{
				return this.fleetNo;
			}
			set{
				this.fleetNo = value;
			}
		}
		public short FleetExpYy
		{
			get{
				return this.fleetExpYy;
			}
			set{
				this.fleetExpYy = value;
			}
		}
		public short FleetExpMm
		{
			get{
				return this.fleetExpMm;
			}
			set{
				this.fleetExpMm = value;
			}
		}
		public short SuppNo
		{
			get{
				return this.suppNo;
			}
			set{
				this.suppNo = value;
			}
		}
		public System.Int32 AccountNo
		{
			get{
				return this.accountNo;
			}
			set{
				this.accountNo = value;
			}
		}
		public  void setBodyStyle(String bodystyle)
		{
			this.bodystyle = bodystyle;
		}
		
		public  void setUnitNo(String unitNo)
		{
			this.unitNo = unitNo;
		}
		
		public  String getUnitNo()
		{
			return unitNo;
		}
		
		public  void setPlateNo(String plateNo)
		{
			this.plateNo = plateNo;
		}
		
		public  String getBodyStyle()
		{
			return bodystyle;
		}
		
		public  String getPlateNo()
		{
			return plateNo;
		}
		
		public  void setVin(String vin)
		{
			this.vin = vin;
		}
		
		public  String getVin()
		{
			return vin;
		}
		
		public  void setVehId(System.Int32 vehicleId)
		{
			vehId = vehicleId;
		}
		
		public  System.Int32 getVehId()
		{
			return vehId;
		}
		
		/// <summary>
		/// Sets nothing, so strings start null and numbers 0 until filled.
		/// </summary>
		public SearchVehilceDto()
		{
		}
	}
}
