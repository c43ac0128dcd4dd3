/*
 * Holds a status, an AppErrors instance and an activity detail string.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.WebPay
{
    public class VoidPaymentResponseDto
    {
        public string Status { get; set; }

        /// <summary>
        /// Created along with the object, so AppErrors is non-null unless a caller assigns null.
        /// </summary>
        private AppErrors _AppErrors = new AppErrors();
        public AppErrors AppErrors
        {
            get { return _AppErrors; }
            set { _AppErrors = value; }
        }

        public string ActivityDetailString { get; set; }
    }
}
