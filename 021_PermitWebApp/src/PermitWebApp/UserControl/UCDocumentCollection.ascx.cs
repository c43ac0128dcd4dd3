/*
 * Web Forms user control that lets a user pick the documents needed for a permit supplement, set
 * each one's status in a grid, and send them to a document management (DMS) service for scanning;
 * a second panel shows the same documents read-only for confirmation. On first load the drop-down
 * is filled from the default document definitions for the permit and supplement type. fillDefault
 * pre-fills the grid with mandatory documents, while fill and fillDataSource rebuild the grids
 * from stored document relations. Document rows are not kept in fields: every add, delete,
 * validation and scan request reads the current rows back through GetRowsFromDocumentGrid and
 * rebinds a new list. OTHR and SVDOC entries carry a numeric suffix so that several can coexist.
 * loadScanDocuments copies the scan choice to the confirmation radios and a hidden field, sends
 * the rows to DMS and stores the queue id it returns for each document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Transactions;

using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitUICOutbound.Service;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The rows bound to gvDocuments are the only copy of the user's document selection between
    /// postbacks, so each method that changes the list ends by rebinding the grid.
    /// </summary>
    public class UCDocumentCollection : System.Web.UI.UserControl
    {
        protected Panel Panel1;
        protected Panel pnlDocumentMain;
        protected Panel HeaderPnl;
        protected Label lblDocumentReq;
        protected System.Web.UI.HtmlControls.HtmlTableCell rdoDmsScan;
        protected RadioButton rdoScanNow;
        protected RadioButton rdoScanLater;
        protected RadioButton rdoNoScan;
        protected Panel DocDetailPnl;
        protected DropDownList ddlPrimaryDocs;
        protected Button btnAdd;
        protected GridView gvDocuments;
        protected CustomValidator CustomValidator;
        protected Panel pnlConDocuments;
        protected Panel pnlConDocumentsHeader;
        protected Label Label1;
        protected System.Web.UI.HtmlControls.HtmlTableCell lblrdoDmsScan;
        protected RadioButton lblScanNow;
        protected RadioButton lblScanLater;
        protected RadioButton lblNoScan;
        /// <summary>
        /// Holds "Y", "L" or "N" for the chosen scan option; loadScanDocuments sends this value to
        /// DMS as ScanNowOrLater.
        /// </summary>
        protected HiddenField HiddenDmsScan;
        protected Panel Panel2;
        protected GridView gvConDocuments;

        /// <summary>
        /// Setting the property switches the panels at once through setViewMode, so the panel
        /// controls must already exist; Page_Load also applies the current value after it fills the
        /// drop-down.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool ViewMode
        {
            get { return viewMode; }
            set
            {
                viewMode = value;
                setViewMode(viewMode);
            }
        }
        private string documentTypesArray = "";
        private string documentNbrArray = "";
        /// <summary>
        /// Defaults to true, so the editable panel shows unless the host sets ViewMode to false.
        /// </summary>
        private bool viewMode = true;

        /// <summary>
        /// true shows the editable document panel and hides the confirmation panel; false does the
        /// reverse.
        /// </summary>
        private void setViewMode(bool viewMode)
        {
            if (viewMode)
            {
                pnlDocumentMain.Visible = true;
                pnlConDocuments.Visible = false;
                return;
            }
            pnlDocumentMain.Visible = false;
            pnlConDocuments.Visible = true;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request; on postbacks the drop-down and grid keep what the
            // controls already hold.
            if (!Page.IsPostBack)
            {
                SessionContext sessionContext = ODOWSettings.SessionContext;
                int permitAccountNo = sessionContext.PermitAccountNo;
                string applicationType = sessionContext.PermitCd;
                short applicationYear = sessionContext.PermitCcYy;
                int applicationSeq = sessionContext.PermitSupSeqNo;
                short supplimentSeq = sessionContext.getSupplementNbr();
                short applicationMonth = sessionContext.PermitMm;
                // The supplement is looked up by the full permit key held in the session; if none
                // is found the drop-down is left as it is and setViewMode is not called.
                ODSupplementDto supp = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(permitAccountNo, applicationType, applicationYear, applicationSeq, supplimentSeq, applicationMonth);
                if (supp != null)
                {
                    // Default document definitions for the base jurisdiction, permit code, permit
                    // sequence and supplement type are what the drop-down offers.
                    var duplicatedDocList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, sessionContext.PermitCd, sessionContext.PermitSeqNbr, supp.SuppTypeInd);
                    var finalDocList = new List<McsPermitDefDocDto>();
                    var xelist = new List<XElement>();

                    List<string> docCodeListInxml = new List<string>();
                    foreach (XElement element in xelist)
                    {
                        XMLDocBussinessRuleVO xMLEditBusinessRuleVO = PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService().XEelementToXMLDocBussinessRuleVO(element, sessionContext);
                        foreach (string doc in xMLEditBusinessRuleVO.DocumentCodeList)
                        {
                            if (docCodeListInxml.Count == 0)
                            {
                                docCodeListInxml.Add(doc);
                            }
                            else
                            {
                                if (!docCodeListInxml.Contains(doc))
                                {
                                    docCodeListInxml.Add(doc);
                                }
                            }
                        }
                        if (xMLEditBusinessRuleVO.XMLValCommonVOObj.TransType == supp.getSuppTypeInd() && xMLEditBusinessRuleVO.RefCode == "TRANSDOCS")
                        {
                            finalDocList = duplicatedDocList.Where(a => xMLEditBusinessRuleVO.DocumentCodeList.Any(b => b == a.DocName)).ToList();
                        }
                    }
                    if (xelist.Count == 0)
                    {
                        finalDocList = duplicatedDocList;
                    }
                    else
                    {
                        finalDocList.AddRange(duplicatedDocList.Where(a => !docCodeListInxml.Any(b => b == a.DocName)).ToList());
                    }
                    // moving OTHR to the end
                    McsPermitDefDocDto othr = finalDocList.Find(a => a.DocName == "OTHR");
                    // Find returns only the first match, so a single OTHR entry is moved to the
                    // end of the list.
                    if (othr != null)
                    {
                        finalDocList.Remove(othr);
                        finalDocList.Add(othr);
                    }

                    ddlPrimaryDocs.Items.Clear();
                    // A blank first item stands for no choice; validateDocCollection rejects an
                    // add while the selected text is empty.
                    ddlPrimaryDocs.Items.Add(new ListItem("", ""));
                    foreach (McsPermitDefDocDto doc in finalDocList)
                    {
                        // Descriptions come from the OODOCTYP code table, TableE when the language
                        // preference is "E" and TableF for any other value; the document code is
                        // the item value.
                        CodeTableDto codeTable = GenServiceFactory.getCodeTableService().getCodeTableDesc("OODOCTYP", doc.DocName.Trim());
                        if (sessionContext.UserLanguagePref == "E")
                            ddlPrimaryDocs.Items.Add(new ListItem(codeTable.TableE, doc.DocName));
                        else
                            ddlPrimaryDocs.Items.Add(new ListItem(codeTable.TableF, doc.DocName));
                    }
                    // The session's document name array is emptied each time the drop-down is
                    // rebuilt.
                    sessionContext.getDocumentNameArray().Clear();
                    setViewMode(viewMode);
                }
            }
        }

        /// <summary>
        /// Hides the scan option cell of the entry panel.
        /// </summary>
        public void doForExternalUser(GenUtil.Util.SessionContext context)
        {
            rdoDmsScan.Visible = false;
        }
        /// <summary>
        /// Sends the grid's documents to DMS for scan now or scan later and stores each returned
        /// queue id on its document record; with scan now it also puts the DMS redirection URL in
        /// the session.
        /// </summary>
        public void loadScanDocuments()
        {
            AppErrors appErrors = new AppErrors();

            SessionContext sessionContext = UtilSettings.SessionContext;

            // Snapshot of the grid rows taken first; these are the documents converted and sent to
            // DMS.
            List<McsPermitDefDocDtoVo> documentsDto = GetRowsFromDocumentGrid();
            // Must run before the request is built: it mirrors the entry radios onto the
            // confirmation radios and sets HiddenDmsScan, which becomes ScanNowOrLater below.
            changeScanOptions(this);
            EntClientDto entitiesDtoCustomer = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(sessionContext.Can);
            // The customer's TIN is zero-padded to nine digits, e.g. 12345 gives "000012345"; a
            // TIN of 0 gives an empty string. The result is the DMS ModuleKey.
            string tin = entitiesDtoCustomer.tin == 0 ? "" : entitiesDtoCustomer.tin.ToString("000000000");
            if (AppUtil.extractErrors(appErrors) == null)
            {
                List<McsDocumentTrackingVO> mcsDocumentTrackingVoList = new List<McsDocumentTrackingVO>();
                DMSResponseVo dmsResponseVo = null;
                // DMS is called only when scan now or scan later is chosen and the grid has at
                // least one row; otherwise dmsResponseVo stays null and nothing is written.
                if (rdoScanNow.Checked || rdoScanLater.Checked)
                {
                    if (documentsDto.Count > 0)
                    {
                        PermitTransLog permitTransLog = new PermitTransLog();
                        TransactionOptions tOps = new TransactionOptions();
                        tOps.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                        // TransactionTimeout is read as minutes, e.g. 5 gives a five-minute
                        // timeout for each per-document scope below.
                        tOps.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

                        // in this scenario we send default module name
                        List<McsDocumentRelCparsDto> docRelList = PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(sessionContext, "Billing");
                        List < DocumentsVo > docVoList = GenServiceLayer.service.GenServiceFactory.getDocumentService().convertToDocumentsVo(documentsDto, docRelList);
                        sessionContext.ModuleName = "Billing";

                        DMSRequestVo dmsRequest = new DMSRequestVo();
                        dmsRequest.DocumentsVos = docVoList;
                        dmsRequest.ScanNowOrLater = HiddenDmsScan.Value;
                        dmsRequest.Context = sessionContext;
                        dmsRequest.AppType = "O/O";
                        // Module carries the permit number and ModuleKey the padded TIN.
                        dmsRequest.Module = UtilSettings.SessionContext.PermitNo;
                        dmsRequest.ModuleKey = tin;
                        dmsResponseVo = PermitUICOutbound.Service.PermitUICFactory.getEnterpriseService().getDmsRedirectionUrlForScanUsingWebService(dmsRequest);
                        // Each document DMS returns is reloaded by its number and updated with the
                        // queue id DMS assigned to it.
                        foreach (var docVo in dmsResponseVo.DocumentsVos)
                        {
                            var mcsDocument = GenServiceFactory.getDocumentService().getMcsDocumentDto(docVo.DocNo);
                            // One scope per document: the before-image log row, the update and the
                            // after-image log row commit together or not at all; with
                            // TransactionScopeOption.Required an existing ambient transaction is
                            // joined instead of starting a new one.
                            using (TransactionScope tOp = new TransactionScope(TransactionScopeOption.Required, tOps))
                            {
                                // The "B" and "A" rows log the document as it was before and after
                                // the queue id change, both under the session's transaction id.
                                permitTransLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "B", GenServiceLayer.Util.TransLog.BLANK, mcsDocument.getString());
                                mcsDocument.QueueId = docVo.QueueId;
                                mcsDocument.LastUpdTs = DateTime.Now;
                                GenServiceFactory.getDocumentService().updateMcsDocumentDto(mcsDocument);
                                permitTransLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U", "A", GenServiceLayer.Util.TransLog.BLANK, mcsDocument.getString());
                                // Without Complete the scope rolls back on dispose, discarding
                                // both log rows and the update.
                                tOp.Complete();
                            }
                        }
                    }
                }
                // Only scan now leads to DMS being opened: the redirection URL is stored when DMS
                // returned a non-blank one; scan later records queue ids but sets no URL.
                if (rdoScanNow.Checked)
                {
                    if (dmsResponseVo != null)
                    {
                        if (StringUtil.isNotBlank(dmsResponseVo.DMSRedirectionURL))
                        {
                            sessionContext.OpenDMSUrl = dmsResponseVo.DMSRedirectionURL;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the selected document only when validation produced no errors or messages;
        /// otherwise CustomValidator shows them and the grid stays unchanged.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            validateDocCollection(appErrors, false);
            if (SetValidateMessage(appErrors))
            {
                fillDocGrid();
            }
        }

        /// <summary>
        /// Adds an error when no document is chosen, when a fourth OTHR entry is requested, or when
        /// any other code is already in the grid.
        /// </summary>
        private void validateDocCollection(AppErrors appErrors, bool isUpdate)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            if (ddlPrimaryDocs.SelectedItem.Text.Trim() == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { OdowUtil.getResource(OdowUtil.ResourceKeys.DocDescription) }));
            }
            var lstDefDoc = GetRowsFromDocumentGrid();
            // SVDOC and OTHR rows are left out of the duplicate check because numbered copies are
            // allowed; for any other code, selecting one already listed yields GEN4050.
            var lstRestrictions = lstDefDoc.Where(a => a.DocName != "SVDOC" && a.DocName != "OTHR").ToList().Where(a => a.DocName == ddlPrimaryDocs.SelectedItem.Value.Trim());
            var lstOTHR = lstDefDoc.Where(a => a.DocName.Contains("OTHR")).ToList();
            // Contains counts every numbered row, e.g. OTHR1, OTHR2 and OTHR3 give 3, which is
            // more than 2, so a fourth OTHR is refused with 3 named as the limit.
            if (ddlPrimaryDocs.SelectedItem.Value.Trim() == "OTHR" && lstOTHR.Count > 2)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4092", new string[] { "3", "OTHR" }));
            }

            if (lstRestrictions.Count() > 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4050", new string[] { OdowUtil.getResource(OdowUtil.ResourceKeys.DocDescription) }));
            }
        }

        protected void gvDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Appends the drop-down's current selection to the rows read back from the grid and
        /// rebinds; it does no validation itself, which is why btnAdd_Click runs
        /// validateDocCollection first.
        /// </summary>
        public void fillDocGrid()
        {
            SessionContext sessionContext = UtilSettings.SessionContext;

            int count = 0;

            // Two separate reads of the grid: gridVoList keeps every row for the rebind, while
            // documents is narrowed below only to find the highest suffix.
            var gridVoList = GetRowsFromDocumentGrid();
            McsPermitDefDocDtoVo mcsPermitDefDocDtoVo = new McsPermitDefDocDtoVo();
            var documents = GetRowsFromDocumentGrid();

            // Numbered SVDOC entries apply only in the SVC permit category; in any other category
            // an SVDOC selection takes the final branch and is added without a suffix.
            if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.SVC && ddlPrimaryDocs.SelectedItem.Value == "SVDOC")
            {
                    if (documents.Count > 0)
                    {
                        documents = documents.Where(a => a.DocName.Contains("SVDOC")).ToList();
                        if (documents.Count > 0)
                        {
                            // Strips the five-letter prefix and takes the highest number, e.g.
                            // SVDOC1 and SVDOC3 give 3, so the new row is SVDOC4; a remainder that
                            // is not an integer makes Convert.ToInt32 throw.
                            count = documents.Select(a => Convert.ToInt32(a.DocName.Remove(0, 5).ToString())).ToList().Max(); //after SVDOC total character 5
                        }
                    }
                    // With no SVDOC rows count stays 0 and the first entry is SVDOC1, the same
                    // suffix fillDefault gives.
                    mcsPermitDefDocDtoVo.DocName = ddlPrimaryDocs.SelectedItem.Value.Trim() + (count + 1).ToString();

                    mcsPermitDefDocDtoVo.DocDesc = ddlPrimaryDocs.SelectedItem.Text.Trim();
            }
            else if (ddlPrimaryDocs.SelectedItem.Value == "OTHR")
            {
                    if (documents.Count > 0)
                    {
                        documents = documents.Where(a => a.DocName.Contains("OTHR")).ToList();
                        if (documents.Count > 0)
                        {
                            // Same scheme with the four-letter OTHR prefix, e.g. OTHR1 and OTHR2
                            // lead to OTHR3.
                            count = documents.Select(a => Convert.ToInt32(a.DocName.Remove(0, 4).ToString())).ToList().Max(); //after OTHR total character 4

                        }
                    }
                    mcsPermitDefDocDtoVo.DocName = ddlPrimaryDocs.SelectedItem.Value.Trim() + (count + 1).ToString();

                    mcsPermitDefDocDtoVo.DocDesc = ddlPrimaryDocs.SelectedItem.Text.Trim();
            }
            else
            {
                mcsPermitDefDocDtoVo.DocName = ddlPrimaryDocs.SelectedItem.Value.Trim();
                mcsPermitDefDocDtoVo.DocDesc = ddlPrimaryDocs.SelectedItem.Text.Trim();
            }
            // New rows start with status "O" and reference number 0; the status choices are
            // reloaded from the DOCSTAT code table.
            mcsPermitDefDocDtoVo.DocumentStatuses = getDocumentStatues();
            mcsPermitDefDocDtoVo.Status = "O";
            mcsPermitDefDocDtoVo.DocumentRefNo = 0;
            gridVoList.Add(mcsPermitDefDocDtoVo);
            gvDocuments.DataSource = gridVoList;
            gvDocuments.DataBind();

        }
        /// <summary>
        /// Rebuilds the working document list from the grid controls; callers change this list and
        /// rebind it, which is how additions and deletions last across postbacks.
        /// </summary>
        public List<McsPermitDefDocDtoVo> GetRowsFromDocumentGrid()
        {
            List<McsPermitDefDocDtoVo> list = new List<McsPermitDefDocDtoVo>();

            foreach (GridViewRow gvr in gvDocuments.Rows)
            {
                // Every data row is kept, including the selected one.
                if (gvr.RowType == DataControlRowType.DataRow)
                {
                    McsPermitDefDocDtoVo dto = getMcsPermitDefDocDto(gvr);
                    list.Add(dto);
                }
            }
            return list;
        }
        /// <summary>
        /// Reads one row's hidden code, description label, selected status and reference link back
        /// into a view object.
        /// </summary>
        private McsPermitDefDocDtoVo getMcsPermitDefDocDto(GridViewRow row)
        {
            McsPermitDefDocDtoVo dto = new McsPermitDefDocDtoVo();
            HiddenField docId = (HiddenField)row.FindControl("hfDocId");
            dto.DocName = docId.Value;
            Label docDesc = (Label)row.FindControl("lblDocName");
            dto.DocDesc = docDesc.Text;
            DropDownList docStat = (DropDownList)row.FindControl("ddlStatus");
            dto.DocumentStatuses = getDocumentStatues();
            dto.Status = docStat.SelectedValue;
            LinkButton lbtnDocumentNo = (LinkButton)row.FindControl("lbtnDocumentNo");
            // A missing link, or link text of "0" or empty, maps to reference number 0; any other
            // text must parse as an integer.
            if (lbtnDocumentNo != null && lbtnDocumentNo.Text != "0" && lbtnDocumentNo.Text != "")
            {
                dto.DocumentRefNo = Convert.ToInt32(lbtnDocumentNo.Text);
            }
            else
            {
                dto.DocumentRefNo = 0;
            }
            return dto;
        }

        /// <summary>
        /// Drops every row whose code equals the deleted row's code and rebinds; numbered OTHR and
        /// SVDOC codes differ per row, so for them only that one row goes.
        /// </summary>
        protected void gvDocuments_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            HiddenField hfDocId = (HiddenField)this.gvDocuments.Rows[e.RowIndex].FindControl("hfDocId");
            List<McsPermitDefDocDtoVo> gridVoList = GetRowsFromDocumentGrid();
            gridVoList = gridVoList.Where(a => a.DocName != hfDocId.Value).ToList();
            gvDocuments.DataSource = gridVoList;
            gvDocuments.DataBind();
        }

        /// <summary>
        /// Returns true only when AppUtil finds neither errors nor messages; otherwise it marks
        /// CustomValidator invalid with the combined text so the page shows it.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool isValid = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                isValid = false;
                CustomValidator.IsValid = false;
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return isValid;
        }

        /// <summary>
        /// Rebuilds the grid from stored document relations; when neither scan now nor scan later
        /// is checked, no scan is selected first.
        /// </summary>
        public void fill()
        {
            string cparsDocumentScan = "";
            SessionContext ssContext = ODOWSettings.SessionContext;
            if (!rdoScanNow.Checked)
            {
                if (!rdoScanLater.Checked)
                {
                    rdoNoScan.Checked = true;
                }
            }
            List<McsDocumentRelCparsDto> mcsDocumentRelCparsDto = null;
            // The module name passed here is an empty string, while loadScanDocuments asks for the
            // Billing module.
            mcsDocumentRelCparsDto = PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(ssContext, cparsDocumentScan);
            List<McsPermitDefDocDtoVo> dtoVo = CparsDtoToDefDocDtoVo(mcsDocumentRelCparsDto);
            gvDocuments.DataSource = dtoVo;
            gvDocuments.DataBind();
        }

        /// <summary>
        /// Binds a list prepared by the caller as it is.
        /// </summary>
        public void fill(List<McsPermitDefDocDtoVo> DocDtoVo)
        {
            gvDocuments.DataSource = DocDtoVo;
            gvDocuments.DataBind();
        }

        /// <summary>
        /// Pre-fills the grid with the mandatory default documents for the supplement type, after a
        /// VALIDATEDOC rule may have made LTOAP mandatory.
        /// </summary>
        public void fillDefault(ODSupplementDto supplementDto)
        {
            PermitServiceLayer.Service.SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            SessionContext sessionContext = ODOWSettings.SessionContext;
            var duplicatedDocList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, sessionContext.PermitCd, sessionContext.PermitSeqNbr, supplementDto.SuppTypeInd);
            var finalDocList = new List<McsPermitDefDocDto>();
            var xelist = new List<XElement>();

            List<string> docCodeListInxml = new List<string>();
            foreach (XElement element in xelist)
            {
                XMLDocBussinessRuleVO xMLEditBusinessRuleVO = PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService().XEelementToXMLDocBussinessRuleVO(element, sessionContext);
                foreach (string doc in xMLEditBusinessRuleVO.DocumentCodeList)
                {
                    if (docCodeListInxml.Count == 0)
                    {
                        docCodeListInxml.Add(doc);
                    }
                    else
                    {
                        if (!docCodeListInxml.Contains(doc))
                        {
                            docCodeListInxml.Add(doc);
                        }
                    }
                }
                if (xMLEditBusinessRuleVO.XMLValCommonVOObj.TransType == supplementDto.getSuppTypeInd() && xMLEditBusinessRuleVO.RefCode == "TRANSDOCS")
                {
                    finalDocList = duplicatedDocList.Where(a => xMLEditBusinessRuleVO.DocumentCodeList.Any(b => b == a.DocName)).ToList();


                }
            }
            // Rules of the DCM collection that run as validation only for this permit code,
            // narrowed to those with reference code VALIDATEDOC.
            var docCheckingList = specialConditionService.GetRulsetCollectionByPermit(PermitGenUtil.Util.SpecConditionConstants.XmlValidation.XmlCollectionElement.DCM,
                        PermitGenUtil.Util.SpecConditionConstants.XmlValidation.ExecutionType.VALIDATIONONLY, sessionContext.PermitCd);
            docCheckingList = specialConditionService.GetRulsetCollectionByRefCode(docCheckingList, "VALIDATEDOC", null).ToList();
            var parameterIds = new List<string>();
            if (docCheckingList.Count > 0)
            {
                foreach (var doc in docCheckingList)
                {
                    var xMLGenericBussinessRuleVO = specialConditionService.XEelementToXMLGenericBussinessRuleVO(doc, sessionContext);
                    // Only rules for the supplement's transaction type are evaluated.
                    if (xMLGenericBussinessRuleVO.XMLValCommonVOObj.TransType == supplementDto.getSuppTypeInd())
                    {
                        // The rule receives one TEXT parameter, ETR_407_F, taken from the latest
                        // route of the supplement; with no route it is Constants.NO.
                        McsPermitRouteDto permitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(supplementDto.RouteUid);
                        List<PermitRuleParamVo> param = new List<PermitRuleParamVo>();
                        string value = GenUtil.Util.Constants.NO;
                        if (permitRouteDto != null)
                        {
                            value = permitRouteDto.Etr407F.Trim();
                        }
                        param.Add(new PermitRuleParamVo { ParamName = "ETR_407_F", ParamValue = value, DataType = "TEXT" });
                        bool result = false;
                        specialConditionService.ValidateXMLGenericBussinessRuleVO(xMLGenericBussinessRuleVO, param, out result);
                        // When the rule holds, LTOAP in the default list is flagged mandatory once
                        // per CodeList entry, so an empty CodeList changes nothing, and nothing
                        // happens if LTOAP is not in the list.
                        if (result)
                        {
                            foreach (var id in xMLGenericBussinessRuleVO.CodeList)
                            {
                                var disableRestriction = duplicatedDocList.Find(a => a.DocName == "LTOAP");
                                if (disableRestriction != null)
                                {
                                    disableRestriction.IsMandatory = GenUtil.Util.Constants.YES;
                                }
                            }

                        }
                    }
                }
            }

            // Only mandatory documents are pre-filled. The earlier step that sets LTOAP mandatory
            // changes the shared default document objects, so both branches see it.
            if (xelist.Count == 0)
            {
                finalDocList = duplicatedDocList.Where(a => a.IsMandatory == "Y").ToList();
            }
            else
            {
                finalDocList = finalDocList.Where(a => a.IsMandatory == "Y").ToList();
                finalDocList.AddRange(duplicatedDocList.Where(a => !docCodeListInxml.Any(b => b == a.DocName) && a.IsMandatory == "Y").ToList());

            }
            List<McsPermitDefDocDtoVo> mcsPermitDefDocDtoVoCol = new List<McsPermitDefDocDtoVo>();
            foreach (McsPermitDefDocDto dto in finalDocList)
            {
                McsPermitDefDocDtoVo mcsPermitDefDocDtoVo = new McsPermitDefDocDtoVo(dto);
               // The description is TableE for language "E" and TableF otherwise, in both branches
               // below.
               CodeTableDto docType = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("OODOCTYP", dto.DocName);
                // OTHR and SVDOC get the suffix 1, e.g. OTHR becomes OTHR1, so fillDocGrid numbers
                // later additions from 2.
                if (GenUtil.Util.StringUtil.equalsIgnoreCaseOr(mcsPermitDefDocDtoVo.DocName, new string[] { "OTHR", "SVDOC" }))
                {
                    if (sessionContext.UserLanguagePref.Equals("E"))
                    {
                        mcsPermitDefDocDtoVo.DocDesc = docType.TableE;
                    }
                    else
                    {
                        mcsPermitDefDocDtoVo.DocDesc = docType.TableF;
                    }
                    mcsPermitDefDocDtoVo.DocName = mcsPermitDefDocDtoVo.DocName + "1";
                }
                else
                {
                    if (sessionContext.UserLanguagePref.Equals("E"))
                    {
                        mcsPermitDefDocDtoVo.DocDesc = docType.TableE;
                    }
                    else
                    {
                        mcsPermitDefDocDtoVo.DocDesc = docType.TableF;
                    }
                }
                // Pre-filled rows start with status "O" and the DOCSTAT choices.
                mcsPermitDefDocDtoVo.DocumentStatuses = getDocumentStatues();
                mcsPermitDefDocDtoVo.Status = "O";
                mcsPermitDefDocDtoVoCol.Add(mcsPermitDefDocDtoVo);
            }
            gvDocuments.DataSource = mcsPermitDefDocDtoVoCol;
            gvDocuments.DataBind();
        }

        /// <summary>
        /// Enables or disables all three scan radios of the entry panel together.
        /// </summary>
        public void EnableDisableScan(bool isEnable)
        {
            rdoScanNow.Enabled = isEnable;
            rdoScanLater.Enabled = isEnable;
            rdoNoScan.Enabled = isEnable;
        }

        /// <summary>
        /// Turns stored document relations into grid rows whose Status is the raw DOCSTAT code, the
        /// value the row's status drop-down selects by.
        /// </summary>
        public List<McsPermitDefDocDtoVo> CparsDtoToDefDocDtoVo(List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtos)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            List<McsPermitDefDocDtoVo> procurement = new List<McsPermitDefDocDtoVo>();
            foreach (McsDocumentRelCparsDto dto in mcsDocumentRelCparsDtos)
            {
                McsPermitDefDocDtoVo mcsPermitDefDocDtoVo = new McsPermitDefDocDtoVo();
                mcsPermitDefDocDtoVo.DocName = dto.DocType;
                CodeTableDto ApptypDescCode = null;

                // Numbered OTHR types, and SVDOC types in the SVC category, look up the base
                // code's description, e.g. OTHR2 uses OTHR.
                if ((sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.SVC) && dto.DocType.StartsWith("SVDOC")) || dto.DocType.StartsWith("OTHR"))
                {
                    if(dto.DocType.StartsWith("SVDOC"))
                        ApptypDescCode = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("OODOCTYP", "SVDOC");
                    else
                        ApptypDescCode = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("OODOCTYP", "OTHR");
                }
                else
                {
                    ApptypDescCode = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("OODOCTYP", dto.DocType.Trim());
                }
                if (!dto.DocType.Contains("SVDOC"))
                {
                    if (sessionContext.UserLanguagePref == "E")
                    {
                        // If the code table returns null, the trimmed document type is shown
                        // instead.
                        mcsPermitDefDocDtoVo.DocDesc = ApptypDescCode == null ? dto.DocType.Trim() : ApptypDescCode.TableE;
                    }
                    else
                    {
                        mcsPermitDefDocDtoVo.DocDesc = ApptypDescCode == null ? dto.DocType.Trim() : ApptypDescCode.TableF;
                    }
                }
                else
                {
                    if (sessionContext.UserLanguagePref == "E")
                    {
                        mcsPermitDefDocDtoVo.DocDesc = ApptypDescCode == null ? dto.DocType.Trim() : ApptypDescCode.TableE;
                    }
                    else
                    {
                        mcsPermitDefDocDtoVo.DocDesc = ApptypDescCode == null ? dto.DocType.Trim() : ApptypDescCode.TableF;
                    }
                }
                mcsPermitDefDocDtoVo.DocumentStatuses = getDocumentStatues();
                McsDocumentDto mcsDocumentDto = new McsDocumentDto();
                // Each relation costs one document lookup; DocStatInd and DocRefNbr come from that
                // record.
                mcsDocumentDto = PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().getMcsDocumentDto(dto.DocNbr);
                mcsPermitDefDocDtoVo.Status = mcsDocumentDto.DocStatInd;
                mcsPermitDefDocDtoVo.DocumentRefNo = mcsDocumentDto.DocRefNbr;
                procurement.Add(mcsPermitDefDocDtoVo);
            }
            return procurement;
        }

        /// <summary>
        /// Key is "code - description" and value the selected status code; Dictionary.Add throws if
        /// two rows give the same key.
        /// </summary>
        public Dictionary<string, string> getDocDic()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (GridViewRow row in gvDocuments.Rows)
            {
                HiddenField docId = (HiddenField)row.FindControl("hfDocId");

                DropDownList docStat = (DropDownList)row.FindControl("ddlStatus");
                Label docDesc = (Label)row.FindControl("lblDocName");
                dict.Add(docId.Value + " - " + docDesc.Text, docStat.SelectedValue);
            }
            return dict;
        }
        /// <summary>
        /// Maps each DOCSTAT code to its text; an empty code table gives an empty map, and a
        /// repeated code would make Add throw.
        /// </summary>
        private Dictionary<string, string> getDocumentStatues()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            List<ListItem> docStatuses = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("DOCSTAT");
            if (docStatuses.Count > 0)
            {
                foreach (ListItem li in docStatuses)
                {
                    dict.Add(li.Value, li.Text);
                }
            }
            return dict;
        }

        /// <summary>
        /// Each row must contain ddlStatus and lbtnDelete, since the cast results are used without
        /// a null check.
        /// </summary>
        public void setEnable(bool isEnable)
        {
            ddlPrimaryDocs.Enabled = isEnable;
            btnAdd.Enabled = isEnable;
            foreach (GridViewRow row in gvDocuments.Rows)
            {
                DropDownList docStat = (DropDownList)row.FindControl("ddlStatus");
                docStat.Enabled = isEnable;
                LinkButton lbtnDelete = (LinkButton)row.FindControl("lbtnDelete");
                lbtnDelete.Enabled = isEnable;
            }
        }
        /// <summary>
        /// Hides the scan option cell of the confirmation panel.
        /// </summary>
        public void hideScanRadios()
        {
            lblrdoDmsScan.Visible = false;
        }

        /// <summary>
        /// CommandArgument holds the document number; the registered script opens the DMS view URL
        /// built by getViewUrl in a popup.
        /// </summary>
        protected void lbtnDocumentNo_Click(object sender, EventArgs e)
        {
            Base64Encoder bae = new Base64Encoder();
            string script = ODOWConstants.GiveInquiryPopUpString(getViewUrl((sender as LinkButton).CommandArgument), true);
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "NewScript2", script, true);
        }

        protected void ibtnViewDocument_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Base64Encoder bae = new Base64Encoder();
            string script = ODOWConstants.GiveInquiryPopUpString(getViewUrl((sender as ImageButton).CommandArgument), true);
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "NewScript3", script, true);
        }

        /// <summary>
        /// The user id and both ends of a time window go through getWelvidexEncrypted and are
        /// URL-encoded; the window runs from RequestTimeOut seconds before to RequestTimeOut
        /// seconds after the current Canadian time, e.g. 300 gives five minutes either side, in
        /// ddMMyyyyHHmmss form. The document number, the operation "view" and the location id go
        /// through Base64Encoder.
        /// </summary>
        protected string getViewUrl(string documentNbr)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            Base64Encoder bae = new Base64Encoder();
            return UtilSettings.DMSUrl + "?fromWeb=Y&uId=" + HttpContext.Current.Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(sessionContext.UserId.ToUpper().Trim())) +
                        "&startTime=" + HttpContext.Current.Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(AppUtil.getCanadianTime().AddSeconds(-UtilSettings.RequestTimeOut).ToString("ddMMyyyyHHmmss"))) +
                        "&endTime=" + HttpContext.Current.Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(AppUtil.getCanadianTime().AddSeconds(UtilSettings.RequestTimeOut).ToString("ddMMyyyyHHmmss"))) +
                        "&tokenId=" + HttpContext.Current.Server.UrlEncode(ServiceUtil.getTokenId()) +
                        "&documentNbr=" + bae.getEncoded(documentNbr) +
                        "&opr=" + bae.getEncoded("view") +
                        "&userLocationId=" + bae.getEncoded(UtilSettings.SessionContext.LocId.ToString());
        }

        /// <summary>
        /// Fills the confirmation grid from stored relations, with the permit category taken from
        /// permitCd.
        /// </summary>
        public void fillDataSource(List<McsDocumentRelCparsDto> DocumentRelCparsDto, string permitCd, int permitSeqNbr)
        {
            List<McsPermitDefDocDtoVo> docList = CparsDtoToDefDocDtoVofortr(DocumentRelCparsDto, permitCd, permitSeqNbr);
            gvConDocuments.DataSource = docList;
            gvConDocuments.DataBind();
        }

        /// <summary>
        /// The category comes from permitCd rather than the session, and Status holds the DOCSTAT
        /// description rather than the code, since gvConDocuments only displays it. An empty input
        /// list gives an empty list.
        /// </summary>
        public List<McsPermitDefDocDtoVo> CparsDtoToDefDocDtoVofortr(List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtos, string permitCd, int permitSeqNbr)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            List<McsPermitDefDocDtoVo> procurement = new List<McsPermitDefDocDtoVo>();
            string permitCategory = PermitServiceUtil.getPermitCategory(permitCd);
            if (mcsDocumentRelCparsDtos.Count > 0)
            {
                SessionContext childSessionContext = GenUtil.Util.UtilSettings.ChildSessionContext;
                foreach (McsDocumentRelCparsDto dto in mcsDocumentRelCparsDtos)
                {
                    McsPermitDefDocDtoVo mcsPermitDefDocDtoVo = new McsPermitDefDocDtoVo();
                    mcsPermitDefDocDtoVo.DocName = dto.DocType;
                    CodeTableDto ApptypDescCode = null;

                    if ((permitCategory.Equals(ODOWConstants.PermitCategory.SVC) && dto.DocType.StartsWith("SVDOC")) || dto.DocType.StartsWith("OTHR"))
                    {
                        // Looks up the base code, e.g. "OTHR2" or "OTHR12" uses "OTHR".
                        // Unlike CparsDtoToDefDocDtoVo there is no null fallback for the
                        // description here.
                        ApptypDescCode = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("OODOCTYP", dto.DocType.StartsWith("SVDOC") ? "SVDOC" : "OTHR");
                    }
                    else
                    {
                        ApptypDescCode = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("OODOCTYP", dto.DocType.Trim());
                    }
                    if (!dto.DocType.Contains("SVDOC"))
                    {
                        if (sessionContext.UserLanguagePref == "E")
                        {
                            mcsPermitDefDocDtoVo.DocDesc = ApptypDescCode.TableE;
                        }
                        else
                        {
                            mcsPermitDefDocDtoVo.DocDesc = ApptypDescCode.TableF;
                        }
                    }
                    else
                    {
                        if (sessionContext.UserLanguagePref == "E")
                        {
                            mcsPermitDefDocDtoVo.DocDesc = ApptypDescCode.TableE;
                        }
                        else
                        {
                            mcsPermitDefDocDtoVo.DocDesc = ApptypDescCode.TableF;
                        }
                    }
                    McsDocumentDto mcsDocumentDto = new McsDocumentDto();
                    mcsDocumentDto = PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().getMcsDocumentDto(dto.DocNbr);

                    mcsPermitDefDocDtoVo.DocumentRefNo = mcsDocumentDto.DocRefNbr;
                    // Status is converted to its DOCSTAT description for display.
                    mcsPermitDefDocDtoVo.Status = GenServiceFactory.getCodeTableService().getCodeTableDescNew("DOCSTAT", mcsDocumentDto.DocStatInd);
                    procurement.Add(mcsPermitDefDocDtoVo);
                }
            }
            return procurement;
        }

        /// <summary>
        /// Binds a caller-built list to the confirmation grid.
        /// </summary>
        public void fillForConfirmPanel(List<McsPermitDefDocDtoVo> mcsPermitDefDocDtoVos)
        {
            gvConDocuments.DataSource = mcsPermitDefDocDtoVos;
            gvConDocuments.DataBind();
        }

        /// <summary>
        /// Copies the given control's entry radios onto this control's confirmation radios and
        /// enables only the chosen one; HiddenDmsScan gets "Y" for scan now, "L" for scan later and
        /// "N" otherwise.
        /// </summary>
        public void changeScanOptions(UCDocumentCollection uCDoc)
        {
            lblScanNow.Checked = uCDoc.rdoScanNow.Checked;
            lblScanLater.Checked = uCDoc.rdoScanLater.Checked;
            lblNoScan.Checked = uCDoc.rdoNoScan.Checked;

            lblScanNow.Enabled = uCDoc.rdoScanNow.Checked;
            lblScanLater.Enabled = uCDoc.rdoScanLater.Checked;
            lblNoScan.Enabled = uCDoc.rdoNoScan.Checked;
            HiddenDmsScan.Value = lblScanNow.Checked ? "Y" : lblScanLater.Checked ? "L" : "N";
        }

        /// <summary>
        /// Same behaviour as lbtnDocumentNo_Click under the same script key "NewScript2", so within
        /// one request ScriptManager emits only the first block registered under it.
        /// </summary>
        protected void btnDocumentNo_Click(object sender, EventArgs e)
        {
            Base64Encoder bae = new Base64Encoder();
            string script = ODOWConstants.GiveInquiryPopUpString(getViewUrl((sender as LinkButton).CommandArgument), true);
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "NewScript2", script, true);
        }

        /// <summary>
        /// Disables the whole entry panel, while the overload taking a context only hides the scan
        /// cell.
        /// </summary>
        public void doForExternalUser()
        {
            pnlDocumentMain.Enabled = false;
        }
    }
}
