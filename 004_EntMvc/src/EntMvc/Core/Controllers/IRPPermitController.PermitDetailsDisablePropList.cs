/*
 * Builds the list of form field and button names that the permit details screen should show as
 * disabled, and attaches it to the permit details view model. Each condition reads either the view
 * model passed in (permit type, hand-issued flag, addresses, VIN validation flags) or the session
 * context (supplement description, IRP function, context permit type, internal user flag). The
 * matching names are appended to a single list. That list goes to setDisableProp once, and the
 * same view model instance is returned. The list is never deduplicated, so a name met by several
 * rules appears more than once.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Serilog;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Http;
using Utility.Core.Models.Address;
using Utility.Core.Models.Permit;
using Microsoft.AspNetCore.Authorization;

namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        /// <summary>
        /// Adds disable rules in a fixed sequence and never removes a name, so a later rule can
        /// only add to what earlier rules chose. The result therefore equals the union of every
        /// rule that matches. Property names come from cNameFor lambdas over the _PermitDetailsVM
        /// member, while every condition reads the PermitDetailsVM argument or Context.
        /// </summary>
        private PermitDetailsVM PermitDetails_DisablePropList(PermitDetailsVM PermitDetailsVM, WebSessionContext Context)
        {
            // Collects field and button names; entries may repeat, for example NumberOfPermits
            // under an update whose supplement is not one of the hazardous, renewal or delete
            // values, or HandIssuedF for an external user on a delete.
            List<string> DisablePropsList = new List<string>();

            // Duration is disabled in every case, whatever the permit type or function.
            DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.Duration).ToString());

            //CEL 1369 disabeling RegistrantTypeID
            DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.RegistrantTypeID).ToString());

            // When the permit is not hand-issued, the hand-issued number has nothing to hold, so
            // its input is locked; a delete locks it again further down regardless of the flag.
            if (!PermitDetailsVM.HandIssuedF)
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.HandIssuedNbr).ToString());

            // A null address list skips every address rule, leaving the address inputs enabled.
            if (PermitDetailsVM.Addressess != null)
            {
                // Each address is tested against both types. Two addresses of the same type add
                // the same names twice, and other types add nothing.
                foreach (AddressVM AddressVM in PermitDetailsVM.Addressess)
                {
                    // A P address always locks the inputs bound at index 0, whatever its position
                    // in the list, so the view is expected to bind that address in slot 0.
                    if (AddressVM.AddressType == EnumConstants.AddressType.P.ToString())
                    {
                        DisablePropsList.Add("Addressess[0].AddrLine1");
                        DisablePropsList.Add("Addressess[0].AddrLine2");
                        DisablePropsList.Add("Addressess[0].City");
                        DisablePropsList.Add("Addressess[0].Country");
                        DisablePropsList.Add("Addressess[0].County");
                        DisablePropsList.Add("Addressess[0].Zip");
                        DisablePropsList.Add("Addressess[0].Jur");
                        DisablePropsList.Add("Addressess[0].AddressType");
                    }
                    // An M address locks the slot 1 inputs and, unlike slot 0, also AttnTo.
                    if (AddressVM.AddressType == EnumConstants.AddressType.M.ToString())
                    {
                        DisablePropsList.Add("Addressess[1].AddrLine1");
                        DisablePropsList.Add("Addressess[1].AddrLine2");
                        DisablePropsList.Add("Addressess[1].City");
                        DisablePropsList.Add("Addressess[1].Country");
                        DisablePropsList.Add("Addressess[1].County");
                        DisablePropsList.Add("Addressess[1].Zip");
                        DisablePropsList.Add("Addressess[1].Jur");
                        DisablePropsList.Add("Addressess[1].AddressType");
                        DisablePropsList.Add("Addressess[1].AttnTo");
                    }
                }
            }


            // The VIN override button stays enabled only when hfVINValidated holds a value other
            // than blank or the V code. With no validation result there is nothing to override,
            // and after a V result no override is needed.
            if (PermitDetailsVM.hfVINValidated.isBlank())
            {
                DisablePropsList.Add("btnVINOverride");
            }
            if (PermitDetailsVM.hfVINValidated == ((char)EnumConstants.VINValidated.V).ToString())
            {
                DisablePropsList.Add("btnVINOverride");
            }
            // Applies the same blank or V rule to the trailer VIN override button, driven by its
            // own hidden flag.
            if (PermitDetailsVM.hfTrlVINValidated.isBlank())
            {
                DisablePropsList.Add("btnTrlVINOverride");
            }

            if (PermitDetailsVM.hfTrlVINValidated == ((char)EnumConstants.VINValidated.V).ToString())
            {
                DisablePropsList.Add("btnTrlVINOverride");
            }

            // For an HMP permit type the origin and destination inputs are locked.
            if (PermitDetailsVM.PermitType.equalsIgnoreCase(nameof(EnumConstants.PermitSubType.HMP)))
            {
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.Origin).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.Destination).ToString());
            }
            // Copy-trailer inputs and btnAdd stay enabled only for CVT, CFT or SFT permit types.
            // These names come from PermitCommodityType.ToString(), whereas most other checks here
            // use nameof on EnumConstants.
            if (!PermitDetailsVM.PermitType.equalsIgnoreCaseOr(PermitCommodityType.CVT.ToString(), PermitCommodityType.CFT.ToString(), PermitCommodityType.SFT.ToString()))
            {
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.CopyTrailerMake).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.CopyTrailerVIN).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.CopyTrailerModelYear).ToString());
                DisablePropsList.Add("btnAdd");
            }

            // The four supplement descriptions lock the commodity, exemption, citation,
            // overweight, permit count and gross weight inputs. This branch takes precedence over
            // the else-if below, so an IRPUPDATEPERMIT function with one of these supplements
            // skips the hazardous rules there.
            if (Context.SupplementDesc.equalsIgnoreCaseOr(nameof(EnumConstants.SupplementDesc.IRPHAZARDOUSWASTEPERMIT), nameof(EnumConstants.SupplementDesc.IRPHAZARDOUSMATERIALSPERMIT), 
                nameof(EnumConstants.SupplementDesc.IRPRENEWALPERMIT), nameof(EnumConstants.SupplementDesc.IRPDELETEPERMIT)))
            {
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.Commodity).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.ExemptionType).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.CitationNbr).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.OverWeightAmt).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.OverWeightType).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.NumberOfPermits).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.GVW).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.GVWTxt).ToString());
                // A single-argument equalsIgnoreCaseOr, so only a renewal supplement also locks
                // the permit type selector.
                if (Context.SupplementDesc.equalsIgnoreCaseOr(nameof(EnumConstants.SupplementDesc.IRPRENEWALPERMIT)))
                {
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.PermitType).ToString());
                }
            }
            else if (Context.SupplementDesc.equalsIgnoreCase(nameof(EnumConstants.SupplementDesc.IRPUNLADENWGTPERMIT)) || 
                Context.IrpFunction.equalsIgnoreCaseOr(nameof(EnumConstants.IRPFunction.IRPUPDATEPERMIT)))
            {
                //Hazerdous data should be discarded before validation for HMP, HAP, HSP
                if (!Context.PermitType.equalsIgnoreCaseOr(nameof(EnumConstants.PermitSubType.HMP), 
                    nameof(EnumConstants.PermitSubType.HAP), nameof(EnumConstants.PermitSubType.HSP)))
                {
                    // The test above reads Context.PermitType, not the view model's PermitType, so
                    // the session's permit type decides which set is locked. For non-hazardous
                    // types the EPA, manifest and shipping name inputs are locked.
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.EpaNbr).ToString());
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.ManifestNbr).ToString());
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.ShippingName).ToString());
                }
                else
                {
                    // For the hazardous types HMP, HAP and HSP, the exemption, commodity,
                    // citation, overweight and permit count inputs are locked instead, while the
                    // hazardous inputs stay open.
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.ExemptionType).ToString());
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.Commodity).ToString());
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.CitationNbr).ToString());
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.OverWeightAmt).ToString());
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.OverWeightType).ToString());
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.NumberOfPermits).ToString());
                }
            }

            // An update locks the permit count. Gross weight handling then depends on the subtype:
            // OTA keeps both GVW inputs open, WIP locks only GVW, and every other type locks GVW
            // and GVWTxt.
            if (Context.IrpFunction.equalsIgnoreCase(nameof(EnumConstants.IRPFunction.IRPUPDATEPERMIT)))
            {
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.NumberOfPermits).ToString());
                if (!PermitDetailsVM.PermitType.equalsIgnoreCaseOr(nameof(EnumConstants.PermitSubType.OTA), 
                    nameof(EnumConstants.PermitSubType.WIP)))
                {
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.GVW).ToString());
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.GVWTxt).ToString());
                }
                else
                {
                    if (PermitDetailsVM.PermitType.equalsIgnoreCase(nameof(EnumConstants.PermitSubType.WIP)))
                        DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.GVW).ToString());
                }
            }
            // Permit status and the vendor flag are locked on every path.
            DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.PermitStatus).ToString());
            DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.VendorF).ToString());

            // Outside WIP and W30 the weight-increased-to field never applies, so it is always
            // locked. For WIP or W30 it stays open on a new permit. Under an update it is locked,
            // and W30 also locks the text field, so a WIP update leaves WgtIncreasedToTxt
            // editable.
            if(!PermitDetailsVM.PermitType.equalsIgnoreCaseOr(nameof(EnumConstants.PermitSubType.WIP), nameof(EnumConstants.PermitSubType.W30))) //CEL 1055
            {
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.WgtIncreasedTo).ToString());
            }
            else
            {
                if (Context.IrpFunction.equalsIgnoreCase(nameof(EnumConstants.IRPFunction.IRPUPDATEPERMIT)))
                {
                    DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.WgtIncreasedTo).ToString());
                    if (PermitDetailsVM.PermitType.equalsIgnoreCase(nameof(EnumConstants.PermitSubType.W30)))
                        DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.WgtIncreasedToTxt).ToString());
                }
            }
            // A delete locks nearly every permit, vehicle, owner, trailer, delivery and weight
            // input, plus the add, find, override and refresh buttons, so the screen becomes
            // read-only apart from what is left.
            if (Context.IrpFunction.equalsIgnoreCase(nameof(EnumConstants.IRPFunction.IRPDELETEPERMIT)))
            {
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.NumberOfPermits).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.EffDate).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.ExemptionType).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.Origin).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.Destination).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.Commodity).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.HandIssuedF).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.HandIssuedNbr).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.CitationNbr).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.OverWeightAmt).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.OverWeightType).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.DriverName).ToString());
                
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.EpaNbr).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.ManifestNbr).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.ShippingName).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.copyVIN).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.CopyUnitNo).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.CopyPlateNo).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.UnitNbr).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.Plate).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.BodyType).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.Make).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.modelYear).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.TitleJur).ToString());
                // Owner inputs are named by literal index 0, so only the first owner row is
                // locked. OwnerName, AddrLine1, Zip, Jur, City and County are listed, while other
                // owner fields such as AddrLine2 are not.
                DisablePropsList.Add("VehicleOwnerDetails[0].OwnerName");
                DisablePropsList.Add("VehicleOwnerDetails[0].AddrLine1");
                DisablePropsList.Add("VehicleOwnerDetails[0].Zip");
                DisablePropsList.Add("VehicleOwnerDetails[0].Jur");
                DisablePropsList.Add("VehicleOwnerDetails[0].City");
                DisablePropsList.Add("VehicleOwnerDetails[0].County");
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.CopyTrailerMake).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.CopyTrailerVIN).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.CopyTrailerModelYear).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.EDC).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.delEmail).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.Printer).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.GVW).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.GVWTxt).ToString());
                // Buttons are identified by literal element names instead of cNameFor, so renaming
                // a button in the view requires changing the string here.
                DisablePropsList.Add("btnAdd");
                DisablePropsList.Add("btnFind");                
                DisablePropsList.Add("btnAddrOverride");
                DisablePropsList.Add("btnVehAddrOverride");
                DisablePropsList.Add("btnRefreshVehicle");
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.WgtIncreasedTo).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.WgtIncreasedToTxt).ToString());
            }
            

            // External users can never edit the hand-issued flag or EDC, on top of whatever the
            // earlier rules added.
            if (!Context.IsInternal)
            {
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.HandIssuedF).ToString());
                DisablePropsList.Add(CelticGenericHtmlHelper.cNameFor(_PermitDetailsVM, m => m.EDC).ToString());
            }

            // Hands the finished list to the view model in one call, after all rules have run, so
            // every rule above must finish before this line to take effect.
            PermitDetailsVM.setDisableProp(DisablePropsList);
            // Returns the same instance it received, now carrying the disable list, so callers can
            // use either the argument or the result.
            return PermitDetailsVM;
        }
    }
}
