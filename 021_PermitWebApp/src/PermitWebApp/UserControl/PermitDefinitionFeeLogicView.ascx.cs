/*
 * Shows the fee setup and the edits of one permit definition in two grids, and opens a modal popup
 * to view a selected edit's formula or rule group. fillAllDetails first resolves the permit type.
 * It then turns each fee record into a FeesVo with display texts, loads the edits, and replaces
 * their type, status and screen codes with code-table text in the user's language. Finally it
 * hands the permit to the two child editors. It runs on first load when PermitCode is already set,
 * or when the host calls fillFeeLogicDetails. On postback the row command reads the clicked row's
 * hidden fields, decides whether axle parameters are excluded, fills one child editor and shows
 * the popup.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using System.Collections.Generic;

using GenServiceLayer.service;
using GenUtil.Util.OO;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;

using PermitServiceLayer.Service;
using PermitWebApp.Permit;
using Resources;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// PermitDef FeeLogic  Page
    /// </summary>
    public partial class PermitDefinitionFeeLogicView : System.Web.UI.UserControl
    {
        /// <summary>
        /// Static, so one logger serves every instance of the control.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitDefinitionFeeLogicView));
        private AppErrors appErrors = new AppErrors();

        /// <summary>
        ///  Permit Code
        /// </summary>
        public string PermitCode { get; set; }

        /// <summary>
        /// Permit Seqence Number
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
            logger.debug("Entering in PermitDefinitionFeeLogic.Page_Load()");
            // Data loads only on the first request and only when PermitCode was set beforehand;
            // otherwise the host calls fillFeeLogicDetails.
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
            logger.debug("Ending of PermitDefinitionFeeLogic.Page_Load()");
        }


        public void fillFeeLogicDetails(string permitCode, int permitSeqNbr)
        {
            // Stores the arguments because the row command handler reads these properties rather
            // than taking parameters.
            PermitCode = permitCode;
            PermitSeqNbr = permitSeqNbr;

            this.fillAllDetails(permitCode, permitSeqNbr);

        }

        /// <summary>
        /// Function to Clean All Fields on the Page
        /// </summary>
        private void initializeComponent()
        {
            // No code in this method.
        }

        /// <summary>
        /// To set the permit details in its respective components
        /// </summary>
        /// <param name="permitCode">Permit Code</param>
        /// <param name="permitSeqNbr">Permit seq no.</param>
        private void fillAllDetails(string permitCode, int permitSeqNbr)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;

            // The resolved permit type's PermitCd and PermitSeqNbr key the fee query; its
            // SecondSeqNbr also keys the edits query further down.
            var cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDto(ODOWSettings.BaseJuris, permitCode, permitSeqNbr);
            //Fees
            //Get fee details with permitcode and juris
            var permitFeeList = odowServiceLocator
                            .getPermitDefFeeService()
                            .getPermitDefFeeDtoList(ODOWSettings.BaseJuris, cdPermitTypesDto.PermitCd, cdPermitTypesDto.PermitSeqNbr);

            // With no fee rows the loop is skipped and FeesGrid is not bound in this call.
            if (permitFeeList.Count > 0) // If any Fees are set
            {

                List<FeesVo> fees = new List<FeesVo>();

                odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDtosByFeeOperation("F");

                #region Fee Display Logic
                for (int i = 0; i < permitFeeList.Count; i++)
                {
                    FeesVo feesvo = new FeesVo();
                    // A fee with non-empty calculation logic is shown as "D" whatever its stored
                    // operation; otherwise the stored operation is kept. For example, stored "F"
                    // with logic text becomes "D", while stored "F" with empty logic stays "F".
                    feesvo.FeeOperation = (permitFeeList[i].getFeeCalLogic() != "") 
                                                ? "D" 
                                                : permitFeeList[i].FeeOperation;
                    feesvo.FeeCategory = permitFeeList[i].FeeCategory;

                    // This test uses the stored operation, not the display value set above, so a
                    // stored "F" fee that has calculation logic still puts its type in the fixed
                    // column.
                    if (permitFeeList[i].FeeOperation == "F")
                    {
                        feesvo.FixedFeeType = permitFeeList[i].getFeeType();
                        feesvo.DynamicFeetype = "";
                    }
                    else
                    {
                        feesvo.FixedFeeType = "";
                        feesvo.DynamicFeetype = permitFeeList[i].getFeeType();
                    }
                    feesvo.EffDtStr = StringUtil.DateToString(permitFeeList[i].getDefFeeEffDt());
                    feesvo.ExpDtStr = StringUtil.DateToString(permitFeeList[i].getDefFeeExpDt());
                    if (feesvo.FeeOperation == "D")
                    {
                        // HtmlEncode turns characters such as < and & into entities so the formula
                        // shows as text, and the pre element keeps its line breaks and spacing.
                        feesvo.FeeLogic = "<pre>"+Server.HtmlEncode(permitFeeList[i].getFeeCalLogic())+ "</pre>";
                    }
                    else
                    {
                        // Fees without logic show the admin fee amount in the logic column
                        // instead.
                        feesvo.FeeLogic = permitFeeList[i].getAdminFee().ToString();
                    }

                    // Codes are replaced by the Text of the matching item in the VO's own lookup
                    // lists; this must come after the tests above, which still need the raw codes.
                    feesvo.FeeOperation = feesvo.FeeOperations.FindByValue(feesvo.FeeOperation).Text;
                    feesvo.FeeCategory = feesvo.FeeCategorys.FindByValue(feesvo.FeeCategory).Text;
                    if (permitFeeList[i].FeeOperation == "F")
                    {
                        // Only fixed fees get display text for their type; a dynamic fee type
                        // stays as its raw code.
                        feesvo.FixedFeeType = feesvo.FixedFeeTypes.FindByValue(permitFeeList[i].getFeeType()).Text;
                    }

                    fees.Add(feesvo);
                }
                FeesGrid.DataSource = fees;
                FeesGrid.DataBind();
                #endregion Fee Display Logic
            }

            List<PermitEditsDtoVo> permitEditsDtoVos = new List<PermitEditsDtoVo>();
            // Fetches the edits for the permit type's code, SecondSeqNbr and PermitSeqNbr; the
            // list is replaced wholesale, so the empty list created above is only a starting
            // value.
            permitEditsDtoVos =odowServiceLocator.GetSpecialConditionService()
                            .GetMcsPermitEditsDtoExcludeDeleted(cdPermitTypesDto.PermitCd,
                            UtilSettings.BaseJuris, cdPermitTypesDto.SecondSeqNbr,
                            cdPermitTypesDto.PermitSeqNbr);

            // The four code tables are fetched once, and only when there is at least one edit to
            // translate.
            if (permitEditsDtoVos.Any())
            {
                var permitScreens = GenServiceFactory.getCodeTableService().getAllCodeTable("OOSCR");
                var editStatus = GenServiceFactory.getCodeTableService().getAllCodeTable("OSPFSTS");
                var overrideTypes = GenServiceFactory.getCodeTableService().getAllCodeTable("OPMTETYP");
                var overrideReasonType = GenServiceFactory.getCodeTableService().getAllCodeTable("OPMTRTYP");

                foreach (var permitEditsDtoVo in permitEditsDtoVos)
                {
                    string editTypeDesc = string.Empty;

                    // Edit types HS, WR, OR and the empty code are looked up in table OPMTETYP;
                    // every other code is looked up in OPMTRTYP.
                    if (permitEditsDtoVo.EditType == "HS"
                        || permitEditsDtoVo.EditType == "WR"
                        || permitEditsDtoVo.EditType == "OR"
                        || permitEditsDtoVo.EditType == string.Empty)
                    {
                        var permitOverwriteTypes =
                               overrideTypes.Where(
                                   t =>
                                   StringUtil.equalsIgnoreCase(t.TableCode, permitEditsDtoVo.EditType)).
                                   FirstOrDefault();
                        if (permitOverwriteTypes != null)
                        {
                            editTypeDesc = sessionContext.UserLanguagePref.Equals("E")
                                              ? permitOverwriteTypes.TableE
                                              : permitOverwriteTypes.TableF;
                        }
                    }
                    else
                    {
                        var permitOverwriteReasonTypes =
                              overrideReasonType.Where(
                                  t =>
                                  StringUtil.equalsIgnoreCase(t.TableCode, permitEditsDtoVo.EditType)).
                                  FirstOrDefault();
                        if (permitOverwriteReasonTypes != null)
                        {
                            editTypeDesc = sessionContext.UserLanguagePref.Equals("E")
                                              ? permitOverwriteReasonTypes.TableE
                                              : permitOverwriteReasonTypes.TableF;
                        }

                    }
                    // EditType is always overwritten: a code with no table entry becomes an empty
                    // string, whereas status and screen keep their raw value when unmatched.
                    permitEditsDtoVo.EditType = editTypeDesc;

                    var mcsPermitEditsDtoVoList =
                         editStatus.Where(
                             t =>
                             StringUtil.equalsIgnoreCase(t.TableCode, permitEditsDtoVo.EditStatus)).
                             FirstOrDefault();
                    if (mcsPermitEditsDtoVoList != null)
                    {
                        permitEditsDtoVo.EditStatus = sessionContext.UserLanguagePref.Equals("E")
                                                          ? mcsPermitEditsDtoVoList.TableE
                                                          : mcsPermitEditsDtoVoList.TableF;
                    }

                    // A screen id of 0 is skipped, which leaves ScreenIdString as the service
                    // returned it.
                    if (permitEditsDtoVo.ScreenId != 0)
                    {
                        // Maps the numeric screen id back to its key in PermitScreensList; First
                        // throws InvalidOperationException if no entry has that value.
                        string screenCode = ODOWConstants.PermitScreens.PermitScreensList.Where(a => a.Value == permitEditsDtoVo.ScreenId).Select(a => a.Key).First();
                        var permitScreen =
                            permitScreens.Where(
                                t =>
                                StringUtil.equalsIgnoreCase(t.TableCode, screenCode)).
                                FirstOrDefault();
                        if (permitScreen != null)
                        {
                            permitEditsDtoVo.ScreenIdString = sessionContext.UserLanguagePref.Equals("E")
                                                               ? permitScreen.TableE
                                                               : permitScreen.TableF;
                        }
                    }
                }
            }
            // Bound even when there are no edits, so the grid always reflects the current list.
            UCPermitEditsGrid.DataSource = permitEditsDtoVos;
            UCPermitEditsGrid.DataBind();

            // Gives both child editors the permit type's code and sequence; the Rule command later
            // sets the rule-group editor's values again from PermitCode and PermitSeqNbr.
            UCPermitRuleGroupEdits.PermitCode = cdPermitTypesDto.PermitCd;
            UCPermitRuleGroupEdits.PermitSequence = cdPermitTypesDto.PermitSeqNbr;
            UCPermitDynamicRuleEdit.PermitCode = cdPermitTypesDto.PermitCd;
            UCPermitDynamicRuleEdit.PermitSequence = cdPermitTypesDto.PermitSeqNbr;
        }


        protected void UCPermitEditsGrid_RowCommand(Object sender, GridViewCommandEventArgs e)
        {
            // Command names are matched, ignoring case, against the localized resource texts, so
            // the grid buttons must use those texts as CommandName.
            if (StringUtil.equalsIgnoreCase(e.CommandName, Resources.Text.lblFormula))
            {
                GridViewRow clickedRow = (GridViewRow)((LinkButton)e.CommandSource).NamingContainer;
                HiddenField hdfDC = (HiddenField)clickedRow.FindControl("hdfDC");
                HiddenField hdfIsDtEnabled = (HiddenField)clickedRow.FindControl("hdfISDCEnabled");
                // hdfScreenid must hold integer text that appears as a value in PermitScreensList;
                // otherwise Convert.ToInt32 or First below throws.
                HiddenField hdfScreenid = (HiddenField)clickedRow.FindControl("hdfScreenid");

                PermitArgument argument = new PermitArgument();

                // Edits on the axle screen get an empty exclusion; every other screen excludes the
                // AXLE parameter category from the editor.
                if(ODOWConstants.PermitScreens.PermitScreensList.Where(a => a.Value == Convert.ToInt32(hdfScreenid.Value)).Select(a => a.Key).First() == ODOWConstants.PermitScreens.AXLESCR)
                {
                    argument.ExcludeParamCategory = string.Empty ;
                }
                else
                {
                    argument.ExcludeParamCategory = "AXLE";
                }
                argument.PermitCode = this.PermitCode;
                argument.PermitSequence = this.PermitSeqNbr;

                var  permitDynamicRuleDtoVO = new PermitDynamicRuleDtoVO();
                permitDynamicRuleDtoVO.DynamicCode = hdfDC.Value;
                // True only when the hidden value equals Constants.YES exactly, using a
                // case-sensitive comparison.
                permitDynamicRuleDtoVO.IsEnabled = (hdfIsDtEnabled.Value == Constants.YES);

                argument.PermitDynamicRuleDtoVOData = permitDynamicRuleDtoVO;

                // Only one editor panel is visible at a time, so the rule-group panel is hidden
                // before the dynamic-code panel is shown.
                this.pnlPERules.Visible = false;
                // Passes the axle exclusion to the dynamic-rule editor together with the formula
                // data before binding it.
                this.UCPermitDynamicRuleEdit.ExcludeParamCategory = argument.ExcludeParamCategory;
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
                    HiddenField hdfScreenid = (HiddenField)clickedRow.FindControl("hdfScreenid");
                    PermitArgument argument = new PermitArgument();

                    // A blank hidden value means the edit carries no rule group, so the editor
                    // receives null data.
                    if (StringUtil.isBlank(hdfRulegroup.Value.Trim()))
                    {
                        argument.PermitRuleGroupVos = null;
                    }
                    else
                    {
                        TempSerializablePermitRuleGroupVo tempSerializablePermitRuleGroupVo = new TempSerializablePermitRuleGroupVo();

                        // Decodes the Base64 hidden text and deserializes it, with the fresh
                        // instance passed in; the variable takes the returned object.
                        tempSerializablePermitRuleGroupVo =
                            AppUtil.DeSerializeObject(new Base64Decoder().GetDecoded(hdfRulegroup.Value.Trim()),
                                                      tempSerializablePermitRuleGroupVo);

                        argument.PermitRuleGroupVos = tempSerializablePermitRuleGroupVo.PermitRuleGroupVos;
                    }

                    // Same axle-screen rule as the formula branch: empty exclusion on the axle
                    // screen, "AXLE" everywhere else.
                    if (ODOWConstants.PermitScreens.PermitScreensList.Where(a => a.Value == Convert.ToInt32(hdfScreenid.Value)).Select(a => a.Key).First() == ODOWConstants.PermitScreens.AXLESCR)
                    {
                        argument.ExcludeParamCategory = string.Empty;
                    }
                    else
                    {
                        argument.ExcludeParamCategory = "AXLE";
                    }

                    this.pnlDynamicCode.Visible = false;
                    this.UCPermitRuleGroupEdits.ExcludeParamCategory = argument.ExcludeParamCategory;
                    // RuleFor "edits" tells the shared rule-group control it is working on edits;
                    // unlike the conditions view, there is no always-include check here.
                    this.UCPermitRuleGroupEdits.RuleFor = "edits";
                    this.UCPermitRuleGroupEdits.PermitCode = this.PermitCode;
                    this.UCPermitRuleGroupEdits.PermitSequence = this.PermitSeqNbr;
                    this.UCPermitRuleGroupEdits.Data = argument.PermitRuleGroupVos;
                    this.UCPermitRuleGroupEdits.DataBind();
                    this.pnlPERules.Visible = true;

                    this.lblSearchResult.Text = Resources.Text.lblRule1;
                    this.ModalPopupExtender1.Show();
                }
        }

        protected void ibtnClose_Click(object sender, EventArgs e)
        {
            // Hides the popup; the panel contents set by the last row command stay as they are.
            ModalPopupExtender1.Hide();
        }
    }
}
