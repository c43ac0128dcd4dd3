using Utility.Standard.Util;

namespace IRPMvc.Core.Support
{
    /// <summary>
    /// The IRP codes the fleet pages compare with (FleetController): the IRP functions of the
    /// fleet steps, address, registrant and customer type codes and the CVIEW UCR operation. The
    /// settings and code groups of Constants (UtilSettings, YES_IND, DocumentStatus, ...) are read
    /// through it as well.
    /// </summary>
    public class IRPSettings : Constants
    {
        /// <summary>IRP functions (webContext.IrpFunction).</summary>
        public const string ADD_ACCOUNT_CARRIER = "AAC";
        public const string ADD_FLEET = "AFL";
        public const string CONFIRM_FLEET_NUMBER = "CFN";
        public const string CONFIRM_CANCEL_ACCEPT_FLEET = "CFF";
        public const string RENEW_WITHOUT_CREDENTIALS = "RNC";
        public const string UPDATE_FLEET = "UPDATE_FLEET";

        /// <summary>Parent RIN indicator of an account whose number is a CVOR.</summary>
        public const string CVOR = "C";
        /// <summary>ValidAddressInd of an address mail came back from.</summary>
        public const string DEAD_ADDRESS_IND = "D";
        /// <summary>Address types of the fleet page (P physical, M mailing, S shipping).</summary>
        public const string MAILING_ADDRESS = "M";
        public const string SHIPPING_ADDRESS = "S";
        /// <summary>Registration type of an individual, and the address application type.</summary>
        public const string INDIVIDUAL = "I";
        /// <summary>CMVS customer type of a business.</summary>
        public const string BUSINESS = "B";
        /// <summary>Carrier type and UCR application of an IRP carrier.</summary>
        public const string IRP = "IRP";
        /// <summary>Document module of the fleet page.</summary>
        public const string FLEET = "FLEET";
        /// <summary>Code of the overridable unpaid-UCR message.</summary>
        public const string OVERRIDE_UCR_UNPAID_CODE = "OVERRIDE_UCR_UNPAID_CODE";
        /// <summary>Name of the fleet model's reporting services part (its field prefix).</summary>
        public const string REPORTING_SERVICES = "reportingServices";
        public const string MissouriJuris = "MO";
        public const string HYPHEN = " - ";
        public const string EFILER_YES_IND = "Y";
        /// <summary>CVIEW operation that reads a carrier's UCR payment.</summary>
        public const string CVIEW_CARRIER_UCR = "CviewCarrierUCR";
        /// <summary>Code table of carrier types.</summary>
        public const string CARRTYP = CdTableNames.CARRIER_TYPES;
    }
}
