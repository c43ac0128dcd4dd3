/*
 * Edits the special conditions of the permit definition named by the session's permit code, then
 * saves them or backs the whole definition out. On the first request the page loads the conditions
 * into the UCCondition1 grid and sets up the definition tab strip. Grid events open one of two
 * side editors, rule groups or dynamic rules, and opening one closes the other. The save and
 * cancel buttons of each editor hand the edit back to the grid, which is then rebound from its own
 * rows. Proceed validates every row in three passes, saves the non-blank rows, clears the permit
 * code from the session and redirects to the main menu. A load panel, shown in place of the grid,
 * lets conditions from the library be appended to the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Resources;

using PermitServiceLayer.Util;

using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitServiceLayer.Util;
using PermitWebApp.UserControl;
using WebApp.UserControl;
using GenUtil.Dto.OO.Vo;
using PermitServiceLayer.Service;
using GenUtil.Dto.OO;
using PermitServiceLayer.Util.framework;

namespace PermitWebApp.Permit
{
	public partial class PermitDefinitionCondition : McsPage
	{
		private static AppLogger logger = new AppLogger(typeof(PermitDefinitionGeneral));

		#region Events1
		/// <summary>
		/// Wires up UC events to handlers.
		/// </summary>
		protected void Page_Init(object sender, EventArgs e)
		{
            // These handlers are attached in Page_Init on every request, postbacks included.
            // Handlers added with += do not persist between requests, so events the grid raises
            // during a postback would find no handler if they were wired only on the first load.
            UCCondition1.EditsSelectedIndexChanged += new UCCondition.EditsSelectedIndexChangedDelegate(gvPermitConditions_SelectedIndexChanged);
            UCCondition1.EditsDynamicCodeIndexChanged += new UCCondition.EditsDynamicCodeChangedDelegate(gvPermitDynamicEdits_SelectedIndexChanged);
            UCCondition1.EditDeleteClicked += new UCCondition.EditDeleteClickedDelegate(UCCondition_EditDeleteClicked);
		}

		protected void Page_Load(object sender, EventArgs e)
		{

            logger.debug("Entering in PermitDefinitionCondition.Page_Load()");
			
			// Setup runs only on the first request. On postbacks nothing here is repeated, so grid
			// edits made since are not overwritten by freshly loaded data.
			if (!Page.IsPostBack)
            {
                setPageTitle(Text.ttlPermitDefinitionCondition);
                AppUtil.setDefaultButton(SpCondPnl, btnProceed);

                SessionContext sessionContext = UtilSettings.SessionContext;
                HelpUtil.setHelpLink(btnHelp, sessionContext, "DefinitionConditions");

				initializeComponent();

                // Conditions are loaded only when the session holds a permit code. With an empty
                // code the grid keeps whatever FillConditionGrid gave it.
                if (!sessionContext.getPermitCd().ToString().Equals(string.Empty))
                    fillAllDetails();

                // The tab controller is driven in this order: select this tab, work out the next
                // location from the session, set the tab action, then show or hide tabs on
                // ODOWPermitDefTab.
                OdowPermitDefTabAction odowPermitDefTabAction = new OdowPermitDefTabAction();
                ODOWPermitDefTab.Select("PermitDefCondition", sessionContext.IrpFunction);
				string currentLoc= "PermitDefCondition";
                odowPermitDefTabAction.GetNextLocation(sessionContext, currentLoc);
                odowPermitDefTabAction.setTabAction(sessionContext);
                odowPermitDefTabAction.DoShowHide(this.ODOWPermitDefTab, sessionContext);
         }

            logger.debug("Ending of PermitDefinitionCondition.Page_Load()");
          
		}

		#endregion Events1

		#region MethodsToLoadData1

		private void initializeComponent()
		{
            // The conditions panel and the load panel are shown one at a time. The same pair is
            // toggled by btnLoadCondition_Click, btnLoad_Click and btnBack_Click.
            UCCondition1.FillConditionGrid();

            PnlLoadConditionds.Visible = false;
            SPConditionsPnl.Visible = true;
        }

		#endregion MethodsToLoadData1

		#region FormHandlers1
		protected void btnRefresh_Click(object sender, EventArgs e)
		{
			// Redirecting to the same URL makes the next request a non-postback. The page then
			// reinitialises from the session and discards unsaved grid edits.
			Response.Redirect(Request.RawUrl);
		}
		protected void btnProceed_Click(object sender, EventArgs e)
        {

            logger.debug("Entering in PermitDefinitionCondition.btnProceed_Click()");
            // Errors reach the page through CustomValidator1, which SetValidateMessage marks
            // invalid. Page.IsValid below is therefore false whenever ValidatePermitConditions
            // returned any error.
            AppErrors appErrors = new AppErrors();
            appErrors.addAppErrors(ValidatePermitConditions(UCCondition1.GetPermitConditionsDtoVos()));
            SetValidateMessage(appErrors);

            if (Page.IsValid)
            {
                SessionContext sessionContext = ODOWSettings.SessionContext;
                // Only rows with English text, and French text unless in English-only mode, are
                // saved. This drops fully blank lines, which validation let through. Status and
                // LinkStatus are set to "A" on every kept row before the insert.
                List<PermitConditionsDtoVo> uccondVoDtos = UCCondition1.GetPermitConditionsDtoVos().Where(a => a.EnText.Trim()!=string.Empty && (UCCondition1.ShowEnglisgOnly || a.FrText.Trim() != string.Empty)).ToList();
                // The lambda changes and returns the same objects it receives, so the rows in the
                // filtered list are modified in place rather than copied.
                uccondVoDtos = uccondVoDtos.Select(a => { a.Status = "A"; a.LinkStatus = "A"; return a; }).ToList();

                // All kept rows go to the service in a single call together with the session
                // context.
                odowServiceLocator.getCdPermitDefinitionService().insertCdPermitDefinition3(sessionContext, uccondVoDtos);
                sessionContext.IrpMessage = IrpSettings.ApplicationMessages("GEN4006", new string[] { Text.hdrPermitDefinition, Text.lblCreatedUpdated }).getMessage();
                // Clearing the permit code ends the definition flow before the redirect, so a
                // later visit does not reload this definition.
                sessionContext.setPermitCd(string.Empty);
                ODOWSettings.SessionContext.CurrentAction = string.Empty;
                // PageController for redirection
                GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
            }

            logger.debug("Ending of PermitDefinitionCondition.btnProceed_Click()");
          
		}
		protected void Back_Click(object sender, EventArgs e)
		{
			// Goes to the previous step of the definition without saving grid edits.
			Response.Redirect("PermitDefinitionFeeLogic.aspx");
		}
		#endregion FormHandlers1

		#region HelperMethods1
		private void fillAllDetails()
		{
			SessionContext sessionContext = UtilSettings.SessionContext;
			// Only ThirdSeqNbr of the latest permit type record is used here, as the sequence
			// argument for fetching the conditions.
			CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoLeatest(ODOWSettings.BaseJuris, sessionContext.PermitCd);

            //fill permitCode and permitSeqno
            UCCondition1.PermitCode = sessionContext.PermitCd;
            // The grid and the dynamic rule editor both receive the same code and sequence from
            // the session.
            UCCondition1.PermitSequence = sessionContext.PermitSeqNbr;
            UCPermitDynamicRuleEdit.PermitCode = sessionContext.PermitCd;
            UCPermitDynamicRuleEdit.PermitSequence = sessionContext.PermitSeqNbr;

            // Deleted conditions are excluded, so the grid shows only live conditions for this
            // permit code and sequence.
            List<PermitConditionsDtoVo> conditions = odowServiceLocator.GetSpecialConditionService().GetMcsPermitConditionsDtoExcludeDeleted(sessionContext.PermitCd, ODOWSettings.BaseJuris, cdPermitTypesDto.ThirdSeqNbr, sessionContext.PermitSeqNbr);
            UCCondition1.Data = conditions;
            UCCondition1.DataBind();
		}
		private void gvPermitConditions_SelectedIndexChanged(object sender, PermitArgument e)
		{
			// A row flagged AllwaysInclude shows message GEN4087 and returns before the rule group
			// panel is opened.
			if (e.AllwaysInclude)
			{
				AppErrors appErrors = new AppErrors();
				appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4087"));
				SetValidateMessage(appErrors);
				return;
			}

			// ClearSelection is false here but true in the save and cancel handlers. Any open
			// dynamic-rule edit is cancelled and its panel hidden, so only one editor panel is
			// shown at a time.
			UCCondition1.ClearSelection = false;
			UCCondition1.btnCancleDE_Click(sender, e, UCPermitDynamicRuleEdit);

            pnlDynamicCode.Visible = false;

			UCPermitRuleGroupSC.RuleFor = "conditions";
			UCPermitRuleGroupSC.PermitCode = e.PermitCode;
			UCPermitRuleGroupSC.PermitSequence = e.PermitSequence;

            // The group editor is bound to the rule groups carried by the selected row's event
            // argument.
            UCPermitRuleGroupSC.Data = e.PermitRuleGroupVos;
			UCPermitRuleGroupSC.DataBind();

            btnSaveSC.Focus();
            pnlScRules.Visible = true;

        }
        /// <summary>
        /// Mirrors gvPermitConditions_SelectedIndexChanged for the dynamic-rule editor: it cancels
        /// the rule group edit, hides that panel, then binds and shows the dynamic-rule panel.
        /// </summary>
        private void gvPermitDynamicEdits_SelectedIndexChanged(object sender, PermitArgument e)
        {
            
            UCCondition1.ClearSelection = false;
            UCCondition1.btnCancle_Click(sender, e, UCPermitRuleGroupSC);

            pnlScRules.Visible = false;

            UCPermitDynamicRuleEdit.Data = e.PermitDynamicRuleDtoVOData;
            UCPermitDynamicRuleEdit.DataBind();

            btnSaveDE.Focus();
            pnlDynamicCode.Visible = true;
        }

        /// <summary>
        /// An edit or delete in the grid closes both editor panels, so neither stays open on a row
        /// that has changed.
        /// </summary>
        private void UCCondition_EditDeleteClicked(object sender)
        {
            pnlScRules.Visible = false;
            pnlDynamicCode.Visible = false;
        }

        #region Rule events
        protected void btnSaveSC_Click(object sender, EventArgs e)
        {
            UCCondition1.ClearSelection = true;
            // btnOk_Click hands the edited rule groups to the grid control. The grid is then
            // rebound from the rows it returns, so the saved groups show up in it.
            UCCondition1.btnOk_Click(sender, e, UCPermitRuleGroupSC);  // Pass control to Group control for more proccessing 
            UCCondition1.Data = UCCondition1.GetPermitConditionsDtoVos();
            UCCondition1.DataBind();

            pnlScRules.Visible = false;
        }

        /// <summary>
        /// Clear empties only the group editor. The panel stays open and the grid row is unchanged
        /// until Save or Cancel.
        /// </summary>
        protected void btnClearSC_Click(object sender, EventArgs e)
        {
            UCPermitRuleGroupSC.Data = null;
            UCPermitRuleGroupSC.DataBind();
        }

        protected void btnCancelSC_Click(object sender, EventArgs e)
        {
            UCCondition1.ClearSelection = true;
            UCCondition1.btnCancle_Click(sender, e, UCPermitRuleGroupSC);  // Pass control to Group control for more proccessing 
            UCCondition1.Data = UCCondition1.GetPermitConditionsDtoVos();
            UCCondition1.DataBind();

            pnlScRules.Visible = false;
        }
        #endregion Rule events

        /// <summary>
        /// Verify passes iSAllowBlank as false, so a blank code fails with GEN4261. On success
        /// message GEN4320 is added. The validator is set invalid in both cases, because that is
        /// how any message in appErrors is displayed.
        /// </summary>
        protected void btnVerifyDE_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            PermitDynamicRuleDtoVO permitDynamicRuleDto = UCPermitDynamicRuleEdit.GetPermitDynamicRuleDtoVO();

            if (VerifyDE(permitDynamicRuleDto.DynamicCode, appErrors,false))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4320"));
            }

            CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
            CustomValidator1.IsValid = false;

            return;
        }

        protected void btnSaveDE_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            PermitDynamicRuleDtoVO permitDynamicRuleDto = UCPermitDynamicRuleEdit.GetPermitDynamicRuleDtoVO();

            // Save passes iSAllowBlank as true, so a blank dynamic code is not rejected here and
            // goes to the editor's own VerifyDE check.
            if (VerifyDE(permitDynamicRuleDto.DynamicCode, appErrors,true))
            {
                UCCondition1.ClearSelection = true;
                UCCondition1.btnOkDE_Click(sender, e, UCPermitDynamicRuleEdit);  // Pass control to Group control for more proccessing 
                UCCondition1.Data = UCCondition1.GetPermitConditionsDtoVos();
                UCCondition1.DataBind();

                // After a successful save the editor is emptied and hidden, so the next row
                // selection starts from a clean editor.
                UCPermitDynamicRuleEdit.Data = null;
                UCPermitDynamicRuleEdit.DataBind();
                pnlDynamicCode.Visible = false;

            }
            else
            {    
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                CustomValidator1.IsValid = false;
            }    
        }
        /// <summary>
        /// Returns true only when the dynamic-rule editor's VerifyDE accepts the code. For example,
        /// code "" with iSAllowBlank false adds GEN4261 and returns false without asking the
        /// editor, while the same code with true leaves the result to the editor.
        /// </summary>
        public bool VerifyDE(string DynamicCode, AppErrors appErrors,bool iSAllowBlank)
        {
            
            bool isVerified = true;
            if (!StringUtil.isBlank(DynamicCode) || iSAllowBlank)
            {
                isVerified = UCPermitDynamicRuleEdit.VerifyDE(appErrors);
            }
            else
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", new string[] { Text.lblDynamicRule }));
                isVerified = false;
            }


            return isVerified;
        }
        /// <summary>
        /// Cancel drops the pending dynamic-rule edit, rebinds the grid from its current rows and
        /// empties and hides the editor, as a successful save does.
        /// </summary>
        protected void btnCancelDE_Click(object sender, EventArgs e)
        {
            UCCondition1.ClearSelection = true;
            UCCondition1.btnCancleDE_Click(sender, e, UCPermitDynamicRuleEdit);  // Pass control to Group control for more proccessing 
            UCCondition1.Data = UCCondition1.GetPermitConditionsDtoVos();
            UCCondition1.DataBind();

            UCPermitDynamicRuleEdit.Data = null;
            UCPermitDynamicRuleEdit.DataBind();
            pnlDynamicCode.Visible = false;

        }

        protected void btnClearDE_Click(object sender, EventArgs e)
        {
            UCPermitDynamicRuleEdit.Data = null;
            UCPermitDynamicRuleEdit.DataBind();
        }
        /// <summary>
        /// Row numbers in the messages are 1-based grid positions. The duplicate-record pass and
        /// the database pass run only when every earlier pass produced no error at all, so the user
        /// sees field errors before any later error.
        /// </summary>
        private AppErrors ValidatePermitConditions(List<PermitConditionsDtoVo> PermitConditionsDtoVo)
        {
            AppErrors appErrors = new AppErrors();

            for (int i = 0; i < PermitConditionsDtoVo.Count; i++)
            {
                PermitConditionsDtoVo permitConditionsVO = PermitConditionsDtoVo[i];
                string permitCondition = OdowUtil.getResource(OdowUtil.ResourceKeys.WCN_TEXT98__PERMIT_CONDITION);

                string errorColumns = string.Empty;
                int count = 0;

                // French text is required only when the grid is not in English-only mode. Each
                // missing field adds " name," to errorColumns, with a leading space and a trailing
                // comma.
                if (StringUtil.isBlank(permitConditionsVO.FrText) && !UCCondition1.ShowEnglisgOnly)
                {
                    errorColumns = string.Format("{0} {1},", errorColumns, OdowUtil.getResource(OdowUtil.ResourceKeys.WDS_TEXT3106__FRENCH_CONDITION_TEXT));
                    ++count;
                }
                if (StringUtil.isBlank(permitConditionsVO.EnText))
                {
                    errorColumns = string.Format("{0} {1},", errorColumns, OdowUtil.getResource(OdowUtil.ResourceKeys.WDS_TEXT3105__ENGLISH_CONDITION_TEXT));
                    ++count;
                }
                if (StringUtil.isBlank(permitConditionsVO.OrderNo))
                {
                    errorColumns = string.Format("{0} {1},", errorColumns, OdowUtil.getResource(OdowUtil.ResourceKeys.WDS_TEXT3118__ORDER_NO));
                    ++count;
                }

                // When all checked fields are blank the row is taken as an empty grid line and
                // gets no missing-field error. A row missing only some fields does get one,
                // e.g. blank English text and order number gives "English text, Order No".
                if (count != (UCCondition1.ShowEnglisgOnly ? 2 : 3) && errorColumns.Length > 0)
                {
                    // Only the final comma is removed, so " English text, Order No," becomes "
                    // English text, Order No". The leading space stays.
                    errorColumns = errorColumns.Substring(0, errorColumns.Length - 1);
                    appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4041", new string[] { permitCondition, (i + 1).ToString(), errorColumns }));
                }

                //Check that no two conditions have the same Order Number
                if (!StringUtil.isBlank(permitConditionsVO.OrderNo))
                {
                    // Order numbers are compared after trimming. Each row that shares a number
                    // raises the message again, so order "5" on rows 2 and 4 gives GEN4046 twice,
                    // each listing "2, 4".
                    IEnumerable<PermitConditionsDtoVo> sameOrderNo = PermitConditionsDtoVo.Where(a => a.OrderNo.Trim() == permitConditionsVO.OrderNo.Trim());

                    if (sameOrderNo.Count() > 1)
                    {
                        string CondNos = string.Empty;
                        foreach (PermitConditionsDtoVo cond in sameOrderNo)
                        {
                            CondNos += (PermitConditionsDtoVo.IndexOf(cond) + 1).ToString() + ", ";
                        }
                        CondNos = CondNos.Substring(0, CondNos.Length - 2);

                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4046", new string[] { OdowUtil.getResource(OdowUtil.ResourceKeys.WDS_TEXT3118__ORDER_NO), permitConditionsVO.OrderNo.Trim(), CondNos }));

                    }
                }

                //check both RuleId and Dynamic code entered
                if (!StringUtil.isBlank(permitConditionsVO.SerializePermitRuleGroupVo) && !StringUtil.isBlank(permitConditionsVO.DynamicCode))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4319", new string[] { permitCondition, ((i + 1).ToString()), OdowUtil.getResource(OdowUtil.ResourceKeys.WDS_TEXT3122__DYNAMIC_RULE), OdowUtil.getResource(OdowUtil.ResourceKeys.WDS_TEXT3152__RULE_ID) }));
                }
                
                
            }

            // Rows with the same trimmed English text, French text, Category and Notes form one
            // duplicate group, whatever their order numbers. listOrderNo records the order numbers
            // already reported so each group is reported once. For example, identical rows with
            // order 1 and 3 give one GEN4281 listing "1,3", and the row with order 3 is skipped
            // afterwards.
            if (appErrors.size() == 0)
            {
                // Check that no 2 or more identical records
                List<string> listOrderNo = new List<string>();
                List<PermitConditionsDtoVo> listSameCond = new List<PermitConditionsDtoVo>();
                foreach (PermitConditionsDtoVo cond in PermitConditionsDtoVo)
                {
                    // Only a row with an order number can start a search. Rows with a blank order
                    // number are still matched as members of another row's group.
                    if (!StringUtil.isBlank(cond.OrderNo) && !listOrderNo.Any(b => b.Trim() == cond.OrderNo.Trim()))
                    {
                        listSameCond = PermitConditionsDtoVo.Where(a => a.EnText.Trim() == cond.EnText.Trim()
                                                                && a.FrText.Trim() == cond.FrText.Trim()
                                                                && a.Category.Trim() == cond.Category.Trim()
                                                                && a.Notes.Trim() == cond.Notes.Trim()).ToList<PermitConditionsDtoVo>();
                        if (listSameCond.Count > 1)
                        {
                            string strListOrderNo = string.Empty;
                            foreach (PermitConditionsDtoVo condl in listSameCond)
                            {
                                listOrderNo.Add(condl.OrderNo);
                                strListOrderNo += condl.OrderNo + ",";
                            }
                            appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4281", new string[] { strListOrderNo.Remove(strListOrderNo.LastIndexOf(',')) }));
                        }
                    }

                }
            }
            // New rows, those with CondId zero or below, are looked up in the database by their
            // texts, category, notes and CondCategory. Existing rows keep their own CondId. Rows
            // with no match get -1.
            if (appErrors.size() == 0)
            {
                List<Tuple<int, int,string>> items = new List<Tuple<int, int,string>>();

                for (int i = 0; i < PermitConditionsDtoVo.Count; i++)
                {
                    PermitConditionsDtoVo permitConditionsVO = PermitConditionsDtoVo[i];

                    if (permitConditionsVO.CondId <= 0)
                    {
                        //newly  added record , search in database
                        McsPermitConditionsDto conditon = odowServiceLocator.GetSpecialConditionService().GetMcsPermitConditionsDtosByText(permitConditionsVO.EnText.Trim(), permitConditionsVO.FrText.Trim()
                                                    , permitConditionsVO.Category.Trim(), permitConditionsVO.Notes.Trim()
                                            , permitConditionsVO.CondCategory.Trim()
                            );
                        if (conditon != null)
                        {
                            items.Add(new Tuple<int, int, string>(i, conditon.CondId, conditon.PrismCondID));
                        }
                        else
                        {
                            items.Add(new Tuple<int, int, string>(i, -1, string.Empty));
                        }
                    }
                    else
                    {
                        items.Add(new Tuple<int, int, string>(i, permitConditionsVO.CondId, permitConditionsVO.PrismCondID));
                    }

                }

                // Rows resolving to the same stored condition are reported together. For example,
                // new row 2 matching stored id 17, which row 5 already holds, gives GEN4329 with
                // "2,5" and the PrismCondID of the first row in the group. The -1 group is never
                // reported.
                foreach (var item in items.GroupBy(a=>a.Item2))
                {
                    int count = item.Count();

                    if (item.Key != -1 && count > 1)
                    {
                        string conditionPos = string.Empty;
                        foreach(Tuple<int, int,string> pos in item) 
                        {
                            conditionPos = conditionPos + (pos.Item1 + 1).ToString() + ",";
                        }
                        conditionPos = conditionPos.Substring(0, conditionPos.Length-1);
                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4329", new string[] { conditionPos,item.First().Item3 }));
                    }


                }

            }

            return appErrors;
        }
        /// <summary>
        /// The library rows ticked in UCConditionLoad1 are appended after the existing grid rows.
        /// The load panel is then emptied and the grid and navigation panels are shown again.
        /// </summary>
        protected void btnLoad_Click(object sender, EventArgs e)
        {
            List<PermitConditionsDtoVo> loadUcconditions = UCConditionLoad1.GetSelectedPermitConditionsDtoVos();

            List<PermitConditionsDtoVo> permitUcconditions = UCCondition1.GetPermitConditionsDtoVos();

            permitUcconditions.AddRange(loadUcconditions);
            UCCondition1.Data = permitUcconditions;
            UCCondition1.DataBind();

            UCConditionLoad1.Data = null;
            UCConditionLoad1.DataBind();
            PnlLoadConditionds.Visible = false;
            SPConditionsPnl.Visible = true;
            pnlNavigationControls.Visible = true;
        }

        /// <summary>
        /// Leaves the load panel without adding anything, clearing its data so a later load request
        /// rebinds it from the service.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            UCConditionLoad1.Data = null;
            UCConditionLoad1.DataBind();
            PnlLoadConditionds.Visible = false;
            SPConditionsPnl.Visible = true;
            pnlNavigationControls.Visible = true;
        }

        protected void btnLoadCondition_Click(object sender, EventArgs e)
        {
            // Library conditions are offered only when both texts are non-blank and the grid does
            // not already hold the same CondId with the same CondVersion. For example, grid row 8
            // v2 hides library 8 v2 but still offers 8 v3. Grid rows missing either text are
            // ignored in this comparison.
            List<PermitConditionsDtoVo> mcsPermitConditions = odowServiceLocator.GetSpecialConditionService().GetMcsPermitConditionsDtosForLoad();
            mcsPermitConditions = mcsPermitConditions.Where(a => a.EnText!=null && !a.EnText.Trim().Equals(string.Empty)
                                                    && a.FrText != null && !a.FrText.Trim().Equals(string.Empty)).ToList();


            List<PermitConditionsDtoVo> permitConditionsDtoVos= UCCondition1.GetPermitConditionsDtoVos().Where(a => a.EnText.Trim() != string.Empty && a.FrText.Trim() != string.Empty).ToList();
            mcsPermitConditions = mcsPermitConditions.Where(a => permitConditionsDtoVos.Any(b => b.CondId == a.CondId && b.CondVersion==a.CondVersion ) == false).ToList();
            
            UCConditionLoad1.Data = mcsPermitConditions;
            UCConditionLoad1.DataBind();
            PnlLoadConditionds.Visible = true;
            SPConditionsPnl.Visible = false;
            pnlNavigationControls.Visible = false;
        }
        #endregion HelperMethods1
        /// <summary>
        /// Only ever marks the validator invalid, and only when errors exist. It never resets it to
        /// valid.
        /// </summary>
        private void SetValidateMessage(AppErrors appErrors)
        {
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidator1.IsValid = false;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            // The service backs out the definition for the session's code and sequence. Any errors
            // it returns block the redirect and are shown through the validator.
            appErrors.addAppErrors(odowServiceLocator.getCdPermitDefinitionService().backoutPermitDefinition(sessionContext.PermitCd, sessionContext.PermitSeqNbr, Text.hdrPermitDefinition));
            SetValidateMessage(appErrors);

            if (Page.IsValid)
            {
                // On success the cancelled message is stored in the session and the permit code
                // cleared before redirecting to the main menu, as in btnProceed_Click.
                sessionContext.IrpMessage = IrpSettings.ApplicationMessages("GEN4006", new string[] { Text.hdrPermitDefinition, Text.lblCancelled }).getMessage();
                sessionContext.setPermitCd(string.Empty);
                ODOWSettings.SessionContext.CurrentAction = string.Empty;
                // PageController for redirection
                GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
            }


        }
    }
}
