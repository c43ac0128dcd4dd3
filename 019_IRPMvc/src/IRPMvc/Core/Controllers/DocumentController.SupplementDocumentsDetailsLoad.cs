/*
 * Builds the supplement documents details view model for one fleet supplement, and records the
 * fleet and supplement keys in webContext as it goes. SupplementDocumentsDetails_Load loads the
 * fleet and supplement and fills the header fields. It stops with an application error if a
 * blocking supplement is already pending on the fleet. Otherwise it fills the supporting and fleet
 * document sections and then runs showDocument, which marks documents as satisfied from
 * webContext.DocumentNameArray. FillSupplementDocumentSection turns document relations into
 * DocumentVM rows through convertToDocumentsVo and getDocumentStatues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Document;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Constants = Utility.Standard.Util.Constants;
using Serilog;
using System.Drawing.Imaging;

using Microsoft.AspNetCore.Http.Features;
using Utility.Standard.Vo;
using IRPMvc.Core.Models;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class DocumentController : BaseController
    {
        /// <summary>
        /// Fills the model in place and writes to webContext. A blocking supplement is reported
        /// through appErrors, and in that case the names, labels and document lists are left unset.
        /// Nothing past the webContext setup runs unless the fleet is found.
        /// </summary>
        private void SupplementDocumentsDetails_Load(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails, string SupplementStatus, AppErrors appErrors)
        {
            // Both scan choices start at "N" on every load, so a value posted back from an earlier
            // request is never kept.
            mdlSupplementDocumentsDetails.scanDocumentNowOrLaterForFleetDocs = "N";
            mdlSupplementDocumentsDetails.scanDocumentNowOrLaterForSupportingDocs = "N";

            SupplementDto supplementDto;
            FleetDto fleetDto;
            ISupplementQueryService _service = _iSupplementQueryService;
            // A missing account number or expiry year becomes -1. The lookups below then get a
            // value instead of null.
            webContext.AccountNumber = mdlSupplementDocumentsDetails.AccountNo ?? -1;
            webContext.SupplementNbr = StringUtil.ConvertToShort(mdlSupplementDocumentsDetails.SupplementNo);
            webContext.SupplementStatus = SupplementStatus ?? string.Empty;
            webContext.FleetNumber = StringUtil.ConvertToShort(mdlSupplementDocumentsDetails.FleetNo);
            webContext.FleetExpCcYy = mdlSupplementDocumentsDetails.FleetExpYear ?? -1;
            webContext.FleetExpMm = StringUtil.ConvertToShort(mdlSupplementDocumentsDetails.FleetExpMonth);

            // The fleet and the supplement are looked up with the same account, fleet and expiry
            // keys just stored in webContext. Either lookup may return null, and every later use
            // checks for that.
            fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            supplementDto = _service.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

            // Fleet documents are shown only for these five supplement types. For any other type,
            // or when there is no supplement, IsFleetDocVisible keeps whatever value the model
            // already had.
            if (supplementDto != null && StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, Constants.SuppTypes.AAC,
                Constants.SuppTypes.AFL, Constants.SuppTypes.RWC, Constants.SuppTypes.CFF,
                Constants.SuppTypes.CFN))
            {
                mdlSupplementDocumentsDetails.IsFleetDocVisible = true;
            }
            // With no supplement, TransectionId is set to 0 and no transaction lookup is made.
            int tranNumber = supplementDto != null ? _service.getOldServiceTransId(supplementDto) : 0;
            webContext.TransectionId = tranNumber;
            // Both branches assign the flag, so a value left over from an earlier request can't
            // carry over. A missing fleet counts as not intrastate.
            if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                webContext.IsIntrastateFleet = true;
            }
            else
            {
                webContext.IsIntrastateFleet = false;
            }
            if (fleetDto != null)
            {
                // The intrastate flag picks the code table, FLTTYPEI or FLTTYPE, that describes
                // fleetDto.FltType. The description is uppercased for display.
                mdlSupplementDocumentsDetails.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen(webContext.IsIntrastateFleet? CdTableType.FLTTYPEI.ToString() : CdTableType.FLTTYPE.ToString(), fleetDto.FltType, webContext.UserLanguagePref).ToUpper();
                // This test uses ==, so the match is case-sensitive, unlike the intrastate test
                // above. The resulting flag later picks the CMV or IRP label.
                if (Constants.CMV_FLEET_TYPES.RESTRICTED == fleetDto.CMVFleetType)
                    webContext.IsTrailerFleet = true;
                else
                    webContext.IsTrailerFleet = false;
                webContext.RegistrantName = fleetDto.RegistrationName;
                webContext.DbaName = fleetDto.DBA;
                webContext.UsdotNo = fleetDto.UsdotNbr;
                mdlSupplementDocumentsDetails.Tin = fleetDto.TinNbr;
                // A header with text wins, and a blank or whitespace-only header falls back to
                // SupplementDesc. For example, a header of "  " trims to empty, so SupplementDesc
                // is shown uppercased.
                mdlSupplementDocumentsDetails.SupplementDesc = string.Empty.Equals(StringUtil.trimToEmpty(webContext.SupplementDescHeader)) ?   webContext.SupplementDesc.ToUpper():  webContext.SupplementDescHeader.ToUpper();
                if (supplementDto != null)
                {
                    mdlSupplementDocumentsDetails.SupplementEffDate = supplementDto.SuppEffDate;
                }
                string suppTypeArray1;

                // When the base jurisdiction is "ID", AUD is left out of the blocking types. Only
                // EOD and EOU supplements then stop the load.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                { suppTypeArray1 = "EOD,EOU"; }
                else
                { suppTypeArray1 = "EOD,EOU,AUD"; }
                string[] suppTypeArray = suppTypeArray1.Split(',');
                string[] suppStatusArray = { "O", "I" };
                // The search uses fleetDto.FltExpMonth rather than the month in webContext, and it
                // only matches status codes "O" and "I".
                List<SupplementDto> supplementDtoList = _iSupplementQueryService.fetchSupplementBySuppByStatus(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, fleetDto.FltExpMonth, suppTypeArray.ToArray(), suppStatusArray.ToArray());
                // Only the first matching supplement is named in the error. Its type code and its
                // uppercased status text from Constants.SuppStatus fill in the IRPVEH242 message.
                if (supplementDtoList.Count > 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH242, supplementDtoList[0].SuppTypeInd, Constants.SuppStatus[supplementDtoList[0].SuppStateInd].ToUpper()));
                }
                else
                {
                    // This is the only path that fills the names, labels and document sections, so
                    // they stay unset whenever a blocking supplement was found.
                    mdlSupplementDocumentsDetails.LegalName = fleetDto.RegistrantName;
                    mdlSupplementDocumentsDetails.DBA = fleetDto.DBA;


                    // For EOD the label comes from the correction's operation type. Any type other
                    // than VEHICLE or MILEAGE, or no supplement, leaves SuppType unset.
                    if (supplementDto != null)
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new String[] { Constants.SuppTypes.EOD }))
                    {
                        // The correction is found by the supplement's UId. Its OperationType is
                        // compared case-insensitively to choose the vehicle or distance label.
                        CorrectionDto correctionDto = _iErrorCorrectionQueryService.getCorDetails(supplementDto.UId);
                        if (StringUtil.equalsIgnoreCase(correctionDto.OperationType, "VEHICLE"))
                        {
                            mdlSupplementDocumentsDetails.SuppType = AppResources.lblErrorDoVehicle.ToUpper();
                        }
                        else if (StringUtil.equalsIgnoreCase(correctionDto.OperationType, "MILEAGE"))
                        {
                            mdlSupplementDocumentsDetails.SuppType = AppResources.lblErrorDoDistance.ToUpper();
                        }

                    }
                    else if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, Constants.SuppTypes.EOU))
                    {
                        mdlSupplementDocumentsDetails.SuppType = AppResources.lblErrorUndoVehicle.ToUpper();
                    }
                    else
                    {
                        // This else and the EOU test pair with the EOD test, not with the null
                        // check above, so all three run only when a supplement exists. AAC or AFL
                        // on an intrastate fleet get fixed labels: AFL gets the intrastate-fleet
                        // label and AAC the new-CMV-account label. Every other case uses the
                        // SUPPTYPE code table description.
                        if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new String[] { Constants.SuppTypes.AAC, Constants.SuppTypes.AFL }) && webContext.IsIntrastateFleet)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new String[] { Constants.SuppTypes.AFL }))
                                mdlSupplementDocumentsDetails.SuppType = AppResources.lblintrastatefleet.ToUpper();
                            else
                                mdlSupplementDocumentsDetails.SuppType = AppResources.lblNewCMVAccount.ToUpper();
                        }
                        else
                            mdlSupplementDocumentsDetails.SuppType = _iCodeTableQueryService.getCodeTableDesc(CdTableType.SUPPTYPE.ToString(), supplementDto.getSuppTypeInd(), webContext.UserLanguagePref).ToUpper();
                    }

                    // A positive USDOT number is left-padded to nine digits, so 12345 becomes
                    // "000012345". Zero or a negative number shows as an empty string.
                    mdlSupplementDocumentsDetails.USDot = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString().PadLeft(9, '0') : "";

                    mdlSupplementDocumentsDetails.Tin = fleetDto.TinNbr;
                    // The label follows IsTrailerFleet, which was set from the restricted CMV
                    // fleet type above.
                    mdlSupplementDocumentsDetails.CMVFleetType = webContext.IsTrailerFleet ? AppResources.lblCmv : AppResources.lblIRP;
                    // load the supplementary documents   
                    List<DocumentsVo> supportingDocumentsList = new List<DocumentsVo>();
                    // Supporting documents are loaded only when the setting is "Y" in any case and
                    // at least one "INV" relation exists. Otherwise SupportingDocumentList stays
                    // as it was, possibly null.
                    if(StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                    {
                        List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber, webContext.FleetNumber,
                        webContext.SupplementNbr, webContext.FleetExpCcYy, webContext.FleetExpMm, "INV");
                        if (mcsDocumentRelIrpDtoList.Count > 0)
                        {
                            FillSupplementDocumentSection(mdlSupplementDocumentsDetails, mcsDocumentRelIrpDtoList, true);
                        }
                    }
                    // Load the fleet documents
                    List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoListFleet = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber, webContext.FleetNumber,
                            webContext.SupplementNbr, webContext.FleetExpCcYy, webContext.FleetExpMm, "FLT");
                    // Fleet documents are always fetched under the "FLT" class and handed on, even
                    // when the list is empty.
                    FillFleetDocuments(mcsDocumentRelIrpDtoListFleet,mdlSupplementDocumentsDetails);
                    // This must run after both sections are filled, because its fallback matching
                    // looks through SupportingDocumentList.
                    showDocument(mdlSupplementDocumentsDetails);
                }
            }
        }

        /// <summary>
        /// For each document code in webContext.DocumentNameArray, stores the value as the document
        /// number and marks the matching document as satisfied. Known codes write to a fixed model
        /// property. Other codes are matched against the supporting document rows, and codes that
        /// match nothing are ignored.
        /// </summary>
        private void showDocument(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails)
        {
            // Each key is a document code and its value a reference number held as a string. The
            // same string is kept as the DocNumber text and also converted with ConvertToLongInt
            // into DocRefNbr.
            foreach (var kvp in webContext.DocumentNameArray)
            {
                // Every named case leaves this true. Only the default case clears it, which sends
                // the key on to the supporting document search below.
                bool isDocumentModelShown = true;
                switch (kvp.Key)
                {
                    case "PBQUE":
                        {
                            mdlSupplementDocumentsDetails.POBQDocNumber = kvp.Value;
                            // Each named case follows the same pattern: it sets the display
                            // number, the numeric reference and the SATISFIED status on that
                            // document's own model.
                            mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "LAUTH":
                        {
                            mdlSupplementDocumentsDetails.LOADocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.LetterofAuthDoc.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.LetterofAuthDoc.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "BSREG":
                        {
                            mdlSupplementDocumentsDetails.BRDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.BusRegDoc.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.BusRegDoc.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "POA":
                        {
                            mdlSupplementDocumentsDetails.POADocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.PowerOfAttony.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.PowerOfAttony.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "SGN":
                        {
                            mdlSupplementDocumentsDetails.POIDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.ProofOfInsurance.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.ProofOfInsurance.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "AMR":
                        {
                            mdlSupplementDocumentsDetails.AgreementMaintainRecordDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.AgreementMaintainRecord.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.AgreementMaintainRecord.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "S15":
                        {
                            mdlSupplementDocumentsDetails.IRPScheduleDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.IRPSchedule.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.IRPSchedule.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "POS":
                        {
                            mdlSupplementDocumentsDetails.PropertyTaxDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.PropertyTax.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.PropertyTax.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "CWR":
                        {
                            mdlSupplementDocumentsDetails.CertificationofPellavelDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.CertificationofPellavel.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.CertificationofPellavel.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "DAU":
                        {
                            mdlSupplementDocumentsDetails.DesignatedAuthorityDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.DesignatedAuthority.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.DesignatedAuthority.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "IRF":
                        {
                            mdlSupplementDocumentsDetails.IRPRequirementsFormDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.IRPRequirementsForm.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.IRPRequirementsForm.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "SOU":
                        {
                            mdlSupplementDocumentsDetails.StatementOfUnderstandingDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.StatementOfUnderstanding.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.StatementOfUnderstanding.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "ITA":
                        {
                            mdlSupplementDocumentsDetails.InstallmentAgreementDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.InstallmentAgreement.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.InstallmentAgreement.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "DIC":
                        {
                            mdlSupplementDocumentsDetails.DistanceCertificationDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.DistanceCertification.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.DistanceCertification.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "INSF":
                        {
                            mdlSupplementDocumentsDetails.InsuranceDocumentForFltDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.InsuranceDocumentForFlt.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.InsuranceDocumentForFlt.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "ELD":
                        {
                            mdlSupplementDocumentsDetails.ELDCertificationDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.ELDCertification.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.ELDCertification.DocStatInd = Constants.DocumentStatus.SATISFIED;
                        break;
                        }
                    case "IRP31":
                        {
                            mdlSupplementDocumentsDetails.IRP31DocNumber = kvp.Value;
                             mdlSupplementDocumentsDetails.IRP31.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.IRP31.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "VDOT":
                        {
                            mdlSupplementDocumentsDetails.VerificationofDOTDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.VerificationofDOT.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.VerificationofDOT.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "PPUCR":
                        {
                            mdlSupplementDocumentsDetails.ProofofPaidUCRDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.VerificationofDOT.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.VerificationofDOT.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "VOSOS":
                        {
                            mdlSupplementDocumentsDetails.VerificationofSecretaryofStateDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.VerificationofSecretaryofState.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.VerificationofSecretaryofState.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    case "IDOCP":
                        {
                            mdlSupplementDocumentsDetails.DriverlicenseofContactPersonDocNumber = kvp.Value;
                            mdlSupplementDocumentsDetails.DriverlicenseofContactPerson.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            mdlSupplementDocumentsDetails.DriverlicenseofContactPerson.DocStatInd = Constants.DocumentStatus.SATISFIED;
                            break;
                        }
                    default:
                        // A code with no named case isn't dropped here. It falls through to the
                        // search of the supporting document rows.
                        isDocumentModelShown = false;
                        break;
                }
                if (!isDocumentModelShown)
                {
                    // SupportingDocumentList is null when FillSupplementDocumentSection never ran,
                    // and unmatched codes are then skipped.
                    if(mdlSupplementDocumentsDetails.SupportingDocumentList != null)
                    { 
                    foreach (var docVm in mdlSupplementDocumentsDetails.SupportingDocumentList)
                    {
                            // The code is taken as the text before the first space of the
                            // description. For example, "ABC - Something" gives "ABC", which is
                            // then compared to the key without regard to case. Every row that
                            // matches is updated, not just the first.
                            string assetType = StringUtil.substringBefore(docVm.DocumentDesc, " ");
                            if (StringUtil.equalsIgnoreCase(assetType, kvp.Key))
                        {
                            docVm.DocRefNbr = StringUtil.ConvertToLongInt(kvp.Value);
                            docVm.DocStatInd = Constants.DocumentStatus.SATISFIED;
                        }
                    }
                }
            }
        }
         }
        /// <summary>
        /// Appends one DocumentVM per relation to SupportingDocumentList, skipping the Form1 to
        /// Form4 document types. The list is created first if it is null.
        /// </summary>
        private void FillSupplementDocumentSection(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, bool add)
        {
            // An existing list is kept and appended to, so rows already in it stay in place.
            mdlSupplementDocumentsDetails.SupportingDocumentList = mdlSupplementDocumentsDetails.SupportingDocumentList ?? new List<DocumentVM>();
            // The counter counts only rows added in this call and starts at 0 each time. Rows
            // already in the list are not counted, so OrderSeq numbering restarts for each call.
            int i = 0;
            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
            {
                // Relations of the four form types are skipped and don't advance the counter. With
                // relations typed Form1, X and Y, for example, X gets OrderSeq "0" and Y gets "1".
                if (!StringUtil.equalsIgnoreCaseOr(mcsDocumentRelIrpDto.DocType, Constants.DocumentTypes.Form1, Constants.DocumentTypes.Form2,
                        Constants.DocumentTypes.Form3, Constants.DocumentTypes.Form4))
                {
                    // Each kept relation costs one extra lookup, which returns the full document
                    // by its DocNbr.
                    McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                    DocumentsVo documentsVo = convertToDocumentsVo(mdlSupplementDocumentsDetails, mcsDocumentDto,
                            mcsDocumentRelIrpDto);
                            // The return value of TryParse is ignored. A code that doesn't name a
                            // DocType member leaves docType at the enum's default value.
                            Enum.TryParse(documentsVo.DocumentCode, out DocType docType);
                    mdlSupplementDocumentsDetails.SupportingDocumentList.Add(new DocumentVM()
                    {
                        DocType =docType,
                        DocumentDesc = documentsVo.DocumentDesc,
                        DocStatInd = documentsVo.Status,
                        DocRefNbr = StringUtil.ConvertToLongInt(documentsVo.DocumentRefNo),
                        OrderSeq = i.ToString()
                    });
                   
                    // The counter only advances for a row that was added, so OrderSeq values run
                    // without gaps.
                    i++;
                }
            }
            
        }
         /// <summary>
         /// Builds a DocumentsVo from a stored document and its IRP relation. The number, reference
         /// and status come from the document, and the code and description come from the
         /// relation's type.
         /// </summary>
         private DocumentsVo convertToDocumentsVo(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails, McsDocumentDto mcsDocumentDto,
             McsDocumentRelIrpDto mcsDocumentsRelIrpDto)
        {
            DocumentsVo documentsVo = new DocumentsVo();
            documentsVo.DocNo = mcsDocumentDto.DocNbr;
            documentsVo.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();
            documentsVo.Status = mcsDocumentDto.DocStatInd;
            documentsVo.DocumentCode = mcsDocumentsRelIrpDto.DocType;
            // A blank DocType skips the lookup and leaves DocumentDesc unset. In showDocument,
            // such a row can then never match a code.
            if (StringUtil.isNotBlank(mcsDocumentsRelIrpDto.DocType))
            {
                // These three codes are compared exactly, without trimming or ignoring case, and
                // take their description from the DOCSTAT table. Every other code is looked up in
                // BLDOCTYP. Both lookups trim the code first.
                if (mcsDocumentsRelIrpDto.DocType.Equals("LAUTH") ||
                    mcsDocumentsRelIrpDto.DocType.Equals("BSREG") ||
                    mcsDocumentsRelIrpDto.DocType.Equals("PBQUE"))
                {
                    documentsVo.DocumentDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen(CdTableType.DOCSTAT.ToString(), mcsDocumentsRelIrpDto.DocType.Trim(),
                        webContext.UserLanguagePref);
                }
                else
                {
                    documentsVo.DocumentDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen(CdTableType.BLDOCTYP.ToString(), mcsDocumentsRelIrpDto.DocType.Trim(),
                        webContext.UserLanguagePref);
                }
            }
            // Each DocumentsVo gets its own new dictionary, built from the model's document status
            // list on every call.
            documentsVo.DocumentStatuses = getDocumentStatues(mdlSupplementDocumentsDetails);
            documentsVo.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();

            return documentsVo;
        }
         /// <summary>
         /// Turns the model's document status select items into a dictionary keyed by item Value
         /// with item Text as the entry.
         /// </summary>
         private Dictionary<String, String> getDocumentStatues(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails)
        {
            Dictionary<String, String> documentDictionaryList = new Dictionary<string, string>();
            List<SelectListItem> documentStatuses = mdlSupplementDocumentsDetails.CdTblDocumentStatus;
            // An empty status list yields an empty dictionary.
            if (documentStatuses.Count > 0)
            {
                foreach (SelectListItem item in documentStatuses)
                {
                    // Dictionary.Add throws ArgumentException when two items share the same Value,
                    // so each status value must appear only once in the list.
                    documentDictionaryList.Add(item.Value, item.Text);
                }
            }
            return documentDictionaryList;
        }
    }
}
