/*
 * Builds the supplement inquiry view model from the account, fleet, expiry and supplement keys
 * that the request carries. loadSupplementInquiryView parses those keys once and reuses them for
 * the supplement, fleet, comment, document and audit queries, filling the model as it goes.
 * FillDocumentSection, with convertToDocumentsVo, splits related documents into four fixed form
 * slots and a list of other documents. fillSupportingDoc reads that list to drop document types
 * already attached. InitPayment runs only outside plain inquiry; it clears ModelState and moves
 * errors held on the shared webContext into it.
 */
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Razor.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Models.Audit;
using Utility.Core.Models.Fleet;
using Utility.Core.Models.Vehicle;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Supplement;
using Utility.Core.Models.Payment;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Serilog;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Core.Models.Account;
using System.Runtime.CompilerServices;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    public partial class SupplementController : BaseController
    {
        /// <summary>
        /// Every step writes into the passed model or into webContext, and nothing is returned, so
        /// the caller renders the same model instance afterwards.
        /// </summary>
        public void loadSupplementInquiryView(SupplementInquiryViewVM model)
        {
            // The parsed keys feed every query below. Note that getFleet takes year before month
            // and the document query takes the supplement number before year, so argument order
            // differs per service.
            int sAccount = StringUtil.ConvertToInt(model.AccountNO);
            short sFleet = StringUtil.ConvertToShort(model.FleetNo);
            short sMonth = StringUtil.ConvertToShort(model.FleetExpiryMonth);
            short sYear = StringUtil.ConvertToShort(model.FleetExpiryYear);
            short sSuppNo = StringUtil.ConvertToShort(model.SupplementNo);

            SessionContext sessionContext = webContext.ToSessionContext();


            // The supplement DTO is used only by Fillconfirmpnl; the fleet DTO also decides the
            // intrastate flag.
            SupplementDto mcsSupplementDto = _iSupplementQueryService.getSupplement(sAccount, sFleet, sYear, sMonth, sSuppNo);
            FleetDto fleetDto = _iFleetQueryService.getFleet(sAccount, sFleet, sYear, sMonth);
            // Both branches assign the flag, so it always matches the fleet loaded here. A null
            // fleet, or any CMV type other than intrastate (compared case-insensitively), counts
            // as not intrastate.
            if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
            {
                webContext.IsIntrastateFleet = true;
            }
            else
            {
                webContext.IsIntrastateFleet = false;
            }
            // The payment setup is skipped only when IrpFunction equals the SUPPLEMENTINQUIRY page
            // name ignoring case. Any other function, including a null one, clears ModelState and
            // steps the tab flow toward payment.
            if (!StringUtil.equalsIgnoreCase(model.IrpFunction, DisplayPage.SUPPLEMENTINQUIRY.ToString()))
            {
                InitPayment(model);
            }
            Fillconfirmpnl(mcsSupplementDto, fleetDto, model);

            // The document status options come from the DOCSTAT code table in the user's language
            // preference.
            model.DocumentStatus = AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable(
                "DOCSTAT",
                webContext.UserLanguagePref), false).ToSelectListItems();
            FillMainPanel(model);

            // For external users the "INV" comments are narrowed to those last updated by the
            // current user or marked access level "P". For example, a comment by another user with
            // level "I" is dropped. The INVFO and INVCH groups below get no such filter.
            var comments = _iCommentQueryService.getCommentDtosForSup(sAccount, sFleet, sYear, sMonth, sSuppNo, "INV", sessionContext);
            if (!webContext.IsInternal)

                comments = comments.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();

            // commentsVM1 is assigned only when at least one comment survives. The empty
            // CommentList in the initializer is replaced straight away by the converted list.
            if (comments.Count > 0)
            {
                model.commentsVM1 = new CommentsVM()
                {
                    editComment = new CommentsModel { commentType = "ACT" },
                    CommentList = new List<CommentsModel>()
                };

                model.commentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(comments).ToVMs();

            }
            else
            {
            }

            // Same pattern for "INVMA" comments into commentsVM2, with the same external-user
            // filter. Unlike groups three and four, no commentType is set on this view model.
            var comments2 = _iCommentQueryService.getCommentDtosForSup(sAccount, sFleet, sYear, sMonth, sSuppNo, "INVMA", sessionContext);
            if (!webContext.IsInternal)

                comments2 = comments2.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();

            if (comments2.Count > 0)
            {
                model.commentsVM2 = new CommentsVM()
                {
                    editComment = new CommentsModel { commentType = "ACT" },
                    CommentList = new List<CommentsModel>()
                };

                model.commentsVM2.CommentList = _iCommentQueryService.getCommentsModelList(comments2).ToVMs();

            }
            else
            {
            }
            // "INVFO" comments fill commentsVM3, and its commentType is set to "INVFO". The edit
            // comment stays typed "ACT".
            var comments3 = _iCommentQueryService.getCommentDtosForSup(sAccount, sFleet, sYear, sMonth, sSuppNo, "INVFO", sessionContext);
            if (comments3.Count > 0)
            {
                model.commentsVM3 = new CommentsVM()
                {
                    editComment = new CommentsModel { commentType = "ACT" },
                    CommentList = new List<CommentsModel>()
                };

                model.commentsVM3.CommentList = _iCommentQueryService.getCommentsModelList(comments3).ToVMs();
                model.commentsVM3.commentType = "INVFO";
            }
            else
            {
            }
            // "INVCH" comments fill commentsVM4 with commentType "INVCH". When there are none,
            // commentsVM4 is not assigned here.
            var comments4 = _iCommentQueryService.getCommentDtosForSup(sAccount, sFleet, sYear, sMonth, sSuppNo, "INVCH", sessionContext);
            if (comments4.Count > 0)
            {
                model.commentsVM4 = new CommentsVM()
                {
                    editComment = new CommentsModel { commentType = "ACT" },
                    CommentList = new List<CommentsModel>()
                };

                model.commentsVM4.CommentList = _iCommentQueryService.getCommentsModelList(comments4).ToVMs();
                model.commentsVM4.commentType = "INVCH";


            }

            // Related documents are looked up for the "INV" relation.
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(sAccount, sFleet, sSuppNo, sYear, sMonth, "INV");

            // With no related documents, every form slot is reset to hidden, empty number,
            // reference 0 and empty name, and the document list is emptied, so the view shows no
            // document rows.
            if (mcsDocumentRelIrpDtoList.Count > 0)
            {
                FillDocumentSection(mcsDocumentRelIrpDtoList, model);
            }
            else
            {
                List<DocumentsVo> documents = new List<DocumentsVo>();
                model.documents = documents;
                model.form1DocsVisible = false;
                model.form1DocsNo = "";
                model.form1DocRefNbr = 0;
                model.form1DocName = "";
                model.form2DocsVisible = false;
                model.form2DocsNo = "";
                model.form2DocRefNbr = 0;
                model.form2DocName = "";
                model.form3DocsVisible = false;
                model.form3DocsNo = "";
                model.form3DocRefNbr = 0;
                model.form3DocName = "";
                model.form4DocsVisible = false;
                model.form4DocsNo = "";
                model.form4DocRefNbr = 0;
                model.form4DocName = "";
            }

            //Added for Audit Assessment
            List<McsIrClientAuditPercentDto> mcsIrClientAuditPercentDtoList = _iAuditFeeAdjustmentQueryService.getClientAuditPercentDtos(StringUtil.ConvertToInt(model.AccountNO), StringUtil.ConvertToShort(model.FleetNo),
            StringUtil.ConvertToShort(model.FleetExpiryYear), StringUtil.ConvertToShort(model.FleetExpiryMonth), StringUtil.ConvertToShort(model.SupplementNo));



            // Only the first audit percent row is shown. Month and fleet number are zero-padded,
            // for example month 3 becomes "03" and fleet 7 becomes "007". The invoice date keeps
            // only its date part. With no rows, AuditAssessment is not assigned.
            if (mcsIrClientAuditPercentDtoList.Count > 0)
            {

                McsIrClientAuditPercentDto clientAuditPercentDto = mcsIrClientAuditPercentDtoList.FirstOrDefault();
                if (clientAuditPercentDto != null)
                {

                    model.AuditAssessment = new ClientAuditPercentVM();
                    model.AuditAssessment.accountNbr = clientAuditPercentDto.AccountNbr.ToString();
                    model.AuditAssessment.flExpCcyy = clientAuditPercentDto.FlExpCcyy.ToString();
                    model.AuditAssessment.flExpMm = clientAuditPercentDto.FlExpMm.ToString().PadLeft(2, '0');
                    model.AuditAssessment.flNbr = clientAuditPercentDto.FlNbr.ToString().PadLeft(3, '0');
                    model.AuditAssessment.invoiceDt = StringUtil.DateToString(clientAuditPercentDto.InvoiceDt.Date);
                    model.AuditAssessment.lastUpdTs = clientAuditPercentDto.LastUpdTs.ToString();
                    model.AuditAssessment.lastUpdUserid = clientAuditPercentDto.LastUpdUserid;
                    model.AuditAssessment.officeId = clientAuditPercentDto.OfficeId;
                    model.AuditAssessment.percentAssessed = clientAuditPercentDto.PercentAssessed.ToString();
                    model.AuditAssessment.supNbr = clientAuditPercentDto.SupNbr.ToString();
                    model.AuditAssessment.workstationId = clientAuditPercentDto.WorkstationId;


                }
            }



        }



        /// <summary>
        /// Works in two passes. The first pass loads each related document, resolves its DOCSTAT
        /// description with a hyphen, and writes Form1 to Form4 into their fixed slots. If two
        /// relations share a form type, the later one overwrites the earlier. A slot whose form
        /// type is absent keeps whatever the model already held.
        /// </summary>
        private void FillDocumentSection(List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, SupplementInquiryViewVM model)
        {
            foreach (McsDocumentRelIrpDto mcsDocumentsRelIrpDto in mcsDocumentRelIrpDtoList)
            {
                DocumentsVo form1 = new DocumentsVo();
                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentsRelIrpDto.DocNbr);
                string docStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("DOCSTAT", mcsDocumentDto.DocStatInd, webContext.UserLanguagePref);
                if (StringUtil.equalsIgnoreCase(mcsDocumentsRelIrpDto.DocType, DocumentTypes.Form1))
                {
                    model.form1DocName = docStatus;
                    model.form1DocRefNbr = mcsDocumentDto.DocRefNbr;
                    // A reference number of 0 hides the slot and blanks its number, but the name
                    // and reference fields are still set from the document.
                    if (mcsDocumentDto.DocRefNbr != 0)
                    {
                        model.form1DocsVisible = true;
                        model.form1DocsNo = mcsDocumentDto.DocRefNbr.ToString();
                    }
                    else
                    {
                        model.form1DocsVisible = false;
                        model.form1DocsNo = "";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(mcsDocumentsRelIrpDto.DocType, DocumentTypes.Form2))
                {
                    model.form2DocName = docStatus;
                    model.form2DocRefNbr = mcsDocumentDto.DocRefNbr;
                    if (mcsDocumentDto.DocRefNbr != 0)
                    {
                        model.form2DocsVisible = true;
                        model.form2DocsNo = mcsDocumentDto.DocRefNbr.ToString();
                    }
                    else
                    {
                        model.form2DocsVisible = false;
                        model.form2DocsNo = "";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(mcsDocumentsRelIrpDto.DocType, DocumentTypes.Form3))
                {
                    model.form3DocName = docStatus;
                    model.form3DocRefNbr = mcsDocumentDto.DocRefNbr;
                    if (mcsDocumentDto.DocRefNbr != 0)
                    {
                        model.form3DocsVisible = true;
                        model.form3DocsNo = mcsDocumentDto.DocRefNbr.ToString();
                    }
                    else
                    {
                        model.form3DocsVisible = false;
                        model.form3DocsNo = "";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(mcsDocumentsRelIrpDto.DocType, DocumentTypes.Form4))
                {
                    model.form4DocName = docStatus;
                    model.form4DocRefNbr = mcsDocumentDto.DocRefNbr;
                    if (mcsDocumentDto.DocRefNbr != 0)
                    {
                        model.form4DocsVisible = true;
                        model.form4DocsNo = mcsDocumentDto.DocRefNbr.ToString();
                    }
                    else
                    {
                        model.form4DocsVisible = false;
                        model.form4DocsNo = "";
                    }

                }
            }

            // The second pass fetches each non-form document again and converts it. The final list
            // therefore holds only types other than Form1 to Form4, in relation order.
            model.documents = new List<DocumentsVo>();
            List<DocumentsVo> documents = new List<DocumentsVo>();
            foreach (McsDocumentRelIrpDto mcsDocumentsRelIrpDto in mcsDocumentRelIrpDtoList)
            {
                if (!StringUtil.equalsIgnoreCaseOr(mcsDocumentsRelIrpDto.DocType, DocumentTypes.Form1,
                        DocumentTypes.Form2, DocumentTypes.Form3, DocumentTypes.Form4))
                {
                    McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentsRelIrpDto.DocNbr);
                    DocumentsVo convertedDoc = convertToDocumentsVo(mcsDocumentDto, mcsDocumentsRelIrpDto);

                    documents.Add(convertedDoc);

                }

            }

            model.documents = documents;


        }

        /// <summary>
        /// Copies the document number, reference (as a string), status code and relation type. For
        /// HVUT and BOSL types, ignoring case, the description comes from the VDOCTYP table; for
        /// any other type it comes from BLDOCTYP. A blank type leaves DocumentDesc unset.
        /// </summary>
        private DocumentsVo convertToDocumentsVo(McsDocumentDto mcsDocumentDto, McsDocumentRelIrpDto mcsDocumentsRelIrpDto)
        {
            DocumentsVo documentsVo = new DocumentsVo();
            documentsVo.DocNo = mcsDocumentDto.DocNbr;
            documentsVo.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();
            documentsVo.Status = mcsDocumentDto.DocStatInd;
            documentsVo.DocumentCode = mcsDocumentsRelIrpDto.DocType;
            if (StringUtil.isNotBlank(mcsDocumentsRelIrpDto.DocType))
            {
                if (StringUtil.equalsIgnoreCaseOr(mcsDocumentsRelIrpDto.DocType, "HVUT", "BOSL"))
                {
                    documentsVo.DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", documentsVo.DocumentCode, webContext.UserLanguagePref);
                }
                else
                {
                    documentsVo.DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("BLDOCTYP", documentsVo.DocumentCode, webContext.UserLanguagePref);
                }
            }

            return documentsVo;
        }

        /// <summary>
        /// Offers BLDOCTYP types not already present in model.documents, compared by exact,
        /// case-sensitive code match. For example, options A, B and C with a document coded B leave
        /// A and C. A null document list leaves every option.
        /// </summary>
        private List<SelectListItem> fillSupportingDoc(SupplementInquiryViewVM model)
        {

            List<SelectListItem> docTypes = AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("BLDOCTYP", webContext.UserLanguagePref), true).ToSelectListItems();

            if (model.documents != null)
                docTypes = docTypes.Where(a => !model.documents.Any(b => b.DocumentCode == a.Value)).ToList();


            return docTypes;
        }



        /// <summary>
        /// Clears ModelState, then asks _tabAction to resolve the next location for "PAYMENT" and
        /// apply the tab action on webContext. Errors produced by that step are surfaced through
        /// ModelState.
        /// </summary>
        private void InitPayment(SupplementInquiryViewVM supplementInquiryViewVM)
        {
            ModelState.Clear();
            InitPaymentVM initPaymentVM = new InitPaymentVM();

            AppErrors appErrors = new AppErrors();

            var redirect = "PAYMENT";

            _tabAction.GetNextLocation(webContext, redirect);
            _tabAction.setTabAction(webContext);
            // Any errors or messages on webContext.AppErrors are copied into ModelState and then
            // cleared, so they are reported once and not carried into a later request.
            if (AppUtil.extractErrors(webContext.AppErrors.Get()) != null || AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                webContext.AppErrors.Clear();

            }
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

        }

    }
}
