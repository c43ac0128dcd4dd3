using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenServiceLayer.Util;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;

namespace PermitWebApp.Permit
{
    /// <summary>
    /// The permit details, the application's first step (ODOWConstants PERMIT_ODOW), which the permit search and the
    /// later steps redirect to and no file held: the account and permit type come from the session (the search put
    /// them there); Proceed creates the application (insertPermitDetails, as the general screen entry does) and goes
    /// on to the type's SVC details (property 135), its load and dimensions (property 117), or else to the permit
    /// conditions. The application's contact is one of the account's contacts (the account details keep them), whom the
    /// approval queue's summary names.
    /// </summary>
    public partial class PermitDetails : McsPage
    {
        protected ValidationSummary ValidationSummary1;
        protected CustomValidator ValidateAll;
        protected Label lblPermitType;
        protected Label lblEffDate;
        protected TextBox txtEffDate;
        protected DropDownList ddlContact;
        protected Button btnProceed;
        protected Button btnQuit;

        protected void Page_Load(object sender, EventArgs e)
        {
            SessionContext context = ODOWSettings.SessionContext;
            if (!IsPostBack)
            {
                // The wizard's step shown (as each step records itself): the later steps read where the user came from.
                new OdowTabAction().GetNextLocation(context, ODOWConstants.ModulesName.PERMIT);
                lblPermitType.Text = PermitServiceUtil.getPageHeader(context.PermitCd.Trim(), context.PermitSeqNbr);
                lblEffDate.Text = Resources.Text.lblEffectiveDate;
                ODAccountDto account = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(context.getPermitAccountNo());
                foreach (McsPermitContactsDto contact in odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByAccountUid(account.AccountNbr, account.AccountUID))
                {
                    ddlContact.Items.Add(new ListItem(contact.ContactName, contact.ContactUid.ToString()));
                }
            }
        }

        protected void btnProceed_Click(object sender, EventArgs e)
        {
            SessionContext context = ODOWSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            string effDate = txtEffDate.Text.Trim();
            if (StringUtil.isBlank(effDate))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", lblEffDate.Text));
            }
            else if (!AppUtil.ValidateDate(effDate))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", lblEffDate.Text));
            }
            if (appErrors.size() > 0)
            {
                ValidateAll.ErrorMessage = AppUtil.extractString(appErrors);
                ValidateAll.IsValid = false;
                return;
            }

            ODPermitDto permitDto = new ODPermitDto();
            permitDto.PermitEffDT = StringUtil.ConvertToDateTime(effDate);
            permitDto.OriginalApplicationF = Constants.YES;
            permitDto.IdenticalPermits = 1;
            permitDto.ContactUid = StringUtil.isBlank(ddlContact.SelectedValue) ? 0 : Convert.ToInt32(ddlContact.SelectedValue);
            // Not submitted until it is paid or sent, as every other path that creates an application sets it.
            permitDto.PermitAppStatus = ODOWConstants.ApplicationStatus.NOT_SUBMITTED;
            permitDto.AppStatusDate = System.DateTime.Now;
            odowServiceLocator.getPermitService().insertPermitDetails(context, permitDto, Request.UserHostAddress,
                new List<CommentDtoVO>(), new List<McsPermitSpecialFieldValueDto>(), false, TransLog.BLANK, new ODSupplementDto());
            // The transaction the application is ("APR - NEW PERMIT", a VCE's "VCE - NEW REQUEST" as insertPermitDetails
            // types it), as resuming one sets it; the later steps and routing read it from the session.
            context.setSupplementDesc(GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif("PMTTRNS",
                context.PermitCategory == ODOWConstants.PermitCategory.VCE ? ODOWConstants.PermitSupplementType.NEW_REQUEST : ODOWConstants.PermitSupplementType.NEW_PERMIT));

            // The next step of the sequence the type's definition switches on (OdowTabAction): its SVC details (135), its load
            // and dimensions (117), else its conditions.
            if (IsDefinitionSet(context, ODOWConstants.PermitDefPropertyID.SVC))
            {
                Response.Redirect("~/Permit/SVC.aspx");
            }
            if (IsDefinitionSet(context, ODOWConstants.PermitDefPropertyID.LOAD_AND_DIMENSION))
            {
                Response.Redirect("~/LoadDimension/LoadDimensionDetails.aspx");
            }
            Response.Redirect("~/Permit/PermitConditions.aspx");
        }

        private static bool IsDefinitionSet(SessionContext context, int propertyId)
        {
            CdPermitDefinitionDto definition = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(
                ODOWSettings.BaseJuris, context.PermitCd, propertyId, context.PermitSeqNbr);
            return definition != null && StringUtil.equalsIgnoreCase(definition.getPropertyValue(), Constants.YES);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/ODOW_Default.aspx");
        }
    }
}
