/*
 * Holds one plate search result: vehicle, legal and DBA names, fleet and status fields, plus
 * nested MailingAddressDto and ErrorMessageDto objects that stay null until assigned.
 */
namespace Utility.Standard.Dto.UIC
{
    public class VehicleSearchByPlateResponseDto
    {
        public string VIN { set; get; }

        public string PLATE_NBR { set; get; }

        public string VEH_MAKE { set; get; }

        public int MODEL_CCYY { set; get; }

        public string LEGAL_NAME { set; get; }

        public string DBA_NAME { set; get; }

        public short FL_NBR { set; get; }

        /// <summary>
        /// Kept as text while MODEL_CCYY is an int, so the two are read differently.
        /// </summary>
        public string FL_EXP_CCMMYY { set; get; }

        public string STATUS { set; get; }

        public MailingAddressDto MAILING_ADDRESS { set; get; }

        /// <summary>
        /// A single ErrorMessageDto rather than a list, so it holds only one code and one message.
        /// </summary>
        public ErrorMessageDto ERRORS { set; get; }
    }

    public class MailingAddressDto
    {
        public string STREET { set; get; }

        public string CITY { set; get; }

        public string COUNTY { set; get; }

        public string STATE { set; get; }

        public string ZIP { set; get; }

        public string TYPE { set; get; }
    }

    public class ErrorMessageDto
    {
        public string ERR_CODE { set; get; }

        public string ERR_MESSAGE { set; get; }
    }
}
