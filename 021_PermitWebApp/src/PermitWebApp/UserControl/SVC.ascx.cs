/*
 * Fills a read-only confirmation view of an SVC supplement from one delimited key string.
 * fillSVCDetails splits the key into numeric and text fields, loads the permit, supplement,
 * customer and comment records through the service locators, and writes them into labels and the
 * embedded comment view. Before filling the labels it calls ReloadControl, which parses the same
 * key again, loads a special-field view control into the placeholder and binds the values stored
 * for this screen. The bilingual authorized-movement texts are split on a separator, and only
 * their second piece is shown.
 */
using GenServiceLayer;
using GenServiceLayer.service;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util.CustomControls;
using PermitServiceLayer;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using WebApp.UserControl;

namespace PermitWebApp.UserControl
{
    public partial class SVC : System.Web.UI.UserControl
    {
        private static AppLogger logger = new AppLogger(typeof(SVC));
        /// <summary>
        /// Nothing happens on load; the labels and child controls are filled only through
        /// fillSVCDetails.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e){}


        /// <summary>
        /// tempString must hold at least eight fields split by ODOWConstants.CmndStrSep: can,
        /// seqNbr, parttrnno, permitCode, suppCommSeqNbr, ncvtermNbr, confirmation email and page
        /// name. Fewer fields throw IndexOutOfRangeException, non-numeric text in a numeric slot
        /// throws FormatException, and a short field outside -32768..32767 throws
        /// OverflowException.
        /// </summary>
        public void fillSVCDetails(String tempString, String pageHeader)
        {
            SessionContext tempSvc = ODOWSettings.ChildSessionContext;
            CommentViewConfirm.CommentType = "SVC";

            char[] separater = { ODOWConstants.CmndStrSep };
            String strSepar = ODOWConstants.CmndStrSep.ToString();
            String[] subStrings = tempString.Split(separater);
            int can = Convert.ToInt32(subStrings[0]);
            short seqNbr = Convert.ToInt16(subStrings[1]);
            short parttrnno = Convert.ToInt16(subStrings[2]);
            String permitCode = subStrings[3];
            short suppCommSeqNbr = Convert.ToInt16(subStrings[4]);
            int ncvtermNbr = Convert.ToInt32(subStrings[5]);
            String confirmationEmail = subStrings[6];
            String pageName = subStrings[7];

            //Harmonization Changes- Fill the Dto with DB Data
            ODPermitDto permitCdDto = odowServiceLocator.getPermitService().getPermitDto(can, permitCode, seqNbr, ncvtermNbr, parttrnno);
            //Harmonization Changes- Bind the Control based on the Page Data.
            ReloadControl(tempString);

            this.lblRightHdrConfm.Text = pageHeader;

    		//Display Permit Validity section for the generic SVC permit codes alone
			String[] genericSVCList = ODOWSettings.GenericSVC.Split(',');
            // The match is exact and case-sensitive against the comma-split setting, and no spaces
            // are trimmed, so a setting of "A, B" never matches "B".
            if (genericSVCList.Contains(permitCode))
            {
                tblGeneric.Visible = true;
                lblStartDateConfm.Text = StringUtil.DateToString(permitCdDto.PermitEffDT);
                lblEndDateConfm.Text = StringUtil.DateToString(permitCdDto.PermitExpDT);
            }
            else
            {
                tblGeneric.Visible = false;
            }

            ODSupplementDto odSupplementDto = new ODSupplementDto();
			odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(can, permitCode, seqNbr, ncvtermNbr, suppCommSeqNbr, parttrnno);
            EntClientDto customer = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(can);

            this.lblAccNoConfm.Text = customer.can.ToString();
            this.lblLegalNameConfm.Text = customer.bussClient.BussName;
            this.lblConApplicationNo.Text = odSupplementDto.ApplicationNbr.ToString();

            this.lblExcemptuibCdConrm.Text = permitCdDto.ExemptionCode;


            this.lblNcsNoConfm.Text = customer.NscNo;
            // Pads the parent number to nine digits, so 12345 shows as "000012345"; it is shown
            // only when RinCoveInd equals CVOR, otherwise the label is empty.
            this.lblCvorConfm.Text = customer.RinCoveInd == Constants.RinCvorInd.CVOR ? customer.ParentRin.ToString("000000000") : "";


            if (odSupplementDto != null)
            {
				// The transaction type text is the description for SuppTypeInd in the PMTTRNS code
				// table.
				this.lblConTransType.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS",odSupplementDto.SuppTypeInd);
                this.lblConPermitNbr.Text = odSupplementDto.PermitNbr;
            }

            List<CommentDtoVO> comments = GenServiceFactory.getCommentService().getCommentVOList(can, seqNbr, ncvtermNbr, suppCommSeqNbr, tempSvc.PermitNo, permitCode, CommentViewConfirm.CommentType, parttrnno);
            // Every fetched comment gets CommentNbr -1 before the list is handed to the comment
            // view.
            comments.ForEach(a => a.CommentNbr = -1);
    		CommentViewConfirm.FillDataSource = comments;
            CommentViewConfirm.DataBind();

            // Popilate Bilingual AuthorizedMvmtE/F comment
            char[] delimiter = { ODOWConstants.Seperator };
            String[] commText;
            // A null text becomes a single empty entry, so Count is 1 and the label is blank.
            // Empty pieces are dropped, so "X<sep>Moves" shows "Moves", and any pieces after the
            // second are not shown.
            commText = odSupplementDto.AuthMvmtE != null ? odSupplementDto.AuthMvmtE.Split(delimiter, StringSplitOptions.RemoveEmptyEntries) : new[] { "" };
            lblAuthMvtEConf.Text = commText.Count() > 1 ? commText[1] : string.Empty;

            commText = odSupplementDto.AuthMvmtF != null ? odSupplementDto.AuthMvmtF.Split(delimiter, StringSplitOptions.RemoveEmptyEntries) : new[] { "" };
            lblAuthMvtFConf.Text = commText.Count() > 1 ? commText[1] : string.Empty;

            // The French row is hidden only for external sessions whose permit has BilingualF "N";
            // internal sessions always see it.
            if (!tempSvc.IsInternal && permitCdDto.BilingualF == "N") trAuthMvtF.Visible = false;
        }

