/*
 * Carries a load's overall dimensions, requested total weight and load type, together with the
 * account, permit code, year, month, supplement and application numbers that identify the permit
 * it belongs to. Each property is a plain pass-through to its private field, marked as a data
 * member so that it travels in the data contract. Nothing is checked on set, and any value left
 * unset reads as zero or null.
 */
namespace Utility.Standard.Vo.Routing
{
	using System;

	using System.Runtime.Serialization;

	/// <summary>
	/// Vo Class for Load Class
	/// </summary>
	[Serializable]
	[DataContract]
	public class RouteLoadInofVO
	{
		#region variables
		private Decimal overallHeight;
		private Decimal overallWidth;
		private Decimal overallLength;
		/// <summary>
		/// Requested gross weight, kept apart from the three dimensions. Like them, it reads as 0
		/// when unset, which cannot be told apart from a real zero.
		/// </summary>
		private Decimal totalWeightRqsted;
		private String loadType;
		private Int32 accountNbr;
		private string permitcode;
		/// <summary>
		/// Int16 caps the year at 32767, which is ample for a four-digit year.
		/// </summary>
		private Int16 permityear;
		/// <summary>
		/// The supplement sequence number is Int32 while the supplement number below is Int16, so
		/// they are two separate values.
		/// </summary>
		private Int32 supseqnbr;
		private Int16 suppNbr;
		private Int32 applicationNbr;
		private Int16 permitMm;


		#region Properties
		/// <summary>
		/// Decimal keeps the dimension exactly as assigned, with no binary floating-point rounding.
		/// </summary>
		[DataMember]
		public Decimal OverallHeight
		{
			get
			{
				return overallHeight;
			}
			set
			{
				overallHeight = value;
			}
		}
		[DataMember]
		public Decimal OverallWidth
		{
			get
			{
				return overallWidth;
			}
			set
			{
				overallWidth = value;
			}
		}
		[DataMember]
		public Decimal OverallLength
		{
			get
			{
				return overallLength;
			}
			set
			{
				overallLength = value;
			}
		}
		[DataMember]
		public Decimal TotalWeightRqsted
		{
			get
			{
				return totalWeightRqsted;
			}
			set
			{
				totalWeightRqsted = value;
			}
		}

		/// <summary>
		/// Stored as free text, so any string, including null, is accepted.
		/// </summary>
		[DataMember]
		public string LoadType
		{
			get { return loadType; }
			set { loadType = value; }
		}

		/// <summary>
		/// Property to get/set AccountNbr
		/// </summary>
		[DataMember]
		public Int32 AccountNbr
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
		/// Property to get/set PermitCode
		/// </summary>
		[DataMember]
		public string PermitCode
		{
			get
			{
				return permitcode;
			}
			set
			{
				permitcode = value;
			}
		}

		/// <summary>
		/// Property to get/set PermitYear
		/// </summary>
		[DataMember]
		public Int16 PermitYear
		{
			get
			{
				return permityear;
			}
			set
			{
				permityear = value;
			}
		}

		/// <summary>
		/// Property to get/set SupplimentSeqNbr
		/// </summary>
		[DataMember]
		public Int32 SupplimentSeqNbr
		{
			get
			{
				return supseqnbr;
			}
			set
			{
				supseqnbr = value;
			}
		}

		/// <summary>
		/// Property to get/set SuppNbr
		/// </summary>
		[DataMember]
		public Int16 SuppNbr
		{
			get
			{
				return suppNbr;
			}
			set
			{
				suppNbr = value;
			}
		}

		/// <summary>
		/// Property to get/set ApplicationNbr
		/// </summary>
		[DataMember]
		public Int32 ApplicationNbr
		{
			get
			{
				return applicationNbr;
			}
			set
			{
				applicationNbr = value;
			}
		}

		/// <summary>
		/// Property to get/set PermitMm
		/// </summary>
		[DataMember]
		public Int16 PermitMm
		{
			get
			{
				return permitMm;
			}
			set
			{
				permitMm = value;
			}
		}
		#endregion
		#endregion
	}
}
