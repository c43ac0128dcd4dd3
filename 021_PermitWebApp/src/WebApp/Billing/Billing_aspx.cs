/*
 * Backs the billing page with two read-only values and the page's server control fields. HelpDic
 * returns help text from the application-wide HttpRuntime cache, using a key built from the
 * billing help page name and the session user's language. When that key is absent, it calls the
 * helper that builds the cache and then reads the same key again. LoadPanelType fetches one permit
 * definition property value through the service locator on first read and keeps it for the rest of
 * this page instance. The protected fields are typed for the standard Web Forms and
 * AjaxControlToolkit controls that the page uses.
 */
using GenUtil.Util;
using GenUtil.Util.OO;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using WebApp.UserControl;
namespace WebApp.Billing
{
    /// <summary>
    /// Billing page.
    /// </summary>
    public partial class Billing : GenUtil.Util.McsPage
    {
        /// <summary>
        /// The HelpDic property below neither reads nor writes this field, so the two can hold
        /// different values.
        /// </summary>
        public string helpDic;

        /// <summary>
        /// Every read goes to the shared cache, so all users with the same language preference get
        /// the same cached text.
        /// </summary>
        public string HelpDic
        {
            get
            {
                // The key is the page name, an underscore, then the language preference, so each
                // language has its own entry under the same page name.
                if (HttpRuntime.Cache[PermitGenUtil.Util.OdowUtil.OOHelpPageName.BILLING+"_"+UtilSettings.SessionContext.UserLanguagePref] != null)
                {
                    return HttpRuntime.Cache[PermitGenUtil.Util.OdowUtil.OOHelpPageName.BILLING+"_"+UtilSettings.SessionContext.UserLanguagePref].ToString();
                }
                else
                {
                    // The getter assumes CreateOOHelpCatch stores an entry under this exact key,
                    // because the result of the second lookup is converted with ToString without a
                    // null check.
                    PermitGenUtil.Util.OdowUtil.CreateOOHelpCatch();
                    return HttpRuntime.Cache[PermitGenUtil.Util.OdowUtil.OOHelpPageName.BILLING+"_"+UtilSettings.SessionContext.UserLanguagePref].ToString();
                }
            }
        }
        
        /// <summary>
        /// Holds the lazily loaded property value; while it is empty, the next read of
        /// LoadPanelType calls the service.
        /// </summary>
        private string _loadPanelType;

        public string LoadPanelType
        {
            get
            {
                // The lookup is repeated on later reads while StringUtil.isEmpty keeps reporting
                // the stored value as empty, so a definition that returns an empty value causes
                // one service call per read.
                if (StringUtil.isEmpty(_loadPanelType))
                {
                    // Arguments are the base jurisdiction, the session's permit code, a fixed
                    // value of 153, and the session's permit sequence number. Changing any session
                    // value after the first successful read does not refresh the stored result.
                    CdPermitDefinitionDto _cpd2 = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().
                                      getCdPermitDefinitionDto(ODOWSettings.BaseJuris, ODOWSettings.SessionContext.PermitCd, 153, ODOWSettings.SessionContext.PermitSeqNbr);
                   
                    // Only PropertyValue is kept; the rest of the returned DTO is discarded.
                    _loadPanelType = _cpd2.PropertyValue;
                }
                return _loadPanelType;
            }
        }

