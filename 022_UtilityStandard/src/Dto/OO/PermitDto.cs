using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{    
    /// <summary>
    /// Used to transfer data about a OO permit between the application layers.
    /// </summary>
    public class PermitFlexDto 
	{
		private AppLogger logger = new AppLogger( typeof(ODPermitDto) ); 

		private int accountNbr;
		private string permitCD;
		private short permitCCYY;
		private int seqNbr;
		private int permitNbr;
		private string lastUpdUserId;
		/// <summary>
		/// Effective and expiry dates are kept as plain text, and nothing here parses them or
		/// checks their format.
		/// </summary>
		private string permitEffDate;
		private string permitExpDate;
		private string permitCategory;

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


		public  int getAccountNbr()
		{
			return accountNbr;
		}

		public  void setAccountNbr( int value )
		{
            accountNbr = value;
		}


		public string  PermitCD 
		{
			get
			{
				return permitCD;
			}
			set
			{
				permitCD = value;
			}
		}


		public  string getPermitCD()
		{
			return permitCD;
		}

		public  void setPermitCD( string value )
		{
			permitCD = value;
		}


		public short  PermitCCYY 
		{
			get
			{
				return permitCCYY;
			}
			set
			{
				permitCCYY = value;
			}
		}


		public  short getPermitCCYY()
		{
			return permitCCYY;
		}

		public  void setPermitCCYY( short value )
		{
			permitCCYY = value;
		}


		public int  SeqNbr 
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


		public  int getSeqNbr()
		{
			return seqNbr;
		}

		public  void setSeqNbr( int value )
		{
			seqNbr = value;
		}


		public int  PermitNbr 
		{
			get
			{
				return permitNbr;
			}
			set
			{
				permitNbr = value;
			}
		}


		public  int getPermitNbr()
		{
			return permitNbr;
		}

		public  void setPermitNbr( int value )
		{
			permitNbr = value;
		}


		public string  LastUpdUserId 
		{
			get
			{
				return lastUpdUserId;
			}
			set
			{
				lastUpdUserId = value;
			}
		}


		public  string getLastUpdUserId()
		{
			return lastUpdUserId;
		}

		public  void setLastUpdUserId( string value )
		{
			lastUpdUserId = value;
		}


		public string  PermitEffDate 
		{
			get
			{
				return permitEffDate;
			}
			set
			{
				permitEffDate = value;
			}
		}


		public  string getPermitEffDate()
		{
			return permitEffDate;
		}

		public  void setPermitEffDate( string value )
		{
			permitEffDate = value;
		}


		public string  PermitExpDate 
		{
			get
			{
				return permitExpDate;
			}
			set
			{
				permitExpDate = value;
			}
		}


		public  string getPermitExpDate()
		{
			return permitExpDate;
		}

		public  void setPermitExpDate( string value )
		{
			permitExpDate = value;
		}

		public String PermitCategory
		{
			get 
			{
				return permitCategory;
			}
			set 
			{
				permitCategory = value;
			}
		}

		public String getPermitCategory()
		{
			return permitCategory;
		}

		public void setPermitCategory(String value)
		{
			permitCategory = value;
		}


		/// <summary>
		/// Leaves numbers at zero and strings null. This class has no getString or setObject, so
		/// values only arrive through the properties or the matching get/set methods, which share
		/// the same fields.
		/// </summary>
		public PermitFlexDto()
		{		}


	}

	/// <summary>
	/// Used for storing maximum length of vehicle.

	/// </summary>
	public class MaxLength
	{
		/// <summary>
		/// Every length starts at 0 until it is set. Nothing here converts units or checks ranges.
		/// </summary>
		public MaxLength()
		{
		}

		private double truckLength;
		private double tractorLength;
		private double singleSTLength;
		private double tandemLength;
		
		/// <summary>
		/// Used to get max Truck length.

		/// </summary>
		/// <return>double Max Truvk Length</return>
		public double TruckLength
		{
			get
			{
				return truckLength;
			}
			set
			{
				truckLength = value;
			}
		}

		/// <summary>
		/// Used to get max Tractor length.

		/// </summary>
		/// <return>double Max Tractor Length</return>
		public double TractorLength
		{
			get
			{
				return tractorLength;
			}
			set
			{
				tractorLength = value;
			}
		}

		/// <summary>
		/// Used to get max Single ST length.

		/// </summary>
		/// <return>double Max Single ST Length.</return>
		public double SingleSTLength
		{
			get
			{
				return singleSTLength;
			}
			set
			{
				singleSTLength = value;
			}
		}

		/// <summary>
		/// Used to get max Tandem length.

		/// </summary>
		/// <return>double Max Tandem Length.</return>
		public double TanemLength
		{
			get
			{
				return tandemLength;
			}
			set
			{
				tandemLength = value;
			}
		}
		
	}

	/// <summary>
	/// Used for storing maximum weight of vehicle.

	/// </summary>
	public class MaxWeight
	{
		/// <summary>
		/// Every weight limit starts at 0 until it is set. Nothing checks that the values are
		/// positive or that the axle limits stay below the gross limit.
		/// </summary>
		public MaxWeight()
		{
		}

		private double maxGrossWeight;
		private double maxSingleAxleWeight;
		private double maxTandemAxleWeight;
		private double maxTripleAxleWeight;
		private double maxQuadAxleWeight;

		/// <summary>
		/// Used to get Max Gross Weight.

		/// </summary>
		/// <return>double max gross weight.</return>
		public double MaxGrossWeight
		{
			get
			{
				return maxGrossWeight;
			}
			set
			{
				maxGrossWeight = value;
			}
		}

		/// <summary>
		/// Used to get Max Single Axle Weight.

		/// </summary>
		/// <return>double max single axle weight.</return>
		public double MaxSingleAxleWeight
		{
			get
			{
				return maxSingleAxleWeight;
			}
			set
			{
				maxSingleAxleWeight = value;
			}
		}

		/// <summary>
		/// Used to get Max Tandem Axle Weight.

		/// </summary>
		/// <return>double max tandem axle weight.</return>
		public double MaxTandemAxleWeight
		{
			get
			{
				return maxTandemAxleWeight;
			}
			set
			{
				maxTandemAxleWeight = value;
			}
		}

		/// <summary>
		/// Used to get Triple Axle Weight.

		/// </summary>
		/// <return>double max triple axle weight.</return>
		public double MaxTripleAxleWeight
		{
			get
			{
				return maxTripleAxleWeight;
			}
			set
			{
				maxTripleAxleWeight = value;
			}
		}

		/// <summary>
		/// Used to get Max Quad Axle Weight.

		/// </summary>
		/// <return>double max quad axle weight.</return>
		public double MaxQuadAxleWeight
		{
			get
			{
				return maxQuadAxleWeight;
			}
			set
			{
				maxQuadAxleWeight = value;
			}
		}
		
	}
}
