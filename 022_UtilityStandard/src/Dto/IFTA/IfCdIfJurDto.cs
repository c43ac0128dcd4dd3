/*
 * Holds one jurisdiction's reference record: its name and code, operating and fuel flags, office
 * contact and address details, a TIN and two header strings. Every member is a plain property over
 * its own field with no logic. The one exception is DistanceExemptionsF, an auto-property whose
 * backing field the compiler supplies.
 */
#region

using System;
using Utility.Standard.Util;
#endregion


namespace Utility.Standard.Dto.IFTA
{
	/// <summary>
	/// Summary description for IfCdIfJurDto.
	/// </summary>
	public class IfCdIfJurDto
	{

	

		//..Constructor
		public IfCdIfJurDto()
		{
        }
	
				//..Properties		   
		private string jurisdiction;

		public string Jurisdiction 
		{
			get{ return jurisdiction; }
			set{ jurisdiction = value; }
		}

		private string juriCode;

		public string JuriCode 
		{
			get{ return juriCode; }
			set{ juriCode = value; }
		}

		/// <summary>
		/// The flags are of mixed types. IftaOprF and BulkFuelF are bool and default to false.
		/// DistanceExemptionsF, RpcF, ClearingHouseF, BaseJuriFlag and IftaJuriFlag are strings
		/// that start null, so callers compare them against whatever codes the data holds.
		/// </summary>
		private bool iftaOprF;

		public bool IftaOprF 
		{
			get{ return iftaOprF; }
			set{ iftaOprF = value; }
		}

		public string DistanceExemptionsF { get; set; }


		private bool bulkFuelF;

		public bool BulkFuelF 
		{
			get{ return bulkFuelF; }
			set{ bulkFuelF = value; }
		} 

        private string nonIftaMlgInd;

		public string NonIftaMlgInd 
		{
			get{ return nonIftaMlgInd; }
			set{ nonIftaMlgInd = value; }
		}

		private string countryCodeInd;

		public string CountryCodeInd 
		{
			get{ return countryCodeInd; }
			set{ countryCodeInd = value; }
		}

		/// <summary>
		/// lastUpdTs and jurSrvcTs stay at DateTime.MinValue until they are set.
		/// </summary>
		private DateTime lastUpdTs;

		public DateTime LastUpdTs 
		{
			get{ return lastUpdTs; }
			set{ lastUpdTs = value; }
		}

		private string lastUpdUserId;

		public string LastUpdUserId 
		{
			get{ return lastUpdUserId; }
			set{ lastUpdUserId = value; }
		}
		
		private string internetAddr;

		public string InternetAddr 
		{
			get{ return internetAddr; }
			set{ internetAddr = value; }
		}

		private string rpcF;

		public string RpcF 
		{
			get{ return rpcF; }
			set{ rpcF = value; }
		}

		private string clearingHouseF;

		public string ClearingHouseF 
		{
			get{ return clearingHouseF; }
			set{ clearingHouseF = value; }
		}

		private string jurPhone;

		public string JurPhone 
		{
			get{ return jurPhone; }
			set{ jurPhone = value; }
		}

		private string jurFax;

		public string JurFax 
		{
			get{ return jurFax; }
			set{ jurFax = value; }
		}

		private DateTime jurSrvcTs;

		public DateTime JurSrvcTs 
		{
			get{ return jurSrvcTs; }
			set{ jurSrvcTs = value; }
		}

		private string baseJuriFlag;

		public string BaseJuriFlag 
		{
			get{ return baseJuriFlag; }
			set{ baseJuriFlag = value; }
		}

		/// <summary>
		/// JurisMaxGrossWeight is a string, so any numeric comparison must parse it first, and it
		/// is null until set.
		/// </summary>
		private string jurisMaxGrossWeight;

		public string JurisMaxGrossWeight 
		{
			get{ return jurisMaxGrossWeight; }
			set{ jurisMaxGrossWeight = value; }
		}

		private string iftaJuriFlag;

		public string IftaJuriFlag 
		{
			get{ return iftaJuriFlag; }
			set{ iftaJuriFlag = value; }
		}

		private string iftaJurAddrLineOne;

		/// <summary>
		/// The properties IftaJuraddrlineOne and IftaJuraddrlineTwo are cased differently from
		/// their fields, so a search by field name will not find them.
		/// </summary>
		public string IftaJuraddrlineOne 
		{
			get{ return iftaJurAddrLineOne; }
			set{ iftaJurAddrLineOne = value; }
		}

		private string iftaJurAddrLineTwo;

		public string IftaJuraddrlineTwo 
		{
			get{ return iftaJurAddrLineTwo; }
			set{ iftaJurAddrLineTwo = value; }
		}

		private string iftaJurCity;

		public string IftaJurCity 
		{
			get{ return iftaJurCity; }
			set{ iftaJurCity = value; }
		}

		private string iftaJurZip;

		public string IftaJurZip 
		{
			get{ return iftaJurZip; }
			set{ iftaJurZip = value; }
		}

		private string iftaJurContactName;

		public string IftaJurContactName 
		{
			get{ return iftaJurContactName; }
			set{ iftaJurContactName = value; }
		}

		private string iftaJurDeptName;

		public string IftaJurDeptName 
		{
			get{ return iftaJurDeptName; }
			set{ iftaJurDeptName = value; }
		}

		/// <summary>
		/// IftaJurTin is an int that defaults to 0, so an unset TIN reads as 0 rather than null.
		/// </summary>
		private int iftaJurTin;

		public int IftaJurTin 
		{
			get{ return iftaJurTin; }
			set{ iftaJurTin = value; }
		}

		private string iftaHeader1;

		public string IftaHeader1 
		{
			get{ return iftaHeader1; }
			set{ iftaHeader1 = value; }
		}

		private string iftaHeader2;

		public string IftaHeader2 
		{
			get{ return iftaHeader2; }
			set{ iftaHeader2 = value; }
		}







	}//..End class

}//..End Namespace
