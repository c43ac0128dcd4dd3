/*
 * Shows one account in the enquiry tab in one of two ways. FillInquiryDetail fills the labels from
 * the account service and from the enterprise client found by the same number.
 * AccHist_Inquiry_details instead passes the number and sequence to the embedded history panel.
 * Each method sets the two panels to opposite visibility, so only the one just filled is shown.
 */
using System;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;

namespace WebApp.UserControl
{
    /// <summary>
    /// The account tab of the enquiries: the account as it stands, or as it stood at one history
    /// entry (through the confirmation panel).
    /// </summary>
    public partial class AccountInquiry : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void FillInquiryDetail(int accountNbr, int seqNbr, string pageHeader)
        {
            lblPageHeader.Text = pageHeader;
            pnlAccountDetail.Visible = true;
            SearchConfirmationPnl1.Visible = false;
            ODAccountDto accountDto = odowServiceLocator.getAccountService().getAccount(accountNbr);
            EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountNbr);
            // With no account record, the requested number is shown as given, so 1234 still
            // displays as 1234.
            lblAccountNbr.Text = accountDto != null ? accountDto.AccountNbr.ToString() : accountNbr.ToString();
            lblLegalName.Text = entClientDto != null ? entClientDto.LegalName : string.Empty;
        }

        public void AccHist_Inquiry_details(int accountNbr, int seqNbr, string pageHeader)
        {
            lblPageHeader.Text = pageHeader;
            pnlAccountDetail.Visible = false;
            SearchConfirmationPnl1.Visible = true;
            SearchConfirmationPnl1.AccHist_Inquiry_details(accountNbr, seqNbr);
        }
    }
}
