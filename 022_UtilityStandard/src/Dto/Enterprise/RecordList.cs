/*
 * Carries one jurisdiction's identifying codes and its tax rates as plain string properties for
 * data contract serialization. Every value, including each rate, is kept as text, and nothing here
 * parses or checks it.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
	/// <summary>
	/// Jurisdiction tax rate record.
	/// </summary>
	[Serializable]
	[DataContract]
	public class RecordList
	{
		private string statecode;
		private string jurType;
		private string jurCode;
		private string jurFIPSCode;
		private string genTaxRateCMV;
		private string genTaxRateIRP;
		private string foodDrugTaxRateCMV;
		private string foodDrugTaxRateIRP;
		private string jurisdictionType;

		/// <summary>
		/// The logger field has no DataMember attribute, so data contract serialization leaves it
		/// out.
		/// </summary>
		AppLogger logger = new AppLogger(typeof(AccountDto));
		/// <summary>
		/// A DataMember attribute on each of the nine properties puts every one of them in the
		/// contract under its own property name.
		/// </summary>
		[DataMember]
		public string Statecode { get => statecode; set => statecode = value; }
		[DataMember]
		public string JurType { get => jurType; set => jurType = value; }
		[DataMember]
		public string JurCode { get => jurCode; set => jurCode = value; }
		[DataMember]
		public string JurFIPSCode { get => jurFIPSCode; set => jurFIPSCode = value; }
		[DataMember]
		public string GenTaxRateCMV { get => genTaxRateCMV; set => genTaxRateCMV = value; }
		[DataMember]
		public string GenTaxRateIRP { get => genTaxRateIRP; set => genTaxRateIRP = value; }
		[DataMember]
		public string FoodDrugTaxRateCMV { get => foodDrugTaxRateCMV; set => foodDrugTaxRateCMV = value; }
		[DataMember]
		public string FoodDrugTaxRateIRP { get => foodDrugTaxRateIRP; set => foodDrugTaxRateIRP = value; }
		[DataMember]
		public string JurisdictionType { get => jurisdictionType; set => jurisdictionType = value; }
	}
}
