/*
 * Builds the supporting-document part of a supplement view model and turns it back into document
 * rows. FillFleetDocuments first seeds empty document slots chosen by base jurisdiction. It then
 * overwrites those slots with the stored records linked to the fleet. fillDocumentDDl loads the
 * status and document-type dropdowns from code tables in the user's language. getDocumentVos
 * converts the model's supporting-document list, plus up to three fixed business slots, into
 * DocumentsVo rows. Any row whose description is found through documentFound in
 * webContext.DocumentNameArray takes that reference and status "C".
 */
using System;
using System.Collections.Generic;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Extensions;
using Utility.Core.Models.Document;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    public partial class DocumentController : BaseController
    {
        /// <summary>
        /// Works in two phases on the same model. First it creates placeholder DocumentVM slots,
        /// each with DocNbr 0, DocRefNbr 0 and OUTSTANDING status, so the view has an entry even
        /// when no stored document exists. Then it walks the fleet relations and copies real
        /// numbers and status into the matching slot. The jurisdiction checks read
        /// Constants.UtilSettings.BaseJuris each time, so they all see one value for the whole
        /// call.
        /// </summary>
        private void FillFleetDocuments(List<McsDocumentRelIrpDto> mcsDocumentRelIrpFleetDocDtoList, SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails)
        {
            // The visibility flag is only ever cleared here, never set, so with a non-empty list
            // it keeps whatever value the caller gave it. Placeholders below are still created
            // even when the list is empty.
            if (mcsDocumentRelIrpFleetDocDtoList.Count == 0)
            {
                mdlSupplementDocumentsDetails.IsFleetDocVisible = false;
            }

            // The first if/else-if chain picks exactly one set of slots: demo mode or ID/FL/MO,
            // then DC, then CT, else the default set. Demo mode wins over any jurisdiction code.
            // MO also matches the separate block further down, so it ends up with these three
            // slots plus power of attorney and property tax.
            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "FL", "MO"))
            {
                mdlSupplementDocumentsDetails.IRPRequirementsForm = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.StatementOfUnderstanding = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.InstallmentAgreement = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
            }
            else if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "DC"))
            {
                // DC gets power of attorney, statement of understanding, distance certification,
                // ELD certification and the fleet insurance document.
                mdlSupplementDocumentsDetails.PowerOfAttony = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.StatementOfUnderstanding = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.DistanceCertification = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.ELDCertification = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.InsuranceDocumentForFlt = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
            }
            else if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "CT"))
            {
                // CT gets the largest set, nine slots, including IRP schedule and property tax,
                // which WY and MO also receive from the later blocks.
                mdlSupplementDocumentsDetails.PowerOfAttony = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.IRP31 = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.VerificationofDOT = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.VerificationofSecretaryofState = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.ProofofPaidUCR = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.DriverlicenseofContactPerson = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.IRPSchedule = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.PropertyTax = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.InsuranceDocumentForFlt = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
            }
            else
            {
                // Default set, also reached by WV and WY before the second chain adds their own
                // slots. The last three slots also start with an empty DocumentDesc and default
                // DocType. The switch below fills those two fields only for these three, and
                // getDocumentVos reads DocumentDesc from them.
                mdlSupplementDocumentsDetails.ProofOfInsurance = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.PowerOfAttony = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                // An empty DocumentDesc makes getDocumentVos derive an empty document code,
                // because "".Split('-')[0] is "", unless a PBQUE relation later fills in the
                // description.
                mdlSupplementDocumentsDetails.PlaceofBusQuesDoc = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING,
                    DocumentDesc = "",
                    DocType = default(DocType)
                };
                mdlSupplementDocumentsDetails.LetterofAuthDoc = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING,
                    DocumentDesc = "",
                    DocType = default(DocType)
                };
                mdlSupplementDocumentsDetails.BusRegDoc = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING,
                    DocumentDesc = "",
                    DocType = default(DocType)
                };
            }

            // This second chain runs independently of the first. WV and WY have already received
            // the default slots above and get their extras on top.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
            {
                mdlSupplementDocumentsDetails.DesignatedAuthority = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
            }
            else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
            {
                // WY adds record-keeping agreement, IRP schedule, property tax and the CWR-coded
                // certification slot.
                mdlSupplementDocumentsDetails.AgreementMaintainRecord = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.IRPSchedule = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.PropertyTax = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.CertificationofPellavel = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
            }

            // Runs after both chains, so MO's slots from the first branch stay in place and these
            // two are added. In demo mode with BaseJuris MO, the first branch is still taken
            // because IsDemo is checked first, and this block adds its two slots as well.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                mdlSupplementDocumentsDetails.PowerOfAttony = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
                mdlSupplementDocumentsDetails.PropertyTax = new DocumentVM()
                {
                    DocNbr = 0,
                    DocRefNbr = 0,
                    DocStatInd = Constants.DocumentStatus.OUTSTANDING
                };
            }

            // Each relation is resolved one at a time through the query service. If the list has
            // two relations with the same DocType code, the later one overwrites the earlier one's
            // values in the slot, so the last one wins.
            foreach (McsDocumentRelIrpDto mcsDocumentRelIrpFleetDocDto in mcsDocumentRelIrpFleetDocDtoList)
            {
                // The lookup is by the relation's DocNbr. A null result skips the switch below, so
                // that slot keeps its placeholder values.
                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpFleetDocDto.DocNbr);
                // The conversion runs before the null check, and its result is used only for
                // DocumentCode and DocumentDesc.
                DocumentsVo documentsVo = convertToDocumentsVo(mdlSupplementDocumentsDetails, mcsDocumentDto, mcsDocumentRelIrpFleetDocDto);
                DocType docType;
                // The parse result is ignored. When DocumentCode is not a DocType name,
                // Enum.TryParse leaves docType at default(DocType), which is the same value the
                // placeholders start with.
                Enum.TryParse<DocType>(documentsVo.DocumentCode, out docType);
                if (mcsDocumentDto != null)
                {
                    // The switch is on the relation's string DocType code, not on the parsed
                    // docType. Codes not listed here fall through and change nothing. Most cases
                    // copy only DocNbr, DocRefNbr and DocStatInd into the slot created earlier for
                    // that code.
                    switch (mcsDocumentRelIrpFleetDocDto.DocType)
                    {
                        case "SGN":
                            mdlSupplementDocumentsDetails.ProofOfInsurance.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.ProofOfInsurance.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.ProofOfInsurance.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "POA":
                            mdlSupplementDocumentsDetails.PowerOfAttony.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.PowerOfAttony.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.PowerOfAttony.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        // The three business documents also take DocumentDesc and the parsed type.
                        // getDocumentVos later rebuilds the code from the text before the first
                        // '-' in this description.
                        case "PBQUE":
                            mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocStatInd = mcsDocumentDto.DocStatInd;
                            mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocumentDesc = documentsVo.DocumentDesc;
                            mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocType = docType;
                            break;
                        case "LAUTH":
                            mdlSupplementDocumentsDetails.LetterofAuthDoc.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.LetterofAuthDoc.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.LetterofAuthDoc.DocStatInd = mcsDocumentDto.DocStatInd;
                            mdlSupplementDocumentsDetails.LetterofAuthDoc.DocumentDesc = documentsVo.DocumentDesc;
                            mdlSupplementDocumentsDetails.LetterofAuthDoc.DocType = docType;
                            break;
                        case "BSREG":
                            mdlSupplementDocumentsDetails.BusRegDoc.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.BusRegDoc.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.BusRegDoc.DocStatInd = mcsDocumentDto.DocStatInd;
                            mdlSupplementDocumentsDetails.BusRegDoc.DocumentDesc = documentsVo.DocumentDesc;
                            mdlSupplementDocumentsDetails.BusRegDoc.DocType = docType;
                            break;
                        case "AMR":
                            mdlSupplementDocumentsDetails.AgreementMaintainRecord.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.AgreementMaintainRecord.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.AgreementMaintainRecord.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "S15":
                            mdlSupplementDocumentsDetails.IRPSchedule.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.IRPSchedule.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.IRPSchedule.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "POS":
                            mdlSupplementDocumentsDetails.PropertyTax.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.PropertyTax.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.PropertyTax.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "CWR":
                            mdlSupplementDocumentsDetails.CertificationofPellavel.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.CertificationofPellavel.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.CertificationofPellavel.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "DAU":
                            mdlSupplementDocumentsDetails.DesignatedAuthority.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.DesignatedAuthority.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.DesignatedAuthority.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        // IRF, SOU and ITA slots are created only in the demo/ID/FL/MO branch. SOU
                        // is also created for DC.
                        case "IRF":
                            mdlSupplementDocumentsDetails.IRPRequirementsForm.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.IRPRequirementsForm.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.IRPRequirementsForm.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "SOU":
                            mdlSupplementDocumentsDetails.StatementOfUnderstanding.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.StatementOfUnderstanding.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.StatementOfUnderstanding.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "ITA":
                            mdlSupplementDocumentsDetails.InstallmentAgreement.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.InstallmentAgreement.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.InstallmentAgreement.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "DIC":
                            mdlSupplementDocumentsDetails.DistanceCertification.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.DistanceCertification.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.DistanceCertification.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "INSF":
                            mdlSupplementDocumentsDetails.InsuranceDocumentForFlt.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.InsuranceDocumentForFlt.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.InsuranceDocumentForFlt.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "ELD":
                            mdlSupplementDocumentsDetails.ELDCertification.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.ELDCertification.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.ELDCertification.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        // The IRP31, VDOT, VOSOS, PPUCR and IDOCP slots are seeded only in the CT
                        // branch above.
                        case "IRP31":
                            mdlSupplementDocumentsDetails.IRP31.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.IRP31.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.IRP31.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "VDOT":
                            mdlSupplementDocumentsDetails.VerificationofDOT.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.VerificationofDOT.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.VerificationofDOT.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "VOSOS":
                            mdlSupplementDocumentsDetails.VerificationofSecretaryofState.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.VerificationofSecretaryofState.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.VerificationofSecretaryofState.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "PPUCR":
                            mdlSupplementDocumentsDetails.ProofofPaidUCR.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.ProofofPaidUCR.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.ProofofPaidUCR.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                        case "IDOCP":
                            mdlSupplementDocumentsDetails.DriverlicenseofContactPerson.DocNbr = mcsDocumentDto.DocNbr;
                            mdlSupplementDocumentsDetails.DriverlicenseofContactPerson.DocRefNbr = mcsDocumentDto.DocRefNbr;
                            mdlSupplementDocumentsDetails.DriverlicenseofContactPerson.DocStatInd = mcsDocumentDto.DocStatInd;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the two dropdown lists on the model from code tables in the user's preferred
        /// language. The calls differ only in the table name and the boolean passed to
        /// getSelectListItemsWithCode. BLDOCTYP is the same table getDocumentVos uses to describe
        /// document codes, so the dropdown entries and the rows share codes.
        /// </summary>
        private void fillDocumentDDl(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails)
        {
            ICodeTableQueryService iCodeTableQueryService =
                this._iCodeTableQueryService;
            mdlSupplementDocumentsDetails.CdTblDocumentStatus = Constants.AppUtil
                .getSelectListItemsWithCode(
                    iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref), false, "").ToSelectListItems();
            mdlSupplementDocumentsDetails.SupportingDocuments = Constants.AppUtil
                .getSelectListItemsWithCode(
                    iCodeTableQueryService.getAllCodeTable("BLDOCTYP", webContext.UserLanguagePref), true, "")
                .ToSelectListItems();
        }

        /// <summary>
        /// Builds one DocumentsVo per entry in SupportingDocumentList. It then appends rows for the
        /// letter of authorization, business registration and place-of-business slots, in that
        /// order, each only when the slot is not null. Every row follows the same steps: derive the
        /// code, describe it, look it up among uploaded names, then set the reference and status.
        /// This method also changes the model: a found document's DocStatInd becomes "C".
        /// </summary>
        private List<DocumentsVo> getDocumentVos(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails)
        {
            List<DocumentsVo> documentsVoList = new List<DocumentsVo>();
            // One dictionary instance is fetched once and assigned by reference to every row, so
            // all rows share the same status map.
            Dictionary<string, string> documentStatues =
                getDocumentStatues(mdlSupplementDocumentsDetails);

            foreach (DocumentVM documentVo in mdlSupplementDocumentsDetails.SupportingDocumentList)
            {
                DocumentsVo documentsVo = new DocumentsVo();
                documentsVo.DocumentStatuses = documentStatues;
                // The code is the text before the first '-', trimmed. For example, "POA - Power of
                // Attorney" gives "POA", and a description with no '-' is used whole. DocumentDesc
                // must not be null here, or Split throws.
                documentsVo.DocumentCode = documentVo.DocumentDesc.Split('-')[0].Trim();
                // This description is used only by the non-French branch. The French branch
                // repeats the same lookup and uses its result alone.
                string codeTableDesc =
                    _iCodeTableQueryService.getCodeTableDesc("BLDOCTYP", documentsVo.DocumentCode.Trim(),  webContext.UserLanguagePref);
                // French rows show only the code-table text. Other languages show "code - text",
                // for example "POA - " followed by the table description.
                if (StringUtil.equalsIgnoreCase( webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                {
                    documentsVo.DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("BLDOCTYP", documentsVo.DocumentCode.Trim(), webContext.UserLanguagePref);
                }
                else
                {
                    documentsVo.DocumentDesc = documentsVo.DocumentCode + " - " + codeTableDesc;
                }

                // A result other than "0" means the name map holds a reference for this exact
                // description. documentFound is called a second time to fetch that value.
                if (documentFound( webContext.DocumentNameArray, documentsVo.DocumentDesc) != "0")
                {
                    documentsVo.DocumentRefNo =
                        documentFound(webContext.DocumentNameArray, documentsVo.DocumentDesc);
                    // Marks the source entry in the model itself as "C", so the status assigned
                    // below, and any later use of the model, sees the change.
                    documentVo.DocStatInd = "C";
                }
                else
                {
                    // With no uploaded match, the stored reference number is used as text. A
                    // placeholder that was never filled gives "0".
                    documentsVo.DocumentRefNo = documentVo.DocRefNbr.ToString();
                }

                // Read after the possible override, so a matched document always reports "C" here.
                documentsVo.Status = documentVo.DocStatInd;
                documentsVoList.Add(documentsVo);
            }

            // Same steps for the letter of authorization slot. It exists only when
            // FillFleetDocuments took its default branch, or when the model already held it. An
            // empty DocumentDesc gives an empty code, which is then looked up in BLDOCTYP as "".
            if (mdlSupplementDocumentsDetails.LetterofAuthDoc != null)
            {
                DocumentsVo documentsVoOfLetter = new DocumentsVo();
                documentsVoOfLetter.DocumentStatuses = documentStatues;
                documentsVoOfLetter.DocumentCode =
                    mdlSupplementDocumentsDetails.LetterofAuthDoc.DocumentDesc.Split('-')[0].Trim();
                string str =
                    _iCodeTableQueryService
                        .getCodeTableDesc("BLDOCTYP", documentsVoOfLetter.DocumentCode.Trim(), webContext.UserLanguagePref);
                if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                {
                    documentsVoOfLetter.DocumentDesc =
                        _iCodeTableQueryService
                            .getCodeTableDesc("BLDOCTYP", documentsVoOfLetter.DocumentCode.Trim(), webContext.UserLanguagePref);
                }
                else
                {
                    documentsVoOfLetter.DocumentDesc = documentsVoOfLetter.DocumentCode + " - " + str;
                }

                if (documentFound(webContext.DocumentNameArray, documentsVoOfLetter.DocumentDesc) != "0")
                {
                    documentsVoOfLetter.DocumentRefNo =
                        documentFound(webContext.DocumentNameArray, documentsVoOfLetter.DocumentDesc);
                    // As in the loop, a match rewrites the slot's own status on the model before
                    // it is copied into the row.
                    mdlSupplementDocumentsDetails.LetterofAuthDoc.DocStatInd = "C";
                }
                else
                {
                    documentsVoOfLetter.DocumentRefNo =
                        mdlSupplementDocumentsDetails.LetterofAuthDoc.DocRefNbr.ToString();
                }

                documentsVoOfLetter.Status = mdlSupplementDocumentsDetails.LetterofAuthDoc.DocStatInd;
                documentsVoList.Add(documentsVoOfLetter);
            }

            // Business registration slot, handled the same way. Its row is appended after the
            // letter of authorization row.
            if (mdlSupplementDocumentsDetails.BusRegDoc != null)
            {
                DocumentsVo documentsVoOfBusReg = new DocumentsVo();
                documentsVoOfBusReg.DocumentStatuses = documentStatues;
                documentsVoOfBusReg.DocumentCode =
                    mdlSupplementDocumentsDetails.BusRegDoc.DocumentDesc.Split('-')[0].Trim();
                string str =
                    _iCodeTableQueryService
                        .getCodeTableDesc("BLDOCTYP", documentsVoOfBusReg.DocumentCode.Trim(),  webContext.UserLanguagePref);
                if (StringUtil.equalsIgnoreCase( webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                {
                    documentsVoOfBusReg.DocumentDesc =
                        _iCodeTableQueryService
                            .getCodeTableDesc("BLDOCTYP", documentsVoOfBusReg.DocumentCode.Trim(),  webContext.UserLanguagePref);
                }
                else
                {
                    documentsVoOfBusReg.DocumentDesc = documentsVoOfBusReg.DocumentCode + " - " + str;
                }

                if (documentFound( webContext.DocumentNameArray, documentsVoOfBusReg.DocumentDesc) != "0")
                {
                    documentsVoOfBusReg.DocumentRefNo =
                        documentFound( webContext.DocumentNameArray, documentsVoOfBusReg.DocumentDesc);
                    // A match rewrites the slot's own status on the model before it is copied into
                    // the row.
                    mdlSupplementDocumentsDetails.BusRegDoc.DocStatInd = "C";
                }
                else
                {
                    documentsVoOfBusReg.DocumentRefNo = mdlSupplementDocumentsDetails.BusRegDoc.DocRefNbr.ToString();
                }

                documentsVoOfBusReg.Status = mdlSupplementDocumentsDetails.BusRegDoc.DocStatInd;
                documentsVoList.Add(documentsVoOfBusReg);
            }

            // Place-of-business questionnaire slot, appended last. Its code comes from the
            // description copied in by the PBQUE case, when there was one.
            if (mdlSupplementDocumentsDetails.PlaceofBusQuesDoc != null)
            {
                DocumentsVo documentsVoOfPlaceofBusQuesDoc = new DocumentsVo();
                documentsVoOfPlaceofBusQuesDoc.DocumentStatuses = documentStatues;
                documentsVoOfPlaceofBusQuesDoc.DocumentCode =
                    mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocumentDesc.Split('-')[0].Trim();
                string str =
                    _iCodeTableQueryService
                        .getCodeTableDesc("BLDOCTYP", documentsVoOfPlaceofBusQuesDoc.DocumentCode.Trim(), webContext.UserLanguagePref);
                if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                {
                    documentsVoOfPlaceofBusQuesDoc.DocumentDesc =
                        _iCodeTableQueryService
                            .getCodeTableDesc("BLDOCTYP", documentsVoOfPlaceofBusQuesDoc.DocumentCode.Trim(),  webContext.UserLanguagePref);
                }
                else
                {
                    documentsVoOfPlaceofBusQuesDoc.DocumentDesc = documentsVoOfPlaceofBusQuesDoc.DocumentCode + " - " + str;
                }

                if (documentFound( webContext.DocumentNameArray, documentsVoOfPlaceofBusQuesDoc.DocumentDesc) != "0")
                {
                    documentsVoOfPlaceofBusQuesDoc.DocumentRefNo =
                        documentFound( webContext.DocumentNameArray, documentsVoOfPlaceofBusQuesDoc.DocumentDesc);
                    // A match rewrites the slot's own status on the model before it is copied into
                    // the row.
                    mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocStatInd = "C";
                }
                else
                {
                    documentsVoOfPlaceofBusQuesDoc.DocumentRefNo =
                        mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocRefNbr.ToString();
                }

                documentsVoOfPlaceofBusQuesDoc.Status = mdlSupplementDocumentsDetails.PlaceofBusQuesDoc.DocStatInd;
                documentsVoList.Add(documentsVoOfPlaceofBusQuesDoc);
            }

            // Returns the same list instance that was built above, not a copy.
            List<DocumentsVo> documentVosList = documentsVoList;
            return documentVosList;
        }

        /// <summary>
        /// Returns the stored reference for a description, or the string "0" when there is none. It
        /// tries the exact key first, then the upper-cased key. A stored value of "0" counts as
        /// absent in both tries. For example, with a map holding "POA - X" mapped to "123", both
        /// "POA - X" and "poa - x" return "123". If "POA - X" maps to "0", the result is "0".
        /// Callers compare against "0" rather than null or empty.
        /// </summary>
        private string documentFound(Dictionary<string, string> documents, string document)
        {
            // ContainsKey is checked first so that the indexer never throws KeyNotFoundException.
            if (documents.ContainsKey(document) && documents[document] != "0")
            {
                return documents[document];
            }
            else if (documents.ContainsKey(document.ToUpper()) && documents[document.ToUpper()] != "0")
            {
                return documents[document.ToUpper()];
            }

            // "0" is the not-found sentinel. It matches how getDocumentVos treats unmatched
            // documents.
            return "0";
        }
    }
}
