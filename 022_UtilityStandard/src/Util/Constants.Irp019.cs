/*
 * Maps an IRP function code to the ordered list of program (page) names its transaction walks
 * through, with GiveIrpFunctionSeq for regular transactions and GiveIrpFunctionSeqError for error
 * corrections and audits. Each call builds a new list: a head of pages picked by a switch or
 * if-chain, then a shared tail of billing, payment and credential pages. The static settings
 * SkipMilageAndWeightPageForIntrastate and IsDisplayFleetVehPage are read on each call and decide
 * whether some pages appear.
 */
using System.Collections.Generic;

namespace Utility.Standard.Util
{
    /// <summary>
    /// IRP transaction tab order per function (019's TabAction, ErrorTabAction and TransTab).
    /// The sequences follow the page flow of 019's ProgramPredictor and ErrorProgramPredictor.
    /// </summary>
    public partial class Constants
    {
        /// <summary>
        /// Programs an IRP function passes through, in order.
        /// </summary>
        public static List<string> GiveIrpFunctionSeq(string irpFunction, string role, bool isIntrastateFleet)
        {
            // Only AAC, RWC and AFL consult this flag; every other function keeps its mileage and
            // weight pages whatever the fleet type or setting.
            bool skipMileageAndWeight = isIntrastateFleet && SkipMilageAndWeightPageForIntrastate;
            var seq = new List<string>();
            // The switch is case-sensitive: a code such as "aac", or any code not listed, adds no
            // head pages, and the list is just BILLING, PAYMENT, CREDENTIAL_ASSIGNMENT.
            switch (irpFunction)
            {
                // Example: AAC on an intrastate fleet with the skip setting on gives ACCOUNT,
                // FLEET, VEHICLE, BILLING, PAYMENT, CREDENTIAL_ASSIGNMENT; with it off, MILEAGE
                // and WEIGHT_GROUP_DETAILS follow FLEET.
                case "AAC":
                    seq.Add("ACCOUNT");
                    seq.Add("FLEET");
                    if (!skipMileageAndWeight) { seq.Add("MILEAGE"); seq.Add("WEIGHT_GROUP_DETAILS"); }
                    seq.Add("VEHICLE");
                    break;
                case "RWC":
                    seq.Add("ACCOUNT");
                    seq.Add("FLEET");
                    if (!skipMileageAndWeight) { seq.Add("MILEAGE"); seq.Add("WEIGHT_GROUP_DETAILS"); }
                    seq.Add("VEHICLE_RENEWAL");
                    break;
                case "AFL":
                    seq.Add("FLEET");
                    if (!skipMileageAndWeight) { seq.Add("MILEAGE"); seq.Add("WEIGHT_GROUP_DETAILS"); }
                    seq.Add("VEHICLE");
                    break;
                case "AVE":
                case "AXV":
                case "CVF":
                case "CVN":
                    seq.Add("WEIGHT_GROUP_DETAILS");
                    seq.Add("VEHICLE");
                    break;
                case "CWT":
                    seq.Add("WEIGHT_GROUP_DETAILS");
                    // FLEET_VEHICLE appears only while IsDisplayFleetVehPage is true; otherwise
                    // CWT goes straight from weight groups to billing.
                    if (IsDisplayFleetVehPage) seq.Add("FLEET_VEHICLE");
                    break;
                case "AJU":
                    seq.Add("MILEAGE");
                    seq.Add("WEIGHT_GROUP_DETAILS");
                    break;
                case "XFF":
                    seq.Add("WEIGHT_GROUP_DETAILS");
                    seq.Add("FROM_FLEET_VEHICLE_SELECTION");
                    break;
                case "SFN":
                case "CFN":
                case "CFF":
                    seq.Add("FLEET");
                    if (IsDisplayFleetVehPage) seq.Add("FLEET_VEHICLE");
                    break;
                case "REI":
                case "RNC":
                    seq.Add("MILEAGE");
                    break;
                case "DEV":
                    seq.Add("DELETE_VEHICLE");
                    break;
                case "CMB":
                    seq.Add("DELETE_VEHICLE");
                    seq.Add("VEHICLE_RENEWAL");
                    break;
                case "VCV":
                    seq.Add("VIN_COR_VEH_SELECTION");
                    break;
                case "VRE":
                    seq.Add("VEHICLE_REINSTATEMENT");
                    break;
                case "RTG":
                    seq.Add("REPLACETAGVEHICLE");
                    break;
                // The only case that returns early, so an account update gets no billing, payment
                // or credential pages.
                case "update_account":
                    seq.Add("ACCOUNT");
                    return seq;
            }
            // Every other path reaches this shared tail, unmatched codes included.
            seq.Add("BILLING");
            // REI ends at billing and goes back to the main menu.
            if (irpFunction != "REI")
            {
                seq.Add("PAYMENT");
                seq.Add("CREDENTIAL_ASSIGNMENT");
            }
            return seq;
        }

        /// <summary>
        /// Programs an error correction (EOD, EOU) or audit (AUD) passes through, by the level
        /// corrected.
        /// </summary>
        public static List<string> GiveIrpFunctionSeqError(string irpFunction, string operationLevel, bool isIntrastateFleet)
        {
            // AUD is tested first, so an audit ignores operationLevel; otherwise the first
            // matching level adds one head page, and a level that matches none leaves just the
            // three ERROR_ tail pages.
            var seq = new List<string>();
            if (StringUtil.equalsIgnoreCase(irpFunction, "AUD"))
            {
                seq.Add("ERROR_MILEAGE");
                seq.Add("FEE_ADJUSTMENT");
            }
            else if (StringUtil.equalsIgnoreCaseOr(operationLevel, ErrorCorrectionModule.Fleet))
            {
                seq.Add("ERROR_FLEET");
            }
            else if (StringUtil.equalsIgnoreCaseOr(operationLevel, ErrorCorrectionModule.Mileage, ErrorCorrectionModule.Distance))
            {
                seq.Add("ERROR_MILEAGE");
            }
            else if (StringUtil.equalsIgnoreCaseOr(operationLevel, ErrorCorrectionModule.Weight))
            {
                seq.Add("ERROR_WEIGHT");
            }
            else if (StringUtil.equalsIgnoreCaseOr(operationLevel, ErrorCorrectionModule.Vehicle, ErrorCorrectionModule.VCV))
            {
                // The CMV page's name equals IRPCodes.ERROR_CORRECTION_VEHICLE_CMV.
                seq.Add(isIntrastateFleet ? "ERROR_VEHICLE_CMV" : "ERROR_VEHICLE");
            }
            // Unlike GiveIrpFunctionSeq, this tail has no exception: audits and every level end
            // with billing, payment and credential.
            seq.Add("ERROR_BILLING");
            seq.Add("ERROR_PAYMENT");
            seq.Add("ERROR_CREDENTIAL");
            return seq;
        }
    }
}
