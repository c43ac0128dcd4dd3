/*
 * Translates payment type strings into short payment method codes for the RMS service class; each
 * private mapping method is a pure switch over fixed strings. The general mapping can also return
 * the supplied number as text, while the deposit mapping recognises fewer types and sends the rest
 * to the fallback code.
 */
using System.ServiceModel;
using Utility.Standard;

namespace RMSAgent.Standard.Service.Impl {
    #region Productions

    /// <summary>
    /// RMS trans Agent 服務
    /// </summary>
    public partial class RMSServiceImpl : RMSService {
        #region UTILITIES
        /// <summary>
        /// Case-sensitive exact match on payType; the value of can is used only for the eight types
        /// that return it as text.
        /// </summary>
        private string getPaymentMethodCode(string payType, int can) {
            string payMethod = "";
            switch (payType) {
                case "UICSH": payMethod = "CA"; break;
                case "UICHQ": payMethod = "CH"; break;
                case "CICSH": payMethod = "CA"; break;
                case "CICHQ": payMethod = "CH"; break;
                case "CICRD": payMethod = "CC"; break;
                case "UICRD": payMethod = "CC"; break;
                case "CIDEC": payMethod = "CC"; break;
                case "UIDEC": payMethod = "CC"; break;
                // These cases return can in decimal text, so can = 3 yields "3" rather than a
                // letter code.
                case "CIIPR": payMethod = can.ToString(); break;
                case "CIOPR": payMethod = can.ToString(); break;
                case "UIIPR": payMethod = can.ToString(); break;
                case "UIOPR": payMethod = can.ToString(); break;
                case "CIISC": payMethod = can.ToString(); break;
                case "CIOSC": payMethod = can.ToString(); break;
                case "UIISC": payMethod = can.ToString(); break;
                case "UIOSC": payMethod = can.ToString(); break;
                case "CICEF": payMethod = "CH"; break;
                case "UICEF": payMethod = "CH"; break;
                case "CIEFT": payMethod = "EF"; break;
                case "UIEFT": payMethod = "EF"; break;
                // Any unlisted or null payType, including lower-case variants, yields "OT".
                default: payMethod = "OT"; break;
            }

            return payMethod;
        }

        /// <summary>
        /// CIDEC, UIDEC, CIEFT, UIEFT and the number-returning types all fall to "OT" here.
        /// </summary>
        private string getPaymentMethodCodeForDeposit(string payType) {
            string payMethod = "";
            switch (payType) {
                case "UICSH": payMethod = "CA"; break;
                case "UICHQ": payMethod = "CH"; break;
                case "CICSH": payMethod = "CA"; break;
                case "CICHQ": payMethod = "CH"; break;
                case "CICRD": payMethod = "CC"; break;
                case "UICRD": payMethod = "CC"; break;
                case "CICEF": payMethod = "CH"; break;
                case "UICEF": payMethod = "CH"; break;
                default: payMethod = "OT"; break;
            }

            return payMethod;
        }
        #endregion
    }
    #endregion
}
