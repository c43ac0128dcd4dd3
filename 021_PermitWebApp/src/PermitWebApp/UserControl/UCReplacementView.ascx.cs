/*
 * Fills a read-only confirmation panel for a permit supplement from client, permit and supplement
 * data passed in by the caller, and shows or hides sections by permit code, user type and
 * bilingual flag. A nested special-field view is set up and bound once per control instance,
 * either in Page_Load or in fillConfmPanel, whichever runs first. For amendments, SetFieldColor
 * loads the previous supplement and its permit history and turns labels red where a value changed;
 * it also passes the previous special-field values to the nested view before that view is
 * data-bound.
 */
using System.Collections.Generic;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util.CustomControls;
using PermitServiceLayer.Service;
using WebApp.UserControl;
using System.Linq;
using System;
using PermitServiceLayer.Util;
using System.Web.UI;
using Newtonsoft.Json;
using PermitGenUtil.Util;
using System.Net.Mail;
using System.Security.AccessControl;
using System.Web.UI.WebControls;
using Label = System.Web.UI.WebControls.Label;

namespace PermitWebApp.UserControl
{
    public partial class UCSVCView : System.Web.UI.UserControl
    {
        /// <summary>
        /// Guards BindUCUI so it runs once per control instance; Page_Load and fillConfmPanel both
        /// check and clear it, and whichever runs first does the binding.
        /// </summary>
        private bool UCSpecialFieldView1_BindUCUI = true;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (UCSpecialFieldView1_BindUCUI)
            {
                UCSpecialFieldView1.BindUCUI();
                UCSpecialFieldView1_BindUCUI = false;
            }
        }
        public void fillConfmPanel(EntClientDto entClientDto, ODSupplementDto odSupplementDto, ODPermitDto odPermitDto, List<CommentDtoVO> commentDtoViList, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtosAXLDET, ODSupplementDto odSupplementDtoForRepl = null)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            lblRightHdrConfm.Text = PermitServiceUtil.getPageHeader(sessionContext.getPermitCd().Trim(), sessionContext.PermitSeqNbr);


            // The setting is a comma-separated code list matched exactly, so spaces left around
            // commas become part of an entry and will not match the permit code.
            if (!ODOWSettings.GenericSVC.Split(',').Contains(sessionContext.PermitCd))
            {
                pnldetailsConf.Visible = false;
            }
            // The French authorized-movement row stays visible for internal users, and for
            // external users only when the permit is bilingual.
            if (!sessionContext.IsInternal && odPermitDto.BilingualF == "N")
            {
                trAuthMvtFConfm.Visible = false;
            }

            if (ODOWSettings.PublicVehicleSVC.Split(',').Contains(sessionContext.PermitCd))
            {
                tblAuthMvtConf.Visible = false;
            }

            UCSpecialFieldView UCSpecialFiedlSVC = null;
            if ("~/UserControl/UCSpecialFieldView.ascx" != null)
            {
                UCSpecialFiedlSVC = UCSpecialFieldView1;
                // These screen and control ids are also passed to the service call in
                // SetFieldColor to fetch the previous values, so both must stay in step.
                UCSpecialFiedlSVC.ScreenId = 306;
                UCSpecialFiedlSVC.UserControlId = 412;
                UCSpecialFiedlSVC.ViewMode = UCViewMode.Confirm;
                UCSpecialFiedlSVC.PermitCode = odSupplementDto.PermitCode;
                UCSpecialFiedlSVC.PermitSequence = odSupplementDto.PermitDefSeqNbr;
                UCSpecialFiedlSVC.Data = McsPermitSpecialFieldValueDtosAXLDET;
                // Properties are assigned above before this binding, so the nested view binds with
                // this permit's data when this method runs before Page_Load.
                if (UCSpecialFieldView1_BindUCUI)
                {
                    UCSpecialFiedlSVC.BindUCUI();
                    UCSpecialFieldView1_BindUCUI = false;
                }
            }

            CommentView2.FillDataSource = commentDtoViList;
            CommentView2.DataBind();

