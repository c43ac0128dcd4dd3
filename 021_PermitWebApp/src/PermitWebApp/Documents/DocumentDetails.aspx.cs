/*
 * Loads the client account, application number and exemption code into read-only fields on the
 * first request, then fills a document-collection grid. Proceed checks that every required
 * document has a grid row and that each of those rows with status "O" has a scan entry in the
 * session's document-name dictionary, then copies the main panel into a confirmation panel.
 * Confirm turns the grid's document dictionary into document and relation records and saves them
 * under the earlier transaction id. Post-payment processing runs only when the supplement is in
 * the paid state, and messages are queued on the session context before redirecting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;
using PermitWebApp.Documents;


namespace PermitWebApp.Documents
{
    public partial class DocumentDetails : McsPage
    {
        /// <summary>
        /// One static logger is shared by every instance of the page and is used here only for
        /// entry and exit debug tracing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(DocumentDetails));

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in DocumentDetails.Page_Load()");
            // The fields are filled only on the first request; on postbacks the text boxes keep
            // their values through the posted form, which is what fillConfirmPanel later copies.
            if (!Page.IsPostBack)
            {
                SessionContext context = UtilSettings.SessionContext;
                // To fill the account details panel 
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.PermitAccountNo);
                // When no client is found for the account number the account fields stay blank,
                // but the rest of the load still runs.
                if (entClientDto != null)
                {
                    fillAccDetails(entClientDto);
                }

                //to fill the Application details
                txtApplicationNo.Text = context.ApplNbr.ToString();

                // to fill Excemption Code .
                ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(context.PermitAccountNo,context.PermitCd,(int)context.PermitCcYy,context.PermitSupSeqNo,context.PermitMm);
                if (odPermitDto != null)
                {
                    // A null exemption code is shown as an empty box; otherwise surrounding spaces
                    // are trimmed.
                    txtExcemptionCd.Text = odPermitDto.ExemptionCode == null ? string.Empty : odPermitDto.ExemptionCode.Trim();
                }
                //to get the supplement details

            odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                // fill the  document details
                UCDocumentCollection1.fill();
                
                
            }
            logger.debug("Ending in DocumentDetails.Page_Load()");
        }

        private void fillAccDetails(EntClientDto entClientDto)
        {
            txtAccNo.Text = entClientDto.can.ToString();
            txtLegalName.Text = entClientDto.bussClient.BussName;
            // Only when the indicator is "C" is ParentRin shown, zero-padded to nine digits, so
            // 12345 becomes "000012345"; any other indicator leaves the box empty.
            txtCvor.Text = (entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "");
            txtNcsNo.Text = entClientDto.NscNo;
        }

        #region Event Handlers

        protected void btnProceed_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in DocumentDetails.btnProceed_Click()");
           // Page.IsValid covers the page validators, including ValidateAll, which
           // SetValidateMessage marks invalid when document checks fail.
           if (Page.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                validateDocs(appErrors);
                // The confirmation panel is built only when validateDocs added neither an error
                // nor a message.
                if (SetValidateMessage(appErrors))
                {
                    fillConfirmPanel();
                }
            }
            logger.debug("Ending in DocumentDetails.btnProceed_Click()");
        }
        #endregion

        private void fillConfirmPanel()
        {
            lblAccNoConfm.Text = txtAccNo.Text;
            lblLegalNameConfm.Text = txtLegalName.Text;
            lblCvorConfm.Text = txtCvor.Text;
            lblNcsNoConfm.Text = txtNcsNo.Text;
            lblConApplicationNo.Text = txtApplicationNo.Text;
            lblExcemptuibCdConrm.Text = txtExcemptionCd.Text;
            // The grid rows are re-read here, after validateDocs has written its "C" statuses and
            // reference numbers back into the grid.
            List<McsPermitDefDocDtoVo> DocumentDto = new List<McsPermitDefDocDtoVo>();
            DocumentDto = UCDocumentCollection1.GetRowsFromDocumentGrid();

            foreach (McsPermitDefDocDtoVo dto in DocumentDto)
            {
                Dictionary<string, string> documentNameArray = null;
                documentNameArray = UtilSettings.SessionContext.getDocumentNameArray();
                // This lookup uses the bare DocName as the key, while validateDocs looks up
                // "DocName - DocDesc"; a row is changed here only when its bare name is itself a
                // key in the session dictionary.
                if (documentNameArray != null && documentNameArray.ContainsKey(dto.DocName))
                {
                    dto.Status = "C";
                    // Because dictionary keys are unique, the Where/FirstOrDefault picks the
                    // single entry for DocName, and its string value is converted to the integer
                    // reference number.
                    dto.DocumentRefNo = StringUtil.ConvertToInt(documentNameArray.Where(a => a.Key == dto.DocName).FirstOrDefault().Value);
                }
            }

            // This must run after the marking loop, because it replaces each status code with its
            // DOCSTAT description; afterwards Status holds display text, not a code.
            DocumentDto.ForEach(a => a.Status = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("DOCSTAT", a.Status));

            // Scan options are copied from the main grid control before the confirmation control
            // is filled, so both show the same options.
            UCDocumentCollection2.changeScanOptions(UCDocumentCollection1);
            UCDocumentCollection2.fillForConfirmPanel(DocumentDto);

            // Only one panel is visible at a time; brnBack_Click reverses this switch without
            // reloading data.
            MainPnl.Visible = false;
            pnlConfirm.Visible = true;

        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL makes a fresh GET, so IsPostBack is false and Page_Load
            // reloads all fields and the grid.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            // The current action is cleared before leaving for the main menu, whose page name is
            // passed through getCelticEncrypted.
            ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"),false,false,true);
        }

        protected void btnHelp_Click(object sender, EventArgs e)
        {

        }

        protected void btnProceedConfm_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in DocumentDetails.btnProceedConfm_Click()");
            if (Page.IsValid)
            {
                SessionContext context = UtilSettings.SessionContext; 
                // The supplement is fetched again to get its invoice number, session number and
                // state for the steps below.
                ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                MvCartInvPayDto mvCartInvPayDto = GenServiceFactory.getCartService().getMvCartInvPayDtobyInvId(supplementDto.InvoiceNbr);
                // Both record lists are built from this one dictionary, so each holds one entry
                // per dictionary key.
                Dictionary<string, string> docDic = UCDocumentCollection1.getDocDic();
                List<McsDocumentDto> mcsDocumentDtoList = converttoMcsDocumentDto(docDic);
                List<McsDocumentRelCparsDto> mcsDocRelCparsDtoList = converttoMcsDocRelCparsDtoList(context, docDic);


                // The earlier transaction id for the supplement's session is stored on the context
                // before the save so that the documents are recorded against it; Convert.ToInt32
                // throws OverflowException for an id above the int range.
                long oldServiceTransId = odowServiceLocator.getTransLogService().getOldServiceTransId(supplementDto.getSessionNbr());
                context.TransectionId = Convert.ToInt32(oldServiceTransId);
                odowServiceLocator.getMcsDocumentService().insertUpdateDeleteDocuments(mcsDocumentDtoList, mcsDocRelCparsDtoList, context, TransLog.MICRO_PAYMENT_PROCESS);

                // After saving, the grid is reloaded from the scanned documents so it shows their
                // reference numbers.
                UCDocumentCollection1.loadScanDocuments();  // shows Doc ref no in the document grid

                

                AppErrors appErrors = new AppErrors();

                // The documents are saved whatever the supplement state; only the post-payment
                // step depends on the state being PAID, and otherwise message GEN4314 is queued
                // instead.
                if ((supplementDto.SuppStateInd == ODOWConstants.SupplementStatusCode.PAID))
                {
                    PostpaymentActivityRequest PostPymntActyReqstDto = new PostpaymentActivityRequest();
                    PostPymntActyReqstDto.SessionNbr = supplementDto.SessionNbr;
                    PostPymntActyReqstDto.InvoiceId = supplementDto.InvoiceNbr;
                    PostPymntActyReqstDto.CartId = mvCartInvPayDto.CartId;
                    // The cart id is also kept on the session context, alongside the request that
                    // carries it.
                    context.CartId = mvCartInvPayDto.CartId;
                   
                    PostPaymentActivityResponse PostPymntActyResDto = PermitServiceLayer.Service.odowServiceLocator.getPaymentService().doPostPaymentFromOO(PostPymntActyReqstDto, context);
                    // The credential script and merged report path from the response are stored on
                    // the session context, since this page is left right after.
                    context.ScriptToOpenActiveXForCredential = PostPymntActyResDto.ScriptToOpenActiveXForCredential;
                    context.CurrentData2 = PostPymntActyResDto.MergePermitReportPath;
                    // Response errors are merged only when extractMessages finds messages in them.
                    if (AppUtil.extractMessages(PostPymntActyResDto.ApplErrors) != null)
                    {
                        appErrors.addAppErrors(PostPymntActyResDto.ApplErrors);
                    }
                }
                else
                {
                    appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages("GEN4314").Message, false));
                }
                // Messages go on the session context rather than this page, because the redirect
                // discards the page; the collection is created on first use.
                if (context.AppErrors == null)
                {
                    context.AppErrors = new AppErrors();
                }
                context.AppErrors.addAppErrors(appErrors);
            
                // Response.Redirect with only a URL ends the response, so the closing debug line
                // below is not reached on this path.
                Response.Redirect("~/ODOW_Default.aspx");
            }
            logger.debug("Ending in DocumentDetails.btnProceedConfm_Click()");
        }

        /// <summary>
        /// Builds one McsDocumentDto per grid dictionary entry, taking the reference number from
        /// the session dictionary when a scan is found and the grid's own status value when not.
        /// </summary>
        private List<McsDocumentDto> converttoMcsDocumentDto(Dictionary<string, string> DocDic)
        {
            SessionContext context = ODOWSettings.SessionContext; 
            List<McsDocumentDto> mcsDocumentDtoList = new List<McsDocumentDto>();
            Dictionary<string, string> documentNameArray = new Dictionary<string, string>();
            documentNameArray = context.getDocumentNameArray();
            foreach (KeyValuePair<string, string> pair in DocDic)
            {
                McsDocumentDto mcsDocDto = new McsDocumentDto();
                mcsDocDto.AccountNbr = context.PermitAccountNo;
                mcsDocDto.ApplicationType = AppType.OO;
                
                // Keys in the grid dictionary are "DocName - DocDesc", the form validateDocs looks
                // up in the session; a session key holding only the text before the first '-' is
                // still accepted.
                string scanKey = documentNameArray.ContainsKey(pair.Key) ? pair.Key : pair.Key.Split(new char[] { '-' })[0].Trim();
                // For example, a key "ABC - Lease" that is absent from the session dictionary
                // while "ABC" is present resolves to "ABC", so that scan's number is used with
                // status "C"; Convert.ToInt32 throws FormatException if the stored value is not
                // numeric.
                if (documentNameArray.ContainsKey(scanKey))    // Scanned
                {
                    mcsDocDto.DocRefNbr = Convert.ToInt32(documentNameArray[scanKey]);
                    mcsDocDto.DocStatInd = "C";
                }
                else
                {
                    // Without a scan the reference number is 0 and the status is the value held
                    // for that key in the grid dictionary.
                    mcsDocDto.DocRefNbr = 0;
                    mcsDocDto.DocStatInd = pair.Value;
                }
                mcsDocumentDtoList.Add(mcsDocDto);
            }
            return mcsDocumentDtoList;
        }

        /// <summary>
        /// Builds one relation record per grid dictionary key, filling the permit identity from the
        /// session context.
        /// </summary>
        private List<McsDocumentRelCparsDto> converttoMcsDocRelCparsDtoList(SessionContext context, Dictionary<string, string> DocDic)
        {
            List<McsDocumentRelCparsDto> mcsDocRelCparsDtoList = new List<McsDocumentRelCparsDto>();
            foreach (String desc in DocDic.Keys)
            {
                McsDocumentRelCparsDto mcsDocRelCparsDto = new McsDocumentRelCparsDto();
                mcsDocRelCparsDto.AccountNbr = context.PermitAccountNo;
                // The document type is the text before the first '-', trimmed, so "ABC - Lease"
                // gives "ABC"; a key without '-' is used whole.
                mcsDocRelCparsDto.DocType = desc.Split(new char[] { '-' })[0].Trim();
                mcsDocRelCparsDto.PermitCcyy = context.PermitCcYy;
                mcsDocRelCparsDto.PermitMm = context.PermitMm;
                mcsDocRelCparsDto.PermitCd = context.PermitCd;
                mcsDocRelCparsDto.PermitNbr = context.PermitNo;
                mcsDocRelCparsDto.SeqNbr = context.PermitSupSeqNo;
                mcsDocRelCparsDto.SupNbr = context.getSupplementNbr();
                // The vehicle id is read from the ASP.NET session as a string and converted with
                // StringUtil.ConvertToInt.
                mcsDocRelCparsDto.VehId = StringUtil.ConvertToInt(Convert.ToString(Session["VehId"]));
                mcsDocRelCparsDto.ModuleName = "Billing";
                mcsDocRelCparsDtoList.Add(mcsDocRelCparsDto);
            }
            return mcsDocRelCparsDtoList;
        }

        /// <summary>
        /// Going back only switches panels; the main grid keeps the statuses and reference numbers
        /// validateDocs wrote into it.
        /// </summary>
        protected void brnBack_Click(object sender, EventArgs e)
        {
            MainPnl.Visible = true;
            pnlConfirm.Visible = false;
        }

        protected void ValidateAll_ServerValidate(object source, ServerValidateEventArgs args)
        {

        }

        /// <summary>
        /// Returns true only when the collection has neither errors nor messages; otherwise
        /// ValidateAll is marked invalid and carries the combined text, which the validation
        /// summary then shows.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool validateSuccess = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                validateSuccess = false;
                ValidateAll.IsValid = false;
                ValidateAll.ErrorMessage = AppUtil.extractString(appErrors);
            }

            return validateSuccess;
        }   

        /// <summary>
        /// Works out which documents are required for this permit and supplement type, then checks
        /// the grid rows and session scans against them, adding a GEN4261 message for each missing
        /// one.
        /// </summary>
        private void validateDocs(AppErrors appErrors)
        {
            SessionContext context = ODOWSettings.SessionContext;
            Dictionary<string, string> documentNameArray = null;

            ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            // The document definitions are fetched by base jurisdiction, permit code, permit
            // sequence number and the supplement's type indicator.
            List<McsPermitDefDocDto> mcsPermitDefDocDtos = odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, supplementDto.SuppTypeInd);

            List<McsPermitDefDocDto> mandatoryDocumentNameInDb = new List<McsPermitDefDocDto>();
            // The trimmed supplement description is compared with each rule's transaction type
            // below.
            string trasactionProcessingCategory = context.SupplementDesc.Trim();

            odowServiceLocator.GetSpecialConditionService();

            List<string> docCodeListInxml = new List<string>();


            List<XElement> list = new List<XElement>();

                // Each rule element adds its document codes to docCodeListInxml, each code once; a
                // TRANSDOCS rule whose transaction type matches the supplement description
                // replaces the required set with the definitions it names, and the last such rule
                // wins.
                foreach (XElement ele in list)
                {
                    XMLDocBussinessRuleVO xMLEditBusinessRuleVO = PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService().XEelementToXMLDocBussinessRuleVO(ele, context);

                    foreach (var item in xMLEditBusinessRuleVO.DocumentCodeList)
                    {
                        if (docCodeListInxml.Count == 0)
                        {
                            docCodeListInxml.Add(item);
                        }
                        else
                        {
                            if (!docCodeListInxml.Contains(item))
                                docCodeListInxml.Add(item);
                        }
                    }

                    if (xMLEditBusinessRuleVO.XMLValCommonVOObj.TransType == trasactionProcessingCategory)
                    {
                        if (xMLEditBusinessRuleVO.RefCode == "TRANSDOCS")
                        {
                            mandatoryDocumentNameInDb = mcsPermitDefDocDtos.Where(a => xMLEditBusinessRuleVO.DocumentCodeList.Any(b => b == a.DocName)).ToList();
                        }
                    }
                }

                // Without rule elements every definition marked "Y" is required. With them, the
                // required set is the mandatory docs the matching TRANSDOCS rule selected, plus
                // mandatory docs no rule names; for definitions A(Y), B(Y), C(N) and a rule naming
                // A and C, the result is A then B.
                if (list.Count == 0)
                {
                    mandatoryDocumentNameInDb = mcsPermitDefDocDtos.Where(a => a.IsMandatory == "Y").ToList();
                }
                else
                {
                    mandatoryDocumentNameInDb = mandatoryDocumentNameInDb.Where(a => a.IsMandatory == "Y").ToList();
                    mandatoryDocumentNameInDb.AddRange(mcsPermitDefDocDtos.Where(a => !docCodeListInxml.Any(b => b == a.DocName) && a.IsMandatory == "Y").ToList());
                }
                // When nothing is required, no grid check is made and the grid is not re-filled.
                if (mandatoryDocumentNameInDb.Count > 0)
                {

                    // The grid rows are read once; the status changes below are made on these
                    // objects and written back to the grid at the end.
                    List<McsPermitDefDocDtoVo> documentCollection = UCDocumentCollection1.GetRowsFromDocumentGrid();
                // removed the principal doc but didnt touch the additional doc
                for (int i = 0; i < mandatoryDocumentNameInDb.Count; i++)
                {
                    List<McsPermitDefDocDtoVo> scanDocumentList = null;
                    // SVDOC and OTHR act as group codes: a requirement for exactly "SVDOC" or
                    // "OTHR" is met by any grid row whose name starts with that prefix. Any other
                    // requirement is met only by a grid row with exactly that name.
                    if (!mandatoryDocumentNameInDb[i].DocName.Equals("SVDOC") && !mandatoryDocumentNameInDb[i].DocName.Equals("OTHR"))
                    {
                        scanDocumentList = documentCollection.Where(a => a.DocName == mandatoryDocumentNameInDb[i].DocName).ToList();
                    }
                    else if (mandatoryDocumentNameInDb[i].DocName.Equals("SVDOC"))
                    {
                        scanDocumentList = documentCollection.Where(a => a.DocName.StartsWith("SVDOC")).ToList();
                    }
                    else if (mandatoryDocumentNameInDb[i].DocName.Equals("OTHR"))
                    {
                        scanDocumentList = documentCollection.Where(a => a.DocName.StartsWith("OTHR")).ToList();
                    }
                    // A requirement with no matching grid row reports the definition's own
                    // description.
                    if (scanDocumentList.Count == 0)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", new string[] { mandatoryDocumentNameInDb[i].DocDesc }));
                    }
                    else
                    { 
                    for (int j = 0; j < scanDocumentList.Count; j++)
                    {
                            // Only rows with status "O" are checked against the session scans;
                            // rows with any other status are accepted as they are.
                            if (scanDocumentList[j].Status == "O")
                        {
                            documentNameArray = context.getDocumentNameArray();
                            if (documentNameArray != null)
                            {
                                // The session key has the form "DocName - DocDesc", for example
                                // "ABC - Lease".
                                if (!documentNameArray.ContainsKey(scanDocumentList[j].DocName + " - " + scanDocumentList[j].DocDesc))
                                {
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", new string[] {  scanDocumentList[j].DocDesc }));
                                }
                                else
                                {
                                    // Every grid row sharing the scanned row's DocName is marked
                                    // "C" with the same reference number, which also covers
                                    // duplicate rows with that name.
                                    foreach (McsPermitDefDocDtoVo doc in documentCollection)
                                    {
                                        if (doc.DocName.Equals(scanDocumentList[j].DocName))
                                    {
                                        doc.Status = "C";
                                        doc.DocumentRefNo = Convert.ToInt32(documentNameArray[scanDocumentList[j].DocName + " - " + scanDocumentList[j].DocDesc]);
                                    }
                                }
                            }
                            }
                            else
                            {
                                // Without a session document dictionary no scan can be found, so
                                // each "O" row gets an error.
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", new string[] {  scanDocumentList[j].DocDesc }));
                            }
                        }
                    }
                }
                }
                // The grid is re-filled with the updated rows even when errors were added, so
                // scanned rows show "C" and their numbers when Proceed stops.
                UCDocumentCollection1.fill(documentCollection);
            }
        }
}
}
