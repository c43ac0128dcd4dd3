/*
 * Produces a load-dimension details report for a date range, a status and an office. The first
 * load fills the status list and sets both dates to today, and CustomValidator_ServerValidate
 * checks the dates. ProceedBtn_Click then builds the file through LoadDimensionRptFiles and shows
 * it only when rows were found. SetValidateMessage is shared by validation and Proceed to put the
 * collected messages into CustomValidator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.PY;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Vo;
using PermitServiceLayer.Util;
using GenServiceLayer.Util;
using GenUtil;
using Resources;
using GenUtil.Util.PT;
using GenUtil.Util.ENT;
using GenServiceLayer.Util.Workflow;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.AN;
using GenUtil.Util.AN;
using System.Web.UI.HtmlControls;
using GenServiceLayer.service.factory;
using GenServiceLayer.service.impl.AN;
using PermitWebApp.ICL_Reports;
using PermitUICOutbound;
using GenOutBound;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;

                HelpUtil.setHelpLink(btnHelp, sessionContext, "LoadDimensionDetailsReport");

                setPageTitle(Text.ttlLoadDimensionDetails);
                loadStatusDropDown();
                txtFromDate.Text = AppUtil.DateToString(DateTime.Now);
                txtToDate.Text = AppUtil.DateToString(DateTime.Now);

                // The contact name is display-only and given a grey background so it looks
                // disabled.
                txtContactName.ReadOnly = true;
				txtContactName.BackColor = System.Drawing.ColorTranslator.FromHtml("#ececec");
             
            }
        }
      

        #region methods
        private void loadStatusDropDown()
        {
            // The LDSTAT code table fills the status list; the selected value is sent as the
            // status code on Proceed.
            List<ListItem> listItems = GenServiceFactory.getCodeTableService().getCodeTableListItems("LDSTAT", true);
            ddlStatus.Items.Clear();
            ddlStatus.Items.AddRange(listItems.ToArray());
            
        }
        #endregion


        /// <summary>
        /// Validates both dates in turn; each future-date check and the from-after-to check run
        /// only while no error has been collected yet, because SetValidateMessage returns false
        /// once one exists. For example, a from date one day after the to date adds GEN4141, while
        /// equal dates pass.
        /// </summary>
        protected void CustomValidator_ServerValidate(Object source, ServerValidateEventArgs args)
        {
            AppErrors appErrors = new AppErrors();
            appErrors.addAppErrors(AppUtil.ValidateDate(Text.FromDtLbl, txtFromDate.Text.Trim()));

            if (SetValidateMessage(appErrors) && StringUtil.isNotBlank(txtFromDate.Text.Trim()))
            {
                if (StringUtil.ConvertToDateTime(txtFromDate.Text.Trim()) > System.DateTime.Now)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new String[] { Text.FromDtLbl }));
                }
            }
            appErrors.addAppErrors(AppUtil.ValidateDate(Text.lblTodate, txtToDate.Text.Trim()));

            if (SetValidateMessage(appErrors) && StringUtil.isNotBlank(txtToDate.Text.Trim()))
            {
                if (StringUtil.ConvertToDateTime(txtToDate.Text.Trim()) > DateTime.Now)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new String[] { Text.lblTodate }));
                }
            }
            if (SetValidateMessage(appErrors) && StringUtil.ConvertToDateTime(txtFromDate.Text.Trim()) > StringUtil.ConvertToDateTime(txtToDate.Text.Trim()))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4141", new String[] { Text.FromDtLbl, Text.lblTodate }));
            }
            if (!SetValidateMessage(appErrors))
            {
                args.IsValid = false;
            }
        }
        /// <summary>
        /// True when appErrors has no errors or messages; otherwise it fails CustomValidator and
        /// sets its text, which also makes it the way the no-data and display messages reach the
        /// user after Proceed.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool ret = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                ret = false;
                CustomValidator.IsValid = false;
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return ret;
        }

        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL starts a fresh request that is not a postback, so the
            // dates and status return to their first-load values.
            Response.Redirect(Request.RawUrl);
        }

        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("mainPermit"), false, false, true);
        }

        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Starting of LoadDimensionDetails.ProceedBtn_Click()");
            if (Page.IsValid)
            {

                DateTime fromDate;
                DateTime toDate;

                fromDate = StringUtil.ConvertToDateTime(txtFromDate.Text.Trim());
                toDate = StringUtil.ConvertToDateTime(txtToDate.Text.Trim());
              
                AppErrors appError = new AppErrors();
                SessionContext applVars = UtilSettings.SessionContext;
                string statusCode = string.Empty;
                int count = 0;

                statusCode = ddlStatus.SelectedValue;

                string sourceLoc = string.Empty;

                // The value O stands for all offices and becomes an empty location.
                sourceLoc = ddlOfficeID.SelectedValue.Equals("O") ? string.Empty : ddlOfficeID.SelectedValue.ToString();

                LoadDimensionRptFiles loadDimensionRptFiles = new LoadDimensionRptFiles();

                // count comes back by reference holding the number of rows found.
                string file = loadDimensionRptFiles.generateLoadDimensionRptfile(fromDate, toDate,sourceLoc, ref count, statusCode);

                // Zero rows adds a no-data message and the file is not shown.
                if (count == 0)
                {
                    appError.addAppError(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPLEDGER05));
                }
                else
                {
                    // The display result is added as a message so that SetValidateMessage below
                    // can show it.
                    appError.addAppError(AppUtil.ShowOrPrintReport(Page, file, Text.hdrLoadDimensionDetailsReport, "D", "../"));
                }

                SetValidateMessage(appError);
            }
            logger.debug("Ending of LoadDimensionDetails.ProceedBtn_Click()");
        }
    }
}