            lblAccNoConfm.Text = entClientDto.can.ToString();
            lblLegalNameConfm.Text = entClientDto.bussClient.BussName;
            // The parent number is shown only when the coverage indicator is "C", zero-padded to
            // nine digits; for example, 12345 becomes "000012345".
            lblCvorConfm.Text = entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "";
            lblNcsNoConfm.Text = entClientDto.NscNo;
            lblExcemptuibCdConrm.Text = odPermitDto.ExemptionCode;
            // In the RPT function with a lessor flag of yes, the application number comes from the
            // replacement supplement, so the caller must pass odSupplementDtoForRepl in that case;
            // a number of zero or less shows as blank.
            if (StringUtil.equalsIgnoreCaseOr(sessionContext.IrpFunction, "RPT") && odPermitDto.LessorName == GenUtil.Util.Constants.YES)
            {
                lblConApplicationNo.Text = odSupplementDtoForRepl.ApplicationNbr > 0 ? odSupplementDtoForRepl.ApplicationNbr.ToString() : string.Empty;
            }
            else
            {
                lblConApplicationNo.Text = odSupplementDto.ApplicationNbr > 0 ? odSupplementDto.ApplicationNbr.ToString() : string.Empty;
            }

            // Takes the second hyphen-separated part of the supplement description, so the
            // description must contain a hyphen; for example, "R - Replacement" shows
            // "Replacement".
            lblConTransType.Text = sessionContext.getSupplementDesc().Split('-')[1].Trim();
            lblConPermitNbr.Text = odSupplementDto.PermitNbr;

            lblStartDateConfm.Text = StringUtil.DateToString(odPermitDto.PermitEffDT);
            lblEndDateConfm.Text = StringUtil.DateToString(odPermitDto.PermitExpDT);




            char[] seperator = new[] { ODOWConstants.Seperator };
            var authMvtE = odSupplementDto.AuthMvmtE != null ? odSupplementDto.AuthMvmtE.Split(seperator, StringSplitOptions.RemoveEmptyEntries) : new[] { "" };//0:Code, 1: Desc
            var authMvtF = odSupplementDto.AuthMvmtF != null ? odSupplementDto.AuthMvmtF.Split(seperator, StringSplitOptions.RemoveEmptyEntries) : new[] { "" };

            // A value with no separator, or a null value, gives fewer than two parts, so the label
            // is left empty.
            lblAuthMvtEConf.Text = authMvtE.Count() > 1 ? authMvtE[1] : string.Empty;
            lblAuthMvtFConf.Text = authMvtF.Count() > 1 ? authMvtF[1] : string.Empty;

            // Must run before DataBind so the nested view already holds the previous values when
            // it binds.
            SetFieldColor(UCSpecialFiedlSVC, odPermitDto, odSupplementDto);

            UCSpecialFiedlSVC.DataBind();




        }

        public void SetFieldColor(
            UCSpecialFieldView UCSpecialFiedlSVC,
            ODPermitDto odPermitDto, ODSupplementDto supplementDto)
        {
            // Colors are set only for amendments; for other supplement types the labels keep their
            // default color and PrevData is not assigned.
            if (supplementDto.SuppTypeInd.Trim().Equals(ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                var ODSupplementDto = odowServiceLocator.getODSupplementService().getPrevsupplement(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm, supplementDto.SuppNbr);
                var PermitHistDtos = odowServiceLocator.getPermitService().getPermitHistDtos(ODSupplementDto.AccountNbr, ODSupplementDto.PermitCode, ODSupplementDto.PermitYear, ODSupplementDto.SupplimentSeqNbr, ODSupplementDto.PermitMm, ODSupplementDto.SuppNbr);


                // Only the first history record is compared; with no history, the date labels keep
                // their default color.
                if (PermitHistDtos.Count > 0)
                {
                    ODPermitHistDto PermitHistDto = PermitHistDtos[0];
                    lblStartDateConfm.ForeColor = odPermitDto.PermitEffDT.Equals(PermitHistDto.PermitEffDT) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    lblEndDateConfm.ForeColor = odPermitDto.PermitExpDT.Equals(PermitHistDto.PermitExpDT) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                }

                // Compares the raw stored strings, code and description together, so a change to
                // either part marks the label red.
                lblAuthMvtEConf.ForeColor = supplementDto.AuthMvmtE == ODSupplementDto.AuthMvmtE ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                lblAuthMvtFConf.ForeColor = supplementDto.AuthMvmtF == ODSupplementDto.AuthMvmtF ? System.Drawing.Color.Black : System.Drawing.Color.Red;

                if (UCSpecialFiedlSVC != null)
                {
                    var PermitSpecialFieldValueList = odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(ODSupplementDto.AccountNbr, ODSupplementDto.PermitCode, ODSupplementDto.PermitYear, ODSupplementDto.SupplimentSeqNbr, ODSupplementDto.SuppNbr, UCSpecialFiedlSVC.ScreenId, UCSpecialFiedlSVC.UserControlId, ODSupplementDto.PermitMm);
                    UCSpecialFiedlSVC.PrevData = PermitSpecialFieldValueList;
                }

            }

        }
    }
}
