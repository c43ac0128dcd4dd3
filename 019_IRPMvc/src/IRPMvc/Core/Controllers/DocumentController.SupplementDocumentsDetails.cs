/*
 * Builds the supplement documents details page for the document controller. Fleet and supplement
 * keys come from one of two places. One is an encrypted QueryString value, which is decrypted and
 * split into positional segments. When that value is empty, they come instead from the model bound
 * to the request, whose month/year text is split back into month and year.
 * SupplementDocumentsDetails_Load then fills the model using the supplement type and the
 * class-level errors collection. Control identifiers are then gathered for setDisableProp: the
 * header fields always, and each document status control only when that document is satisfied or
 * system collected.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard;
using IRPDataLayer.Standard;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Document;
using Utility.Core.Models.Fleet;
using Utility.Core.Models.Payment;
using LogMngr = Serilog.Log;
using Utility.Core.Util;
using Utility.Standard.Util;
using IRPMvc.Core.Util;
using Unity.Microsoft.DependencyInjection;

    namespace IRPMvc.Core.Controllers
{
    public partial class DocumentController : BaseController
    {
        #region SupplementDocumentsDetails
        /// <summary>
        /// SupplementDocumentsDetails
        /// </summary>
        private ActionResult SupplementDocumentsDetails(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails)
        {
            // Clearing ModelState first matters because MVC input helpers prefer ModelState
            // entries over model properties; without it, posted values would override the keys and
            // statuses this method sets on the model. Errors are put back only at the end, from
            // the errors collection.
            ModelState.Clear();
            // The QueryString value passes through getCelticDecryptionForUrl before use; a null or
            // empty result sends control to the else branch, which takes the keys from the bound
            // model instead.
            string webRequestData = _serviceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("QueryString"));

            // set hidden field in model
            if (Constants.AppUtil.getQueryStringValue("Data") != null)
            {
                // Data is copied as it arrives, without the decryption applied to QueryString, so
                // it can be carried in the model's BackData field.
                mdlSupplementDocumentsDetails.BackData = Constants.AppUtil.getQueryStringValue("Data");
            }

            // Stays empty when the keys come from the bound model, so the load call then receives
            // an empty supplement type even when SupplementType is set on the model.
            string _SuppType = string.Empty;
            if (webRequestData != null && webRequestData != string.Empty)
            {
                // Holds the whole decrypted string only briefly; it is overwritten with segment 6
                // a few lines down, so the view ends up with the supplement type code rather than
                // the full string.
                mdlSupplementDocumentsDetails.hiddenFieldForValue =
                    webRequestData;
                // Segments are positional: 1 account, 2 fleet, 3 expiry month, 4 expiry year, 5
                // supplement, 6 supplement type; segment 0 is not read here. The string must split
                // into at least seven segments because index 6 is read unconditionally.
                // StringSplitOptions.None keeps empty segments, so positions do not shift when a
                // value is blank.
                string[] _Params = webRequestData.ToString()
                    .Split(Constants.CmndStrSep, StringSplitOptions.None);
                // Worked example: segments 1 to 5 of 12345, 7, 3, 2024 and 2 give AccountNo 12345,
                // FleetNo "007", FleetExpMonth "03", FleetExpYear 2024, FltExpMonthYear "03/2024"
                // and SupplementNo "002".
                mdlSupplementDocumentsDetails.AccountNo = StringUtil.ConvertToInt(_Params[1] ?? string.Empty);
                // The "000" format pads the fleet number to three digits and "00" pads the month
                // to two, so the month/year text has the fixed two-character month that the else
                // branch later slices by position.
                mdlSupplementDocumentsDetails.FleetNo =
                    StringUtil.ConvertToShort(_Params[2] ?? string.Empty).ToString("000");
                mdlSupplementDocumentsDetails.FleetExpMonth =
                    StringUtil.ConvertToShort(_Params[3] ?? string.Empty).ToString("00");
                // The year stays a number with no padding, so the combined month/year text below
                // holds whatever digits the segment had, for example "03/2024", or "03/24" for a
                // two-digit segment.
                mdlSupplementDocumentsDetails.FleetExpYear =
                    StringUtil.ConvertToShort(_Params[4] ?? string.Empty);
                // month/year
                mdlSupplementDocumentsDetails.FltExpMonthYear =
                    StringUtil.ConvertToShort(_Params[3] ?? string.Empty).ToString("00") + "/" +
                    StringUtil.ConvertToShort(_Params[4] ?? string.Empty).ToString();
                mdlSupplementDocumentsDetails.SupplementNo =
                    StringUtil.ConvertToShort(_Params[5] ?? string.Empty).ToString("000");
                // Segment 6 is used three times: as the hidden field value, as the local
                // supplement type passed to the load call, and as the model's SupplementType.
                // Right after these assignments, isSubmit is set when submitSrc appears anywhere
                // in the decrypted string, not in any particular segment.
                mdlSupplementDocumentsDetails.hiddenFieldForValue = _Params[6] ?? string.Empty;
                _SuppType = _Params[6];
                mdlSupplementDocumentsDetails.SupplementType = _Params[6] ?? string.Empty;

                //added for submitSrc in url
                if (webRequestData.Contains("submitSrc"))
                    mdlSupplementDocumentsDetails.isSubmit = true;

            }
            else
            {
                // With no usable QueryString the keys come from the bound model. A fresh view
                // model is built holding only the listed properties, so other posted values,
                // including isSubmit, are left at the new instance's defaults. FltExpMonthYear
                // must be in MM/yyyy shape: "03/2024" gives FleetExpMonth "03" from characters 0
                // and 1 and FleetExpYear 2024 from character 3 onward. A null value, or one
                // shorter than three characters, throws. A missing AccountNo becomes -1.
                var _mdlSupplementDocumentsDetails = new SupplementDocumentsDetailsVM
                {
                    AccountNo = mdlSupplementDocumentsDetails.AccountNo ?? -1,
                    FleetNo = mdlSupplementDocumentsDetails.FleetNo,
                    FleetExpMonth = mdlSupplementDocumentsDetails.FltExpMonthYear.Substring(0, 2),
                    FleetExpYear = (StringUtil.ConvertToShort(mdlSupplementDocumentsDetails.FltExpMonthYear.Substring(3))),
                    FltExpMonthYear = mdlSupplementDocumentsDetails.FltExpMonthYear,
                    SupplementNo = mdlSupplementDocumentsDetails.SupplementNo,
                    hiddenFieldForValue = mdlSupplementDocumentsDetails.hiddenFieldForValue ?? string.Empty,
                    CdTblDocumentStatus = mdlSupplementDocumentsDetails.CdTblDocumentStatus,
                    SupportingDocuments = mdlSupplementDocumentsDetails.SupportingDocuments,
                    BackData = mdlSupplementDocumentsDetails.BackData,
                    SupplementType = mdlSupplementDocumentsDetails.SupplementType
                };
                // Replacing the parameter reference means the load call and the disable logic
                // below work only on the rebuilt instance.
                mdlSupplementDocumentsDetails = _mdlSupplementDocumentsDetails;
            }

            // Must run before the control list is built, because the status checks below read the
            // document properties as they stand on the model after this call. errors is not
            // declared in this method; it is shared class-level state that this call receives and
            // that the final error check reads.
            SupplementDocumentsDetails_Load(mdlSupplementDocumentsDetails, _SuppType, errors);


            // Collects the identifiers of controls handed to setDisableProp, through the
            // BaseViewModel cast, after the last document check. The account, legal name, DBA,
            // fleet, expiry, supplement, type and USDot entries are added unconditionally, so
            // those fields are in the list on every request whatever the document states are.
            List<string> _lstNoConfigUpdate = new List<string>();
            // Header entries use cIdForController, while the document status entries further down
            // use cNameFor, so the two groups are identified by different helper calls; a new
            // entry should use the same helper as the group it joins.
            _lstNoConfigUpdate.Add(_SupplementDocumentsDetailsVMHelper.cIdForController(model => model.AccountNo)
                .ToString());
            _lstNoConfigUpdate.Add(_SupplementDocumentsDetailsVMHelper.cIdForController(model => model.LegalName)
                .ToString());
            _lstNoConfigUpdate.Add(
                _SupplementDocumentsDetailsVMHelper.cIdForController(model => model.DBA)
                    .ToString());
            _lstNoConfigUpdate.Add(
                _SupplementDocumentsDetailsVMHelper.cIdForController(model => model.FleetNo)
                    .ToString());

            _lstNoConfigUpdate.Add(_SupplementDocumentsDetailsVMHelper
                .cIdForController(
                    model => model
                        .FleetExpMonth)
                .ToString());
            _lstNoConfigUpdate.Add(_SupplementDocumentsDetailsVMHelper
                .cIdForController(
                    model => model
                        .FltExpMonthYear)
                .ToString());
            _lstNoConfigUpdate.Add(_SupplementDocumentsDetailsVMHelper
                .cIdForController(
                    model => model.FleetExpYear)
                .ToString());
            _lstNoConfigUpdate.Add(_SupplementDocumentsDetailsVMHelper.cIdForController(model => model.SupplementNo)
                .ToString());

            // SuppType here is a different model property from the SupplementType filled from
            // segment 6 above; both appear on the view model.
            _lstNoConfigUpdate.Add(_SupplementDocumentsDetailsVMHelper.cIdForController(model => model.FleetType)
                .ToString());
            _lstNoConfigUpdate.Add(_SupplementDocumentsDetailsVMHelper.cIdForController(model => model.SuppType)
                .ToString());
            _lstNoConfigUpdate.Add(_SupplementDocumentsDetailsVMHelper.cIdForController(model => model.USDot)
                .ToString());

            // Customize disable controls
            if (mdlSupplementDocumentsDetails.PlaceofBusQuesDoc != null &&
                (mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                 mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                // Reached only when PlaceofBusQuesDoc is non-null and its DocStatInd is SATISFIED
                // or SYSTEMCOLLECTED. Every document block below follows this rule: any other
                // status, or a null document, leaves that status control out of the list. The null
                // test comes first with &&, so DocStatInd is never read from a missing document.
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.PlaceofBusQuesDoc.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.LetterofAuthDoc != null && (mdlSupplementDocumentsDetails.LetterofAuthDoc.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                          mdlSupplementDocumentsDetails.LetterofAuthDoc.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.LetterofAuthDoc.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.BusRegDoc != null && (mdlSupplementDocumentsDetails.BusRegDoc.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                    mdlSupplementDocumentsDetails.BusRegDoc.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.BusRegDoc.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.PowerOfAttony != null && (mdlSupplementDocumentsDetails.PowerOfAttony.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                        mdlSupplementDocumentsDetails.PowerOfAttony.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.PowerOfAttony.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.ProofOfInsurance != null && (mdlSupplementDocumentsDetails.ProofOfInsurance.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                           mdlSupplementDocumentsDetails.ProofOfInsurance.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.ProofOfInsurance.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.AgreementMaintainRecord != null && (mdlSupplementDocumentsDetails.AgreementMaintainRecord.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                                  mdlSupplementDocumentsDetails.AgreementMaintainRecord.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.AgreementMaintainRecord.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.IRPSchedule != null && (mdlSupplementDocumentsDetails.IRPSchedule.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                      mdlSupplementDocumentsDetails.IRPSchedule.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.IRPSchedule.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.PropertyTax != null && (mdlSupplementDocumentsDetails.PropertyTax.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                      mdlSupplementDocumentsDetails.PropertyTax.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.PropertyTax.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.CertificationofPellavel != null && (mdlSupplementDocumentsDetails.CertificationofPellavel.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                                mdlSupplementDocumentsDetails.CertificationofPellavel.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.CertificationofPellavel.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.DesignatedAuthority != null && (mdlSupplementDocumentsDetails.DesignatedAuthority.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                              mdlSupplementDocumentsDetails.DesignatedAuthority.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.DesignatedAuthority.DocStatInd).ToString());
            }

            // Unlike the other blocks, IsIntrastateFleet on webContext also adds this control
            // whatever its status. That only happens when IRPRequirementsForm is non-null, because
            // the null test is joined by && outside the parenthesised OR.
            if (
                mdlSupplementDocumentsDetails.IRPRequirementsForm != null &&
                (mdlSupplementDocumentsDetails.IRPRequirementsForm.DocStatInd == Constants.DocumentStatus.SATISFIED
                 ||
                 mdlSupplementDocumentsDetails.IRPRequirementsForm.DocStatInd ==
                 Constants.DocumentStatus.SYSTEMCOLLECTED || webContext.IsIntrastateFleet))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.IRPRequirementsForm.DocStatInd).ToString());
            }

            // Same intrastate rule as the requirements form: a non-null StatementOfUnderstanding
            // on an intrastate fleet is listed whatever its DocStatInd.
            if (
                mdlSupplementDocumentsDetails.StatementOfUnderstanding != null &&
                (mdlSupplementDocumentsDetails.StatementOfUnderstanding.DocStatInd ==
                 Constants.DocumentStatus.SATISFIED
                 ||
                 mdlSupplementDocumentsDetails.StatementOfUnderstanding.DocStatInd ==
                 Constants.DocumentStatus.SYSTEMCOLLECTED
                 || webContext.IsIntrastateFleet))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.StatementOfUnderstanding.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.InstallmentAgreement != null && (mdlSupplementDocumentsDetails.InstallmentAgreement.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                               mdlSupplementDocumentsDetails.InstallmentAgreement.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.InstallmentAgreement.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.DistanceCertification != null && (mdlSupplementDocumentsDetails.DistanceCertification.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                                mdlSupplementDocumentsDetails.DistanceCertification.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.DistanceCertification.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.ELDCertification != null && (mdlSupplementDocumentsDetails.ELDCertification.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                           mdlSupplementDocumentsDetails.ELDCertification.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.ELDCertification.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.InsuranceDocumentForFlt != null && (mdlSupplementDocumentsDetails.InsuranceDocumentForFlt.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                                  mdlSupplementDocumentsDetails.InsuranceDocumentForFlt.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.InsuranceDocumentForFlt.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.IRP31 != null && (mdlSupplementDocumentsDetails.IRP31.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                mdlSupplementDocumentsDetails.IRP31.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.IRP31.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.VerificationofDOT != null && (mdlSupplementDocumentsDetails.VerificationofDOT.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                            mdlSupplementDocumentsDetails.VerificationofDOT.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.VerificationofDOT.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.ProofofPaidUCR != null && (mdlSupplementDocumentsDetails.ProofofPaidUCR.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                         mdlSupplementDocumentsDetails.ProofofPaidUCR.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.ProofofPaidUCR.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.VerificationofSecretaryofState != null && (mdlSupplementDocumentsDetails.VerificationofSecretaryofState.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                                         mdlSupplementDocumentsDetails.VerificationofSecretaryofState.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.VerificationofSecretaryofState.DocStatInd).ToString());
            }

            if (mdlSupplementDocumentsDetails.DriverlicenseofContactPerson != null && (mdlSupplementDocumentsDetails.DriverlicenseofContactPerson.DocStatInd == Constants.DocumentStatus.SATISFIED ||
                                                                                      mdlSupplementDocumentsDetails.DriverlicenseofContactPerson.DocStatInd == Constants.DocumentStatus.SYSTEMCOLLECTED))
            {
                // Last document check; the setDisableProp call that follows applies the finished
                // list to the model, so any new document block must be placed before it.
                _lstNoConfigUpdate.Add(
                    _SupplementDocumentsDetailsVMHelper
                        .cNameFor(model => model.DriverlicenseofContactPerson.DocStatInd).ToString());
            }

            ((BaseViewModel)mdlSupplementDocumentsDetails).setDisableProp(_lstNoConfigUpdate);

            // A null result from extractErrors means there is nothing to report, and ModelState
            // stays cleared. Otherwise setModelErrors copies the errors collection into ModelState
            // so the view can show it.
            if (Constants.AppUtil.extractErrors(errors) != null)
                _CoreUtil.setModelErrors(errors, ModelState);

            // Renders the supplement document page, named through ControllerConstants, with the
            // populated model directly; there is no redirect, so every value set above reaches the
            // view unchanged.
            return View(ControllerConstants.DisplayPage.SupplementDocPage.ToString(),
                mdlSupplementDocumentsDetails);
        }
        #endregion
    }
}
