namespace Utility.Standard.Dto.Enterprise
{
    public partial class McsRefundTransDto
    {
        /// <summary>RefundStatusInd of a refund still open.</summary>
        public const string RefundStatusInd_OP = "OP";
    }
}
