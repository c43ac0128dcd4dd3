/*
 * Edits a workflow configuration that PermitWorkFlowEditMatrix loads, and writes it back as
 * WorkFlowEditMatrix.xml. On the first request, populateWorkflowDimDetails fills two tabs. One tab
 * holds queue-type assignments: the default work group, hold days, and assigned and unassigned
 * work groups. The other holds work-group settings: email, permission check boxes, and assigned
 * and unassigned groups. The drop-down change handlers reload one tab for the newly chosen item,
 * and the arrow buttons move list items only within the page. btnSave_Click reads the matrix
 * again, copies the controls into the entries for the current queue type and work group, rewrites
 * the whole file and returns to the main menu.
 */
#region

using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Util;
using PermitGenUtil;
using PermitGenUtil.Util;
using GenServiceLayer.service;
using GenUtil.Dto.Enterprise;
using GenUtil.Util.OO;


#endregion

namespace WebApp.Permit
{
    public partial class WorkFlowDimensionConfiguration : McsPage
    {
        /// <summary>
        /// Each request builds a new page and so a new matrix object, which the event handlers
        /// share; populateWorkflowDimDetails declares its own local of the same name, so it does
        /// not use this field.
        /// </summary>
        PermitWorkFlowEditMatrix WorkflowDimensions = new PermitWorkFlowEditMatrix();

        #region "Page Load"

