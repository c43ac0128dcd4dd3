using System.Runtime.Serialization;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
	/// <summary>
	/// MSupplementDto
	/// </summary>
	public class MSupplementDto
	{
		/// <summary>
		/// FL_NBR
		/// </summary>
		[DataMember]
		public string FL_NBR { get; set; }

		/// <summary>
		/// FL_EXP_CCYY
		/// </summary>
		[DataMember]
		public string FL_EXP_CCYY { get; set; }

		/// <summary>
		/// FL_EXP_MM
		/// </summary>
		[DataMember]
		public string FL_EXP_MM { get; set; }

		/// <summary>
		/// SUP_NBR
		/// </summary>
		[DataMember]
		public string SUP_NBR { get; set; }

		/// <summary>
		/// SUP_TYPE_IND
		/// </summary>
		[DataMember]
		public string SUP_TYPE_IND { get; set; }

		/// <summary>
		/// SUP_STAT_IND
		/// </summary>
		[DataMember]
		public string SUP_STAT_IND { get; set; }

		/// <summary>
		/// INVOICE_NBR
		/// </summary>
		[DataMember]
		public string INVOICE_NBR { get; set; }

		/// <summary>
		/// TVR_ISSUE_DT
		/// </summary>
		[DataMember]
		public string TVR_ISSUE_DT { get; set; }

		/// <summary>
		/// TMP_AUTH_F
		/// </summary>
		[DataMember]
		public string TMP_AUTH_F { get; set; }

		/// <summary>
		/// TMP_AUTH_DAYS_NBR
		/// </summary>
		[DataMember]
		public string TMP_AUTH_DAYS_NBR { get; set; }

		/// <summary>
		/// SUP_EFF_DT
		/// </summary>
		[DataMember]
		public string SUP_EFF_DT { get; set; }

		/// <summary>
		/// PAY_RECEIPT_DT
		/// </summary>
		[DataMember]
		public string PAY_RECEIPT_DT { get; set; }

		/// <summary>
		/// PAYMENT_DT
		/// </summary>
		[DataMember]
		public string PAYMENT_DT { get; set; }

		/// <summary>
		/// INVOICE_DT
		/// </summary>
		[DataMember]
		public string INVOICE_DT { get; set; }

		/// <summary>
		/// LATE_PAYMENT
		/// </summary>
		[DataMember]
		public string LATE_PAYMENT { get; set; }

		/// <summary>
		/// PAID_AMOUNT
		/// </summary>
		[DataMember]
		public string PAID_AMOUNT { get; set; }

		/// <summary>
		/// CMV_FL_TYPE
		/// </summary>
		[DataMember]
		public string CMV_FL_TYPE { get; set; }

		/// <summary>
		/// UID
		/// </summary>
		[DataMember]
		public string UID { get; set; }

		/// <summary>
		/// FL_CARRIER_TYPE_IND
		/// </summary>
		[DataMember]
		public string FL_CARRIER_TYPE_IND { get; set; }

		/// <summary>
		/// AUTH_CD
		/// </summary>
		[DataMember]
		public string AUTH_CD { get; set; }

		/// <summary>
		/// SuspendedVehicles
		/// </summary>
		[DataMember]
		public int SuspendedVehicles { get; set; }

		/// <summary>
		/// AllVehicles
		/// </summary>
		[DataMember]
		public int AllVehicles { get; set; }
		/// <summary>
		/// Error Details
		/// </summary>
		[DataMember]
		public MErrorDto ErrorDetails { get; set; }
		/// <summary>
		/// Problem Dto
		/// </summary>
		[DataMember]
		public MProblemDtos ProblemDto { get; set; }
	}
}
