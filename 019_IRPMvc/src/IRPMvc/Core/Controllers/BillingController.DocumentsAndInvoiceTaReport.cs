/*
 * Builds the document and fee-notice side of billing for the current fleet supplement. It seeds
 * Form1–Form4 link records, loads linked documents into the view model, and marks documents as
 * received when webContext already holds a reference number for them. It also assembles the
 * invoice and TA PDFs and delivers them. Every method takes the account, fleet, expiry and
 * supplement keys from the session context built from webContext, so they all act on the same
 * supplement. createInvoiceTaReport resolves report generators from the Unity container and
 * collects the generated file paths into lists. It then merges them into PDFs and stores them in
 * session, emails them or faxes them, according to the selectEDC and selectEDC30daysTear codes,
 * adding user messages to the AppErrors passed by reference.
 */
#region using
using System;
using System.Collections.Generic;

using System.Linq;

using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;

using Unity;

using Utility.Core;
using Utility.Core.Models.Billing;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Resources = Utility.Standard.Resources;


#endregion
namespace IRPMvc.Core.Controllers {
    public partial class BillingController : BaseController {
        /// <summary>
        /// Returns four link records, one for each of Form1 to Form4, keyed to the session's
        /// account, office, fleet number, fleet expiry year and month, and supplement. All four are
        /// tagged with module "INV" and stamped with the current time and user. Each record is
        /// built on its own, so changing the fields of one form does not affect the others.
        /// </summary>
        private List<McsDocumentRelIrpDto> FillDocumentDtoRelIrpDtosFromMainPnl(BillingVM model) {
            // The fleet keys are read once from this context and shared by all four records, while
            // the user id is read again for each record.
            SessionContext sessionContext = webContext.ToSessionContext();
            short flExpCcyy = sessionContext.getFleetExpCcYy();
            short flExpMm = sessionContext.getFleetExpMm();
            short flNbr = sessionContext.getFleetNumber();
            short supNbr = sessionContext.getSupplementNbr();
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();
            McsDocumentRelIrpDto mcsDocumentRelIrpDto1 = new McsDocumentRelIrpDto();
            mcsDocumentRelIrpDto1.AccountNbr = sessionContext.AccountNumber;
            mcsDocumentRelIrpDto1.DocType = Constants.DocumentTypes.Form1;
            mcsDocumentRelIrpDto1.ModuleName = "INV";
            mcsDocumentRelIrpDto1.OfficeId = sessionContext.OfficeId;
            mcsDocumentRelIrpDto1.FlExpMm = flExpMm;
            mcsDocumentRelIrpDto1.FlExpCcyy = flExpCcyy;
            mcsDocumentRelIrpDto1.FlNbr = flNbr;
            mcsDocumentRelIrpDto1.SupNbr = supNbr;
            // DateTime.Now is read again for each record, so the four timestamps can differ by a
            // few ticks.
            mcsDocumentRelIrpDto1.LastUpdTs = DateTime.Now;
            mcsDocumentRelIrpDto1.LastUpdUserid = sessionContext.getUserId();
            mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDto1);
            McsDocumentRelIrpDto mcsDocumentRelIrpDto2 = new McsDocumentRelIrpDto();
            mcsDocumentRelIrpDto2.AccountNbr = sessionContext.AccountNumber;
            mcsDocumentRelIrpDto2.DocType = Constants.DocumentTypes.Form2;
            mcsDocumentRelIrpDto2.ModuleName = "INV";
            mcsDocumentRelIrpDto2.OfficeId = sessionContext.OfficeId;
            mcsDocumentRelIrpDto2.FlExpMm = flExpMm;
            mcsDocumentRelIrpDto2.FlExpCcyy = flExpCcyy;
            mcsDocumentRelIrpDto2.FlNbr = flNbr;
            mcsDocumentRelIrpDto2.SupNbr = supNbr;
            mcsDocumentRelIrpDto2.LastUpdTs = DateTime.Now;
            mcsDocumentRelIrpDto2.LastUpdUserid = sessionContext.getUserId();
            mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDto2);
            McsDocumentRelIrpDto mcsDocumentRelIrpDto3 = new McsDocumentRelIrpDto();
            mcsDocumentRelIrpDto3.AccountNbr = sessionContext.AccountNumber;
            mcsDocumentRelIrpDto3.DocType = Constants.DocumentTypes.Form3;
            mcsDocumentRelIrpDto3.ModuleName = "INV";
            mcsDocumentRelIrpDto3.OfficeId = sessionContext.OfficeId;
            mcsDocumentRelIrpDto3.FlExpMm = flExpMm;
            // The fields are set in a different order here, but the values are the same as for the
            // other forms.
            mcsDocumentRelIrpDto3.FlNbr = flNbr;
            mcsDocumentRelIrpDto3.SupNbr = supNbr;
            mcsDocumentRelIrpDto3.FlExpCcyy = flExpCcyy;
            mcsDocumentRelIrpDto3.LastUpdTs = DateTime.Now;
            mcsDocumentRelIrpDto3.LastUpdUserid = sessionContext.getUserId();
            mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDto3);
            McsDocumentRelIrpDto mcsDocumentRelIrpDto4 = new McsDocumentRelIrpDto();
            mcsDocumentRelIrpDto4.AccountNbr = sessionContext.AccountNumber;
            mcsDocumentRelIrpDto4.DocType = Constants.DocumentTypes.Form4;
            mcsDocumentRelIrpDto4.ModuleName = "INV";
            mcsDocumentRelIrpDto4.OfficeId = sessionContext.OfficeId;
            mcsDocumentRelIrpDto4.FlExpMm = flExpMm;
            mcsDocumentRelIrpDto4.FlExpCcyy = flExpCcyy;
            mcsDocumentRelIrpDto4.FlNbr = flNbr;
            mcsDocumentRelIrpDto4.SupNbr = supNbr;
            mcsDocumentRelIrpDto4.LastUpdTs = DateTime.Now;
            mcsDocumentRelIrpDto4.LastUpdUserid = sessionContext.getUserId();
            mcsDocumentRelIrpDtos.Add(mcsDocumentRelIrpDto4);
            return mcsDocumentRelIrpDtos;
        }

        /// <summary>
        /// Returns the model's documents with their status refreshed. A document whose code maps to
        /// a reference other than "0" in webContext.DocumentNameArray is set to "C" with that
        /// reference. Every row then gets a display status from the DOCSTAT code table in the
        /// user's language. The rows are changed in place and the same objects are returned. A null
        /// documents list gives an empty list.
        /// </summary>
        private List<DocumentsVo> getDocumentVos(BillingVM model) {
            List<DocumentsVo> documentsVos = new List<DocumentsVo>();
            if (model.documents == null) {
                return documentsVos;
            }
            foreach (DocumentsVo row in model.documents) {
                // documentFound uses "0" to mean not found, so a stored reference of "0" counts as
                // absent; the lookup is run once to test and again to assign.
                if (documentFound(webContext.DocumentNameArray, row.DocumentCode) != "0") {
                    row.Status = "C";
                    row.DocumentRefNo = documentFound(webContext.DocumentNameArray, row.DocumentCode);
                }
                // The description is set for every row, including rows not marked "C", which keep
                // their existing Status code.
                row.ShowStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("DOCSTAT", row.Status, webContext.UserLanguagePref);
                documentsVos.Add(row);
            }
            return documentsVos;
        }
        /// <summary>
        /// Looks up a document code first exactly and then in upper case, and returns the first
        /// mapped value that is not "0"; otherwise it returns "0". For example, with {"ABC":
        /// "123"}, both "ABC" and "abc" return "123". With {"abc": "0", "ABC": "7"}, input "abc"
        /// returns "7", because the exact match is skipped for holding "0". A null code throws on
        /// Dictionary.ContainsKey.
        /// </summary>
        private string documentFound(Dictionary<string, string> documents, string document) {
            if (documents.ContainsKey(document) && documents[document] != "0") {
                return documents[document];
            } else if (documents.ContainsKey(document.ToUpper()) && documents[document.ToUpper()] != "0") {
                return documents[document.ToUpper()];
            }
            return "0";
        }
        /// <summary>
        /// Builds a display row from a document and its link record. The number, status and
        /// reference number (as text) come from the document, and the code comes from the link's
        /// DocType. The description comes from the VDOCTYP code table for HVUT or BOSL, matched
        /// case-insensitively, and from BLDOCTYP for any other non-blank type. A blank type leaves
        /// DocumentDesc unset.
        /// </summary>
        private DocumentsVo convertToDocumentsVo(McsDocumentDto mcsDocumentDto, McsDocumentRelIrpDto mcsDocumentsRelIrpDto) {
            DocumentsVo documentsVo = new DocumentsVo();
            documentsVo.DocNo = mcsDocumentDto.DocNbr;
            // ToString turns a zero reference into "0", the same text documentFound uses as its
            // not-found value.
            documentsVo.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();
            documentsVo.Status = mcsDocumentDto.DocStatInd;
            documentsVo.DocumentCode = mcsDocumentsRelIrpDto.DocType;
            if (StringUtil.isNotBlank(mcsDocumentsRelIrpDto.DocType)) {
                if (StringUtil.equalsIgnoreCaseOr(mcsDocumentsRelIrpDto.DocType, "HVUT", "BOSL")) {
                    documentsVo.DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", documentsVo.DocumentCode, webContext.UserLanguagePref);
                } else {
                    documentsVo.DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("BLDOCTYP", documentsVo.DocumentCode, webContext.UserLanguagePref);
                }
            }
            return documentsVo;
        }
        /// <summary>
        /// Rebuilds the model's document section from link records. The list is sorted by DocType
        /// and then walked twice. The first pass copies status, reference and document number for
        /// Form1 to Form4 into their own model fields, and the second adds every other type to
        /// model.documents through convertToDocumentsVo. For each link the document is fetched from
        /// the query service once in the first pass and again in the second if it is not a form.
        /// </summary>
        private void FillDocumentSection(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, BillingVM model) {
            // The list is replaced, not appended to, so documents from an earlier fill are
            // dropped.
            model.documents = new List<DocumentsVo>();
            // Sorting fixes the order of model.documents. If two links share a form type, the
            // later one in sorted order overwrites that form's status.
            mcsDocumentRelIrpDtoList = mcsDocumentRelIrpDtoList.OrderBy(a => a.DocType).ToList();
            foreach (McsDocumentRelIrpDto mcsDocumentsRelIrpDto in mcsDocumentRelIrpDtoList) {
                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentsRelIrpDto.DocNbr);
                if (StringUtil.equalsIgnoreCase(mcsDocumentsRelIrpDto.DocType, Constants.DocumentTypes.Form1)) {
                    model.Form1Status = mcsDocumentDto.DocStatInd;
                    // Reference and document numbers are copied only when the reference is
                    // non-zero. A form with reference 0 keeps the values the model already held,
                    // though its status is still overwritten.
                    if (mcsDocumentDto.DocRefNbr != 0) {
                        model.Form1DocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        model.Form1DocNbr = mcsDocumentDto.DocNbr.ToString();
                    }
                }
                if (StringUtil.equalsIgnoreCase(mcsDocumentsRelIrpDto.DocType, Constants.DocumentTypes.Form2)) {
                    model.Form2Status = mcsDocumentDto.DocStatInd;
                    if (mcsDocumentDto.DocRefNbr != 0) {
                        model.Form2DocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        model.Form2DocNbr = mcsDocumentDto.DocNbr.ToString();
                    }
                }
                if (StringUtil.equalsIgnoreCase(mcsDocumentsRelIrpDto.DocType, Constants.DocumentTypes.Form3)) {
                    model.Form3Status = mcsDocumentDto.DocStatInd;
                    if (mcsDocumentDto.DocRefNbr != 0) {
                        model.Form3DocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        model.Form3DocNbr = mcsDocumentDto.DocNbr.ToString();
                    }
                }
                if (StringUtil.equalsIgnoreCase(mcsDocumentsRelIrpDto.DocType, Constants.DocumentTypes.Form4)) {
                    model.Form4Status = mcsDocumentDto.DocStatInd;
                    if (mcsDocumentDto.DocRefNbr != 0) {
                        model.Form4DocRefNbr = mcsDocumentDto.DocRefNbr.ToString();
                        model.Form4DocNbr = mcsDocumentDto.DocNbr.ToString();
                    }
                }
            }
            // Form types are excluded case-insensitively, so they show only in the FormN fields
            // and never in the documents grid.
            foreach (McsDocumentRelIrpDto mcsDocumentsRelIrpDto in mcsDocumentRelIrpDtoList) {
                if (!StringUtil.equalsIgnoreCaseOr(mcsDocumentsRelIrpDto.DocType, Constants.DocumentTypes.Form1, Constants.DocumentTypes.Form2, Constants.DocumentTypes.Form3, Constants.DocumentTypes.Form4)) {
                    McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentsRelIrpDto.DocNbr);
                    DocumentsVo documentsVos = convertToDocumentsVo(mcsDocumentDto, mcsDocumentsRelIrpDto);
                    model.documents.Add(documentsVos);
                }
            }
            // fillSupportingDoc gets the model after both passes, so the FormN fields and
            // documents list are already updated.
            model.DocumentList = fillSupportingDoc(model);
        }
        /// <summary>
        /// Generates the fee notice and TA documents for the current supplement and delivers them:
        /// the fee notice by model.selectEDC and TA by model.selectEDC30daysTear. Each report
        /// generator returns a file path and advances the shared pageCount by reference, so the
        /// call order below is the page order in the merged PDF. User messages are added to
        /// setmessage, which is also the return value.
        /// </summary>
        private AppErrors createInvoiceTaReport(ref AppErrors setmessage, BillingVM model) {
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            string selectedPrinter = string.Empty;
            bool isContinual = false;
            IRPServiceLayer.Standard.Util.GenerateReport irpGenerateReport = _iUnityContainer.Resolve<IRPServiceLayer.Standard.Util.GenerateReport>();
            // The delivery type and printer are set on the generator only for "P", and before any
            // report is generated.
            if (StringUtil.equalsIgnoreCase(model.selectEDC, "P")) {
                irpGenerateReport.ElectronicDeliveryType = model.selectEDC;
                irpGenerateReport.ElectronicDeliveryDetails = model.Prinnter;
            }
            // This title is used for the combined "D" and "M" outputs below.
            string title = Resources.AppResources.lblFeeNotice;
            List<string> feeList = new List<string>();
            int pageCount = 0;
            SupplementDto supplementDto = _iBillingQueryService.searchSupplementsFor(sessionContext.AccountNumber, sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(), sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr());
            // For "P" the coversheet is generated first, so it becomes the first page of the
            // merged output.
            if (model.selectEDC == "P") {

                feeList.Add(irpGenerateReport.generateCoversheet(sessionContext, ref pageCount));
            }
            string companyDetailsAsterisk = string.Empty;

            // Voucher and installment agreement pages are added when QuatPaymF is "Y" and the base
            // jurisdiction setting is not MO. isContinual then adds a second display entry for "D"
            // delivery and an extra message for "P".
            if (StringUtil.equalsIgnoreCase(supplementDto.QuatPaymF, "Y") && !StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "MO")) {
                feeList.Add(irpGenerateReport.generateVoucherReport(sessionContext, ref pageCount, false));
                feeList.Add(irpGenerateReport.generateInstallmentAgrementReport(sessionContext, ref pageCount, false));
                isContinual = true;
            } else {
            }
            // The fleet's CMVFleetType gates the juris report pages: they are skipped when the
            // fleet is intrastate or not found.
            FleetDto currentFleet = _iFleetQueryService.getFleet(Convert.ToInt32(sessionContext.getAccountNumber()), sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(), sessionContext.getFleetExpMm());

            // selectedInvReport sets which reports follow the invoice. "1" adds the juris report
            // and unit juris fees. "2" also adds the unit juris report. "3" further adds the
            // by-unit-by-juris reports, which return several files and so use AddRange. Unit juris
            // fees are left out when the base jurisdiction is ID or MO. Any other value adds no
            // invoice pages.
            if (model.selectedInvReport == "1") {
                feeList.Add(irpGenerateReport.generateInvoiceReport(sessionContext, ref pageCount, false, 0, 0, null, true));
                if (currentFleet != null && !StringUtil.equalsIgnoreCase(currentFleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    feeList.Add(irpGenerateReport.generateIrpJurisReport(sessionContext, ref pageCount, null, true));
                if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "MO"))
                    feeList.Add(irpGenerateReport.generateUnitJurisFeesReport(sessionContext, ref pageCount, null, true));

            } else if (model.selectedInvReport == "2") {
                feeList.Add(irpGenerateReport.generateInvoiceReport(sessionContext, ref pageCount, false, 0, 0, null, true));
                if (currentFleet != null && !StringUtil.equalsIgnoreCase(currentFleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    feeList.Add(irpGenerateReport.generateIrpJurisReport(sessionContext, ref pageCount, null, true));
                feeList.Add(irpGenerateReport.generateUnitJurisReport(sessionContext, ref pageCount, null, true));

                if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "MO"))
                    feeList.Add(irpGenerateReport.generateUnitJurisFeesReport(sessionContext, ref pageCount, null, true));
            } else if (model.selectedInvReport == "3") {
                feeList.Add(irpGenerateReport.generateInvoiceReport(sessionContext, ref pageCount, false, 0, 0, null, true));
                if (currentFleet != null && !StringUtil.equalsIgnoreCase(currentFleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    feeList.Add(irpGenerateReport.generateIrpJurisReport(sessionContext, ref pageCount, null, true));
                feeList.Add(irpGenerateReport.generateUnitJurisReport(sessionContext, ref pageCount, null, true));
                if (currentFleet != null && !StringUtil.equalsIgnoreCase(currentFleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    feeList.AddRange(irpGenerateReport.generateByUnitByJurisReport(sessionContext, ref pageCount, null));
                if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "MO"))
                    feeList.Add(irpGenerateReport.generateUnitJurisFeesReport(sessionContext, ref pageCount, null, true));
            }
            if (feeList.Count > 0) {
            }
            // The TA printer is set up with the same session context. Its output mode is switched
            // to print only when the TA delivery code is "P".
            TaCabCardPrint taCabCardPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
            taCabCardPrint.Init(sessionContext, 0, null);

            if (StringUtil.equalsIgnoreCase(model.selectEDC30daysTear, "P")) {
                taCabCardPrint.OutPutMode = TaCabCardPrint.OUTPUT_PRINT;
                // A null TA printer name becomes an empty string before it is passed to
                // print4Supplement.
                selectedPrinter = model.TAPrinnter != null ? model.TAPrinnter : string.Empty;
            }
            List<string> taFeeList = new List<string>();
            taCabCardPrint.TAFromInvoice = true;
            AppErrors taErr = new AppErrors();
            string errMsg = "";
            Dictionary<int, CVIEWSingleUSDOTSearch> taMap = new Dictionary<int, CVIEWSingleUSDOTSearch>();
            // TA documents are produced only when the IsTAGenerateFromInvoice setting is on, with
            // the day count taken from model.NoOfdaysTear. Afterwards the session and transaction
            // numbers are copied from the session context back to webContext, so the two match.
            if (Constants.IsTAGenerateFromInvoice) {
                taCabCardPrint.print4Supplement(TaCabCardPrint.TA, model.NoOfdaysTear.ToString(), ref taErr,
                    sessionContext,
                    model.selectEDC30daysTear,
                    selectedPrinter, null, ref errMsg, ref taMap, false);
                webContext.SessionNbr = sessionContext.SessionNbr;
                webContext.TransectionId = sessionContext.TransectionId;
            }
            // TA errors and any errMsg text are merged into setmessage whether or not TA
            // generation ran; both start empty.
            setmessage.addAppErrors(taErr);
            if (errMsg.Trim() != "")
                setmessage.addAppError(errMsg);
            // TA files are kept apart from feeList, so they can either be merged into the fee
            // notice or delivered on their own below.
            taFeeList.AddRange(taCabCardPrint.getTaCabcardFiles());
            string mergeFilesPath = Constants.IrpSettings.MergeFilePath;
            // When both codes are "D", or both are "M", the TA files are added after the fee
            // notice pages and one merged PDF is stored in session. GEN1239 naming the TA item is
            // added, with the flag false, whenever any TA file exists.
            if (model.selectEDC == "D" && model.selectEDC30daysTear == "D") {
                if (taFeeList.Count > 0) {
                    setmessage.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1239), Resources.AppResources.lstItmTEAR), false));
                }
                feeList.AddRange(taFeeList);
                // The name joins account, fleet, expiry year, expiry month and supplement with
                // dots, then a dd-MM-yyyy-HH-mm-ss timestamp. For account 1234, fleet 2 and
                // supplement 0 it starts IRPFeeNotice_1234.2. and runs through the expiry fields
                // to .0 and the timestamp.
                string pdfFileName = "IRPFeeNotice_" + sessionContext.getAccountNumber() + "." + sessionContext.getFleetNumber() + "."
                        + sessionContext.getFleetExpCcYy() + "."
                        + sessionContext.getFleetExpMm() + "."
                        + sessionContext.getSupplementNbr()
                        + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
                // getReportFileName turns the base name into the final PDF report file name.
                pdfFileName = Constants.AppUtil.getReportFileName(pdfFileName, Constants.CredentialFileSuffix.PDF);

                string filePath = Constants.AppUtil.mergePdfFiles(feeList, mergeFilesPath, pdfFileName, false);
                // The title and merged path are stored under the first display keys in session.
                session.Set("DisplayPageInPayment", "D");
                session.Set<string>("REPORT_TITLE", title);
                session.Set<string>("REPORT_PATH", filePath);
            } else if (model.selectEDC == "M" && model.selectEDC30daysTear == "M") {
                if (taFeeList.Count > 0) {
                    setmessage.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1239), Resources.AppResources.lstItmTEAR), false));
                }
                feeList.AddRange(taFeeList);
                string pdfFileName = "IRPFeeNotice_" + sessionContext.getAccountNumber() + "." + sessionContext.getFleetNumber() + "."
                        + sessionContext.getFleetExpCcYy() + "."
                        + sessionContext.getFleetExpMm() + "."
                        + sessionContext.getSupplementNbr()
                        + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
                pdfFileName = Constants.AppUtil.getReportFileName(pdfFileName, Constants.CredentialFileSuffix.PDF);

                string mailFilePath = Constants.AppUtil.mergePdfFiles(feeList, mergeFilesPath, pdfFileName, false);
                session.Set("DisplayPageInPayment", "D");
                session.Set<string>("REPORT_TITLE", title);
                session.Set<string>("REPORT_PATH", mailFilePath);
            } else {
                // Every other combination of codes lands here. The fee notice is delivered by
                // selectEDC first, then TA files are delivered separately by selectEDC30daysTear.
                string pdfFileName = "IRPFeeNotice_" + sessionContext.getAccountNumber() + "." + sessionContext.getFleetNumber() + "."
                        + sessionContext.getFleetExpCcYy() + "."
                        + sessionContext.getFleetExpMm() + "."
                        + sessionContext.getSupplementNbr()
                        + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
                pdfFileName = Constants.AppUtil.getReportFileName(pdfFileName, Constants.CredentialFileSuffix.PDF);

                string filePath = "";
                // For "E" the merge is skipped here, because the email branch merges its own copy
                // under a name it builds itself.
                if (model.selectEDC != "E") {
                    filePath = Constants.AppUtil.mergePdfFiles(feeList, mergeFilesPath, pdfFileName, false);
                }
                if (model.selectEDC == "D") {
                    session.Set("DisplayPageInPayment", "D");
                    session.Set<string>("REPORT_TITLE", Resources.AppResources.lblFeeNotice);
                    session.Set<string>("REPORT_PATH", filePath);
                    // When voucher pages were included, the same merged file is also stored as the
                    // second display entry, under the voucher title.
                    if (isContinual) {
                        session.Set("DisplayPageInPayment2", "D");
                        session.Set<string>("REPORT_TITLE2", Resources.AppResources.lblVoucherFlag);
                        session.Set<string>("REPORT_PATH2", filePath);
                    }
                } else if (model.selectEDC == "E") {
                    string mailPdfFileName = "IRPFeeNotice_" + sessionContext.getAccountNumber() + "." + sessionContext.getFleetNumber() + "."
                            + sessionContext.getFleetExpCcYy() + "."
                            + sessionContext.getFleetExpMm() + "."
                            + sessionContext.getSupplementNbr()
                            + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
                    mailPdfFileName = Constants.AppUtil.getReportFileName(mailPdfFileName, Constants.CredentialFileSuffix.PDF);
                    string mailFilePath = Constants.AppUtil.mergePdfFiles(feeList, mergeFilesPath, mailPdfFileName, false);

                    EmailVo kvp = new EmailVo();
                    kvp.Subject = Resources.AppResources.lblFeeNotice;
                    string template = Constants.EmailTemplateTxt.Template;
                    kvp.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                    setmessage.addAppErrors(_iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string>() { mailFilePath }, kvp, model.Email, template, Resources.AppResources.lblFeeNotice));

                    // Only when the base jurisdiction is MO is the emailed fee notice also stored
                    // for display. If TA delivery is also "D", it goes to the front of taFeeList,
                    // so the later TA merge starts with the fee notice.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO")) {
                        if (taFeeList.Count > 0 && StringUtil.equalsIgnoreCase(model.selectEDC30daysTear, "D")) {
                            taFeeList.Insert(0, mailFilePath);
                        }


                        session.Set("DisplayPageInPayment", "D");
                        session.Set<string>("REPORT_TITLE", Resources.AppResources.lblFeeNotice);
                        session.Set<string>("REPORT_PATH", mailFilePath);
                    }
                } else if (model.selectEDC == "F") {
                    // The fax is sent only when the fleet is found. The number is stripped of
                    // dashes and underscores, and PhoneFaxForm splits it into three parts for the
                    // success message.
                    FleetDto temp = _iFleetQueryService.getFleet(Convert.ToInt32(sessionContext.getAccountNumber()),
                                                                        sessionContext.getFleetNumber(),
                                                                        sessionContext.getFleetExpCcYy(),
                                                                        sessionContext.getFleetExpMm());
                    if (temp != null) {
                        filePath = Constants.AppUtil.mergePdfFiles(feeList, mergeFilesPath, pdfFileName, false);
                        int accountNumber = Convert.ToInt32(sessionContext.getAccountNumber());
                        int flNum = sessionContext.getFleetNumber();
                        short expCcYy = sessionContext.getFleetExpCcYy();
                        bool isSuccess = false;
                        string faxNum = model.Fax.Replace("-", "").Replace("_", "").Trim();
                        PhoneFaxForm faxForm = new PhoneFaxForm(faxNum);
                        // An empty merged path skips the send, so isSuccess stays false and
                        // GEN1136 is added.
                        if (filePath.Trim().Length > 0) {
                            isSuccess = FaxSender.doFax(faxNum, filePath);
                        }
                        if (isSuccess) {
                            setmessage.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1089), faxForm.getFirstNum() + "-" + faxForm.getSecNum() + "-" + faxForm.getThrdNum()), false));
                        } else {
                            setmessage.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1136)));
                        }
                    }
                } else if (model.selectEDC == "P") {
                    bool isPrint = true;
                    // The generator's Isprint result picks the message: GEN1087 on success, plus
                    // GEN6017 when voucher pages were included; otherwise the generator's own
                    // Message.
                    if (irpGenerateReport.Isprint) {
                        setmessage.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1087)));
                        if (isContinual) {
                            setmessage.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN6017)));
                        }

                    } else {
                        setmessage.addAppError(irpGenerateReport.Message);

                    }

                } else if (model.selectEDC == "M") {
                    // Stores the merged fee notice for display like "D", but without the voucher
                    // entry.
                    session.Set("DisplayPageInPayment", "D");
                    session.Set<string>("REPORT_TITLE", Resources.AppResources.lblFeeNotice);
                    session.Set<string>("REPORT_PATH", filePath);
                }
                // TA delivery runs only when at least one TA file exists and the first path is not
                // empty. The name uses the TA_ prefix and a millisecond MM-dd-yyyy-HH-mm-ss-fff
                // timestamp, and the user id is passed to getReportFileName.
                if (taFeeList.Count != 0 && taFeeList[0] != "") {
                    pdfFileName = "TA_" + sessionContext.getAccountNumber() + "." + sessionContext.getFleetNumber() + "."
                            + sessionContext.getFleetExpCcYy() + "."
                            + sessionContext.getFleetExpMm() + "."
                            + sessionContext.getSupplementNbr()
                            + "." + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss-fff");
                    pdfFileName = Constants.AppUtil.getReportFileName(pdfFileName, Constants.CredentialFileSuffix.PDF, webContext.ToSessionContext().getUserId());
                    string taFilePath = string.Empty;
                    // As for the fee notice, "E" skips this merge and merges inside its own
                    // branch.
                    if (model.selectEDC30daysTear != "E") {
                        taFilePath = Constants.AppUtil.mergePdfFiles(taFeeList, mergeFilesPath, pdfFileName, false);
                    }
                    // TA files use the second display entry, so a "D" TA delivery replaces any
                    // voucher entry stored above.
                    if (model.selectEDC30daysTear == "D") {
                        session.Set("DisplayPageInPayment2", "D");
                        session.Set<string>("REPORT_TITLE2", Resources.AppResources.lstItmTEAR);
                        session.Set<string>("REPORT_PATH2", taFilePath);
                    } else if (model.selectEDC30daysTear == "E") {
                        // The TA PDF is emailed to model.TAEmail with the TA subject, and any send
                        // errors are added to setmessage.
                        string mailFilePath = Constants.AppUtil.mergePdfFiles(taFeeList, mergeFilesPath, pdfFileName, false);
                        EmailVo kvp = new EmailVo();
                        kvp.Subject = Resources.AppResources.lstItmTEAR;
                        string template = Constants.EmailTemplateTxt.Template;
                        kvp.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                        setmessage.addAppErrors(_iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string>() { mailFilePath }, kvp, model.TAEmail, template, Resources.AppResources.lblTemporary));
                    } else if (model.selectEDC30daysTear == "F") {
                        FleetDto temp = _iFleetQueryService.getFleet(Convert.ToInt32(sessionContext.getAccountNumber()),
                                                                    sessionContext.getFleetNumber(),
                                                                    sessionContext.getFleetExpCcYy(),
                                                                    sessionContext.getFleetExpMm());
                        int accountNumber = Convert.ToInt32(sessionContext.getAccountNumber());
                        int flNum = sessionContext.getFleetNumber();
                        short expCcYy = sessionContext.getFleetExpCcYy();
                        bool isSuccess = false;
                        // Faxing works as for the fee notice, but uses model.TAfax and the TA
                        // messages GEN1133 and GEN1139.
                        string faxNum = model.TAfax.Replace("-", "").Replace("_", "").Trim();
                        PhoneFaxForm faxForm = new PhoneFaxForm(faxNum);
                        if (taFilePath.Trim().Length > 0) {
                            isSuccess = FaxSender.doFax(faxNum, taFilePath);
                        }
                        if (isSuccess) {
                            setmessage.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1133), faxForm.getFirstNum() + "-" + faxForm.getSecNum() + "-" + faxForm.getThrdNum()), false));
                        } else {
                            setmessage.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1139)));
                        }
                    } else if (model.selectEDC30daysTear == "P") {
                        bool isPrint = true;
                        if (StringUtil.isNotBlank(errMsg)) {
                        }
                    }
                }
            }
            // Returns the same AppErrors object the caller passed by reference, now holding every
            // message from this run.
            return setmessage;
        }
    }
}
