using System;
using Resources;

using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;

namespace PermitWebApp.Permit
{
	/// <summary>
	/// The permit definition's fees and logic, between the general page (which saved the pending version and left its
	/// permit code and sequence number in the session) and the conditions.
	/// </summary>
	public partial class PermitDefinitionFeeLogic : McsPage
	{
		private static AppLogger logger = new AppLogger(typeof(PermitDefinitionFeeLogic));

		protected void Page_Load(object sender, EventArgs e)
		{
			logger.debug("Entering in PermitDefinitionFeeLogic.Page_Load()");

			if (!Page.IsPostBack)
			{
				setPageTitle(Text.ttlPermitDefinitionFeeLogic);
				SessionContext sessionContext = UtilSettings.SessionContext;

				// The fixed fee types (FEE_OPR F), the ones the view reads its fee types from.
				ddlFeeType.DataSource = odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDtosByFeeOperation("F");
				ddlFeeType.DataBind();

				// The view lists the fees and edits of the session's version when it loads.
				PermitDefinitionFeeLogicView1.PermitCode = sessionContext.PermitCd;
				PermitDefinitionFeeLogicView1.PermitSeqNbr = sessionContext.PermitSeqNbr;

				OdowPermitDefTabAction odowPermitDefTabAction = new OdowPermitDefTabAction();
				ODOWPermitDefTab.Select("PermitDefFeeLogic", sessionContext.IrpFunction);
				string currentLoc = "PermitDefFeeLogic";
				odowPermitDefTabAction.GetNextLocation(sessionContext, currentLoc);
				odowPermitDefTabAction.setTabAction(sessionContext);
				odowPermitDefTabAction.DoShowHide(this.ODOWPermitDefTab, sessionContext);
			}

			logger.debug("Ending of PermitDefinitionFeeLogic.Page_Load()");
		}

		protected void btnAddFee_Click(object sender, EventArgs e)
		{
			logger.debug("Entering in PermitDefinitionFeeLogic.btnAddFee_Click()");
			SessionContext sessionContext = UtilSettings.SessionContext;
			PermitDefFeeService permitDefFeeService = odowServiceLocator.getPermitDefFeeService();
			AppErrors appErrors = new AppErrors();

			// A fee logic given is compiled and run as the fee calculation's body; its compiler errors are the messages.
			if (StringUtil.isNotBlank(txtFeeLogic.Text))
				appErrors.addAppErrors(permitDefFeeService.validateFeeCode(txtFeeLogic.Text));

			// The fee type's row of the latest version that has it: when that is this version, the fee is already in the list.
			PermitDefFeeDto latestFee = permitDefFeeService.checkIntoPermitDefFee(ODOWSettings.BaseJuris, sessionContext.PermitCd, ddlFeeType.SelectedValue);
			if (latestFee != null && latestFee.PermitSeqNbr == sessionContext.PermitSeqNbr)
				appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4204", ddlFeeType.SelectedItem.Text));

			SetValidateMessage(appErrors);

			if (Page.IsValid)
			{
				PermitDefFeeDto permitDefFeeDto = new PermitDefFeeDto();
				permitDefFeeDto.BaseJur = ODOWSettings.BaseJuris;
				permitDefFeeDto.PermitCd = sessionContext.PermitCd;
				permitDefFeeDto.PermitSeqNbr = sessionContext.PermitSeqNbr;
				permitDefFeeDto.FeeType = ddlFeeType.SelectedValue;
				permitDefFeeDto.FeeCalLogic = txtFeeLogic.Text.Trim();
				permitDefFeeDto.DefFeeEffDt = StringUtil.ConvertToDateTime(txtEffDate.Text);
				permitDefFeeDto.DefFeeExpDt = StringUtil.ConvertToDateTime(txtExpDate.Text);
				permitDefFeeDto.AdminFee = StringUtil.ConvertToDecimal(txtFeeAmt.Text);
				permitDefFeeDto.LastUpdTs = DateTime.Now;
				permitDefFeeDto.LastUpdUserid = sessionContext.getUserId();
				permitDefFeeDto.Office_id = sessionContext.getOfficeId();
				permitDefFeeService.insertPermitDefFee(permitDefFeeDto);

				PermitDefinitionFeeLogicView1.fillFeeLogicDetails(sessionContext.PermitCd, sessionContext.PermitSeqNbr);
			}

			logger.debug("Ending of PermitDefinitionFeeLogic.btnAddFee_Click()");
		}

		protected void btnProceed_Click(object sender, EventArgs e)
		{
			Response.Redirect("PermitDefinitionCondition.aspx");
		}

		protected void Back_Click(object sender, EventArgs e)
		{
			Response.Redirect("PermitDefinitionGeneral.aspx");
		}

		private void SetValidateMessage(AppErrors appErrors)
		{
			if (AppUtil.extractErrors(appErrors) != null)
			{
				CustomValidator1.IsValid = false;
				CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
			}
		}
	}
}
