using Utility.Standard.Dto;

namespace Utility.Standard.Dto.Mobile
{
	/// <summary>
	/// MInitPaymentReqDto Dto
	/// </summary>
	public class MInitPaymentReqDto : BaseReqDto
	{
		/// <summary>
		/// InvoiceNo
		/// </summary>
		public string InvoiceNo { get; set; }
		/// <summary>
		/// UserId
		/// </summary>
		public string UserId { get; set; }
	}
}
