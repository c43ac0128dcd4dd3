/*
 * Shows the special conditions attached to one permit definition in a grid, and opens a modal
 * popup to view a row's formula or rule group. The permit code and sequence arrive in one of two
 * ways: through the PermitCode and PermitSeqNbr properties, read on first load, or through
 * fillConditionDetails. Both paths reach fillAllDetails, which queries the conditions, replaces
 * category codes with text in the user's language and binds ConditionsGrid. On postback, row
 * commands read the clicked row's hidden fields, fill a dynamic-rule or rule-group child control,
 * switch which panel shows and display the popup. PermitCode and PermitSeqNbr are plain
 * properties, so row commands see only what the host set during the current request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using Resources;

namespace PermitWebApp.UserControl
{
    public partial class PermitDefinitionConditionView : System.Web.UI.UserControl
    {
        /// <summary>
        /// Static, so one logger serves every instance of the control.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitDefinitionConditionView));

        /// <summary>
        /// Permit Code
        /// </summary>
        public string PermitCode { get; set; }

        /// <summary>
        /// Permit Sequence Number
        /// </summary>
        public int PermitSeqNbr { get; set; }

        /// <summary>
        /// Occurs when the page is initialized
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Init(object sender, EventArgs e)
        {
            // No code in this method.
        }

        /// <summary>
        /// Occurs when the Page is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitDefinitionCondition.Page_Load()");
            // Data loads only on the first request and only when the host has already set
            // PermitCode; otherwise the host must call fillConditionDetails itself.
            if (!Page.IsPostBack)
            {
                //To initialize the global components
                this.initializeComponent();

                //To load the details and fill the components
                if (StringUtil.isNotBlank(PermitCode))
                {
                    this.fillAllDetails(PermitCode, PermitSeqNbr);
                }
            }
            logger.debug("Ending of PermitDefinitionCondition.Page_Load()");
        }

        /// <summary>
        /// To load all the conditions for the Permit Code selected passing the Permit Seq
        /// </summary>
        /// <param name="permitCode">Permit Code</param>
        /// <param name="permitSeqNbr">Permit Seq Number</param>
        public void fillConditionDetails(string permitCode, int permitSeqNbr)
        {
            // Stores the arguments because the row command handler reads PermitCode and
            // PermitSeqNbr rather than taking parameters, so it then works with the same permit.
            PermitCode = permitCode;
            PermitSeqNbr = permitSeqNbr;
            this.initializeComponent();

            this.fillAllDetails(permitCode, permitSeqNbr);
        }

        private void initializeComponent()
        {
            // No code in this method.
        }

        /// <summary>
        /// To set the permit details in its respective components
        /// </summary>
        /// <param name="permitCode"></param>
        /// <param name="permitSeqNbr"></param>
        private void fillAllDetails(string permitCode, int permitSeqNbr)
        {
            // Details of Conditions
            SessionContext sessionContext = UtilSettings.SessionContext;
           
            // Resolves the permit type for the base jurisdiction; its PermitCd, ThirdSeqNbr and
            // PermitSeqNbr, not the raw arguments, key the condition query below.
            var cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDto(ODOWSettings.BaseJuris, permitCode, permitSeqNbr);

            List<PermitConditionsDtoVo> lstMcsPermitConditionsDto = odowServiceLocator
                            .GetSpecialConditionService()
                            .GetMcsPermitConditionsDtoExcludeDeleted(cdPermitTypesDto.PermitCd,
                                                    ODOWSettings.BaseJuris, cdPermitTypesDto.ThirdSeqNbr,
                                                    cdPermitTypesDto.PermitSeqNbr);

            // The condition-category code table is loaded once, before the loop, and every
            // condition is matched against that same in-memory list.
            var conditionCat = GenServiceFactory.getCodeTableService().getAllCodeTable("OCONDCAT");

            foreach (var permitConditionsDtoVo in lstMcsPermitConditionsDto)
            {
                // Matches the condition's category code against the table ignoring case, so a
                // category "abc" matches a table code "ABC"; a code with no entry keeps its raw
                // value.
                var conditonCategory = conditionCat.Where
                    (t =>
                    StringUtil.equalsIgnoreCase(t.TableCode, permitConditionsDtoVo.Category))
                    .FirstOrDefault();

                if (conditonCategory != null)
                {
                    // A language preference of exactly "E" picks TableE; any other value picks
                    // TableF.
                    permitConditionsDtoVo.Category = sessionContext.UserLanguagePref.Equals("E")
                   ? conditonCategory.TableE : conditonCategory.TableF;
                }
                
                // Null becomes an empty string and surrounding spaces are removed, so the grid's
                // hidden fields hold clean values; the Rule command treats a blank rule group as
                // no rules.
                permitConditionsDtoVo.DynamicCode =
                    StringUtil.trimToEmpty(permitConditionsDtoVo.DynamicCode);
                permitConditionsDtoVo.SerializePermitRuleGroupVo =
                StringUtil.trimToEmpty(permitConditionsDtoVo.SerializePermitRuleGroupVo);
            }         
            // The grid is bound even when the list is empty.
            ConditionsGrid.DataSource = lstMcsPermitConditionsDto;
            ConditionsGrid.DataBind();
        }

        protected void ibtnClose_Click(object sender, EventArgs e)
        {
            // Hides the popup; the panel contents set by the last row command stay as they are.
            ModalPopupExtender1.Hide();
        }

        /// <summary>
        /// Occurs when the View Rules button is clicked
        /// </summary>
        /// <param name="sender">The object that invoked the event</param>
        /// <param name="e">The GridViewCommandEventArgs object</param>
        protected void UCPermitEditsGrid_RowCommand(Object sender, GridViewCommandEventArgs e)
        {
            // Command names are compared, ignoring case, with the localized resource texts, so the
            // grid buttons' CommandName must carry those same texts.
            if (StringUtil.equalsIgnoreCase(e.CommandName, Resources.Text.lblFormula))
            {
                // The clicked LinkButton's naming container is its GridViewRow, so FindControl
                // searches only that row's hidden fields.
                GridViewRow clickedRow = (GridViewRow)((LinkButton)e.CommandSource).NamingContainer;
                HiddenField hdfDC = (HiddenField)clickedRow.FindControl("hdfDC");
                HiddenField hdfIsDtEnabled = (HiddenField)clickedRow.FindControl("hdfISDCEnabled");

                PermitArgument argument = new PermitArgument();
                argument.PermitCode = this.PermitCode;
                argument.PermitSequence = this.PermitSeqNbr;

                var permitDynamicRuleDtoVO = new PermitDynamicRuleDtoVO();
                permitDynamicRuleDtoVO.DynamicCode = hdfDC.Value;
                // Enabled only when the hidden value equals Constants.YES exactly; the ==
                // comparison is case-sensitive.
                permitDynamicRuleDtoVO.IsEnabled = (hdfIsDtEnabled.Value == Constants.YES);

                argument.PermitDynamicRuleDtoVOData = permitDynamicRuleDtoVO;

                // Only one editor panel is visible at a time: the rule-group panel is hidden
                // before the dynamic-code panel is shown.
                this.pnlPERules.Visible = false;
                this.UCPermitDynamicRuleEdit.Data = argument.PermitDynamicRuleDtoVOData;
                this.UCPermitDynamicRuleEdit.DataBind();
                this.pnlDynamicCode.Visible = true;

                this.lblSearchResult.Text = Resources.Text.lblFormula;

                this.ModalPopupExtender1.Show();
            }
            else
            if (StringUtil.equalsIgnoreCase(e.CommandName, Resources.Text.lblRule1))
            {

                GridViewRow clickedRow = (GridViewRow)((LinkButton)e.CommandSource).NamingContainer;
                HiddenField hdfRulegroup = (HiddenField)clickedRow.FindControl("hdfRulegroup");
                HiddenField hdfAlwaysIncl = (HiddenField)clickedRow.FindControl("hdfAllwaysInclude");
                PermitArgument argument = new PermitArgument();

                // Convert.ToBoolean accepts "True" or "False" in any case; any other non-empty
                // text throws FormatException.
                bool allwaysInclude = Convert.ToBoolean(hdfAlwaysIncl.Value);


                // A blank hidden value means the condition carries no rule group, so the editor
                // receives null data.
                if (StringUtil.isBlank(hdfRulegroup.Value.Trim()))
                {
                    argument.PermitRuleGroupVos = null;
                }
                else
                {
                    TempSerializablePermitRuleGroupVo tempSerializablePermitRuleGroupVo = new TempSerializablePermitRuleGroupVo();

                    // The hidden field holds Base64 text; it is decoded, then deserialized with
                    // the fresh instance passed in, and the variable takes the returned object.
                    tempSerializablePermitRuleGroupVo =
                        AppUtil.DeSerializeObject(new Base64Decoder().GetDecoded(hdfRulegroup.Value.Trim()),
                                                  tempSerializablePermitRuleGroupVo);

                    argument.PermitRuleGroupVos = tempSerializablePermitRuleGroupVo.PermitRuleGroupVos;
                }

                // Always-include conditions show message GEN4087 instead of the rule editor; the
                // title and Show call below still run, so the popup opens with its panels
                // unchanged.
                if (allwaysInclude)
                {
                    AppErrors local = new AppErrors();
                    local.addAppError(UtilSettings.ApplicationMessages("GEN4087"));
                    this.SetValidateMessage(local);
                }
                else
                {
                    this.pnlDynamicCode.Visible = false;
                    // RuleFor tells the shared rule-group control it is working on conditions; the
                    // fee view passes "edits" instead.
                    this.UCPermitRuleGroupEdits.RuleFor = "conditions";
                    this.UCPermitRuleGroupEdits.PermitCode = this.PermitCode;
                    this.UCPermitRuleGroupEdits.PermitSequence = this.PermitSeqNbr;
                    this.UCPermitRuleGroupEdits.Data = argument.PermitRuleGroupVos;
                    this.UCPermitRuleGroupEdits.DataBind();
                    this.pnlPERules.Visible = true;
                }

                this.lblSearchResult.Text = Resources.Text.lblRule1;
                this.ModalPopupExtender1.Show();
            }
        }

        /// <summary>
        /// To display the error message
        /// </summary>
        /// <param name="appErrors"> AppErrors object</param>
        private void SetValidateMessage(AppErrors appErrors)
        {
            // Hands the collected errors to AppUtil.extractErrors, which handles their display.
            AppUtil.extractErrors(appErrors);
        }
    }
}
