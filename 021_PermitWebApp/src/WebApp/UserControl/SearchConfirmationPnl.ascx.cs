/*
 * Shows a read-only confirmation panel for one historical account record. AccHist_Inquiry_details
 * fetches the history record by account number and UID, then hands it to FillHistConfirmPnl. The
 * history record's account number and stored UIDs drive each later lookup, so it must be fetched
 * first. FillHistConfirmPnl gathers the client, account and address data, turns codes into
 * descriptions, fills the labels, binds the address grid, refreshes the reporting control and
 * shows comments from the history timestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitUICOutbound.Service;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using GenUtil.Dto.OO;

namespace WebApp.UserControl
{
    public partial class AccountHistInquiry : System.Web.UI.UserControl
    {
        #region header/link
        /// <summary>
        /// Empty on purpose: the controls are filled only when AccHist_Inquiry_details is called.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region Event Handler
        /// <summary>
        /// calls the method to display confirmation panel
        /// </summary>
        /// <param name="accountno"></param>
        /// <param name="Uid"></param>
        public void AccHist_Inquiry_details(int accountno, int Uid)
        {
            SessionContext newBack = ODOWSettings.ChildSessionContext;
            ODAccountHistDto accountHistDto = null;
            // FillHistConfirmPnl reads members of this result straight away, so a null return
            // throws there.
            accountHistDto = odowServiceLocator.getAccountService().fetchHistAccounts(accountno, Uid);
            FillHistConfirmPnl(accountHistDto, Uid);
        }
        #endregion

        #region Methods
        /// <summary>
        /// fills the controls on the confirmation panel
        /// </summary>
        /// <param name="accountHistDto"></param>
        private void FillHistConfirmPnl(ODAccountHistDto accountHistDto, int UId)
        {
            // The client is found by the history record's account number, and bussClient is read
            // below without a null check.
            EntClientDto entClientdto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountHistDto.AccountNbr);
            CodeTableDto codeTableDto = new CodeTableDto();
            ServiceUtil.getCdListByTableName("OADDRTYP");
            // Addresses are keyed by the address UID stored in the history record.
            List<McsPermitAddrDto> addrDtoList = odowServiceLocator.getMcsPermitAddrService().getAddressDetail(accountHistDto.AccountNbr, accountHistDto.PermitClientAddrUID);
            ODAccountDto accdto = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbrUid(accountHistDto.AccountNbr, accountHistDto.PermitClientUID);
            // Each formatter is built before the length checks below, so a null raw number throws
            // here even if its label would be skipped.
            PhoneFaxForm phFormDto = new PhoneFaxForm(entClientdto.bussClient.getBusPhone());
            PhoneFaxForm faxForm = new PhoneFaxForm(entClientdto.bussClient.getBusFax());
            PhoneFaxForm celPhForm = new PhoneFaxForm(entClientdto.bussClient.cellNo);
            PhoneFaxForm courPhForm = new PhoneFaxForm(accdto.CourierPh.Trim());

            #region accountsummary
            lblCOOAccountNo.Text = entClientdto.can.ToString();
            // ParentRin is shown only when RinCoveInd is exactly "C"; any other value leaves the
            // label empty.
            lblCCVOR.Text = entClientdto.RinCoveInd == "C" ? entClientdto.ParentRin.ToString(): ""; 
            // The raw status code is turned into a description through the "ENTCLSTS" code table.
            lblCClientStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif("ENTCLSTS", entClientdto.clientStatus);
            lblCNSCNumber.Text = entClientdto.NscNo;
            lblCExemptionCode.Text = entClientdto.NscExempCode;
            #endregion

            #region BusinessCustomerDetail
            lblCLegalName.Text = entClientdto.bussClient.BussName;
            lblCContactName.Text = entClientdto.bussClient.getContactName();
            lblCEmail.Text = entClientdto.bussClient.getEmailId();
            // A 10-character number, such as "4165551234", is shown as the formatter's three parts
            // joined by hyphens. Any other length leaves the label unassigned, so it keeps its
            // earlier text.
            if (entClientdto.bussClient.getBusPhone().Trim().Length == 10)
            {
                lblCPhoneNo.Text = phFormDto.getFirstNum() + "-" + phFormDto.getSecNum() + "-" + phFormDto.getThrdNum();
                lblCExtention.Text = entClientdto.bussClient.busPhoneExt;
            }
            if (entClientdto.bussClient.getBusFax().Trim().Length == 10)
            {
                lblCFaxNo.Text = faxForm.getFirstNum() + "-" + faxForm.getSecNum() + "-" + faxForm.getThrdNum();
            }
            if (entClientdto.bussClient.cellNo.Trim().Length == 10)
            {
                lblCCellPhoneNo.Text = celPhForm.getFirstNum() + "-" + celPhForm.getSecNum() + "-" + celPhForm.getThrdNum();
            }
            // The extension is set whatever the length of the phone number.
            lblCExtention.Text = entClientdto.bussClient.busPhoneExt;
            lblCExemptionType.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif("OEXMPTYP", accdto.ExemptionType.ToString());
            #endregion

            #region MailingAddress
            lblCCurCourierName.Text = accdto.CourierN.Trim();
            lblCCurAccountNo.Text = accdto.CourierAcctNbr.Trim();
            if (accdto.CourierPh.Trim().Length == 10)
            {
                lblCCurPhoneNo.Text = courPhForm.getFirstNum() + "-" + courPhForm.getSecNum() + "-" + courPhForm.getThrdNum();
                lblCCurExtention.Text = accdto.CourierPhExt.Trim();
            }
            // The courier extension is set even when the courier phone is not 10 characters.
            lblCCurExtention.Text = accdto.CourierPhExt.Trim();
            // The service location code is trimmed before it is turned into a description.
            lblCServiceLocation.Text = GenServiceFactory.getCdLocationService().getCdLocationDescNewWithhif(accdto.ServiceLocation.Trim());

            List<McsPermitAddrDto> list = new List<McsPermitAddrDto>();
            McsPermitAddrDto permitAddrDto = null;
            // Only addresses whose first line is not "" are copied; a null AddrLine1 passes the
            // check.
            foreach (McsPermitAddrDto addrDto in addrDtoList)
            {
                if (addrDto.AddrLine1 != "")
                {
                    // New DTOs hold display text, so the grid shows descriptions rather than the
                    // stored codes.
                    permitAddrDto = new McsPermitAddrDto();
                    // The address type code is turned into a description through the "OADDRTYP"
                    // code table.
                    permitAddrDto.AddrTypeInd = GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif("OADDRTYP", addrDto.AddrTypeInd.ToString());
                    permitAddrDto.AddrLine1 = addrDto.AddrLine1;
                    permitAddrDto.AddrLine2 = addrDto.AddrLine2;
                    permitAddrDto.City = addrDto.City;
                    permitAddrDto.Zip = AppUtil.convertZipCode(addrDto.Zip, addrDto.Jur, "None");
                    // The stored code is prefixed untrimmed, and only the lookup uses the trimmed
                    // code. For example, "AB" becomes "AB-" followed by the returned name.
                    permitAddrDto.Jur = addrDto.Jur + "-" + GenServiceFactory.getJurisdictionService().getJurName(addrDto.Jur.Trim());
                    permitAddrDto.Country = OdowUtil.getCountryCode(addrDto.Country.ToString());
                    list.Add(permitAddrDto);
                }
            }
            // The grid is bound to the display copies, and skipped addresses give no rows.
            gvViewMailingAddress.DataSource = list;
            gvViewMailingAddress.DataBind();
            #endregion

            #region Service Provider
            // The reporting control reloads its grid from the history record's account number and
            // report UID.
            ReportingService2.updateGrid(accountHistDto.AccountNbr, accountHistDto.PermitReportUID);
            #endregion

            #region AccountDetails
            lblCAccountStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif("OACCSTS", accdto.AcStatusInd.ToString());
            lblCLanguagePreference.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif("LANGPREF", accdto.CredLangPref.ToString());
            lblCEmailNotification.Text = accdto.EmailInd.Trim();
            lblCHQReviewRequired.Text = accdto.ViolationF.Trim();
            lblCCertifiedCheque.Text = accdto.NsfF.Trim();
            // Dates and timestamps are formatted by StringUtil rather than shown raw.
            lblCCertifiedChequedate.Text = StringUtil.DateToString(accdto.BadCheckLastDt);
           
            lblLastUpdatedUserID.Text = accdto.LastUpdUserId.Trim();
            lblLastUpdatedTimeStamp.Text = StringUtil.DateTimeToString(accdto.LastUpdTs) ;
            lblOfficeId.Text = accdto.OfficeId.Trim();
            #endregion

            // Comments are filtered by the history timestamp and by CommentView2's comment type,
            // with the other arguments fixed.
            List<CommentDtoVO> commentList = GenServiceFactory.getCommentService().commentHistForAccountInquiry(accountHistDto.AccountNbr, 0,0,-1,"","",0, CommentView2.CommentType,accountHistDto.HistTS,0);
            // The comment panel is shown only if at least one comment is returned; a null list
            // would throw here.
            if (commentList.Count > 0)
            {
                pnlComment.Visible = true;
                CommentView2.FillDataSource = commentList;
                CommentView2.DataBind();
            }
            else
            {
                pnlComment.Visible = false;
            }

        }
        #endregion

    }

}