        protected ODOWTransactTab TransactTabMenu;
        protected ValidationSummary ValidationSummary;
        protected Panel MainPanel;
        protected OverrideAuthenticator OverrideAuthenticator1;
        protected Panel PnlHdr;
        protected Label lblLeftHdr;
        protected Label lblRightHdr;
        protected Panel pnlAccountDetails;
        protected Label lblAccountNo;
        protected TextBox txtAccountNo;
        protected Label lblLegalName;
        protected TextBox txtLegalName;
        protected Label Label2;
        protected TextBox txtApplicationNo;
        protected Label lblCVOR;
        protected TextBox txtCVOR;
        protected Label lblNscNumber;
        protected TextBox txtNscNumber;
        protected Label lblExcemptionCode;
        protected TextBox txtExcemptionCode;
        protected Panel Panel4;
        protected Label lblHdrPermitBillDet;
        protected Label PermitTypLbl;
        protected TextBox PermitTypTxt;
        protected Label PermitNoLbl;
        protected TextBox PermitNoTxt;
        protected Label lblBillingDt;
        protected Label lblBillingDtCol;
        protected TextBox billingDtTxt;
        protected Label lblTransactionType;
        protected TextBox SupplementTypTxt;
        protected HiddenField hdfSupplementTypDesc;
        protected Label lblTransStatus;
        protected TextBox PermitStatusTxt;
        /// <summary>
        /// Table row grouping the general start and end date inputs, so code can show or hide both
        /// together.
        /// </summary>
        protected HtmlTableRow trStartEndDateSVC;
        protected Label lblStartDate;
        protected TextBox txtStartDate;
        /// <summary>
        /// AjaxControlToolkit extenders attach to a TextBox on the client. FilteredTextBox limits
        /// typed characters, Calendar adds a popup date picker, and TextBoxWatermark shows
        /// placeholder text while the box is empty.
        /// </summary>
        protected FilteredTextBoxExtender StarDateExt;
        protected CalendarExtender StartDateCalExt;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected Label lblEndDate;
        protected TextBox txtEndDate;
        protected FilteredTextBoxExtender Filteredtextboxextender1;
        protected CalendarExtender Calendarextender1;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        /// <summary>
        /// Panel with three start and end date pairs. Each pair has its own calendar and watermark
        /// extenders and matching hidden fields.
        /// </summary>
        protected Panel pnlSinglePermitDuration;
        protected Label Label3;
        protected TextBox txtStartDate1;
        protected CalendarExtender txtStartDate1_CalendarExtender;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender2;
        protected HiddenField hdfStartDate1;
        protected Label Label4;
        protected TextBox txtEndDate1;
        protected CalendarExtender CalendarExtender2;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender4;
        protected HiddenField hdfEndDate1;
        /// <summary>
        /// Hidden fields round-trip their values through the browser on postback, so the server
        /// code receives whatever the client last set in them.
        /// </summary>
        protected HiddenField hdfEndDate1BefOverride;
        protected Label Label5;
        protected TextBox txtStartDate2;
        protected CalendarExtender CalendarExtender3;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender5;
        protected HiddenField hdfStartDate2;
        protected Label Label6;
        protected TextBox txtEndDate2;
        protected CalendarExtender CalendarExtender4;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender6;
        protected HiddenField hdfEndDate2;
        protected HiddenField hdfEndDate2BefOverride;
        protected Label Label7;
        protected TextBox txtStartDate3;
        protected CalendarExtender CalendarExtender5;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender8;
        protected HiddenField hdfStartDate3;
        protected Label Label8;
        protected TextBox txtEndDate3;
        protected CalendarExtender CalendarExtender6;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender9;
        protected HiddenField hdfEndDate3;
        protected HiddenField hdfEndDate3BefOverride;
        protected Panel pnlHdrFees;
        protected Label lblHdrFeesSection;
        protected Label lblPrepaidBalance;
        protected TextBox txtPrepaidBalance;
        protected Label lblStoredCreditBal;
        protected TextBox txtStoredCreditBal;
        protected Label lblManualAdjAmt;
        protected Label lblManAjdCol;
        protected TextBox txtManualAdjAmt;
        /// <summary>
        /// Hidden companion to the manual adjustment text box. A value placed in it survives
        /// postback separately from the visible text.
        /// </summary>
        protected HiddenField hfManualAdjAmt;
        protected FilteredTextBoxExtender txtManualAdjAmt_FilteredTextBoxExtender;
        protected TextBox TotalDueTxt;
        /// <summary>
        /// Row holding the credit-applied and net-amount-due boxes, so both can be shown or hidden
        /// as one unit.
        /// </summary>
        protected HtmlTableRow trCredNetAmtDue;
        protected Label lblCreditApllied;
        protected TextBox txtCreditApllied;
        protected Label lblNetAmountDue;
        protected TextBox txtNetAmountDue;
        protected GridView FeeDetailsGrid;
        protected Panel pnlDocsCollection;
        protected PermitWebApp.UserControl.UCDocumentCollection UCDocumentCollection1;
        protected Panel pnlPmtAttUploadHdr;
        protected Label lblPmtAttUpload;
        protected Panel pnlpmtAttUpload;
        /// <summary>
        /// Upload control whose posted file is available only on the postback triggered by the
        /// accompanying upload button.
        /// </summary>
        protected FileUpload fuPmtAtt;
        protected Button btnUpload;
        protected GridView gvDocuments;
        protected Panel pnlHdrPermitDeliveryDet;
        protected Label Label1;
        protected HtmlImage Img1;
        protected Panel pnlDeliveryDet;
        protected Label lblDeliveryMethod;
        protected DropDownList ddlDeliveryMethod;
        protected Label lblPickupLoction;
        protected Label lblPickupLocSep;
        protected DropDownList ddlPickupLocation;
        /// <summary>
        /// Row for courier details: name, account number, phone and extension, each with a
        /// separator label and an asterisk label.
        /// </summary>
        protected HtmlTableRow trCour;
        protected Label spnCourierNameAstr;
        protected Label lblCourierName;
        protected Label lblCourierNameSep;
        protected TextBox txtCourierName;
        protected Label spnCourAccountNoAstr;
        protected Label lblCourierAccountNo;
        protected Label lblCourAccNoSep;
        protected TextBox txtCourAccountNo;
        protected Label spnCourPhNo1Astr;
        protected Label lblCourPhNo1;
        protected Label lblCourPhNoSep;
        protected TextBox txtCourPhNo;
        protected Label lblPhExt;
        protected Label lblPhExtSep;
        protected TextBox txtCourExt;
        /// <summary>
        /// Restricts the courier phone extension box to its configured characters on the client
        /// side; the server still receives whatever text is posted.
        /// </summary>
        protected FilteredTextBoxExtender ExtTxt_FilteredTextBoxExtender;
        protected HtmlTableRow trElectronicDelivery;
        protected Label EDelTypeLbl;
        protected Label lblEDelTypeCol;
        protected DropDownList ElecDelDdl;
        protected Label EMailLbl;
        protected Label FaxLbl;
        protected Label lblColon;
        protected TextBox EmailTxt;
        protected TextBox txtFax;
        /// <summary>
        /// Button paired with the email text box; gvEmail lists the addresses shown in
        /// pnlEmailAddress.
        /// </summary>
        protected Button btnAddEmail;
        protected Panel pnlEmailAddress;
        protected GridView gvEmail;
        protected Panel pnlComment;
        protected CommentView CommentView1;
        protected Button ProceedBtn;
        protected Button btnAddToCart;
        protected Button CancelBillBtn;
        /// <summary>
        /// ConfirmButtonExtender shows a browser confirmation before the target button posts back.
        /// If the user declines, no postback or server click handler runs.
        /// </summary>
        protected ConfirmButtonExtender CancelConfirm;
        protected Button btnCancel;
        protected ConfirmButtonExtender btnCancel_ConfirmButtonExtender;
        protected Button RefreshBtn;
        protected Button QuitBtn;
        protected Button invoiceBtn;
        protected Button IssueReportBtn;
        protected Button btnHelp;
        protected CalendarExtender BillingDtCalExt;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender7;
        /// <summary>
        /// Custom validator whose server-side or client-side check decides whether the page is
        /// valid; its messages can appear in the ValidationSummary declared above.
        /// </summary>
        protected CustomValidator CustomValidatorBilling;
    }
}
