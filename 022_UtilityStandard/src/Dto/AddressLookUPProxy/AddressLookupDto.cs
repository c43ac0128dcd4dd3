/*
 * Serializable holder for the result of one address lookup: return and error codes, delivery
 * lines, city, state and zip parts, postal routing codes, county data and resulting addresses.
 * Every property is a plain get/set pair over a private field, with no validation or conversion.
 * All values, numeric-looking ones included, are strings and stay null until set.
 */
#region Namespace Imports

using System;

#endregion

namespace Utility.Standard.Dto.AddressLookUPProxy
{
	/// <summary>
	/// Runtime serialization copies the private fields by name, so renaming a field changes the
	/// serialized form even if the property keeps its name.
	/// </summary>
	[Serializable]
	public class AddressLookupDto
	{
		#region --------------------- Private variables ---------------------

		private string returnCode;
		private string errorCode;
		private string firmname;
		private string urbanization;
		private string dline1;
		private string dline2;
		private string citystatezip;
		private string stringaddress;
		private string dpc;
		private string checkdigit;
		private string cityname;
		private string stcode;
		/// <summary>
		/// Held as a string, so zips with leading zeros and empty values survive unchanged.
		/// </summary>
		private string zip;
		private string zipplus;
		private string carrierroute;
		private string lacs;
		private string lotcode;
		private string lotsequence;
		private string pmb;
		private string streetnumber;
		private string secabbrcode;
		private string countyname;
		private string countynum;
		private string secnumber;
		private string resultingaddresses;

		#endregion --------------------- Private variables ---------------------

		#region --------------------- Properties ---------------------
		/// <summary>
		/// Properties set their backing field as given, so callers must trim or check values
		/// themselves.
		/// </summary>
		public string ReturnCode
		{
			set { this.returnCode = value; }
			get { return returnCode; }
		}

		public string ErrorCode
		{
			set { this.errorCode = value; }
			get { return errorCode; }
		}
		public string Firmname
		{
			set { this.firmname = value; }
			get { return firmname; }
		}

		public string Urbanization
		{
			set { this.urbanization = value; }
			get { return urbanization; }
		}
		public string Dline1
		{
			set { this.dline1 = value; }
			get { return dline1; }
		}
		public string Dline2
		{
			set { this.dline2 = value; }
			get { return dline2; }
		}
		public string Citystatezip
		{
			set { this.citystatezip = value; }
			get { return citystatezip; }
		}
		public string Stringaddress
		{
			set { this.stringaddress = value; }
			get { return stringaddress; }
		}
		public string Dpc
		{
			set { this.dpc = value; }
			get { return dpc; }
		}
		public string Checkdigit
		{
			set { this.checkdigit = value; }
			get { return checkdigit; }
		}
		public string Cityname
		{
			set { this.cityname = value; }
			get { return cityname; }
		}
		public string Stcode
		{
			set { this.stcode = value; }
			get { return stcode; }
		}
		public string Zip
		{
			set { this.zip = value; }
			get { return zip; }
		}
		public string Zipplus
		{
			set { this.zipplus = value; }
			get { return zipplus; }
		}
		public string Carrierroute
		{
			set { this.carrierroute = value; }
			get { return carrierroute; }
		}
		public string Lacs
		{
			set { this.lacs = value; }
			get { return lacs; }
		}
		public string Lotcode
		{
			set { this.lotcode = value; }
			get { return lotcode; }
		}
		public string Lotsequence
		{
			set { this.lotsequence = value; }
			get { return lotsequence; }
		}
		public string Pmb
		{
			set { this.pmb = value; }
			get { return pmb; }
		}
		public string Streetnumber
		{
			set { this.streetnumber = value; }
			get { return streetnumber; }
		}
		public string Secabbrcode
		{
			set { this.secabbrcode = value; }
			get { return secabbrcode; }
		}
		public string Countyname
		{
			set { this.countyname = value; }
			get { return countyname; }
		}
		public string Countynum
		{
			set { this.countynum = value; }
			get { return countynum; }
		}
		public string Secnumber
		{
			set { this.secnumber = value; }
			get { return secnumber; }
		}
		/// <summary>
		/// A single string, not a collection; whatever the caller stores is kept as-is.
		/// </summary>
		public string Resultingaddresses
		{
			set { this.resultingaddresses = value; }
			get { return resultingaddresses; }
		}

		#endregion --------------------- Properties ---------------------
	}
}
