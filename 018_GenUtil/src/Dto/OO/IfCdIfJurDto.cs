/*
 * Holds one jurisdiction record as twelve plain fields: names, flags, a maximum gross weight kept
 * as text, address and contact lines, and an integer TIN. Each field can be reached two ways,
 * through a property and through a Java-style get/set method pair. Both routes read and write the
 * same backing field, so a value set through one is seen at once through the other. No member
 * validates, converts or copies anything, and every string starts as null and the TIN as 0 until a
 * caller assigns them.
 */
using GenUtil.Util;
namespace GenUtil.Dto.OO
{
	public class IfCdIfJurDto
	{
		private string jurisdiction;
		private string juriCode;
		private string baseJuriFlag;
		/// <summary>
		/// Stored as a string, so no numeric range or unit is enforced here; a caller that computes
		/// with it must parse it first.
		/// </summary>
		private string jurisMaxGrossWeight;
		private string iftaJuriFlag;
		private string iftaJurAddrLineOne;
		private string iftaJurAddrLineTwo;
		private string iftaJurCity;
		private string iftaJurZip;
		private string iftaJurContactName;
		private string iftaJurDeptName;
		/// <summary>
		/// The only non-string field; as an int it cannot be null, so an unset TIN reads as 0
		/// rather than as missing.
		/// </summary>
		private int iftaJurTin;
		public string Jurisdiction
		{
			get
			{
				return this.jurisdiction;
			}
			set
			{
				this.jurisdiction = value;
			}
		}
		public string JuriCode
		{
			get
			{
				return this.juriCode;
			}
			set
			{
				this.juriCode = value;
			}
		}
		public string BaseJuriFlag
		{
			get
			{
				return this.baseJuriFlag;
			}
			set
			{
				this.baseJuriFlag = value;
			}
		}
		/// <summary>
		/// Leaves every field at its default, so callers fill the object field by field through the
		/// properties or setters.
		/// </summary>
		public IfCdIfJurDto()
		{
		}
		public string getBaseJuriFlag()
		{
			return this.baseJuriFlag;
		}
		public string getJuriCode()
		{
			return this.juriCode;
		}
		public string getJurisdiction()
		{
			return this.jurisdiction;
		}
		public string JurisMaxGrossWeight
		{
			get
			{
				return this.jurisMaxGrossWeight;
			}
			set
			{
				this.jurisMaxGrossWeight = value;
			}
		}
		public string getJurisMaxGrossWeight()
		{
			return this.jurisMaxGrossWeight;
		}
		public void setBaseJuriFlag(string value)
		{
			this.baseJuriFlag = value;
		}
		public void setJuriCode(string value)
		{
			this.juriCode = value;
		}
		public void setJurisdiction(string value)
		{
			this.jurisdiction = value;
		}
		public void setJurisMaxGrossWeight(string value)
		{
			this.jurisMaxGrossWeight = value;
		}
		public string IftaJuriFlag
		{
			get
			{
				return this.iftaJuriFlag;
			}
			set
			{
				this.iftaJuriFlag = value;
			}
		}
		public string getIftaJuriFlag()
		{
			return this.iftaJuriFlag;
		}
		public void setIftaJuriFlag(string value)
		{
			this.iftaJuriFlag = value;
		}
		/// <summary>
		/// The property and its get/set pair spell the name with a lower-case 'addrline' but wrap
		/// iftaJurAddrLineOne; the line-two members below follow the same pattern.
		/// </summary>
		public string IftaJuraddrlineOne
		{
			get
			{
				return this.iftaJurAddrLineOne;
			}
			set
			{
				this.iftaJurAddrLineOne = value;
			}
		}
		public string getIftaJuraddrlineOne()
		{
			return this.iftaJurAddrLineOne;
		}
		public void setIftaJuraddrlineOne(string value)
		{
			this.iftaJurAddrLineOne = value;
		}
		public string IftaJuraddrlineTwo
		{
			get
			{
				return this.iftaJurAddrLineTwo;
			}
			set
			{
				this.iftaJurAddrLineTwo = value;
			}
		}
		public string getIftaJuraddrlineTwo()
		{
			return this.iftaJurAddrLineTwo;
		}
		public void setIftaJuraddrlineTwo(string value)
		{
			this.iftaJurAddrLineTwo = value;
		}
		public string IftaJurCity
		{
			get
			{
				return this.iftaJurCity;
			}
			set
			{
				this.iftaJurCity = value;
			}
		}
		public string getIftaJurCity()
		{
			return this.iftaJurCity;
		}
		public void setIftaJurCity(string value)
		{
			this.iftaJurCity = value;
		}
		public string IftaJurZip
		{
			get
			{
				return this.iftaJurZip;
			}
			set
			{
				this.iftaJurZip = value;
			}
		}
		public string getIftaJurZip()
		{
			return this.iftaJurZip;
		}
		public void setIftaJurZip(string value)
		{
			this.iftaJurZip = value;
		}
		public string IftaJurContactName
		{
			get
			{
				return this.iftaJurContactName;
			}
			set
			{
				this.iftaJurContactName = value;
			}
		}
		public string getIftaJurContactName()
		{
			return this.iftaJurContactName;
		}
		/// <summary>
		/// Writes the same field that the IftaJurContactName property and getIftaJurContactName
		/// read; callers must use this exact spelling of the setter name.
		/// </summary>
		public void setIftaJurConatactName(string value)
		{
			this.iftaJurContactName = value;
		}
		public string IftaJurDeptName
		{
			get
			{
				return this.iftaJurDeptName;
			}
			set
			{
				this.iftaJurDeptName = value;
			}
		}
		public string getIftaJurDeptName()
		{
			return this.iftaJurDeptName;
		}
		public void setIftaJurDeptName(string value)
		{
			this.iftaJurDeptName = value;
		}
		public int IftaJurTin
		{
			get
			{
				return this.iftaJurTin;
			}
			set
			{
				this.iftaJurTin = value;
			}
		}
		public int getIftaJurTin()
		{
			return this.iftaJurTin;
		}
		public void setIftaJurTin(int value)
		{
			this.iftaJurTin = value;
		}
	}
}
