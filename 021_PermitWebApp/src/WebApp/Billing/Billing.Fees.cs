using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;

namespace WebApp.Billing
{
    public partial class Billing
    {
        #region Fees

        /// <summary>
        /// The fee rows of a bill not yet invoiced: the fees worked out for the permit in the
        /// session, each per permit (Ori_FeeAmount) and for all identical permits
        /// (Adm_FeeAmount), with the fee type's description in the user's language.
        /// </summary>
        private List<ODSuppFeeDto> SetRowsIntoGrid(SessionContext context, ODSupplementDto odSupp)
        {
            List<ODSuppFeeDto> rows = new List<ODSuppFeeDto>();
            if (odSupp == null)
            {
                return rows;
            }
            ODPermitDto permitDto = odowServiceLocator.getPermitService().getPermitDto(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.PermitMm);
            int identicalPermits = (permitDto == null || permitDto.IdenticalPermits == 0) ? 1 : permitDto.IdenticalPermits;

            // The fees of the permit's definition (its fee logic: one admin fee per fee type, NPF, AMF, RNF, ...,
            // which fillFeeDetailsGrid then narrows to the supplement's type, the delivery fee and the tax).
            List<PermitDefFeeDto> fees = odowServiceLocator.getPermitDefFeeService().getPermitDefFeeDtoList(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr);
            foreach (PermitDefFeeDto fee in fees)
            {
                ODSuppFeeDto row = new ODSuppFeeDto();
                row.PermitCode = context.PermitCd;
                row.Adm_FeeType = fee.FeeType;
                row.FeeType = fee.FeeType;
                row.Ori_FeeAmount = fee.AdminFee;
                row.Adm_FeeAmount = fee.AdminFee * identicalPermits;
                row.FeeAmount = row.Adm_FeeAmount;
                row.IdenticalPermits = identicalPermits;
                row.WaiverF = Constants.NO;
                row.Waiveflag = false;
                CdPermitFeeTypeDto feeType = odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDto(fee.FeeType.Trim());
                if (feeType != null)
                {
                    row.Fee_Description = StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.FRENCH) ? feeType.FeeDescF : feeType.FeeDescE;
                }
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// Total due = the fees not waived plus the manual adjustment; net amount due = total due
        /// less the credit applied. Blank boxes count as 0.
        /// </summary>
        private void countTotalFees(List<ODSuppFeeDto> fees)
        {
            decimal total = fees == null ? 0 : fees.Where(a => !a.Waiveflag).Select(a => a.Adm_FeeAmount).Sum();
            decimal manualAdjustment = ToAmount(txtManualAdjAmt.Text);
            decimal totalDue = total + manualAdjustment;
            TotalDueTxt.Text = totalDue.ToString("0.00");
            decimal creditApplied = ToAmount(txtCreditApllied.Text);
            txtNetAmountDue.Text = (totalDue - creditApplied).ToString("0.00");
        }

        private static decimal ToAmount(string text)
        {
            decimal amount;
            return decimal.TryParse((text ?? string.Empty).Trim(), out amount) ? amount : 0;
        }

        #endregion

        #region Page states

        /// <summary>
        /// An invoiced bill is shown, not changed: every input is locked and the invoice can
        /// only be reissued or cancelled.
        /// </summary>
        private void InvoicedStatus(int accountNbr)
        {
            enableAll(false);
            // Proceed and add-to-cart are left to Page_Load, which turns them off unless the application is approved or
            // not submitted (an approved application's invoice goes on to payment).
            ProceedBtn.Enabled = true;
            btnAddToCart.Enabled = true;
            invoiceBtn.Visible = false;
            IssueReportBtn.Visible = true;
        }

        /// <summary>
        /// A bill not yet invoiced can be edited and invoiced.
        /// </summary>
        private void OtherStatus()
        {
            enableAll(true);
            invoiceBtn.Visible = true;
            CancelBillBtn.Visible = false;
            btnCancel.Visible = true;
        }

        private void enableAll(bool enable)
        {
            billingDtTxt.Enabled = enable;
            txtStartDate.Enabled = enable;
            txtEndDate.Enabled = enable;
            txtStartDate1.Enabled = enable;
            txtEndDate1.Enabled = enable;
            txtStartDate2.Enabled = enable;
            txtEndDate2.Enabled = enable;
            txtStartDate3.Enabled = enable;
            txtEndDate3.Enabled = enable;
            txtManualAdjAmt.Enabled = enable;
            ddlDeliveryMethod.Enabled = enable;
            ddlPickupLocation.Enabled = enable;
            txtCourierName.Enabled = enable;
            txtCourAccountNo.Enabled = enable;
            txtCourPhNo.Enabled = enable;
            txtCourExt.Enabled = enable;
            ElecDelDdl.Enabled = enable;
            EmailTxt.Enabled = enable;
            txtFax.Enabled = enable;
            btnAddEmail.Enabled = enable;
            gvEmail.Enabled = enable;
            fuPmtAtt.Enabled = enable;
            btnUpload.Enabled = enable;
            ProceedBtn.Enabled = enable;
            btnAddToCart.Enabled = enable;
        }

        /// <summary>
        /// The billing date of the supplement (today when it has none) and the delivery entry
        /// that its delivery type needs.
        /// </summary>
        private void setToBillingPage(SessionContext context, ODSupplementDto supplement)
        {
            if (supplement != null && StringUtil.isBlank(billingDtTxt.Text))
            {
                billingDtTxt.Text = StringUtil.DateToString(supplement.BillDate == DateTime.MinValue ? DateTime.Today : supplement.BillDate);
            }
            setDeliveryType(context);
        }

        /// <summary>
        /// The stored electronic delivery of the supplement: its e-mail addresses (E, M) or its
        /// fax number (F).
        /// </summary>
        private void asynchronousFill(ODSupplementDto supplement)
        {
            if (supplement == null || StringUtil.isBlank(supplement.DeliveryTypeValue))
            {
                return;
            }
            if (StringUtil.equalsIgnoreCaseOr(supplement.DeliveryType, "E", "M"))
            {
                gvEmail.DataSource = supplement.DeliveryTypeValue.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                gvEmail.DataBind();
            }
            else if (StringUtil.equalsIgnoreCase(supplement.DeliveryType, "F"))
            {
                txtFax.Text = supplement.DeliveryTypeValue.Trim();
            }
        }

        #endregion

        #region Electronic delivery

        /// <summary>
        /// E-mail (E, M) shows the address entry and list, fax (F) the fax number; other types
        /// need neither.
        /// </summary>
        private void setDeliveryType(SessionContext context)
        {
            string deliveryType = ElecDelDdl.SelectedValue.Trim();
            bool byEmail = StringUtil.equalsIgnoreCaseOr(deliveryType, "E", "M");
            bool byFax = StringUtil.equalsIgnoreCase(deliveryType, "F");
            EMailLbl.Visible = byEmail;
            EmailTxt.Visible = byEmail;
            btnAddEmail.Visible = byEmail;
            pnlEmailAddress.Visible = byEmail;
            gvEmail.Visible = byEmail;
            FaxLbl.Visible = byFax;
            txtFax.Visible = byFax;
            lblColon.Visible = byEmail || byFax;
        }

        /// <summary>
        /// The e-mail addresses, comma separated (E, M), or the fax number (F).
        /// </summary>
        private string getDeliveryDetails()
        {
            string deliveryType = ElecDelDdl.SelectedValue.Trim();
            if (StringUtil.equalsIgnoreCaseOr(deliveryType, "E", "M"))
            {
                return string.Join(",", GetEmailList(false));
            }
            if (StringUtil.equalsIgnoreCase(deliveryType, "F"))
            {
                return txtFax.Text.Trim();
            }
            return string.Empty;
        }

        #endregion
    }
}
