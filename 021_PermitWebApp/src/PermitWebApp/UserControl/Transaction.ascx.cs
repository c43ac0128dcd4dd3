/*
 * Fills a read-only transaction view for one permit supplement. loadTransation splits a command
 * string into keys and uses them to fetch the client, supplement, permit and fee records from the
 * services. Fees of type ADJ are set apart as a manual adjustment. The other fees are reduced to a
 * per-permit share, totalled by countTotalFees and bound to FeeDetailsGrid, whose RowDataBound
 * handler copies that total into the footer. setDeliveryDetails, helped by setVisible and
 * loadElecDelType, shows only the delivery rows that match the supplement's method and type codes.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using GenServiceLayer.service;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto;
using GenUtil.Dto.vo;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using PermitUICOutbound.Service;
using PermitServiceLayer.Service;
using System.Linq;
using PermitServiceLayer.Util;
using Resources;

namespace PermitWebApp.UserControl {
    public partial class Transaction : System.Web.UI.UserControl {
        /// <summary>
        /// Nothing is done on load; the labels are filled only when loadTransation or
        /// setDeliveryDetails is called.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// this sets up if what is visible or not..
        /// </summary>
        private void setVisible() {
            // Hides every optional delivery row first, so that only the rows matching the current
            // method and type get switched back on; otherwise rows from an earlier call would stay
            // visible.
            this.lblPickupLoction.Visible = false;
            this.lblPickupLocSep.Visible = false;
            this.lblPickupLoc.Visible = false;
            this.gvEmail.Visible = false;
            this.trCour.Visible = false;
            this.FaxLbl.Visible = false;
            this.lblFaxColon.Visible = false;
            this.lblFax.Visible = false;
        }

        /// <summary>
        /// Method and type are tested separately, so a courier method with type E shows both the
        /// courier row and the email grid. DeliveryMethod and, for pickup, PickupLocation are
        /// trimmed directly, so they must not be null.
        /// </summary>
        public void setDeliveryDetails(ODSupplementDto supDto) {
            setVisible();
            this.lblDeliveryMethod.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ODELVMTH", supDto.DeliveryMethod.Trim().ToUpper());
            this.trElectronicDelivery.Visible = true;
            //DELTYPE - Delivery Type Codes
            loadElecDelType(supDto.DeliveryType);

            // Trimming and upper-casing let a value such as " p" still count as pickup.
            if (supDto.DeliveryMethod.ToUpper().Trim().Equals("P")) {
                this.lblPickupLoc.Text = supDto.PickupLocation.Trim();
                this.lblPickupLoction.Visible = true;
                this.lblPickupLocSep.Visible = true;
                this.lblPickupLoc.Visible = true;
                this.gvEmail.Visible = false;
            } else if (supDto.DeliveryMethod.ToUpper().Trim().Equals("C")) {
                this.trCour.Visible = true;
                this.lblCourName.Text = supDto.CourierN;
                this.lblCourAccountNo.Text = supDto.CourierAcctNbr;
                this.lblCourPhNo.Text = supDto.CourierPhone;
                this.lblCourExt.Text = supDto.CourierPhoneExt;
                this.gvEmail.Visible = false;
            }

            if (StringUtil.equalsIgnoreCaseOr(supDto.DeliveryType, new String[] { "E", "M" })) {
                //set the email grid
                List<string> emailList = supDto.DeliveryTypeValue.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                this.gvEmail.DataSource = emailList;
                this.gvEmail.DataBind();
                this.gvEmail.Visible = true;
            } else if (StringUtil.equalsIgnoreCase(supDto.DeliveryType, "F")) {
                // Fax shows the raw DeliveryTypeValue in one label, with no splitting.
                this.FaxLbl.Visible = true;
                this.lblFaxColon.Visible = true;
                this.lblFax.Visible = true;
                this.lblFax.Text = supDto.DeliveryTypeValue;
            }
        }

        /// <summary>
        /// get the description of the electronic delivery type; for multiple e-mails it is taken from the resources of the session culture..
        /// </summary>
        /// <param name="SelectedElecDeltype"></param>
        public void loadElecDelType(string SelectedElecDeltype) {
            // This reads UtilSettings.SessionContext, while loadTransation reads
            // ChildSessionContext.
            SessionContext sessionContext = UtilSettings.SessionContext;
            // The test for M is an exact, case-sensitive match, so "m" falls through to the
            // DELTYPE code-table lookup. For M, the text comes from the MultipleEmailDisplay
            // resource in fr-FR or en-US, chosen by UserCulture. Any other culture leaves the
            // label unchanged.
            if (SelectedElecDeltype == "M") {
                if (StringUtil.equalsIgnoreCase(sessionContext.UserCulture, Constants.CulturePreferences.FRENCH)) {
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("fr-FR");
                    lblElecDelType.Text = AppUtil.getResource(AppUtil.ResourceKeys.MultipleEmailDisplay, ci);
                } else if (StringUtil.equalsIgnoreCase(sessionContext.UserCulture, Constants.CulturePreferences.ENGLISH)) {
                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
                    lblElecDelType.Text = AppUtil.getResource(AppUtil.ResourceKeys.MultipleEmailDisplay, ci);
                }
            } else {
                lblElecDelType.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("DELTYPE", SelectedElecDeltype);
            }
        }


        /// <summary>
        /// tempString must hold at least eight fields joined by ODOWConstants.CmndStrSep. In order
        /// they are account number, permit year, month, permit code, supplement number, pD, permit
        /// number and function. A non-numeric numeric field makes Convert throw, and fewer fields
        /// throw IndexOutOfRangeException.
        /// </summary>
        public void loadTransation(string tempString, string pageHeader) {
            SessionContext sessionContext = UtilSettings.ChildSessionContext;
            string[] cmd = tempString.Split(ODOWConstants.CmndStrSep);
            int accNo = Convert.ToInt32(cmd[0]);
            short permitYear = Convert.ToInt16(cmd[1]);
            short permitMnth = Convert.ToInt16(cmd[2]);
            string permitCode = cmd[3];
            short supNum = Convert.ToInt16(cmd[4]);
            int pD = Convert.ToInt32(cmd[5]);
            string permitNo = cmd[6];
            string irpFunction = cmd[7];

            
            EntClientDto ent = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accNo);

            //ODSupplementDto
            ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(accNo, permitCode, permitYear, pD, supNum, permitMnth);

            string categoty = PermitServiceUtil.getPermitCategory(permitCode);

            //Load Permit Duration for SVC and Single
            ODPermitDto permitDto = odowServiceLocator.getPermitService().getPermitDto(accNo, permitCode, permitYear, pD, permitMnth);

            //SuppFee
            List<ODSuppFeeDto> suppFeeList = odowServiceLocator.getODSupplementFeeService().getSupplementFeeList(accNo, permitCode, permitYear, pD, supNum, permitMnth);

            // Only the first ADJ fee is kept. The list is then rebuilt without any ADJ rows, so
            // the adjustment appears in its own label and is left out of both the grid and the
            // total.
            ODSuppFeeDto adjFeeDto = suppFeeList == null ? null : (from m in suppFeeList where m.Adm_FeeType == "ADJ" select m).FirstOrDefault();
            suppFeeList = suppFeeList == null ? null : (from m in suppFeeList where m.Adm_FeeType != "ADJ" select m).ToList();

            GenServiceFactory.getEntInvoiceService().fetchInvDtls(supplementDto.InvoiceNbr);

            // Looks up the following supplement (supNum + 1). When one exists, permitDto is
            // replaced by the history record for this supplement, so the dates and exemption shown
            // come from that history instead of the current permit.
            ODSupplementDto cmbSupp = odowServiceLocator.getODSupplementService().getSupplement(accNo, permitCode, permitYear, pD, Convert.ToInt16(supNum + 1), permitMnth);
            if (cmbSupp != null) {
                ODPermitHistDto permitHistDto = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm, (int)supplementDto.SuppNbr);
                permitDto = odowServiceLocator.getPermitService().convertToPermitDto(permitHistDto);
            }
            if (supplementDto.InvoiceNbr > 0) {
                this.lblViewInvoiceNo.Text = supplementDto.InvoiceNbr.ToString();
            }
            // A CPT supplement shows a credit row. The credit applied is the IndividualFee of the
            // previous supplement (supNum - 1), and the net due is the invoice's InvoiceAmtDueCad,
            // or 0.00 when no invoice is found.
            if (supplementDto.SuppTypeInd.Equals("CPT")) {
                this.trCredNetAmtDue.Visible = true;
                ODSupplementDto revSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(accNo, permitCode, permitYear, pD, (short)(supNum - 1), permitMnth);
                EntInvoiceDto entInvoiceDto = GenServiceFactory.getEntInvoiceService().fetchInvDtls(supplementDto.InvoiceNbr);
                this.lblConCreditApllied.Text = StringUtil.amtToString(revSupplementDto.IndividualFee);
                if (entInvoiceDto != null) {
                    this.lblConNetAmountDue.Text = StringUtil.amtToString(entInvoiceDto.InvoiceAmtDueCad);
                } else {
                    this.lblConNetAmountDue.Text = StringUtil.amtToString(0.00);
                }
            } else {
                this.trCredNetAmtDue.Visible = false;
            }
            // Everything below runs only when the fee service returned a list. Otherwise only the
            // invoice number and the credit row above are set.
            if (suppFeeList != null) {
                this.lblAccountNbr.Text = ent.can.ToString();
                this.lblLegalName.Text = ent.bussClient.BussName;
                this.lblApplicationNbr.Text = supplementDto.ApplicationNbr.ToString();
                this.lblExcemptionCode.Text = permitDto != null ? permitDto.ExemptionCode : "";
                this.lblNscNumber.Text = ent.NscNo;
                // With the CVOR indicator, ParentRin is padded to nine digits, so 12345 shows as
                // 000012345. With any other indicator the label is blank.
                this.lblCVOR.Text = ent.RinCoveInd == Constants.RinCvorInd.CVOR ? ent.ParentRin.ToString("000000000") : "";
                // The indexer requires the trimmed permit code to be a key of PermitCDWoCode.
                this.lblPermitType.Text = PermitServiceUtil.PermitCDWoCode[permitCode.Trim()];
                // In permit enquiry the permit number comes from the command string, not from the
                // supplement record.
                if (sessionContext.IrpFunction == "~PERMITENQUIRY") {
                    lblPermitNbr.Text = permitNo;
                } else {
                    lblPermitNbr.Text = supplementDto.PermitNbr;
                }
                this.lblTransactionType.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", supplementDto.SuppTypeInd.Trim());
                this.lblTransStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("SUPPSTS", supplementDto.SuppStateInd.Trim());
                lblBillingDate.Text = StringUtil.DateToString(supplementDto.getBillDate());
                // Category VCE only swaps the captions of the type and number labels.
                if (categoty.ToUpper().Trim().Equals(ODOWConstants.PermitCategory.VCE)) {
                    PermitTypLbl.Text = Resources.Text.lblVCEType;
                    PermitNoLbl.Text = Resources.Text.lblVceNo;
                } else {
                    PermitTypLbl.Text = Resources.Text.lblPermitType;
                    PermitNoLbl.Text = Resources.Text.lblPermitNo;
                }

                // A single permit shows three effective/expiry pairs. Effective dates go through
                // ConvertToDateTime first, while expiry dates are formatted directly.
                if (categoty.ToUpper().Trim().Equals(ODOWConstants.PermitCategory.SINGLE)) {
                    pnlSinglePermitDuration.Visible = true;
                    lblStartDate1.Text = StringUtil.DateToString(StringUtil.ConvertToDateTime(permitDto.PermitEffDT));
                    lblEndDate1.Text = StringUtil.DateToString(permitDto.PermitExpDT);
                    lblStartDate2.Text = StringUtil.DateToString(StringUtil.ConvertToDateTime(permitDto.PermitEffDt2));
                    lblEndDate2.Text = StringUtil.DateToString(permitDto.PermitExpDt2);
                    lblStartDate3.Text = StringUtil.DateToString(StringUtil.ConvertToDateTime(permitDto.PermitEffDt3));
                    lblEndDate3.Text = StringUtil.DateToString(permitDto.PermitExpDt3);
                } else {
                    pnlSinglePermitDuration.Visible = false;
                }
                if (StringUtil.equalsIgnoreCase(categoty, ODOWConstants.PermitCategory.SVC)) {
                    tblSvcDate.Visible = true;
                    lblStartDate.Text = StringUtil.DateToString(permitDto.PermitEffDT);
                    lblEndDate.Text = StringUtil.DateToString(permitDto.PermitExpDT);
                } else {
                    tblSvcDate.Visible = false;
                }
                List<MvCustCrEscrowDto> CustCrEscrowDtoList = new List<MvCustCrEscrowDto>();
                List<string> std = new List<string>();
                List<string> custType = new List<string>();
                List<int> CrCanList = new List<int>();
                std.Add("CIOSC");
                custType.Add("O/O");
                // Stored credit: asks for available, processed escrow entries with code CIOSC for
                // customer type O/O, and shows CrAmtCur of the first entry, or 0.00 when there are
                // none.
                CustCrEscrowDtoList = PermitUICFactory.getENTPaymentService().getMaxAvailableProcessedCustCrEscrowDtoList(accNo, custType, CrCanList, std, Constants.paymentStatusInd.AVIALABLE, true);
                if (CustCrEscrowDtoList.Count > 0) {
                    this.lblStoredCreditBal.Text = StringUtil.amtToString(CustCrEscrowDtoList[0].CrAmtCur);
                } else {
                    this.lblStoredCreditBal.Text = "0.00";
                }
                this.lblInvoiceAmount.Text = StringUtil.DateToString(supplementDto.InvoiceD);

                this.lblPaymentDate.Text = StringUtil.DateToString(supplementDto.PaymentD);
                List<MvCustCrEscrowDto> CustCrEscrowDtoPrepaidList = new List<MvCustCrEscrowDto>();
                List<string> std1 = new List<string>();
                std1.Add("CIOPR");
                custType.Add("O/O");
                // Prepaid balance works the same way with code CIOPR, reusing the same customer
                // type and CAN lists.
                CustCrEscrowDtoPrepaidList = PermitUICFactory.getENTPaymentService().getMaxAvailableProcessedCustCrEscrowDtoList(accNo, custType, CrCanList, std1, Constants.paymentStatusInd.AVIALABLE, true);
                if (CustCrEscrowDtoPrepaidList.Count > 0) {
                    this.lblPrepaidBalance.Text = StringUtil.amtToString(CustCrEscrowDtoPrepaidList[0].CrAmtCur);
                } else {
                    this.lblPrepaidBalance.Text = "0.00";
                }
                // This is the divisor for per-permit amounts: the permit's IdenticalPermits, with
                // a missing permit treated as 1. For example, 4 identical permits and an ADJ fee
                // of 100.00 show 25.00 outside application enquiry.
                int idenPermit = 0;
                if (permitDto != null) {
                    idenPermit = permitDto.IdenticalPermits;
                }
                // Mapping 0 to 1 keeps the divisions below from dividing by zero.
                idenPermit = idenPermit == 0 ? 1 : idenPermit;
                // CPT and HPT supplements are never divided, whatever IdenticalPermits holds.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "CPT", "HPT" })) {
                    idenPermit = 1;
                }

                //Load Delivery Details
                if (supplementDto != null) {
                    setDeliveryDetails(supplementDto);
                }
                if (adjFeeDto != null) {
                    // The function is matched ignoring case and spaces. In application enquiry the
                    // adjustment is shown whole; elsewhere it is divided by idenPermit.
                    if (sessionContext.IrpFunction.ToUpper().Trim().Equals(("~APPLICATIONENQUIRY").ToUpper().Trim())) {
                        this.lblManualAdjAmt.Text = adjFeeDto.Adm_FeeAmount.ToString("0.00");
                    } else {
                        this.lblManualAdjAmt.Text = (adjFeeDto.Adm_FeeAmount / idenPermit).ToString("0.00");
                    }
                } else {
                    this.lblManualAdjAmt.Text = "0.00";
                }
                // Each fee gets its description from its fee type code. In application enquiry the
                // full amount is kept and idenPermit is recorded. Elsewhere Adm_FeeAmount is
                // rewritten in place to the per-permit share, so 90.00 with 3 permits becomes
                // 30.00, and the total and grid below see the divided amounts.
                foreach (ODSuppFeeDto odSuppFeeDtoLst in suppFeeList) {
                    CdPermitFeeTypeDto obj = odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDto(odSuppFeeDtoLst.getAdm_FeeType().Trim());
                    if (obj != null) {
                        odSuppFeeDtoLst.setFeeDescription(obj.FeeDescE);
                    }
                    if (sessionContext.IrpFunction.ToUpper().Trim().Equals(("~APPLICATIONENQUIRY").ToUpper().Trim())) {
                        odSuppFeeDtoLst.IdenticalPermits = idenPermit == 0 ? 1 : idenPermit;
                    } else {
                        odSuppFeeDtoLst.IdenticalPermits = 1;
                        odSuppFeeDtoLst.Adm_FeeAmount = (odSuppFeeDtoLst.Adm_FeeAmount / idenPermit);
                    }
                }

                // This must run before DataBind, because FeeDetailsGrid_RowDataBound copies
                // lblTotalDue into the footer while the grid binds.
                countTotalFees(suppFeeList);
                if (suppFeeList.Count > 0) {
                    this.FeeDetailsGrid.DataSource = suppFeeList;
                    this.FeeDetailsGrid.DataBind();
                } else {
                    this.FeeDetailsGrid.DataSource = null;
                    this.FeeDetailsGrid.DataBind();
                }

                //document search
                string mode = "Billing";
                // Document links for Billing mode go to the document collection control with its
                // scan choices hidden. Only the attachment names are bound to gvDocuments.
                List<McsDocumentRelCparsDto> listMcsDocCparsDto = odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(accNo, permitYear, permitCode, supplementDto.SupplimentSeqNbr, supplementDto.SuppNbr, "", supplementDto.PermitMm, mode);
                this.UCDocumentCollection1.fillDataSource(listMcsDocCparsDto, permitCode, supplementDto.PermitDefSeqNbr);
                this.UCDocumentCollection1.hideScanRadios();

                List<McsPermitAttachmentsDto> permitAttachmentsDtoList = odowServiceLocator.getODBillingService().getMcsPermitAttachmentsDtoBySuppliment(accNo, permitYear, permitCode, supplementDto.SupplimentSeqNbr, supplementDto.SuppNbr, supplementDto.PermitMm);
                this.gvDocuments.DataSource = permitAttachmentsDtoList.Select(a => a.AttachmentName).ToList();
                this.gvDocuments.DataBind();

                // Loads the BILLING comments keyed by this supplement's account, year, sequence,
                // supplement number, permit and month.
                List<CommentDtoVO> list = GenServiceFactory.getCommentService().getCommentVOList(supplementDto.AccountNbr, supplementDto.PermitYear, supplementDto.getSupplimentSeqNbr(), (int)supplementDto.SuppNbr, supplementDto.PermitNbr, supplementDto.PermitCode, "BILLING", supplementDto.PermitMm);
                this.CommentView1.FillDataSource = list;
                this.CommentView1.DataBind();
            }
        }

        protected void countTotalFees(List<ODSuppFeeDto> odSuppFeeDtoList) {
            // The running total lives in the label text itself. Each step parses the current text
            // (blank counts as 0), adds the fee and formats the result with FEES_DISPLAY_FORMAT,
            // so that format must produce text Convert.ToDecimal can read back. An empty list
            // leaves the label blank rather than 0.
            this.lblTotalDue.Text = "";
            foreach (ODSuppFeeDto oDSuppFeeDto in odSuppFeeDtoList) {
                this.lblTotalDue.Text = ((Convert.ToDecimal(this.lblTotalDue.Text.Trim() == "" ? "0" : this.lblTotalDue.Text.Trim()) + oDSuppFeeDto.getAdm_FeeAmount())).ToString(ODOWConstants.FEES_DISPLAY_FORMAT);
            }
        }

        /// <summary>
        /// For non-internal users, cell 3 is disabled on every row, including the header and
        /// footer. The footer's lblTotalDueAmt receives the total that countTotalFees computed
        /// before binding.
        /// </summary>
        protected void FeeDetailsGrid_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e) {
            SessionContext sessionContext = UtilSettings.ChildSessionContext;
            if (!sessionContext.IsInternal) {
                e.Row.Cells[3].Enabled = false;
            }
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Footer) {
                ((System.Web.UI.WebControls.Label)e.Row.FindControl("lblTotalDueAmt")).Text = this.lblTotalDue.Text;
            }
        }
    }
}
