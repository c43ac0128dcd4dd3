/*
 * Handles the billing page's add-to-cart, document record, delivery method, PDF attachment, edit
 * validation and cancel actions for the permit supplement identified by the session context. Most
 * handlers read the account, permit code, year, month, sequence and supplement numbers from
 * SessionContext and load the supplement or permit through odowServiceLocator. Problems are
 * collected in AppErrors and shown through SetValidateMessage or CustomValidatorBilling.
 * Successful flows leave the page through PageControllerForPermit.redirectToPage, with any message
 * for the next page carried in context.IrpMessage. Uploaded attachments are kept as files in a
 * temporary folder, and the gvDocuments rows are the only list of them, so upload and delete
 * rebuild that list from the grid and rebind it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Data.Common;
using PermitServiceLayer;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Util.OO;
using GenServiceLayer.service;
using GenUtil.dto;
using GenServiceLayer.Util;
using PermitServiceLayer.Service;
using PermitGenUtil.Util;

namespace WebApp.Billing
{
    public partial class Billing : GenUtil.Util.McsPage
    {
        #region 
        //if "Apply now" from the payment page go to this method execut
        private void addToEnterpriseAndProceed(bool isProceed)
        {
            // Creates the cart for the current supplement's invoice. It then either goes to cart
            // payment (isProceed true) or returns to the main menu with a message naming the new
            // cart. The supplement supplies the invoice number and the permit DTO feeds the
            // start-date check; both are loaded with the same session keys.
            SessionContext context = ODOWSettings.SessionContext;
            AppErrors appErrors = new AppErrors();

            ODSupplementDto odSuppDto = odowServiceLocator.getODSupplementService().getSupplement(
                                                                    context.getPermitAccountNo(),
                                                                    context.getPermitCd(),
                                                                    context.getPermitCcYy(),
                                                                    context.getPermitSupSeqNo(),
                                                                    context.getSupplementNbr(),
                                                                    context.PermitMm);
            ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(
                     context.Can,
                     context.getPermitCd(),
                     context.getPermitCcYy(),
                     context.PermitSupSeqNo,
                     context.PermitMm);

            // The start-date check only adds to appErrors; everything below runs only when
            // SetValidateMessage returns true for the collected errors.
            validateSingleStartDateWhenInvoice(odPermitDto, odSuppDto, context, appErrors);
            #region Check ErrMsg
            if (SetValidateMessage(appErrors))
            {
                //If there is an existing cart with the InvoiceNbr of the supplement,
                //addToCart() must not be called again.
                MvCartInvPayDto cart = GenServiceLayer.service.GenServiceFactory.getCartService().getMvCartInvPayDtobyInvId(odSuppDto.InvoiceNbr);
                if (cart != null)
                {
                    // A cart already exists for this invoice, so lets tell the user.
                    appErrors.addAppError(UtilSettings.ApplicationMessages("PERMITBILL18"));

                    // Print the errors to screen.
                    SetValidateMessage(appErrors);
                    // Returning here leaves the existing cart untouched and keeps the user on the
                    // billing page with the message shown.
                    return;
                }
                // Default behaviour: Create a new MvCart to add stuff to.
                List<ODSuppFeeDto> sppFeeDtoList = convertToODSupplementFeeDto(context, context.UserId.ToUpper().Trim());
                List<CdPermitFeeTypeDto> cdPermitFeeTypeDtoList = PermitServiceLayer.Service.odowServiceLocator.getCdPermitFeeTypeService().getCdPermitFeeTypeDtoList(ODOWSettings.BaseJuris);
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = converToMvSrvcTransFeeDtoList(cdPermitFeeTypeDtoList, sppFeeDtoList, context);
                // addToCart's result replaces appErrors, so earlier messages are no longer in it.
                // The cart is read again afterwards so that the new CartId is available for the
                // confirmation message.
                appErrors = odowServiceLocator.getPaymentService().addToCart(odSuppDto.InvoiceNbr, mvSrvcTransFeeDtoList);
                cart = GenServiceLayer.service.GenServiceFactory.getCartService().getMvCartInvPayDtobyInvId(odSuppDto.InvoiceNbr);

                // A non-null result from extractErrors means addToCart reported errors; they are
                // shown in the billing validator and no redirect happens.
                if (AppUtil.extractErrors(appErrors) != null)
                {
                    //error handler
                    CustomValidatorBilling.IsValid = false;
                    CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                }
                else
                {
                    if (isProceed)
                    {
                        // Proceeding goes straight to the CartPayment page, and no IrpMessage is
                        // set on this path.
                        PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("CartPayment"), false, false, true);
                    }

                    else
                    {
                        // IrpMessage is set before the redirect so that the main menu can show
                        // PERMITBILL19 filled with the cart id.
                        context.IrpMessage = UtilSettings.ApplicationMessages("PERMITBILL19", new string[] { cart.CartId.ToString() }).getMessage();
                        PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
                    }
                }
            }
        }
        /// <summary>
        /// Runs the cart flow without proceeding to payment, then sets IrpFunction to CART_PAYMENT;
        /// because that assignment comes after the call, the cart flow itself still sees the
        /// previous IrpFunction value.
        /// </summary>
        protected void btnAddToCart_Click(object sender, EventArgs e)
        {
            addToEnterpriseAndProceed(false);
            ODOWSettings.SessionContext.IrpFunction = "CART_PAYMENT";
        }
        /// <summary>
        /// Builds an INITIALIZED common payment record from the supplement's invoice number,
        /// account number and delivery type, with an empty reference number.
        /// </summary>
        private McsCommonPayDto convertToCommonPaymentDto(ODSupplementDto odSuppDto)
        {
            McsCommonPayDto dto = new McsCommonPayDto();
            dto.InvoiceNbr = odSuppDto.InvoiceNbr;
            dto.Can = odSuppDto.AccountNbr;
            dto.RefNbr = "";
            dto.Status = ODOWConstants.McsCommonPayStatus.INITIALIZED;
            dto.ElecDelType = odSuppDto.DeliveryType;
            // Delivery details are read from the session only when the delivery type is non-blank,
            // and are removed right after reading so they are used once. With a null or blank type
            // the session entry stays in place and ElecDelDetail is left unset.
            if (odSuppDto.DeliveryType != null && !odSuppDto.DeliveryType.Trim().Equals(""))
            {
                string delDetail = (string)Session[SessionKeys.DELIVERY_DETAILS];
                dto.ElecDelDetail = delDetail;
                Session.Remove(SessionKeys.DELIVERY_DETAILS);
            }
            return dto;
        }
        #endregion

        #region Save And update Mcs_Document and Mcs_Document_Rel_Cpars
        /// <summary>
        /// Turns the document dictionary into one McsDocumentDto per entry. Each key's document
        /// type is the trimmed text before its first '-', e.g. key "TypeA-2" looks up "TypeA". If
        /// the session's document name array holds that type, its value is parsed as the reference
        /// number (Convert.ToInt32 throws FormatException on non-numeric text) and the status
        /// becomes "C". Otherwise the reference is 0 and the status is the entry's own value.
        /// </summary>
        private List<McsDocumentDto> converttoMcsDocumentDto(Dictionary<string, string> DocDic)
        {
            SessionContext context = ODOWSettings.SessionContext;
            List<McsDocumentDto> result = new List<McsDocumentDto>();
            Dictionary<string, string> DictDoc = new Dictionary<string, string>();
            DictDoc = context.getDocumentNameArray();
            foreach (KeyValuePair<string, string> kvPair in DocDic)
            {
                McsDocumentDto Mdto = new McsDocumentDto();
                Mdto.AccountNbr = context.PermitAccountNo;
                Mdto.ApplicationType = AppType.OO;
                if (DictDoc.ContainsKey(kvPair.Key.Split('-')[0].Trim()))
                {
                    Mdto.DocRefNbr = Convert.ToInt32(DictDoc[kvPair.Key.Split('-')[0].Trim()]);
                    Mdto.DocStatInd = "C";
                }
                else
                {
                    Mdto.DocRefNbr = 0;
                    Mdto.DocStatInd = kvPair.Value;
                }
                result.Add(Mdto);
            }
            return result;
        }
        /// <summary>
        /// Builds one document-relation row per dictionary key. Each row ties the document type
        /// (the key text before its first '-') to the current permit's account, code, year, month,
        /// sequence and supplement numbers, the session vehicle id and the "Billing" module name.
        /// </summary>
        private List<McsDocumentRelCparsDto> converttoMcsDocRelCparsDtoList(SessionContext context, Dictionary<string, string> DocDic)
        {
            List<McsDocumentRelCparsDto> MdrcDtoList = new List<McsDocumentRelCparsDto>();
            foreach (string currentKey in DocDic.Keys) //key include seqno and module name
            {
                McsDocumentRelCparsDto MdrcDto = new McsDocumentRelCparsDto();
                MdrcDto.AccountNbr = context.PermitAccountNo;
                MdrcDto.DocType = currentKey.Split('-')[0].Trim();
                MdrcDto.PermitCcyy = context.PermitCcYy;
                MdrcDto.PermitMm = context.PermitMm;
                MdrcDto.PermitCd = context.PermitCd;
                // When StringUtil.equalsIgnoreCaseOr matches IrpFunction to RENEW_PERMIT or
                // REPLACEMENT the permit number is left empty; any other function uses the trimmed
                // permit number text box.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, ODOWConstants.PermitSupplementType.RENEW_PERMIT, ODOWConstants.PermitSupplementType.REPLACEMENT))
                {
                    MdrcDto.PermitNbr = string.Empty;
                }
                else
                {
                    MdrcDto.PermitNbr = PermitNoTxt.Text.Trim();
                }
                // The session permit number is set from the text box on every pass, whichever
                // branch ran above.
                context.setPermitNo(PermitNoTxt.Text.Trim());
                MdrcDto.SeqNbr = context.PermitSupSeqNo;
                MdrcDto.SupNbr = context.getSupplementNbr();
                // Convert.ToString turns a missing "VehId" session entry into an empty string
                // before it is converted to an int.
                MdrcDto.VehId = StringUtil.ConvertToInt(Convert.ToString(Session["VehId"]));
                MdrcDto.ModuleName = "Billing";
                MdrcDtoList.Add(MdrcDto);
            }
            return MdrcDtoList;
        }
        /// <summary>
        /// Reads the "Billing" relation rows for the current permit and fetches each document by
        /// its DocNbr, so McsDocumentList lines up with McsDocRelList by index.
        /// </summary>
        private void setDocumentDetails(SessionContext context)
        {
            string modelName = "Billing";
            List<McsDocumentRelCparsDto> McsDocRelList = odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(context, modelName);
            List<McsDocumentDto> McsDocumentList = new List<McsDocumentDto>();
            foreach (McsDocumentRelCparsDto McsDocRel in McsDocRelList)
            {
                McsDocumentDto McsDoc = new McsDocumentDto();
                McsDoc = odowServiceLocator.getMcsDocumentService().getMcsDocumentDto(McsDocRel.DocNbr);
                McsDocumentList.Add(McsDoc);
            }
            Dictionary<string, string> docDic = new Dictionary<string, string>();
            for (int i = 0; i < McsDocumentList.Count; i++)
            {
                // Dictionary.Add throws ArgumentException if two relation rows share the same
                // DocType.
                docDic.Add(McsDocRelList[i].DocType, McsDocumentList[i].DocStatInd);
            }
        }
        /// <summary>
        /// Writes the statuses chosen in the document collection control back to the stored
        /// documents. Nothing is read or updated when the control's dictionary is empty.
        /// </summary>
        private void updateDocumentDetails(SessionContext context)
        {
            string modelName = "Billing";
            List<McsDocumentRelCparsDto> McsDocRelList = odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(context, modelName);
            List<McsDocumentDto> McsDocumentList = new List<McsDocumentDto>();
            Dictionary<string, string> DocDic = UCDocumentCollection1.getDocDic();
            int k = 0;
            if (DocDic.Count > 0)
            {
                foreach (McsDocumentRelCparsDto McsDocRel in McsDocRelList)
                {
                    McsDocumentDto McsDoc = new McsDocumentDto();
                    McsDoc = odowServiceLocator.getMcsDocumentService().getMcsDocumentDto(McsDocRel.DocNbr);
                    McsDocumentList.Add(McsDoc);
                }
                // k walks McsDocRelList in step with McsDocumentList, which relies on both lists
                // being filled in the same order above. For each document, the first dictionary
                // key that StringUtil.equalsIgnoreCase matches to its relation's DocType supplies
                // the new status and triggers one update; documents with no matching key are left
                // as they are. Example: relation types [A, B] and dictionary {B: X} update only
                // the second document, to X.
                foreach (McsDocumentDto McsDoc in McsDocumentList)
                {
                    foreach (string str in DocDic.Keys)
                    {
                        if (StringUtil.equalsIgnoreCase(McsDocRelList[k].DocType, str))
                        {
                            McsDoc.DocStatInd = DocDic[str];
                            odowServiceLocator.getMcsDocumentService().updateMcsDocumentDto(McsDoc);
                            break;
                        }
                    }
                    k++;
                }
            }
        }
        #endregion
        #region "Delivary method functionality"
        /// <summary>
        /// Shows the controls for the chosen delivery method and picks the matching electronic
        /// delivery value. All optional rows are hidden first, so switching methods never leaves
        /// the previous method's controls visible; the electronic delivery row is shown for every
        /// choice.
        /// </summary>
        protected void ddlDeliveryMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblPickupLoction.Visible = false;
            lblPickupLocSep.Visible = false;
            ddlPickupLocation.Visible = false;
            trCour.Visible = false;
            trElectronicDelivery.Visible = true;
            // For "P", "C" and "M" the electronic delivery list is set to "P". Choosing "P" also
            // shows the pickup location controls, and "C" shows the courier row.
            if (ddlDeliveryMethod.SelectedValue == "P")
            {
                lblPickupLoction.Visible = true;
                lblPickupLocSep.Visible = true;
                ddlPickupLocation.Visible = true;
                ElecDelDdl.SelectedValue = "P";
            }
            else if (ddlDeliveryMethod.SelectedValue == "C")
            {
                trCour.Visible = true;
                ElecDelDdl.SelectedValue = "P";
            }
            else if (ddlDeliveryMethod.SelectedValue == "M")
            {
                ElecDelDdl.SelectedValue = "P";
            }
            else
            {
                // Any other value is resolved from a permit definition property, read with number
                // 136 when IrpFunction is CPR and 104 otherwise. Only an internal user whose
                // property equals YES gets "P"; external users, a missing definition or any other
                // value give "M".
                SessionContext context = UtilSettings.SessionContext;
                CdPermitDefinitionDto cdpermitDef = null;
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction,
                        "CPR"))
                {
                    cdpermitDef = odowServiceLocator.getCdPermitDefinitionService().
                                getCdPermitDefinitionDto(ODOWSettings.BaseJuris,
                                context.getPermitCd(),
                                136,
                                context.PermitSeqNbr);
                }
                else
                {
                    cdpermitDef = odowServiceLocator.getCdPermitDefinitionService().
                                            getCdPermitDefinitionDto(ODOWSettings.BaseJuris,
                                            context.getPermitCd(),
                                            104,
                                            context.PermitSeqNbr);
                }

                if (context.IsInternal && cdpermitDef != null)
                {
                    if (StringUtil.equalsIgnoreCase(cdpermitDef.getPropertyValue(), Constants.YES))
                    {
                        ElecDelDdl.SelectedValue = "P";
                    }
                    else
                    {
                        ElecDelDdl.SelectedValue = "M";
                    }
                }
                else
                {
                    ElecDelDdl.SelectedValue = "M";
                }
            }
            // Setting SelectedValue from code does not raise the list's change event, so its
            // handler is called directly to apply the new electronic delivery choice.
            ElecDelDdl_SelectedIndexChanged(ElecDelDdl, new EventArgs());
        }
        /// <summary>
        /// Maps each supplement fee, in order, to one service transaction fee dated today. The fee
        /// name, GL code and amount are copied; the override amount is zero, the override authority
        /// is empty and the override flag is NO. An empty input list gives an empty result.
        /// </summary>
        private List<MvSrvcTransFeeDto> converToMvSrvcTransFeeDtoList(List<CdPermitFeeTypeDto> cdPermitFeeTypeDtoList, List<ODSuppFeeDto> odsuppfeeDtoList, SessionContext context)
        {
            List<MvSrvcTransFeeDto> retlist = new List<MvSrvcTransFeeDto>();

            foreach (ODSuppFeeDto odsuppfeedto in odsuppfeeDtoList)
            {
                MvSrvcTransFeeDto mvstfDto = new MvSrvcTransFeeDto();
                mvstfDto.SrvcTransFeeNm = odsuppfeedto.Adm_FeeType;
                mvstfDto.SrvcTransGlCd = odsuppfeedto.GlCode;
                mvstfDto.SrvcFeeAmt = odsuppfeedto.Adm_FeeAmount;
                mvstfDto.SrvcTransDt = DateTime.Today;
                mvstfDto.OrAmt = 0.00m;
                mvstfDto.OrAuth = "";
                mvstfDto.OverF = Constants.NO;

                retlist.Add(mvstfDto);
            }
            return retlist;
        }
        #endregion
        #region "Document Selection"
        /// <summary>
        /// Saves one PDF attachment to the temporary folder and adds it to the grid. The checks run
        /// in this order: a non-empty file, a .pdf extension compared in upper case (so "Form.Pdf"
        /// passes), fewer than three files already listed, and no listed file with the same name.
        /// Each failure adds its own message instead of saving.
        /// </summary>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            SessionContext context = UtilSettings.SessionContext;
            AppErrors Errors = new AppErrors();
            if (fuPmtAtt.HasFile && fuPmtAtt.FileContent.Length > 0)
            {
                string fileName = Path.GetFileName(fuPmtAtt.FileName);

                //Convert file extension to Upper case before check.
                if (!Path.GetExtension(fuPmtAtt.FileName).ToUpper().Equals(ODOWConstants.CredentialFileSuffix.PDF.ToUpper()))
                {
                    Errors.addAppError(IrpSettings.ApplicationMessages("GEN4265", new string[] { Resources.Text.lblAttached }));
                }

                else
                {
                    List<McsPermitAttachmentsDto> odattlist = GetFileList(false);
                    // With three rows already in the grid the upload is refused, so at most three
                    // attachments are ever listed.
                    if (odattlist.Count < 3)
                    {
                        // The duplicate check compares the plain file name exactly, case included,
                        // against the names read back from the grid.
                        if (odattlist.Select(a => a.AttachmentName).ToList().Contains(fileName))
                        {
                            Errors.addAppError(IrpSettings.ApplicationMessages("GEN4081"));
                        }
                        else
                        {
                            McsPermitAttachmentsDto odatt = new McsPermitAttachmentsDto();
                            if (!Directory.Exists(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath))
                            {
                                Directory.CreateDirectory(ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath);
                            }
                            FileInfo fi = null;
                            fi = new FileInfo(fileName);
                            // The stored name inserts "_" and the application number before the
                            // extension, e.g. "form.pdf" with application number 1234 becomes the
                            // temp path followed by "form_1234.pdf". The grid keeps the plain
                            // name, so delete must rebuild this path the same way.
                            string fileNameWithApplicationNo = ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + fileName.Replace(fi.Extension, string.Empty) + "_" + context.ApplNbr.ToString() + fi.Extension;
                            fuPmtAtt.SaveAs(fileNameWithApplicationNo);
                            //save file in the temp folder
                            odatt.AttachmentName = fileName;
                            // AttachmentId 0 marks a row that exists only as a temp file; rows
                            // read back from the grid keep the id from its hidden field.
                            odatt.AttachmentId = 0;

                            odattlist.Add(odatt);

                            // The grid is rebound from the rebuilt list plus the new row, because
                            // the grid rows are the only record of the attachments between
                            // postbacks.
                            gvDocuments.DataSource = odattlist;
                            gvDocuments.DataBind();

                            Errors.addAppError(IrpSettings.ApplicationMessages("GEN4073"));
                        }
                    }
                    else
                    {
                        Errors.addAppError(IrpSettings.ApplicationMessages("GEN4082"));
                    }

                }
            }
            else
            {
                Errors.addAppError(IrpSettings.ApplicationMessages("GEN4072"));
            }
            // Every outcome, including the message added after a save, is reported through this
            // single SetValidateMessage call.
            SetValidateMessage(Errors);

        }

        /// <summary>
        /// Rebuilds the attachment list from the grid rows, reading each row's name label and
        /// hidden id. When skepselected is true the selected row is left out, which is how a
        /// deleted file drops out of the list. Convert.ToInt32 throws if a hidden id is not
        /// numeric, and an empty grid gives an empty list.
        /// </summary>
        private List<McsPermitAttachmentsDto> GetFileList(bool skepselected)
        {
            List<McsPermitAttachmentsDto> list = new List<McsPermitAttachmentsDto>();
            McsPermitAttachmentsDto odpaDto = null;
            foreach (GridViewRow row in gvDocuments.Rows)
            {
                if (skepselected)
                {
                    if (row.RowIndex == gvDocuments.SelectedIndex)
                    {
                        continue;
                    }
                }
                odpaDto = new McsPermitAttachmentsDto();
                string FileName = ((Label)(object)row.FindControl("lblFile")).Text;
                HiddenField vId = (HiddenField)(object)row.FindControl("hdfAttachmentId");
                odpaDto.AttachmentName = FileName.Trim();
                odpaDto.AttachmentId = Convert.ToInt32(vId.Value);
                list.Add(odpaDto);

            }
            return list;
        }
        /// <summary>
        /// Turns the delete link on or off in every grid row; each row is expected to contain a
        /// btnDelete control.
        /// </summary>
        private void SetGvDocumentsEnable(bool isEnable)
        {
            foreach (GridViewRow row in gvDocuments.Rows)
            {
                LinkButton btn = (LinkButton)row.FindControl("btnDelete");
                btn.Enabled = isEnable;
            }
        }
        /// <summary>
        /// Deletes the selected attachment's temp file and rebinds the grid without that row.
        /// </summary>
        protected void gvDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
            string fileName = ((Label)(object)gvDocuments.SelectedRow.FindControl("lblFile")).Text;
            // Path.GetFileName keeps only the file name from the grid label, so the delete stays
            // inside the temp folder. The stored file carries an "_<ApplNbr>" suffix, so the
            // path is built from the label name in the same way as on upload.
            fileName = Path.GetFileName(fileName);
            fileName = ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + fileName.Replace(Path.GetExtension(fileName), string.Empty) + "_" + UtilSettings.SessionContext.ApplNbr.ToString() + Path.GetExtension(fileName);
            FileInfo fi = new FileInfo(fileName);
            // FileInfo.Delete does not throw when the file is already gone, so the grid row is
            // still removed in that case.
            fi.Delete();
            List<McsPermitAttachmentsDto> odattDtolist = GetFileList(true);
            // SelectedIndex is cleared before rebinding so that no remaining row shows as
            // selected.
            gvDocuments.SelectedIndex = -1;
            gvDocuments.DataSource = odattDtolist;
            gvDocuments.DataBind();
        }
        #endregion

        #region forword and edits
        /// <summary>
        /// Runs the forward validation, which fills the three error collections passed in. The
        /// current parameters are the service's default parameter set followed by the supplied
        /// static ones.
        /// </summary>
        private void validateForword(AppErrors Errors, AppErrors apperrorsForwardToHO, AppErrors appErrorsForwardToIssuer, SessionContext context, ODSupplementDto odSupplementDto, List<PermitRuleParamVo> StaticpermitRuleParamVoList, List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos, List<PermitRuleParamVo> prevStaticpermitRuleParamVoList, ODSupplementDto prevSuppDto)
        {
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();

            List<PermitRuleParamVo> permitRuleParamVoList = new List<PermitRuleParamVo>();
            permitRuleParamVoList.AddRange(PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVo(null));
            permitRuleParamVoList.AddRange(StaticpermitRuleParamVoList);
            List<PermitRuleParamVo> prevpermitRuleParamVoList = null;
            // A previous parameter set is built only when StringUtil.equalsIgnoreCase matches the
            // supplement type to CPR and previous static parameters exist; it adds the special
            // fields of prevSuppDto. Otherwise null is passed in its place.
            if (StringUtil.equalsIgnoreCase(odSupplementDto.SuppTypeInd, "CPR") && (prevStaticpermitRuleParamVoList != null))
            {
                prevpermitRuleParamVoList = new List<PermitRuleParamVo>();
                prevpermitRuleParamVoList.AddRange(PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVo(prevSuppDto));
                prevpermitRuleParamVoList.AddRange(prevStaticpermitRuleParamVoList);
            }
            specialConditionService.validateForward(Errors, apperrorsForwardToHO, appErrorsForwardToIssuer, context, permitRuleParamVoList, odSupplementDto, mcsWorkQueueReasonsDtos, prevpermitRuleParamVoList);
        }

        /// <summary>
        /// this process validate the module Edits.
        /// cost_fee、administration_fee and client_fee
        /// use cost and AO and ERS. 
        /// </summary>
        /// <param name="appErrorsHardStop"></param>
        /// <param name="appErrorsOverridable"></param>
        /// <param name="appErrorsWarning"></param>
        /// <param name="context"></param>
        private void validateEdits(AppErrors appErrorsHardStop, AppErrors appErrorsOverridable, AppErrors appErrorsWarning, SessionContext context, ODPermitDto odPermitDto)
        {
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();

            int accountNbr = context.getPermitAccountNo();
            string permitCd = context.PermitCd;
            short permitCcyy = context.PermitCcYy;
            short permitMm = context.PermitMm;
            int permitSupSeqNo = context.PermitSupSeqNo;
            short supNbr = context.getSupplementNbr();

            // The supplement is reloaded from the session keys so the edits use the stored record.
            // setParamerFromPageData then lays values from the page over the static parameters
            // before they join the list.
            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, permitCcyy, permitSupSeqNo, supNbr, permitMm);

            List<PermitRuleParamVo> staticpermitRuleParamVoList = new List<PermitRuleParamVo>();
            staticpermitRuleParamVoList.AddRange(PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVo(null));
            List<PermitRuleParamVo> staticParameters = specialConditionService.getStaticParameters(context, odSupplementDto);
            setParamerFromPageData(staticParameters, odPermitDto);
            staticpermitRuleParamVoList.AddRange(staticParameters);
            // The built-in edits for the BILLING page run first and may fill all three
            // collections.
            specialConditionService.validateEdits(appErrorsHardStop, appErrorsOverridable, appErrorsWarning, context, staticpermitRuleParamVoList, odSupplementDto.PermitDefSeqNbr, ODOWConstants.ODPermitPageCodes.BILLING, null, null, null);

            List<XElement> xElementList = new List<XElement>();
            // Next, each EDIT rule set for this permit code and the BILLING page is converted and
            // checked against the same parameters. Anything a rule set returns is treated as a
            // hard stop.
            xElementList.AddRange(specialConditionService.GetRulsetCollectionByPermit(SpecConditionConstants.XmlValidation.XmlCollectionElement.ruleSet, SpecConditionConstants.XmlValidation.ExecutionType.EDIT, context.PermitCd, ODOWConstants.ODPermitPageCodes.BILLING.ToString(), false));
            foreach (XElement currentRuleSet in xElementList)
            {
                bool isAlreadyValidate = false;
                XMLEditBusinessRuleVO xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(currentRuleSet, context);
                appErrorsHardStop.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, staticpermitRuleParamVoList, out isAlreadyValidate));
                // When isAlreadyValidate is set, the rule's action list decides the extra message.
                // "HS" adds a hard stop in English, or in French for any other language
                // preference; otherwise "WR" adds a warning built from the English text. Only the
                // first matching action in this order is applied.
                if (isAlreadyValidate)
                {
                    if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS") )
                    {
                        if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                        {
                            appErrorsHardStop.addAppError(xmlEditBusinessRuleVO.XMLValCommonVOObj.EnMessage);
                        }
                        else
                        {
                            appErrorsHardStop.addAppError(xmlEditBusinessRuleVO.XMLValCommonVOObj.FrMessage);
                        }
                     }
                    else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR") )
                    {
                        AppError er = new AppError(xmlEditBusinessRuleVO.XMLValCommonVOObj.EnMessage, false);
                        appErrorsWarning.addAppError(er);
                    }
                    else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FH"))
                    {
                    }
                    else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("FI"))
                    {
                    }
                }
            }
        }


        #endregion
        #region Event handle

        /// <summary>
        /// Re-validates the permit dates after the first start date changes, sets which date fields
        /// are read-only, and then shows the messages.
        /// </summary>
        protected void txtStartDate1_TextChanged(object sender, EventArgs e)
        {

            SessionContext context = UtilSettings.SessionContext;

            ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(context.Can, context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
            validatePermitDate(odPermitDto, context, this.appErrors, false, false);

            doReadOnlyStartDateEndDate(context, odPermitDto);

            // The hidden field holds the start date to compare against. When the text differs and
            // the routing mode for this user type (internal or external), upper-cased, equals "A",
            // GEN4309 is added.
            if (hdfStartDate1.Value.Trim() != txtStartDate1.Text.Trim())
            {
                if (context.IsInternal ? ODOWSettings.InternalRoutingMode.ToUpper().Equals("A") : ODOWSettings.ExternalRoutingMode.ToUpper().Equals("A"))
                {
                    //AllowException
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4309"));

                }
            }
            // this.appErrors is the page field, not a local collection, so the messages from
            // validatePermitDate and GEN4309 are in the same list that is shown.
            SetValidateMessage(appErrors);
        }

        protected void txtStartDate_TextChanged(object sender, EventArgs e)

        {
            // The end date is computed automatically only for SVC category permits; other
            // categories ignore the change.
            if (UtilSettings.SessionContext.PermitCategory == ODOWConstants.PermitCategory.SVC)
            {
                this.setPermitExpiryDateAdvanceDuration();
            }
        }



        /// <summary>
        /// Sets txtEndDate from a date computed by the permit definition's RULE_FUNCTION code, but
        /// only when the ISAUTODURATION property is YES. Parameters are built as in validateEdits:
        /// the default set plus static ones overlaid with page data.
        /// </summary>
        private void setPermitExpiryDateAdvanceDuration()
        {
            //AdvanceDuration
            SessionContext context = UtilSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            AppErrors appErrorsWarning = new AppErrors();
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();

            int accountNbr = context.getPermitAccountNo();
            string permitCd = context.PermitCd;
            short permitCcyy = context.PermitCcYy;
            short permitMm = context.PermitMm;
            int permitSupSeqNo = context.PermitSupSeqNo;
            short supNbr = context.getSupplementNbr();
            int permitSeqNbr = context.PermitSeqNbr;
            CdPermitDefinitionDto LovReasonCdpermitDefinitionDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), ODOWConstants.CdPermitDefinition.ISAUTODURATION, context.PermitSeqNbr);
            if (LovReasonCdpermitDefinitionDto != null && LovReasonCdpermitDefinitionDto.PropertyValue == Constants.YES)
            {
                ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, permitCcyy, permitSupSeqNo, supNbr, permitMm);
                ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(accountNbr, permitCd, (int)permitCcyy, permitSupSeqNo, permitMm);
                List<PermitRuleParamVo> permitRuleParamVoList = new List<PermitRuleParamVo>();
                permitRuleParamVoList.AddRange(PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVo(null));
                List<PermitRuleParamVo> staticParameters = specialConditionService.getStaticParameters(context, odSupplementDto);
                setParamerFromPageData(staticParameters, odPermitDto);
                permitRuleParamVoList.AddRange(staticParameters);


                CdPermitDefinitionDto cdpermitDef = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), ODOWConstants.CdPermitDefinition.RULE_FUNCTION, context.PermitSeqNbr);
                DateTime duration = DateTime.MinValue;
                // duration starts at DateTime.MinValue and receives the computed date through the
                // out parameter. The end date box is written only when SetValidateMessage accepts
                // the returned errors, so a failed rule leaves the previous end date in place.
                appErrors.addAppErrors(specialConditionService.ValidatePermitDynamicCodeDateTime(permitCd, permitSeqNbr, null, null, cdpermitDef.PropertyValue, permitRuleParamVoList, out duration));
                if (SetValidateMessage(appErrors))
                {
                    this.txtEndDate.Text = StringUtil.DateToString(duration);
                }
            }
        }


        /// <summary>
        /// Backs out the transaction for the current supplement and returns to the main menu.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            SessionContext context = ODOWSettings.SessionContext;
            AppErrors appErrors = new AppErrors();


            PermitTransLogService transLogService = odowServiceLocator.getTransLogService();
            int accountNbr = context.getPermitAccountNo();
            short permitCcyy = context.getPermitCcYy();
            short permitMm = context.PermitMm;
            string permitCd = context.getPermitCd();
            int permitsupseqno = context.getPermitSupSeqNo();
            short supNbr = context.getSupplementNbr();

            long sessionNbr = 0L;
            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, permitCcyy, permitsupseqno, supNbr, permitMm);
            if (odSupplementDto != null)
            {
                // The supplement's session number is mapped to its earlier service transaction id.
                // Without a supplement the id stays 0 and is still passed to backOutOdow.
                sessionNbr = transLogService.getOldServiceTransId(odSupplementDto.getSessionNbr());
            }
            // Convert.ToInt32 throws OverflowException if the long id is outside the int range.
            appErrors = transLogService.backOutOdow(Convert.ToInt32(sessionNbr), "", context, "", ODOWSettings.BaseJuris, null);
            // On errors the user stays on the page, with the validator showing them; otherwise the
            // text of the returned collection becomes the main menu message.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                this.CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                this.CustomValidatorBilling.IsValid = false;
                return;
            }
            context.IrpMessage = AppUtil.extractString(appErrors);
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }
        #endregion
    }

    #endregion
}
