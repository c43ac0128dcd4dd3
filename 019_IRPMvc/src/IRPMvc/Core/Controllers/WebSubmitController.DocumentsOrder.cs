/*
 * Declares, nested in the controller, an enumeration of twenty-one document kinds numbered from 0
 * to 20.
 */
namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        /// <summary>
        /// Every member has an explicit value, so reordering or inserting members leaves existing
        /// numbers unchanged; a new member must be given its own value, and 21 is the next unused
        /// one.
        /// </summary>
        public enum DocumentsOrder
        {
            HVUTForm2290 = 0,
            LeaseContract = 1,
            CountyRegistration = 2,
            SafetyResponsibilityForm = 3,
            OwnerPermissionToRegister = 4,
            BillOfSale = 5,
            TitleDocument = 6,
            SalesTaxReceipt = 7,
            PrivilegeTax = 8,
            PSCForm4 = 9,
            InspectionReport = 10,
            InspectionFeeCompliance = 11,
            VinInspection = 12,
            ProofOfOwnership = 13,
            FederalAnnualDOTInspection = 14,
            InspectorQualifications = 15,
            PermitLetterForDumpTrucks = 16,
            InsuranceDocument = 17,
            SalvageInspection = 18,
            PlateReturn = 19,
            PowerOfAttorney = 20
        }
    }
}