        /// <summary>
        /// Controls are filled only on the first request; on postbacks they keep the items and
        /// selections from the previous request, and the handlers read and rebuild from those.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                HelpUtil.setHelpLink(btnHelp, sessionContext, "Workflow");
                setPageTitle(Resources.Text.ttlWorkFlowDimensionConfiguration);
                populateWorkflowDimDetails();
            }
        }

        #endregion

        /// <summary>
        /// The order of steps matters: the queue-type drop-down is filled first, and its first item
        /// becomes the selection that the default group, hold days and queue lists are looked up
        /// by; the work-group drop-down is filled before its first entry drives the second tab.
        /// </summary>
        public void populateWorkflowDimDetails()
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            PermitWorkFlowEditMatrix WorkflowDimensions = new PermitWorkFlowEditMatrix();
            List<Assignment> def = WorkflowDimensions.DefaultAssignments();
            // Each default assignment adds one entry, and its value is always the QueueType field;
            // only the displayed text switches to QueueTypeFr when the language preference is not
            // "E", so every lookup below keys on the untranslated type.
            for (int i = 0; i < def.Count; i++)
            {
                if (sessionContext.UserLanguagePref == "E")
                {
                    ddlQueueType.Items.Add(new ListItem(def[i].QueueType, def[i].QueueType));
                }
                else
                {
                    ddlQueueType.Items.Add(new ListItem(def[i].QueueTypeFr, def[i].QueueType));
                }
            }

            // Only the first returned entry is used, and the drop-down is rebuilt only when its
            // GroupName equals the session role upper-cased; otherwise ddlWorkGrp keeps whatever
            // items it already had.
            List<WorkGroup> buildings = WorkflowDimensions.permitApprovalRoles(sessionContext.Role);
            if (buildings.Count > 0)
            {
                if (sessionContext.Role.ToUpper() == buildings[0].GroupName)
                {
                    List<MvRoleDto> roleList = GenServiceFactory.getMvRoleService().getMvRoleDtoListForInquiry("", "");
                    ddlWorkGrp.Items.Clear(); //clears the items

                    if (buildings[0].AssignToGroups.Count > 0)
                    {
                        // Entries follow the order of AssignToGroups, and each role whose RoleName
                        // matches adds an entry with RoleId as its value; for example,
                        // AssignToGroups ["A","B"] adds A then B, and a name with no matching role
                        // adds nothing.
                        for (int i = 0; i < buildings[0].AssignToGroups.Count; i++)
                        {
                            foreach (MvRoleDto s in roleList)
                            {
                                if (s.RoleName == buildings[0].AssignToGroups[i])
                                {
                                    ddlWorkGrp.Items.Add(new ListItem(s.RoleName, s.RoleId.ToString()));

                                }
                            }

                        }
                        ddlWorkGrp.DataBind();
                    }
                }
            }
            List<string> workGroups = WorkflowDimensions.defaultWorkGroup(ddlQueueType.SelectedValue.Trim());
            for (int i = 0; i < workGroups.Count; i++)
            {
                if (workGroups[i].Trim() != "")
                {
                    // This selects the entry whose text matches the name. When several names are
                    // non-empty, the last matching one is selected. btnSave_Click stores this text
                    // as DefaultGroup.
                    ListItem defaultItem = ddlWorkGrp.Items.FindByText(workGroups[i].Trim());
                    if (defaultItem != null)
                    {
                        ddlWorkGrp.ClearSelection();
                        defaultItem.Selected = true;
                    }
                }
            }

            // Hold days shown here are written back unchanged to QueueHoldDays by btnSave_Click
            // unless the user edits them.
            Assignment Hold = WorkflowDimensions.getDefaultAssignmentForQueue(ddlQueueType.SelectedValue.Trim());
            txtQueueHoldDays.Text = Hold.QueueHoldDays;
            // Both lists use the selected queue type's value; each key is shown with its display
            // name from ODOWConstants.UserGroups while the key stays as the item value, and the
            // values are what btnSave_Click saves.
            List<string> AssignedQueues = WorkflowDimensions.AssignedQtypes(ddlQueueType.SelectedItem.Value.Trim());
            List<string> UnassignedQueues = WorkflowDimensions.UnassignedQtypes(ddlQueueType.SelectedItem.Value.Trim());

            lstAssigned.Items.Clear(); //clears the items
            if (AssignedQueues.Count > 0)
            {
                for (int i = 0; i < AssignedQueues.Count; i++)
                {
                    lstAssigned.Items.Add(new ListItem(ODOWConstants.UserGroups[AssignedQueues[i]], AssignedQueues[i]));
                }
            }


            lstUnassigned.Items.Clear();
            if (UnassignedQueues.Count > 0)
            {
                for (int i = 0; i < UnassignedQueues.Count; i++)
                {
                    lstUnassigned.Items.Add(new ListItem(ODOWConstants.UserGroups[UnassignedQueues[i]],
                                                 UnassignedQueues[i]));
                }
            }
            #region WorkGroup

            // The display name is looked up by the upper-cased group name, but the item value
            // keeps the name as returned, and that value is what later comparisons against
            // GroupName use.
            List<string> WFGroups = WorkflowDimensions.WFGroupNames();

            for (int i = 0; i < WFGroups.Count; i++)
            {
                ddlWGwrkgrp.Items.Add(new ListItem(ODOWConstants.UserGroups[WFGroups[i].ToUpper()],
                                                     WFGroups[i]));
            }

            // Only the first returned entry supplies the assigned list; if none is returned or it
            // has no groups, the assigned list stays empty.
            List<WorkGroup> Org = WorkflowDimensions.permitApprovalRoles(ddlWGwrkgrp.SelectedItem.Value.Trim());
            List<string> WGUnassigned = WorkflowDimensions.UnassignedRoles(ddlWGwrkgrp.SelectedItem.Value.Trim());

            lstWGAssigned.Items.Clear();
            if (Org.Count > 0)
            {
                if (Org[0].AssignToGroups.Count > 0)
                {
                    for (int i = 0; i < Org[0].AssignToGroups.Count; i++)
                    {
                        lstWGAssigned.Items.Add(new ListItem(ODOWConstants.UserGroups[Org[0].AssignToGroups[i]],
                                                             Org[0].AssignToGroups[i]));
                    }
                }
            }
            lstWGUnassigned.Items.Clear();
            if (WGUnassigned.Count > 0)
            {
                for (int i = 0; i < WGUnassigned.Count; i++)
                {
                    lstWGUnassigned.Items.Add(new ListItem(ODOWConstants.UserGroups[WGUnassigned[i]],
                                                         WGUnassigned[i]));
                }
            }
            List<WorkGroup> ApprovalRoles = WorkflowDimensions.permitApprovalRoles(ddlWGwrkgrp.SelectedItem.Value.Trim());
            // The email and check boxes are set only when the first entry's GroupName exactly
            // matches the selected value; otherwise they keep their current values.
            if (ddlWGwrkgrp.SelectedItem.Value.Trim() == ApprovalRoles[0].GroupName)
            {
                if (ApprovalRoles[0].EmailId != "")
                {
                    txtEmail.Text = ApprovalRoles[0].EmailId;
                }
                else
                {
                    txtEmail.Text = "";
                }
                // Flags are stored as strings; any value other than "Y" leaves the box unchecked,
                // and btnSave_Click writes back only "Y" or "N".
                if (ApprovalRoles[0].CanApproveReject == "Y")
                {
                    chkWGtCanApproveReject.Checked = true;
                }
                else
                {
                    chkWGtCanApproveReject.Checked = false;
                }
                if (ApprovalRoles[0].CanOnlySeeTasksAssignedToWorkGroup == "Y")
                {
                    chkCanOnlySeeTasks.Checked = true;
                }
                else
                {
                    chkCanOnlySeeTasks.Checked = false;
                }
                if (ApprovalRoles[0].CanOnlySeeTasksAssignedToThem == "Y")
                {
                    chkCanOnlySeeTasksWhichAreAssignedThem.Checked = true;
                }
                else
                {
                    chkCanOnlySeeTasksWhichAreAssignedThem.Checked = false;
                }
                if (ApprovalRoles[0].CanSeeAllTasksFromAnyQueue == "Y")
                {
                    chkWGViewAll.Checked = true;
                }
                else
                {
                    chkWGViewAll.Checked = false;
                }
            }
            #endregion
            MainPnl.Visible = true;
        }
        #region Validation
        /// <summary>
        /// Fails validation when the value of the one selected assigned queue item equals the value
        /// of the selected default work group; the message for PERMITWF01 then becomes the
        /// validator's error text and Page.IsValid turns false, which stops btnSave_Click.
        /// </summary>
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {

            AppErrors appErrors = new AppErrors();

            //if no existing errors apply further validations.
            if ((AppUtil.extractErrors(appErrors) == null))
            {
                // SelectedItem is the first selected item, so with several selected only that one
                // is compared; with none selected the check is skipped.
                if (lstAssigned.SelectedIndex != -1 && ddlWorkGrp.SelectedItem.Value == lstAssigned.SelectedItem.Value)
                {

                    appErrors.addAppError((IrpSettings.ApplicationMessages("PERMITWF01")));
                }
            }
            if ((AppUtil.extractErrors(appErrors) != null))
            {
                args.IsValid = false;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
            }
        }
        #endregion

        #region Save, Refresh, Quit And Help Button

        /// <summary>
        /// The body runs only when all validators, including CustomValidator1, have passed for this
        /// postback.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // The matrix is read again from storage instead of reusing what the page showed.
                // Only entries matching the selected queue type and work group change, and every
                // other entry is written back as read.
                WorkFlowEditMatrix matrix = WorkflowDimensions.DeserializeXML();

                // Every assignment whose QueueType equals the selected value is updated, so
                // duplicate entries for one type all receive the same values.
                foreach (Assignment x in matrix.DefaultAssignments)
                {
                    if (x.QueueType == ddlQueueType.SelectedValue)
                    {
                        x.QueueHoldDays = txtQueueHoldDays.Text;
                        // This saves the visible text of the selected item, not its value.
                        // populateWorkflowDimDetails selects the item matching the configured
                        // default group name.
                        x.DefaultGroup = ddlWorkGrp.SelectedItem.Text;
                        // Stored WorkGroups are replaced, in list order, only when the assigned
                        // list has items; an empty list leaves the stored groups as they were.
                        if (lstAssigned.Items.Count > 0)
                        {
                            x.WorkGroups.Clear();
                            for (int i = 0; i < lstAssigned.Items.Count; i++)
                            {
                                x.WorkGroups.Add(lstAssigned.Items[i].Value);
                            }

                        }
                    }
                }

                // Matching uses the drop-down value with its original case, the same value
                // populateWorkflowDimDetails compared against GroupName.
                foreach (WorkGroup e1 in matrix.WorkGroups)
                {
                    if (e1.GroupName == ddlWGwrkgrp.SelectedValue)
                    {
                        if (chkWGtCanApproveReject.Checked)
                        {
                            e1.CanApproveReject = "Y";
                        }
                        else
                        {
                            e1.CanApproveReject = "N";
                        }
                        if (chkWGViewAll.Checked)
                        {
                            e1.CanSeeAllTasksFromAnyQueue = "Y";
                        }
                        else
                        {
                            e1.CanSeeAllTasksFromAnyQueue = "N";
                        }
                        if (chkCanOnlySeeTasksWhichAreAssignedThem.Checked)
                        {
                            e1.CanOnlySeeTasksAssignedToThem = "Y";
                        }
                        else
                        {
                            e1.CanOnlySeeTasksAssignedToThem = "N";
                        }
                        if (chkCanOnlySeeTasks.Checked)
                        {
                            e1.CanOnlySeeTasksAssignedToWorkGroup = "Y";
                        }
                        else
                        {
                            e1.CanOnlySeeTasksAssignedToWorkGroup = "N";
                        }
                        // The email is saved trimmed, and a blank box stores an empty string.
                        if (txtEmail.Text.Trim() != "")
                        {
                            e1.EmailId = txtEmail.Text.Trim();
                        }
                        else
                        {
                            e1.EmailId = "";
                        }
                        // As with queue assignments, AssignToGroups is replaced only when the
                        // assigned list is non-empty.
                        if (lstWGAssigned.Items.Count > 0)
                        {
                            e1.AssignToGroups.Clear();
                            for (int i = 0; i < lstWGAssigned.Items.Count; i++)
                            {
                                e1.AssignToGroups.Add(lstWGAssigned.Items[i].Value);
                            }

                        }
                    }
                }

                // The whole matrix is serialized over the file, and the folder setting is joined
                // to the file name directly, so it must end with a path separator for the file to
                // be written inside that folder.
                var x1 = new XmlSerializer(typeof(WorkFlowEditMatrix));
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(ODOWSettings.XMLFilesFolderForOO + "WorkFlowEditMatrix.xml");
                x1.Serialize(writer, matrix);
                writer.Close();
                // The success text is kept on the session context rather than shown here, because
                // the page redirects right after.
                ODOWSettings.SessionContext.IrpMessage =
                    IrpSettings.ApplicationMessages("PERMITACC09", new[] { "Data" }).getMessage();

                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);


            }
        }
        /// <summary>
        /// Redirecting to the same URL makes a fresh GET, so IsPostBack is false and every control
        /// is reloaded from stored configuration, discarding any unsaved moves or edits.
        /// </summary>
        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }
        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }
        #endregion

        #region "Queue Assignments TabPanel"
        /// <summary>
        /// Copies of the selected items are added to the assigned list while the loop runs; removal
        /// waits until the loop ends so that removing items does not shift the indexes still being
        /// visited.
        /// </summary>
        protected void btnAddtoRight_OnClick(object sender, EventArgs e)
        {
            ListItemCollection itemsToRemove = new ListItemCollection();

            for (int i = 0; i < lstUnassigned.Items.Count; i++)
            {

                if (lstUnassigned.Items[i].Selected)
                {
                    var selectedItem = lstUnassigned.Items[i].Value;
                    var text = lstUnassigned.Items[i].Text;
                    ListItem listItem = new ListItem();
                    listItem.Text = text;
                    listItem.Value = selectedItem;
                    lstAssigned.Items.Add(listItem);
                    itemsToRemove.Add(listItem);
                }
            }

            foreach (ListItem listItem in itemsToRemove)
            {
                // ListItem equality compares Text and Value, so removing the copy removes the
                // matching original; the copies are unselected, so moved items arrive unselected.
                lstUnassigned.Items.Remove(listItem);
            }
        }
        /// <summary>
        /// Nothing moves unless an item is selected and the default work group's text differs from
        /// the first selected item's value; only that first item is checked, and any other selected
        /// items move with it.
        /// </summary>
        protected void btnAddtoLeft_OnClick(object sender, EventArgs e)
        {
            if (lstAssigned.SelectedItem != null && ddlWorkGrp.SelectedItem.Text != lstAssigned.SelectedItem.Value)
            {
                ListItemCollection itemsToRemove = new ListItemCollection();

                for (int i = 0; i < lstAssigned.Items.Count; i++)
                {
                    if (lstAssigned.Items[i].Selected)
                    {
                        var selectedItem = lstAssigned.Items[i].Value;
                        var text = lstAssigned.Items[i].Text;
                        ListItem listItem = new ListItem();
                        listItem.Text = text;
                        listItem.Value = selectedItem;
                        lstUnassigned.Items.Add(listItem);
                        itemsToRemove.Add(listItem);
                    }
                }

                foreach (ListItem listItem in itemsToRemove)
                {
                    lstAssigned.Items.Remove(listItem);
                }
            }
        }
        #endregion

        #region "WorkGroup TabPanel"
        /// <summary>
        /// Uses the same copy-then-remove pattern as the queue tab, with no guard, so any selected
        /// groups move to the assigned side.
        /// </summary>
        protected void btnWGAddRight_OnClick(object sender, EventArgs e)
        {
            ListItemCollection itemsToRemove = new ListItemCollection();

            for (int i = 0; i < lstWGUnassigned.Items.Count; i++)
            {
                if (lstWGUnassigned.Items[i].Selected)
                {
                    var selectedItem = lstWGUnassigned.Items[i].Value;
                    var text = lstWGUnassigned.Items[i].Text;
                    ListItem listItem = new ListItem();
                    listItem.Text = text;
                    listItem.Value = selectedItem;
                    lstWGAssigned.Items.Add(listItem);
                    itemsToRemove.Add(listItem);
                }
            }

            foreach (ListItem listItem in itemsToRemove)
            {
                lstWGUnassigned.Items.Remove(listItem);
            }

        }
        /// <summary>
        /// Moves the selected groups back to the unassigned side; the change is kept only if Save
        /// is clicked before the tab is reloaded.
        /// </summary>
        protected void btnWGAddLeft_OnClick(object sender, EventArgs e)
        {
            ListItemCollection itemsToRemove = new ListItemCollection();

            for (int i = 0; i < lstWGAssigned.Items.Count; i++)
            {
                if (lstWGAssigned.Items[i].Selected)
                {
                    var selectedItem = lstWGAssigned.Items[i].Value;
                    var text = lstWGAssigned.Items[i].Text;
                    ListItem listItem = new ListItem();
                    listItem.Text = text;
                    listItem.Value = selectedItem;
                    lstWGUnassigned.Items.Add(listItem);
                    itemsToRemove.Add(listItem);
                }
            }

            foreach (ListItem listItem in itemsToRemove)
            {
                lstWGAssigned.Items.Remove(listItem);
            }

        }



        #endregion

        #region "Help Button"

        /// <summary>
        /// Has no body, so a click only causes a postback.
        /// </summary>
        protected void btnHelp_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Reloads hold days and both queue lists for the new type from stored configuration, so
        /// unsaved moves made for the previous type are lost.
        /// </summary>
        protected void ddlQueueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The work-group drop-down is not rebuilt for the new queue type. The item matching the
            // default name is selected, and the selection is cleared when the last name is empty.
            List<string> workGroups = WorkflowDimensions.defaultWorkGroup(ddlQueueType.SelectedValue.Trim());
            for (int i = 0; i < workGroups.Count; i++)
            {
                if (workGroups[i].Trim() != "")
                {
                    ListItem defaultItem = ddlWorkGrp.Items.FindByText(workGroups[i].Trim());
                    if (defaultItem != null)
                    {
                        ddlWorkGrp.ClearSelection();
                        defaultItem.Selected = true;
                    }
                }
                else ddlWorkGrp.ClearSelection();
            }

            // Like the initial load, this looks up by the untranslated value, so the French
            // display text has no effect on which assignment is found.
            Assignment Hold = WorkflowDimensions.getDefaultAssignmentForQueue(ddlQueueType.SelectedValue.Trim());

            txtQueueHoldDays.Text = Hold.QueueHoldDays;
            List<string> AssignedQueues = WorkflowDimensions.AssignedQtypes(ddlQueueType.SelectedItem.Value.Trim());

            List<string> UnassignedQueues = WorkflowDimensions.UnassignedQtypes(ddlQueueType.SelectedItem.Value.Trim());

            lstAssigned.Items.Clear(); //clears the items
            if (AssignedQueues.Count > 0)
            {
                for (int i = 0; i < AssignedQueues.Count; i++)
                {
                    lstAssigned.Items.Add(new ListItem(ODOWConstants.UserGroups[AssignedQueues[i]], AssignedQueues[i]));
                }
            }
            lstUnassigned.Items.Clear();
            if (UnassignedQueues.Count > 0)
            {
                for (int i = 0; i < UnassignedQueues.Count; i++)
                {
                    lstUnassigned.Items.Add(new ListItem(ODOWConstants.UserGroups[UnassignedQueues[i]],
                                                         UnassignedQueues[i]));
                }
            }
        }

        protected void ddlWorkGrp_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the second tab for the newly chosen work group from stored configuration, so
        /// unsaved moves for the previous group are discarded.
        /// </summary>
        protected void ddlWGwrkgrp_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<string> WFGroups = WorkflowDimensions.WFGroupNames();

            List<WorkGroup> Org = WorkflowDimensions.permitApprovalRoles(ddlWGwrkgrp.SelectedItem.Value.Trim());

            List<string> WGUnassigned = WorkflowDimensions.UnassignedRoles(ddlWGwrkgrp.SelectedItem.Value.Trim());

            lstWGAssigned.Items.Clear();
            // Only the first returned entry supplies the assigned groups, shown with their display
            // names and keyed by group name.
            if (Org[0].AssignToGroups.Count > 0)
            {
                for (int i = 0; i < Org[0].AssignToGroups.Count; i++)
                {
                    lstWGAssigned.Items.Add(new ListItem(ODOWConstants.UserGroups[Org[0].AssignToGroups[i]],
                                                         Org[0].AssignToGroups[i]));
                }
            }
            lstWGUnassigned.Items.Clear();
            if (WGUnassigned.Count > 0)
            {
                for (int i = 0; i < WGUnassigned.Count; i++)
                {
                    lstWGUnassigned.Items.Add(new ListItem(ODOWConstants.UserGroups[WGUnassigned[i]],
                                                         WGUnassigned[i]));
                }
            }
            // The email is trimmed here before display; as in the initial load, the check boxes
            // change only when GroupName matches, and otherwise they keep the previous group's
            // values.
            List<WorkGroup> ApprovalRoles = WorkflowDimensions.permitApprovalRoles(ddlWGwrkgrp.SelectedItem.Value.Trim());
            if (ddlWGwrkgrp.SelectedItem.Value.Trim() == ApprovalRoles[0].GroupName)
            {
                if (ApprovalRoles[0].EmailId.Trim() != "")
                {
                    txtEmail.Text = ApprovalRoles[0].EmailId.Trim();
                }
                else
                {
                    txtEmail.Text = "";
                }
                if (ApprovalRoles[0].CanApproveReject == "Y")
                {
                    chkWGtCanApproveReject.Checked = true;
                }
                else
                {
                    chkWGtCanApproveReject.Checked = false;
                }
                if (ApprovalRoles[0].CanOnlySeeTasksAssignedToWorkGroup == "Y")
                {
                    chkCanOnlySeeTasks.Checked = true;
                }
                else
                {
                    chkCanOnlySeeTasks.Checked = false;
                }
                if (ApprovalRoles[0].CanOnlySeeTasksAssignedToThem == "Y")
                {
                    chkCanOnlySeeTasksWhichAreAssignedThem.Checked = true;
                }
                else
                {
                    chkCanOnlySeeTasksWhichAreAssignedThem.Checked = false;
                }
                if (ApprovalRoles[0].CanSeeAllTasksFromAnyQueue == "Y")
                {
                    chkWGViewAll.Checked = true;
                }
                else
                {
                    chkWGViewAll.Checked = false;
                }
            }
        }


        /// <summary>
        /// Only shows the main panel again; no data is reloaded.
        /// </summary>
        protected void CBackBtn_Click(object sender, EventArgs e)
        {
            MainPnl.Visible = true;
        }

        protected void CProceedBtn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The three visibility check boxes act as one choice: any change to one, checking or
        /// unchecking, clears the other two. For example, checking this box after "view all" leaves
        /// only this box checked, and unchecking it leaves all three cleared.
        /// </summary>
        protected void chkCanOnlySeeTasks_CheckedChanged(object sender, EventArgs e)
        {
            chkCanOnlySeeTasksWhichAreAssignedThem.Checked = false;
            chkWGViewAll.Checked = false;
        }

        /// <summary>
        /// Keeps the same exclusive choice: any change here clears the work-group-only and view-all
        /// boxes.
        /// </summary>
        protected void chkCanOnlySeeTasksWhichAreAssignedThem_CheckedChanged(object sender, EventArgs e)
        {
            chkCanOnlySeeTasks.Checked = false;
            chkWGViewAll.Checked = false;
        }

        /// <summary>
        /// Keeps the same exclusive choice: any change here clears both of the narrower visibility
        /// boxes.
        /// </summary>
        protected void chkWGViewAll_CheckedChanged(object sender, EventArgs e)
        {
            chkCanOnlySeeTasks.Checked = false;
            chkCanOnlySeeTasksWhichAreAssignedThem.Checked = false;
        }
    }
}
