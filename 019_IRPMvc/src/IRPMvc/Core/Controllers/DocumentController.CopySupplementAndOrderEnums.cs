/*
 * Builds a supplement view model from a document-tracking model and defines two positional enums.
 * CopySupplementVMData prefers a supplement already attached to the model and only otherwise
 * assembles a new one from the model's string fields, converting the numeric ones through
 * StringUtil. ColumnsOrder and DocumentsOrder use implicit numbering from zero, so each member's
 * position is its value.
 */
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Document;
using Utility.Core.Models;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
    public partial class DocumentController : BaseController
    {
        private static AppLogger logger = new AppLogger(typeof(DocumentController));

        public static SupplementVM CopySupplementVMData(DocumentTrackingVM model)
        {
            // An attached supplement is returned as the same instance, not a copy, so a caller
            // that changes the result also changes the model's supplement.
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM supplementvm = new SupplementVM();
            // AccountNo and USDot become ints, and the fleet, expiry and supplement numbers become
            // shorts; StringUtil decides how blank or non-numeric text converts.
            supplementvm.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementvm.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementvm.FleetExpiryMonth = StringUtil.ConvertToShort(model.FleetExpiryMonth);
            supplementvm.FleetExpiryYear = StringUtil.ConvertToShort(model.FleetExpiryYear);
            supplementvm.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            supplementvm.Tin = model.Tin;
            supplementvm.USDOTNo = StringUtil.ConvertToInt(model.USDot);
            supplementvm.DBA = model.DbaName;
            supplementvm.FleetType = model.FleetType;
            supplementvm.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            supplementvm.SupplementDesc = model.SupplementDesc;
            supplementvm.RegistrantName = model.LegalName;
            // Every supplement built here gets the fixed module name VEHICLE, whatever the model
            // holds.
            supplementvm.ModulesName = "VEHICLE";
            return supplementvm;
        }

        /// <summary>
        /// Each member from LAPVBOSL through B3CSFOWGTS joins the names of two adjacent
        /// DocumentsOrder members, for example LAPV and BOSL. Because the values are implicit,
        /// inserting or moving a member renumbers every member after it.
        /// </summary>
        public enum ColumnsOrder
        {
            RowIndex, //0
            PlateNo, //1
            Vin, //2
            LAPVBOSL, //3
            OPOATOOSP, //4
            OSSCFEMTST, //5
            ONVISOOPRV, //6
            OTLEOCFO, //7
            OPCNLLRELS, //8
            SRLV6OCSTF, //9
            IRPPLPLCRP, //10
            PRSZPSTFMG, //11
            STRNUADENS, //12
            B3CSFOWGTS, //13
            VehId, //14
            UnitNumber //15
        }

        /// <summary>
        /// The values are implicit, so inserting or reordering a member shifts the number of every
        /// member after it. Appending after PlateReturn keeps the existing numbers.
        /// </summary>
        public enum DocumentsOrder
        {
            LAPV, //0
            BOSL, //1
            OPOAT, //2
            OOSP, //3
            OSSCF, //4
            EMTST, //5
            ONVIS, //6
            OOPRV, //7
            OTLE, //8
            OCFO, //9
            OPCNL, //10
            LRELS, //11
            SRLV6, //12
            OCSTF, //13
            IRPPL, //14
            PLCRP, //15
            PRSZP, //16
            STFMG, //17
            STRNU, //18
            ADENS, //19
            B3CSF, //20
            OWGTS, //21
            HVUTForm2290, //22
            LeaseContract, //23
            CountyRegistration, //24
            SafetyResponsibilityForm,//25
            OwnerPermissionToRegister,//26
            BillOfSale,//27
            TitleDocument,//28
            SalesTaxReceipt,//29
            PrivilegeTax,//30
            PSCForm4,//31
            InspectionReport,//32
            InspectionFeeCompliance,//33
            VinInspection,//34
            ProofOfOwnership,//35
            FederalAnnualDOTInspection,//36
            InspectorQualifications,//37
            PermitLetterForDumpTrucks,//38
            InsuranceDocument,//39
            SalvageInspection,//40
            EstimatedDistanceDocument,//41
            CurrentStateBaseRegistration,//42
            ProofOfSale,//43
            ProofOfTotaled,//44
            TerminatedLease,//45
            PlateReturn//46
        }
    }
}
