/*
 * Carries one record of 27 values as plain properties, with no behaviour beyond copying one
 * instance into another. The [Serializable] mark lets field-based serializers copy every private
 * field, including Phone's storage. McsIrClrCustHistDto extends this class with one more field.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.IRP
{
	[DataContract]
	[Serializable]
	public class McsIrClrCustDto
	{

		/// <summary>
		/// Leaves every int at 0, each DateTime at DateTime.MinValue and every string, Phone
		/// included, null.
		/// </summary>
		public McsIrClrCustDto()
		{
			;
		}

		/// <summary>
		/// Copies all 26 backing fields directly and Phone through its property. Every value is a
		/// number, a DateTime or an immutable string, so the new instance shares no mutable state
		/// with the source. A null argument throws NullReferenceException on the first read.
		/// </summary>
		public McsIrClrCustDto(McsIrClrCustDto mcsIrClrCust)
		{
			chAccountNbr = mcsIrClrCust.ChAccountNbr;
			commentRefId = mcsIrClrCust.CommentRefId;
			createTs = mcsIrClrCust.CreateTs;
			createUserid = mcsIrClrCust.CreateUserid;
			crsAccountNbr = mcsIrClrCust.CrsAccountNbr;
			dbaName = mcsIrClrCust.DbaName;
			baseJur = mcsIrClrCust.BaseJur;
			lastUpdTs = mcsIrClrCust.LastUpdTs;
			lastUpdUserid = mcsIrClrCust.LastUpdUserid;
			legalName = mcsIrClrCust.LegalName;
			maAddrLine1 = mcsIrClrCust.MaAddrLine1;
			maAddrLine2 = mcsIrClrCust.MaAddrLine2;
			maCity = mcsIrClrCust.MaCity;
			maJur = mcsIrClrCust.MaJur;
			maZip = mcsIrClrCust.MaZip;
			officeId = mcsIrClrCust.OfficeId;
			phAddrLine1 = mcsIrClrCust.PhAddrLine1;
			phAddrLine2 = mcsIrClrCust.PhAddrLine2;
			phCity = mcsIrClrCust.PhCity;
			phCounty = mcsIrClrCust.PhCounty;
			phJur = mcsIrClrCust.PhJur;
			phZip = mcsIrClrCust.PhZip;
			recordStatus = mcsIrClrCust.RecordStatus;
			tin = mcsIrClrCust.Tin;
			usdot = mcsIrClrCust.Usdot;
			workstationId = mcsIrClrCust.WorkstationId;
			Phone = mcsIrClrCust.Phone;
		}

		private int chAccountNbr;
		private int commentRefId;
		/// <summary>
		/// CreateTs and LastUpdTs are non-nullable, so "not set" can only be told from
		/// DateTime.MinValue.
		/// </summary>
		private System.DateTime createTs;
		private string createUserid;
		private int crsAccountNbr;
		private string dbaName;
		private string baseJur;
		private System.DateTime lastUpdTs;
		private string lastUpdUserid;
		private string legalName;
		/// <summary>
		/// The Ma* fields form one address of two lines, city, jur and zip. Being strings, they
		/// keep leading zeros in the zip.
		/// </summary>
		private string maAddrLine1;
		private string maAddrLine2;
		private string maCity;
		private string maJur;
		private string maZip;
		private string officeId;
		/// <summary>
		/// The Ph* group mirrors the Ma* group but adds PhCounty, so it has six fields to the Ma*
		/// group's five.
		/// </summary>
		private string phAddrLine1;
		private string phAddrLine2;
		private string phCity;
		private string phCounty;
		private string phJur;
		private string phZip;
		private string recordStatus;
		/// <summary>
		/// Tin and Usdot are int, so they are limited to the int range and cannot keep leading
		/// zeros.
		/// </summary>
		private int tin;
		private int usdot;
		private string workstationId;

		public int ChAccountNbr
		{
			get
			{
				return this.chAccountNbr;
			}
			set
			{
				this.chAccountNbr = value;
			}
		}

		public int CommentRefId
		{
			get
			{
				return this.commentRefId;
			}
			set
			{
				this.commentRefId = value;
			}
		}

		public System.DateTime CreateTs
		{
			get
			{
				return this.createTs;
			}
			set
			{
				this.createTs = value;
			}
		}

		public string CreateUserid
		{
			get
			{
				return this.createUserid;
			}
			set
			{
				this.createUserid = value;
			}
		}

		public int CrsAccountNbr
		{
			get
			{
				return this.crsAccountNbr;
			}
			set
			{
				this.crsAccountNbr = value;
			}
		}

		public string DbaName
		{
			get
			{
				return this.dbaName;
			}
			set
			{
				this.dbaName = value;
			}
		}

		public string BaseJur
		{
			get
			{
				return this.baseJur;
			}
			set
			{
				this.baseJur = value;
			}
		}

		public System.DateTime LastUpdTs
		{
			get
			{
				return this.lastUpdTs;
			}
			set
			{
				this.lastUpdTs = value;
			}
		}

		public string LastUpdUserid
		{
			get
			{
				return this.lastUpdUserid;
			}
			set
			{
				this.lastUpdUserid = value;
			}
		}

		public string LegalName
		{
			get
			{
				return this.legalName;
			}
			set
			{
				this.legalName = value;
			}
		}

		public string MaAddrLine1
		{
			get
			{
				return this.maAddrLine1;
			}
			set
			{
				this.maAddrLine1 = value;
			}
		}

		public string MaAddrLine2
		{
			get
			{
				return this.maAddrLine2;
			}
			set
			{
				this.maAddrLine2 = value;
			}
		}

		public string MaCity
		{
			get
			{
				return this.maCity;
			}
			set
			{
				this.maCity = value;
			}
		}

		public string MaJur
		{
			get
			{
				return this.maJur;
			}
			set
			{
				this.maJur = value;
			}
		}

		public string MaZip
		{
			get
			{
				return this.maZip;
			}
			set
			{
				this.maZip = value;
			}
		}

		public string OfficeId
		{
			get
			{
				return this.officeId;
			}
			set
			{
				this.officeId = value;
			}
		}

		public string PhAddrLine1
		{
			get
			{
				return this.phAddrLine1;
			}
			set
			{
				this.phAddrLine1 = value;
			}
		}

		public string PhAddrLine2
		{
			get
			{
				return this.phAddrLine2;
			}
			set
			{
				this.phAddrLine2 = value;
			}
		}

		public string PhCity
		{
			get
			{
				return this.phCity;
			}
			set
			{
				this.phCity = value;
			}
		}

		public string PhCounty
		{
			get
			{
				return this.phCounty;
			}
			set
			{
				this.phCounty = value;
			}
		}

		public string PhJur
		{
			get
			{
				return this.phJur;
			}
			set
			{
				this.phJur = value;
			}
		}

		public string PhZip
		{
			get
			{
				return this.phZip;
			}
			set
			{
				this.phZip = value;
			}
		}

		public string RecordStatus
		{
			get
			{
				return this.recordStatus;
			}
			set
			{
				this.recordStatus = value;
			}
		}

		public int Tin
		{
			get
			{
				return this.tin;
			}
			set
			{
				this.tin = value;
			}
		}

		public int Usdot
		{
			get
			{
				return this.usdot;
			}
			set
			{
				this.usdot = value;
			}
		}

		public string WorkstationId
		{
			get
			{
				return this.workstationId;
			}
			set
			{
				this.workstationId = value;
			}
		}

		/// <summary>
		/// Phone is an auto-property with no explicit field; the copy constructor copies it through
		/// the property.
		/// </summary>
		public string Phone { get; set; }
	}
}