        /// <summary>
        /// Parses tempString on its own with the same field layout as fillSVCDetails, so both must
        /// change together if the key format changes.
        /// </summary>
        private void ReloadControl(String tempString)
        {
            String specialFieldViewController = "~/UserControl/UCSpecialFieldView.ascx";
            SessionContext tempSvc = ODOWSettings.ChildSessionContext;

            char[] separater = { ODOWConstants.CmndStrSep };
            String strSepar = ODOWConstants.CmndStrSep.ToString();
            String[] subStrings = tempString.Split(separater);
            int can = Convert.ToInt32(subStrings[0]);
            short seqNbr = Convert.ToInt16(subStrings[1]);
            short parttrnno = Convert.ToInt16(subStrings[2]);
            String permitCode = subStrings[3];
            short suppCommSeqNbr = Convert.ToInt16(subStrings[4]);
            int ncvtermNbr = Convert.ToInt32(subStrings[5]);
            String confirmationEmail = subStrings[6];
            String pageName = subStrings[7];

            if (specialFieldViewController != null)
            {
                ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(can, permitCode, seqNbr, ncvtermNbr, suppCommSeqNbr, parttrnno);
                UCSpecialFieldView modUCSpecialFieldView = (UCSpecialFieldView)LoadControl(specialFieldViewController);
                modUCSpecialFieldView.ScreenId = (int)Constants.ScreenID.Payment_Confirmation;
                modUCSpecialFieldView.UserControlId = (int)Constants.ScreenID.UC_DOMTRUCKPURCHPERMIT;
                modUCSpecialFieldView.ViewMode = UCViewMode.View;

                //Start :Harmonization Change
                modUCSpecialFieldView.PermitCode = odSupplementDto.PermitCode;
                // The permit code and definition sequence come from the stored supplement, not
                // from the key string.
                modUCSpecialFieldView.PermitSequence = odSupplementDto.PermitDefSeqNbr;
                //End : Harmonization Change

                phUCSpecialFieldView.Controls.Add(modUCSpecialFieldView);
                // The query uses the ScreenId and UserControlId set on the control above, so those
                // assignments must come before this call.
                List<McsPermitSpecialFieldValueDto> data = odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(can, permitCode, seqNbr, ncvtermNbr, parttrnno, modUCSpecialFieldView.ScreenId, modUCSpecialFieldView.UserControlId, suppCommSeqNbr);
                modUCSpecialFieldView.Data = data;
                modUCSpecialFieldView.DataBind();
            }
        }
    }
}
