/*
 * Drives a user control for working one permit approval queue item. FillInquiryDetail loads the
 * account, permit, supplement and queue records, stores their keys in the shared session context,
 * and then fills the detail labels, the primary queue dropdowns, the comments and the
 * additional-approver grid. Additional approvers are edited only in page state: add, update and
 * delete rebuild DTO lists from the grid rows, change them and rebind, while deleted stored rows
 * move to a second grid. Role checks against the super-role setting and the primary assignment
 * group decide which buttons and fields stay enabled. The getUpdated methods read current records
 * and overlay the control values on them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitUICOutbound;
using PermitUICOutbound.Service;

namespace WebApp.UserControl
{
    public partial class PermitApprovalInquiry : System.Web.UI.UserControl
    {
        /// <summary>
        /// Collects the messages raised during one request. Validation, FillInquiryDetail and the
        /// server validator all add to it, and DisplayValidation or the validator's own handler
        /// shows them in the same request.
        /// </summary>
        private AppErrors appErrors = new AppErrors();
        private static AppLogger logger = new AppLogger(typeof(PermitApprovalInquiry));
        /// <summary>
        /// True when the user's role equals the primary assignment group, as set by
        /// FillInquiryDetail. It is kept in ViewState so it survives postbacks, and it reads as
        /// false until first assigned.
        /// </summary>
        private bool Isprimary
        {
            get
            {
                if (ViewState["Isprimary"] == null)
                {
                    ViewState["Isprimary"] = false;
                }
                return (bool)ViewState["Isprimary"];
            }
            set
            {
                ViewState["Isprimary"] = value;
            }
        }

        /// <summary>
        /// CommentType is set on every request, postbacks included, so the comment control always
        /// has it. The dropdown lists are built only on the first load and then come back from view
        /// state on postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            var irpSessCtx = ODOWSettings.SessionContext;
            CommentView1.CommentType = "WRKFLAPROVAL";
            if (!Page.IsPostBack)
            {
                InitPgeControls();

            }
        }

        /// <summary>
        /// Builds the lists that do not depend on the queue item: priority, application status,
        /// service locations and the additional-approver status. FillInquiryDetail later rebuilds
        /// ddlApplStatus with hold-day filtering.
        /// </summary>
        private void InitPgeControls()
        {
            SessionContext sessionContext = UtilSettings.SessionContext;

            // Tab Related Lists

            ClearAll();

            // Queue Details Tab
            ddlPriority.Items.Clear();
            // Item text is upper-cased for display, while the value keeps the code table value, so
            // later lookups by value are unaffected.
            foreach (ListItem items in GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("QPRIOR"))
            {
                ddlPriority.Items.Add(new ListItem(items.Text.ToUpper(), items.Value));
            }


            var appStatus = GenServiceFactory.getCodeTableService().getAllCodeTable("OOAPPSTS");
            // Removes each status whose code appears in the comma-separated NotRequiredAppStatuses
            // setting. The setting is split again for every status checked.
            appStatus = appStatus.Where(a => !ODOWSettings.NotRequiredAppStatuses.Split(',').ToList().Contains(a.TableCode)).ToList();
            AppUtil.fillDropdownlistWithoutCode(ddlApplStatus, appStatus, false, true);
            fillServiceLocationDdl();


            ddlStatus.Items.Clear();
            // ddlStatus, the status of an additional approver row, gets only codes A, D, F and P
            // from the filtered list. It shows French text when the user's language preference is
            // "F", and the trimmed English text otherwise.
            foreach (CodeTableDto items in appStatus)
            {
                if (StringUtil.equalsIgnoreCaseOr(items.TableCode.Trim(), "A", "D", "F", "P"))
                {
                    ddlStatus.Items.Add(new ListItem(sessionContext.UserLanguagePref.Equals("F") ? items.TableF.Trim() : items.TableE.Trim(), items.TableCode.Trim()));
                }
            }
        }

        #region Queue Details

        /// <summary>
        /// Fills each location dropdown only while it is empty, so postbacks keep their items and
        /// selections. The location list is fetched at most once per call and shared by both
        /// dropdowns.
        /// </summary>
        private void fillServiceLocationDdl()
        {
            List<CdLocationDto> locationDtos = null;
            if (ddlServiceLocation.Items.Count == 0)
            {
                if (locationDtos == null)
                {
                    locationDtos = GetCdLocationDtos();
                }
                ddlServiceLocation.Items.Clear();
                foreach (CdLocationDto locationDto in locationDtos)
                {
                    // Text joins id and name with a hyphen, and the value is the id alone; for
                    // example, LocId 12 and LocName "North" give the text "12-North" and the value
                    // "12". getMcsWorkQueueAssignDto and GetUpdatedMcsWorkQueueAssignDto later
                    // split this text on '-' to get the name back.
                    ddlServiceLocation.Items.Add(new ListItem(locationDto.LocId + "-" + locationDto.LocName, locationDto.LocId.ToString()));
                }
            }
            if (ddlDefaultServiceLocation.Items.Count == 0)
            {
                if (locationDtos == null)
                {
                    locationDtos = GetCdLocationDtos();
                }
                ddlDefaultServiceLocation.Items.Clear();
                foreach (CdLocationDto locationDto in locationDtos)
                {
                    ddlDefaultServiceLocation.Items.Add(new ListItem(locationDto.LocId + "-" + locationDto.LocName, locationDto.LocId.ToString()));
                }
            }
        }

        /// <summary>
        /// Keeps only locations with OffType "O", drops any id listed in the comma-separated
        /// ExcludeServiceLocations setting (compared ignoring case), and sorts by id.
        /// </summary>
        private List<CdLocationDto> GetCdLocationDtos()
        {
            List<CdLocationDto> locationDtos = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
            locationDtos = locationDtos.Where(a => a.OffType == "O").ToList();

            var excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
            locationDtos = locationDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();
            // LocId is a string, so the ordering is textual: "10" sorts before "9".
            locationDtos = locationDtos.OrderBy(a => a.LocId).ToList();
            return locationDtos;
        }

        /// <summary>
        /// Reloads the primary user list for the chosen group. Other methods call this handler
        /// directly with null arguments after they set the group, so the user list always matches
        /// the selected group.
        /// </summary>
        protected void ddlAssignedtoGrp_SelectedChanged(object sender, EventArgs e)
        {
            List<string> lstAssignUsersInRole = new List<string>();

            lstAssignUsersInRole = GenServiceFactory.getMvUserRoleService().getMvActiveUsersInRole(ddlAssignedtoGrp.SelectedValue.Trim());
            ddlAssignedtoUser.Items.Clear();
            ddlAssignedtoUser.DataSource = lstAssignUsersInRole;
            ddlAssignedtoUser.DataBind();
            // The blank first entry lets the user list stay unselected, and the required-field
            // check in the server validator tests for it.
            ddlAssignedtoUser.Items.Insert(0, new ListItem("", ""));
        }

        #endregion Queue Details

        #region Add Additional Approver
        /// <summary>
        /// Same reload as the primary handler, for the additional-approver group and user
        /// dropdowns. ClearAll, ClearOnFillDtl and the grid selection handler call it directly.
        /// </summary>
        protected void ddlAddAssignedtoGrp_SelectedChanged(object sender, EventArgs e)
        {
            List<string> lstAssignUsersInRole = new List<string>();

            lstAssignUsersInRole = GenServiceFactory.getMvUserRoleService().getMvActiveUsersInRole(ddlAddAssignedtoGrp.SelectedValue.Trim());
            ddlAddAssignedtoUser.Items.Clear();
            ddlAddAssignedtoUser.DataSource = lstAssignUsersInRole;
            ddlAddAssignedtoUser.DataBind();
            ddlAddAssignedtoUser.Items.Insert(0, new ListItem("", ""));
        }

        /// <summary>
        /// Defaults the service location to the first role record of the chosen user. It changes
        /// the location only when that record exists and its LocId is one of the listed locations.
        /// </summary>
        protected void ddlAddAssignedtoUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            var mvUserRoleDtos = GenServiceFactory.getMvUserRoleService().getMvUserRoleDtoListByUserId(ddlAddAssignedtoUser.SelectedValue);

            if (mvUserRoleDtos.Count > 0)
            {
                if (ddlServiceLocation.Items.FindByValue(mvUserRoleDtos[0].LocId) != null)
                {
                    ddlServiceLocation.SelectedValue = mvUserRoleDtos[0].LocId;
                }
            }
        }

        #endregion Additional Approver

        #region Additional Approval - Grid Related


        /// <summary>
        /// Copies the selected grid row into the edit controls and switches the buttons to update
        /// mode. The hidden assign id records which stored row is being edited, with an empty value
        /// for a row not yet saved.
        /// </summary>
        protected void grdSecApprover_SelectedIndexChanged(object sender, EventArgs e)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            GridViewRow row = grdSecApprover.SelectedRow;
            if (row != null)
            {
                Label lbl;

                lbl = row.FindControl("lblAssignId") as Label;
                hdfAssignId.Value = lbl.Text.Trim();

                lbl = row.FindControl("lblAssigntoGrp") as Label;
                Label lblAssigntoGrp = lbl;


                if (ddlAddAssignedtoGrp.Items.FindByValue(lbl.Text.Trim()) != null)
                {
                    ddlAddAssignedtoGrp.SelectedValue = lbl.Text.Trim();
                    // The group must be selected and its user list rebuilt before the user can be
                    // selected; otherwise FindByValue below would search the previous group's
                    // users.
                    ddlAddAssignedtoGrp_SelectedChanged(null, null);
                }

                lbl = row.FindControl("lblAssigntoUser") as Label;
                if (ddlAddAssignedtoUser.Items.FindByValue(lbl.Text.Trim()) != null)
                {
                    ddlAddAssignedtoUser.SelectedValue = lbl.Text.Trim();
                }


                lbl = row.FindControl("lblLocId") as Label;
                if (ddlServiceLocation.Items.FindByValue(lbl.Text.Trim()) != null)
                {
                    ddlServiceLocation.SelectedValue = lbl.Text.Trim();
                }


                lbl = row.FindControl("lblstatuscd") as Label;
                ddlStatus.SelectedValue = lbl.Text.Trim();

                lbl = row.FindControl("lblLastUpdDate") as Label;
                // The label text is parsed back to a date and reformatted, so the field shows the
                // same format as freshly loaded rows.
                CnfLastUpdDate.Text = AppUtil.DateTimeToString(StringUtil.ConvertToDateTime(lbl.Text.Trim()));

                lbl = row.FindControl("lblLastupdUsrId") as Label;
                CnfAddLastUpdUserId.Text = lbl.Text.Trim();

                // Update mode enables Update and disables Add for users allowed to add.
                EnableButtion(true);

                var ooSuperRole = ODOWSettings.OOSuperRole.Split(',');

                // A primary or super-role user may edit only the status of rows assigned to their
                // own role group. For any other group, the status stays disabled and the early
                // return skips the enabling line. All other users get the status enabled, since
                // grdSecApprover_RowDataBound already limits their selectable rows to their own
                // group.
                if (Isprimary || StringUtil.equalsIgnoreCaseOr(sessionContext.Role, ooSuperRole))
                {
                    if (sessionContext.Role.ToUpper().Trim() != lblAssigntoGrp.Text.Trim().ToUpper())
                    {
                        ddlStatus.Enabled = false;
                        return;
                    }
                }
                ddlStatus.Enabled = true;
            }
        }

        #endregion Additional Approval - Grid Related

        #region BAnalysis Button Event
        /// <summary>
        /// Clears the session's CurrentData and opens the display page in a popup through a script
        /// registered with ScriptManager, so it also runs after a partial postback.
        /// </summary>
        protected void BAnalysisBtn_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            PermitReport myReports = new PermitReport();
            var s = "";
            s = "";
            sessionContext.CurrentData = s;
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "popup", "window.open('../Billing/DisplayPage.aspx','','height=630,width=865,status=yes,left=100,top=20,toolbar=no,menubar=no,scrollbars=yes,location=center,resizable=yes');", true);
        }
        #endregion

        #region Submit Button Event
        /// <summary>
        /// Validates the new approver in add mode, appends it to the grid, and returns the form to
        /// its cleared add state.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            ValidateAdditionalApproval(appErrors, true);
            DisplayValidation(appErrors);
            // DisplayValidation marks the custom validator invalid when any message was collected,
            // and Page.IsValid reflects each validator's state, so the grid changes only when
            // there are no messages.
            if (Page.IsValid)
            {
                DisplayValidation(appErrors);

                FillgrdSecAdditonalApprover(false);

                EnableButtion(false);

                // New rows always start with status P, and the status stays locked until a row is
                // selected.
                ddlStatus.SelectedValue = "P";
                ddlStatus.Enabled = false;
            }
        }

        /// <summary>
        /// Validation runs in update mode, which skips the five-row limit and leaves the selected
        /// row out of the duplicate check. The grid is then rebuilt without the selected row and
        /// the edited copy is appended.
        /// </summary>
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            ValidateAdditionalApproval(appErrors, false);
            DisplayValidation(appErrors);

            if (Page.IsValid)
            {
                DisplayValidation(appErrors);

                FillgrdSecAdditonalApprover(true);

                EnableButtion(false);

                ddlStatus.SelectedValue = "P";
                ddlStatus.Enabled = false;
            }
        }

        /// <summary>
        /// Splits the grid rows by their delete checkbox, rebinds the grid with the unchecked rows,
        /// and moves the checked stored rows into grdDelSecApprover.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            //Current AdditionalApprover GridView
            var list = GetRowsFromAdditionalApproverGrid(false);

            var notDeleted = list.Where(a => a.ChkDelete == false).ToList();

            var toBeDeleted = list.Where(a => a.ChkDelete == true).ToList();


            // The selected index is reset before rebinding so a stale index does not highlight a
            // different row after the list shrinks.
            grdSecApprover.SelectedIndex = -1;
            BindAdditionalApproverGridAll(notDeleted);

            // Rows already queued in the delete grid are read back first, so deletions accumulate
            // across several delete clicks.
            var notDeletedRecords = GetRowsFromDelAdditionalApproverGrid();
            if (toBeDeleted.Count > 0)
            {
                foreach (var data in toBeDeleted)
                {
                    // An ASSIGN_ID of 0 is treated as a row added on this page and not yet stored,
                    // so it is dropped without being queued.
                    if (data.ASSIGN_ID == 0)
                    {
                        data.ChkUpdate = "";
                        data.ChkDelete = false;
                        data.ChkAdd = "";
                    }
                    else
                    {
                        data.ChkUpdate = "";
                        data.ChkDelete = true;
                        data.ChkAdd = "";
                        // A stored row is kept with ChkDelete true and its add and update flags
                        // cleared, so it is marked only for deletion.
                        notDeletedRecords.Add(data);
                    }
                }
                BindAdditionalApproverDeleteGrid(notDeletedRecords);
            }

            ClearAll();
            EnableButtion(false);
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            ClearAll();
            EnableButtion(false);
        }


        #endregion Submit button

        #region Event Utilites
        /// <summary>
        /// Resets the additional-approver editor to add mode. It assumes the group, location and
        /// status lists already have items, unlike ClearOnFillDtl, which checks first.
        /// </summary>
        public void ClearAll()
        {

            ddlAddAssignedtoGrp.SelectedIndex = 0;
            // The user list is rebuilt for the blank group, which leaves only the blank user.
            ddlAddAssignedtoGrp_SelectedChanged(null, null);


            ddlServiceLocation.SelectedIndex = 0;


            ddlStatus.SelectedIndex = 0;

            CnfAddLastUpdUserId.Text = string.Empty;
            CnfLastUpdDate.Text = string.Empty;

            hdfAssignId.Value = string.Empty;
            // The status is forced to P and locked; it is enabled again only when a grid row is
            // selected.
            ddlStatus.SelectedValue = "P";
            ddlStatus.Enabled = false;
        }

        /// <summary>
        /// Resets the editor before a new queue item loads. Each reset runs only when the list has
        /// items, because on a first fill the group list may not be bound yet. It also clears the
        /// e-mail box, which ClearAll leaves alone.
        /// </summary>
        public void ClearOnFillDtl()
        {
            if (ddlAddAssignedtoGrp.Items.Count > 0)
            {
                ddlAddAssignedtoGrp.SelectedIndex = 0;
                ddlAddAssignedtoGrp_SelectedChanged(null, null);
            }

            if (ddlServiceLocation.Items.Count > 0)
            {
                ddlServiceLocation.SelectedIndex = 0;
            }

            if (ddlStatus.Items.Count > 0)
            {
                ddlStatus.SelectedIndex = 0;
            }

            if (ddlStatus.Items.Count > 0)
            {
                ddlStatus.SelectedValue = "P";
            }

            CnfAddLastUpdUserId.Text = string.Empty;
            CnfLastUpdDate.Text = string.Empty;
            hdfAssignId.Value = string.Empty;
            emailIdTxt.Text = string.Empty;
        }

        /// <summary>
        /// Sets the add/update button state. Super-role or primary users get Add only outside
        /// update mode and keep their Delete state. Everyone else loses both Add and Delete. Update
        /// follows the mode for all users.
        /// </summary>
        private void EnableButtion(bool IsInUpdateMode)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            var ooSuperRole = ODOWSettings.OOSuperRole.Split(',');
            if (StringUtil.equalsIgnoreCaseOr(sessionContext.Role, ooSuperRole) || Isprimary)
            {
                btnAdd.Enabled = !IsInUpdateMode;
            }
            else
            {
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
            }

            btnUpdate.Enabled = IsInUpdateMode;
        }

        /// <summary>
        /// Adds messages to the given collection and does not stop at the first one, so the user
        /// sees every problem at once.
        /// </summary>
        private void ValidateAdditionalApproval(AppErrors appErrorsObj, bool isFromAdd)
        {
            // In add mode, a grid already showing five rows rejects another row with GEN4144.
            // Updates replace a row, so they skip this limit.
            if (isFromAdd && grdSecApprover.Rows.Count == 5)
            {
                appErrorsObj.addAppError(IrpSettings.ApplicationMessages("GEN4144"));
            }

            if (StringUtil.isBlank(ddlAddAssignedtoGrp.SelectedValue.Trim()))
            {
                appErrorsObj.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblAssgndtoGrp));
            }

            if (StringUtil.isBlank(ddlServiceLocation.SelectedValue.Trim()))
            {
                appErrorsObj.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblServiceLocation));
            }

            if (StringUtil.isBlank(ddlStatus.SelectedValue.Trim()))
            {
                appErrorsObj.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblStatus));
            }


            List<McsWorkQueueAssignDto> gridWorkQueueAssignDtos = null;
            // When a row is selected, which is update mode, it is left out so an edited row is not
            // counted as its own duplicate.
            if (grdSecApprover.SelectedIndex > -1)
            {
                gridWorkQueueAssignDtos = GetRowsFromAdditionalApproverGrid(true);
            }
            else
            {
                gridWorkQueueAssignDtos = GetRowsFromAdditionalApproverGrid(false);
            }
            // The check compares the dropdowns' display text with the grid's group and user,
            // ignoring case and skipping rows with status D. For example, adding the same group
            // and user twice fails with GEN4268 unless the first row has status D.
            int groupUserCount = gridWorkQueueAssignDtos.Where(a => a.ASSIGN_TO_GROUP.ToUpper().Trim() == ddlAddAssignedtoGrp.SelectedItem.Text.Trim().ToUpper() &&
                a.ASSIGN_TO_USER.Trim().ToUpper() == ddlAddAssignedtoUser.SelectedItem.Text.Trim().ToUpper() &&
                a.STATUS.Trim().ToUpper() != "D").Count();
            if (groupUserCount > 0)
            {
                appErrorsObj.addAppError(IrpSettings.ApplicationMessages("GEN4268", Resources.Text.lblAssgndtoUser));
            }
        }

        /// <summary>
        /// Rebuilds the grid from its current rows plus one DTO built from the edit controls. When
        /// skipselected is true, the selected row is left out, so the edited row ends up at the
        /// bottom. For example, editing row 1 of rows 1, 2, 3 gives the order 2, 3, 1.
        /// </summary>
        private void FillgrdSecAdditonalApprover(bool skipselected)
        {
            var gridWorkQueueAssignDtos = GetRowsFromAdditionalApproverGrid(skipselected);
            var newGridWorkQueueAssignDto = GetUpdatedMcsWorkQueueAssignDto(skipselected);

            gridWorkQueueAssignDtos.Add(newGridWorkQueueAssignDto);


            grdSecApprover.SelectedIndex = -1;
            BindAdditionalApproverGridAll(gridWorkQueueAssignDtos);

            ClearAll();
        }

        /// <summary>
        /// Reads each data row of the approver grid back into a DTO, because the grid rows are the
        /// only store of unsaved approver changes between postbacks.
        /// </summary>
        public List<McsWorkQueueAssignDto> GetRowsFromAdditionalApproverGrid(bool skipSelected)
        {
            var workQueueAssignDtos = new List<McsWorkQueueAssignDto>();
            foreach (GridViewRow row in grdSecApprover.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    if ((row.RowIndex == grdSecApprover.SelectedIndex) && skipSelected == true)
                    {
                        continue;
                    }

                    var workQueueAssignDto = getMcsWorkQueueAssignDto(row);
                    workQueueAssignDtos.Add(workQueueAssignDto);
                }
            }
            return workQueueAssignDtos;
        }

        /// <summary>
        /// Rebuilds a DTO from the labels, checkbox and hidden fields of one row. It serves both
        /// the approver grid and the delete grid, so both must use the same control ids.
        /// </summary>
        private McsWorkQueueAssignDto getMcsWorkQueueAssignDto(GridViewRow row)
        {
            var mcsWorkQueueAssignDto = new McsWorkQueueAssignDto();
            Label label;

            label = (Label)row.FindControl("lblqueueId");
            mcsWorkQueueAssignDto.QUEUE_ID = Convert.ToInt32(label.Text);

            label = (Label)row.FindControl("lblAssignId");
            mcsWorkQueueAssignDto.ASSIGN_ID = Convert.ToInt32(label.Text);


            label = (Label)row.FindControl("lblAssigntoGrp");
            mcsWorkQueueAssignDto.ASSIGN_TO_GROUP = label.Text;

            label = (Label)row.FindControl("lblAssigntoUser");
            mcsWorkQueueAssignDto.ASSIGN_TO_USER = label.Text;

            label = (Label)row.FindControl("lblLocName");
            // Takes the second hyphen-separated part of the location text; for example, "12-North"
            // gives "North".
            var locName = label.Text.Trim().Split('-')[1];
            mcsWorkQueueAssignDto.LOC_NAME = locName;

            label = (Label)row.FindControl("lblLocId");
            mcsWorkQueueAssignDto.LOC_ID = label.Text.Trim();

            label = (Label)row.FindControl("lblstatuscd");
            mcsWorkQueueAssignDto.STATUS = label.Text;

            label = (Label)row.FindControl("lblLastUpdDate");
            mcsWorkQueueAssignDto.LAST_UPD_TS = StringUtil.ConvertToDateTime(label.Text);

            label = (Label)row.FindControl("lblLastupdUsrId");
            mcsWorkQueueAssignDto.LAST_UPD_USERID = label.Text;

            var checkbox = (CheckBox)row.FindControl("chkDelAdditionalApprovers");
            mcsWorkQueueAssignDto.ChkDelete = checkbox.Checked;

            Label lblrowIndex = row.FindControl("lblrowIndex") as Label;
            HiddenField hdfAdd = row.FindControl("hdfAdd") as HiddenField;
            HiddenField hdfUpdate = row.FindControl("hdfUpdate") as HiddenField;

            // The condition counts grdSecApprover rows even when the row comes from
            // grdDelSecApprover. With any approver row present, a row label of 3 gives Row 2; with
            // the approver grid empty, it gives Row 3.
            if (grdSecApprover.Rows.Count >= 1)
            {
                mcsWorkQueueAssignDto.Row = Convert.ToInt32(lblrowIndex.Text) - 1;
            }
            else
            {
                mcsWorkQueueAssignDto.Row = Convert.ToInt32(lblrowIndex.Text);
            }

            mcsWorkQueueAssignDto.ChkAdd = hdfAdd.Value;
            mcsWorkQueueAssignDto.ChkUpdate = hdfUpdate.Value;
            return mcsWorkQueueAssignDto;
        }

        /// <summary>
        /// Builds the DTO for the row being added or updated from the edit controls and session
        /// context. The branches set the add/update flags and status that btnDelete_Click and the
        /// grid later carry.
        /// </summary>
        private McsWorkQueueAssignDto GetUpdatedMcsWorkQueueAssignDto(bool skipselected)
        {
            var mcsWorkQueueAssignDto = new McsWorkQueueAssignDto();
            var irpSessCtx = ODOWSettings.SessionContext;

            // Row is the current grid row count, so with two rows shown the new DTO gets Row 2.
            mcsWorkQueueAssignDto.Row = grdSecApprover.Rows.Count;
            mcsWorkQueueAssignDto.QUEUE_ID = irpSessCtx.QueueId;
            // An empty hidden id gives 0, the value that the update branch below and
            // btnDelete_Click treat as an unsaved row.
            mcsWorkQueueAssignDto.ASSIGN_ID = hdfAssignId.Value.Trim() == string.Empty ? 0 : Convert.ToInt32(hdfAssignId.Value.Trim());
            mcsWorkQueueAssignDto.ASSIGN_TO_GROUP = ddlAddAssignedtoGrp.SelectedValue.Trim().ToUpper();
            mcsWorkQueueAssignDto.ASSIGN_TO_USER = ddlAddAssignedtoUser.SelectedValue.Trim().ToUpper();

            mcsWorkQueueAssignDto.LOC_ID = ddlServiceLocation.SelectedValue.Trim();
            var locName = "";
            // The name is split from the dropdown text only when a location is chosen, so a blank
            // selection leaves LOC_NAME empty instead of failing on the split.
            if (ddlServiceLocation.SelectedValue.Trim() != "")
                locName = ddlServiceLocation.SelectedItem.Text.Trim().Split('-')[1];
            mcsWorkQueueAssignDto.LOC_NAME = locName;


            // An add always gets status P and add flag A. An update of a row with id 0 stays an
            // add and gets creator details. An update of a stored row gets flag U and takes the
            // status chosen in ddlStatus.
            if (!skipselected)
            {
                mcsWorkQueueAssignDto.STATUS = "P";
                mcsWorkQueueAssignDto.ChkAdd = "A";
                mcsWorkQueueAssignDto.ChkUpdate = string.Empty;
            }
            else
            {
                if (mcsWorkQueueAssignDto.ASSIGN_ID == 0)
                {
                    mcsWorkQueueAssignDto.ChkUpdate = string.Empty;
                    mcsWorkQueueAssignDto.ChkAdd = "A";
                    mcsWorkQueueAssignDto.STATUS = "P";
                    mcsWorkQueueAssignDto.CREATE_USERID = irpSessCtx.UserId.ToUpper().Trim();
                    mcsWorkQueueAssignDto.CREATE_TS = DateTime.Now;
                }
                else
                {
                    mcsWorkQueueAssignDto.ChkUpdate = "U";
                    mcsWorkQueueAssignDto.STATUS = ddlStatus.SelectedValue.Trim().ToUpper();
                    mcsWorkQueueAssignDto.ChkAdd = string.Empty;
                }
            }

            // Comment number, approval order and delete flag take fixed values for every row built
            // here.
            mcsWorkQueueAssignDto.COMMENT_NBR = 0;
            mcsWorkQueueAssignDto.APPROVAL_ORDER = 1;
            mcsWorkQueueAssignDto.ChkDelete = false;

            mcsWorkQueueAssignDto.LAST_UPD_TS = AppUtil.stringToDateTime(DateTime.Now);
            mcsWorkQueueAssignDto.LAST_UPD_USERID = irpSessCtx.UserId.ToUpper().Trim();
            mcsWorkQueueAssignDto.OFFICE_ID = irpSessCtx.OfficeId;

            return mcsWorkQueueAssignDto;
        }

        /// <summary>
        /// Binds the given rows, treating null as empty, and hides the grid when there is nothing
        /// to show.
        /// </summary>
        private void BindAdditionalApproverGridAll(List<McsWorkQueueAssignDto> mcsWorkQueueAssignDtos)
        {
            if (mcsWorkQueueAssignDtos == null)
            {
                mcsWorkQueueAssignDtos = new List<McsWorkQueueAssignDto>();
            }
            grdSecApprover.DataSource = mcsWorkQueueAssignDtos;
            grdSecApprover.DataBind();

            if (mcsWorkQueueAssignDtos.Count > 0)
            {
                grdSecApprover.Visible = true;
            }
            else
            {
                grdSecApprover.Visible = false;
            }
        }

        /// <summary>
        /// Reads back the rows queued for deletion. Since that grid holds no selection, no row is
        /// skipped.
        /// </summary>
        public List<McsWorkQueueAssignDto> GetRowsFromDelAdditionalApproverGrid()
        {
            var workQueueAssignDtos = new List<McsWorkQueueAssignDto>();
            foreach (GridViewRow row in grdDelSecApprover.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    var workQueueAssignDto = getMcsWorkQueueAssignDto(row);
                    workQueueAssignDtos.Add(workQueueAssignDto);
                }
            }
            return workQueueAssignDtos;
        }

        /// <summary>
        /// Binds the queued deletions. Unlike the approver grid, its visibility is not changed
        /// here.
        /// </summary>
        private void BindAdditionalApproverDeleteGrid(List<McsWorkQueueAssignDto> mcsWorkQueueAssignDtos)
        {
            if (mcsWorkQueueAssignDtos == null)
            {
                mcsWorkQueueAssignDtos = new List<McsWorkQueueAssignDto>();
            }
            grdDelSecApprover.DataSource = mcsWorkQueueAssignDtos;
            grdDelSecApprover.DataBind();
        }

        public List<CommentDtoVO> GetCommentList()
        {
            return CommentView1.getCommentList();
        }
        #endregion Event Utilites

        #region Server Validation
        /// <summary>
        /// Checks the whole approval form and fails the validator with every collected message. It
        /// adds to the shared appErrors, so messages raised earlier in the request are shown with
        /// these.
        /// </summary>
        protected void AdditionalApproverCustVal_ServerValidate(object source, ServerValidateEventArgs args)
        {
            appErrors.addAppErrors(AppUtil.ValidateEmailId(lblEmail.Text, emailIdTxt.Text));
            SessionContext sessionContext = UtilSettings.SessionContext;
            if (ddlAssignedtoGrp.SelectedValue.Trim() == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.hdrPrimaryQueueDetails + " - " + lblAssignedtoGrp.Text));
            }
            if (ddlAssignedtoUser.SelectedValue.Trim() == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.hdrPrimaryQueueDetails + " - " + lblAssignedtoUser.Text));
            }

            var mcsWorkQueueAssignDtos = GetRowsFromAdditionalApproverGrid(false);
            // When the application status is A, at least one comment is required if any additional
            // approver row has a status other than A. For example, rows with A and P and no
            // comments fail with GEN4223.
            if (ddlApplStatus.SelectedValue.Trim() == "A")
            {
                int statusCount = mcsWorkQueueAssignDtos.Where(a => a.STATUS.Trim() != "A").Count();
                int DCCommentCount = CommentView1.getCommentList().Count;

                if (statusCount > 0 && DCCommentCount == 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblComment));
                }
            }
            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, sessionContext.PermitMm);
            // For VCE permits being set to A whose permit code is in neither the mobile crane nor
            // the road building machine list, the load dimension's axle must have a bridge
            // calculation result, or GEN4290 is added.
            if (ddlApplStatus.SelectedValue.Trim() == "A" && sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.VCE) && !ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd) && !ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext.PermitCd))
            {
                var mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.getLdUid());
                if (mcsPermitOdowLoadDimDto != null && odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(mcsPermitOdowLoadDimDto.AxleUid)== null)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4290"));
                }
            }

            // While the queue panel is editable, the statuses NS, PD and CM cannot be chosen here.
            if (permitQueuePnl.Enabled && StringUtil.equalsIgnoreCaseOr(ddlApplStatus.SelectedValue.Trim(), "NS", "PD", "CM"))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4295",Resources.Text.lblAppStatus,ddlApplStatus.SelectedItem.Text));
            }
            // The document check runs only when the permit definition has at least one mandatory
            // document.
            var checkWebService = odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, odSupplementDto.PermitCode, odSupplementDto.PermitDefSeqNbr, odSupplementDto.SuppTypeInd);
            if (checkWebService.Count() > 0)
            {
                if (checkWebService.Where(a => a.IsMandatory == Constants.YES).Count() > 0)
                {
                    //if no supporting docs was uploaded show warning message asking the user to confirm he/she wanted to approve without anything has been saved to the external systme      
                    PermitWebProcessDto externalApplicationInfoDto = odowServiceLocator.getWebProcessingService().getMcsPermitWebProcessDto(odSupplementDto.AccountNbr, odSupplementDto.PermitCode, odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr, odSupplementDto.SuppNbr, odSupplementDto.PermitMm);
                    // The first submission with no uploaded image file adds GEN4324 and sets
                    // hdfWarning. A second submission finds the hidden field set and skips the
                    // message, so the warning acts as a confirmation step.
                    if (externalApplicationInfoDto != null && StringUtil.trimToEmpty(externalApplicationInfoDto.Imagefile) == "" && StringUtil.trimToEmpty(hdfWarning.Value) == "")
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4324"));
                        hdfWarning.Value = "Warning";
                    }
                }
            }



            // The validator fails only when messages exist, and it shows them joined as a single
            // error message.
            if (AppUtil.extractMessages(appErrors) != null)
            {
                args.IsValid = false;
                AdditionalApproverCustVal.ErrorMessage = AppUtil.extractString(appErrors);
            }
        }

        #endregion

        #region All Other Rows Disabled Select Button

        /// <summary>
        /// For users who are neither primary nor super-role, each row's Select link is enabled only
        /// when the row's group equals the user's role, so they can edit just their own group's
        /// row.
        /// </summary>
        protected void grdSecApprover_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            var ooSuperRole = ODOWSettings.OOSuperRole.Split(',');
            var sessionContext = UtilSettings.SessionContext;
            if (!Isprimary && !StringUtil.equalsIgnoreCaseOr(sessionContext.Role, ooSuperRole) &&
                e.Row.RowType == DataControlRowType.DataRow)
            {
                var btn = (LinkButton)e.Row.FindControl("selectLbtn");
                if (((Label)e.Row.FindControl("lblAssigntoGrp")).Text.ToUpper().Trim() == UtilSettings.SessionContext.Role.Trim().ToUpper())
                {
                    btn.Enabled = true;
                }
                else
                {
                    btn.Enabled = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Loads one queue item into the control. Session context is filled before the helper fills
        /// run, because fillPermitDetails, FillGridView and getAllReasons read their keys from it.
        /// Role checks come last, so they can override the enabled state set by the fills.
        /// </summary>
        public void FillInquiryDetail(int accountno, string permitno, int QueueId)
        {
            ClearOnFillDtl();
            SessionContext irpSessCtx = ODOWSettings.SessionContext;

            var odAccountDto = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(accountno);
            if (odAccountDto != null)
            {
                // A violation flag on the account adds GEN4111 and fails the validator, and
                // DisplayValidation at the end shows it.
                if (odAccountDto.ViolationF == "Y")
                {
                    appErrors.addAppError(new AppError((IrpSettings.ApplicationMessages("GEN4111").getMessage()), false));
                    AdditionalApproverCustVal.IsValid = false;
                }
            }

            List<CommentDtoVO> commentDtoVOs = null;

            EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountno);
            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplemetDetailsByQueueId(accountno, QueueId);

            //Get Submitted PermitDtos
            CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDto(ODOWSettings.BaseJuris, odSupplementDto.PermitCode, odSupplementDto.PermitDefSeqNbr);

            var odPermitDto = odowServiceLocator.getPermitService().getPermitDto(accountno, odSupplementDto.PermitCode, (int)odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr, odSupplementDto.PermitMm);

            // For Primary Queue
            ODWorkQueueDto odWorkQueueDto = odowServiceLocator.getODWorkQueueService().getWorkQueueDto(QueueId);
            McsWorkQueueAssignDto mcsWorkQueueAssignDtoPrimary = odowServiceLocator.getMcsWorkQueueAssignService().getPrimaryWorkQueueAssignDto(QueueId);

            // For Additional Queue
            var mcsWorkQueueAssignDtos = odowServiceLocator.getMcsWorkQueueAssignService().getWorkQueueAssignDtos(QueueId);

            // For retrieving Notification Details
            ODQueueNotificationDto queueNotifDto = odowServiceLocator.getODQueueNotifService().getQueueNotifDto(QueueId);

            // When the queued supplement is not the permit's current supplement, the matching
            // history record is converted and used instead, so the screen shows the version being
            // approved.
            if (odSupplementDto.SuppNbr != odPermitDto.SuppNbr)
            {
                ODPermitHistDto odPermitHistDto = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(odSupplementDto.AccountNbr, odSupplementDto.PermitCode, odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr, odSupplementDto.PermitMm, (int)odSupplementDto.SuppNbr);
                odPermitDto = odowServiceLocator.getPermitService().convertToPermitDto(odPermitHistDto);
            }

            PermitWorkFlowEditMatrix myObjAssignment = new PermitWorkFlowEditMatrix();
            List<WorkGroup> Role = myObjAssignment.permitApprovalRoles(irpSessCtx.Role);
            Assignment assignment = myObjAssignment.getDefaultAssignmentForQueue(odWorkQueueDto.QueueType);

            // These session values drive later calls in this method and the save methods; for
            // example, AssignId selects the primary assignment in
            // GetUpdatedPrimaryWorkQueueAssignDto.
            irpSessCtx.setCan(entClientDto.can);


            irpSessCtx.PermitAccountNo = entClientDto.can;
            irpSessCtx.PermitCd = odSupplementDto.PermitCode;
            irpSessCtx.PermitCcYy = odPermitDto.PermitCCYY;
            irpSessCtx.PermitSupSeqNo = odPermitDto.SeqNbr;
            irpSessCtx.SupplementNbr = odSupplementDto.SuppNbr;
            irpSessCtx.CurrentAction = "permitApproval";
            irpSessCtx.IrpFunction = "permitApproval";
            irpSessCtx.QueueId = QueueId;
            irpSessCtx.NscExempCode = entClientDto.NscExempCode;
            irpSessCtx.setPermitType(cdPermitTypesDto.PermitName);
            irpSessCtx.ApplNbr = odSupplementDto.ApplicationNbr;
            irpSessCtx.PermitCategory = PermitServiceUtil.getPermitCategory(irpSessCtx.PermitCd);
            irpSessCtx.AssignId = mcsWorkQueueAssignDtoPrimary.ASSIGN_ID;
            irpSessCtx.PermitMm = odPermitDto.PermitMm;
            irpSessCtx.SessionNbr = odSupplementDto.SessionNbr;
            irpSessCtx.PermitSeqNbr = odSupplementDto.PermitDefSeqNbr;
            var sessionTransDto = odowServiceLocator.getODWorkInProgressService().getTransactionIdFor(odSupplementDto.SessionNbr);
            irpSessCtx.TransectionId = Convert.ToInt32(sessionTransDto.ServiceTransId);

            var queuePermitCategory = irpSessCtx.PermitCategory;
            if(odSupplementDto != null) 
            {
                var mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
                if(mcsPermitOdowLoadDimDto != null && mcsPermitOdowLoadDimDto.CodeType == ODOWConstants.CodeTypes.SUPER_LOAD)
                {
                    // A superload dimension record switches the category used for the hold-day
                    // lookup below. The session's PermitCategory itself is not changed.
                    queuePermitCategory = "SINGLE TRIP SUPERLOAD";
                }

                var appStatus = GenServiceFactory.getCodeTableService().getAllCodeTable("OOAPPSTS");
                appStatus = appStatus.Where(a => !ODOWSettings.NotRequiredAppStatuses.Split(',').ToList().Contains(a.TableCode)).ToList();
                // The HL status is offered only when the queue category's default assignment has
                // more than zero hold days.
                if(Convert.ToInt32(myObjAssignment.getDefaultAssignmentForQueue(queuePermitCategory).QueueHoldDays) <= 0) 
                {
                    appStatus = appStatus.Where(a => a.TableCode != "HL").ToList();
                }
                AppUtil.fillDropdownlistWithoutCode(ddlApplStatus, appStatus, false, true);
            }
            // FillPrimaryDetails runs after the status list is rebuilt, so it can select the
            // permit's application status in the new list.
            fillAccDetails(entClientDto);
            fillPermitDetails(odSupplementDto);
            FillPrimaryddlAssignedGroupAndUser(mcsWorkQueueAssignDtoPrimary, assignment);
            FillAdditionalddlAssignedGroupAndUser(Role);
            FillPrimaryDetails(odWorkQueueDto, queueNotifDto, mcsWorkQueueAssignDtoPrimary, odPermitDto);

            getAllReasons();

            var local = irpSessCtx.UserLanguagePref;
            if (StringUtil.equalsIgnoreCase(local, Constants.LanguagePreferences.FRENCH))
            {
                CnfPermitType.Text = cdPermitTypesDto.PermitNameFr;
            }
            else
            {
                CnfPermitType.Text = cdPermitTypesDto.PermitName;
            }
            CnfApplicationNo.Text = Convert.ToString(irpSessCtx.ApplNbr);
            if (odPermitDto != null)
            {
                //RPrint Permit fields
                string statusCodeDesc = string.Empty;
                if (!StringUtil.isEmptyTrim(odPermitDto.PermitStatus))
                {
                    // The description is stored as code and text joined by a hyphen. The label
                    // shows the text part, and ViewState keeps the whole value for
                    // GetUpdatedPermitDto, which takes back the code part.
                    statusCodeDesc = GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif("OOPMTSTS", odPermitDto.PermitStatus.Trim().ToUpper());
                    if (StringUtil.isNotBlank(statusCodeDesc.Trim()))
                    {
                        hdfPermitStstusDesc.Value = statusCodeDesc;
                        ViewState["PermitStatusDesc"] = statusCodeDesc;
                        CnfPermitStatus.Text = statusCodeDesc.Split('-')[1].Trim();
                    }
                }
                CnfPermitEffDt.Text = StringUtil.DateToString(odPermitDto.PermitEffDT);
                CnfPermitExpDt.Text = AppUtil.DateToString(odPermitDto.PermitExpDT);
                CnfPermitStatusDate.Text = AppUtil.DateToString(odPermitDto.AppStatusDate);
                CnfIdenticalPermitCount.Text = Convert.ToString(odPermitDto.IdenticalPermits);

                // Only single-trip permits show the second and third date rows. Each date label is
                // filled only when its date is not DateTime.MinValue.
                if (irpSessCtx.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
                {
                    trSingleSecondDate.Visible = true;
                    trSingleThirdDate.Visible = true;

                    if (odPermitDto.PermitEffDt2 != DateTime.MinValue)
                    {
                        lblPermitEffDate2.Text = StringUtil.DateToString(odPermitDto.PermitEffDt2);
                    }

                    if (odPermitDto.PermitExpDt2 != DateTime.MinValue)
                    {
                        lblPermitExpDt2.Text = StringUtil.DateToString(odPermitDto.PermitExpDt2);
                    }

                    if (odPermitDto.PermitEffDt3 != DateTime.MinValue)
                    {
                        lblPermitEffDate3.Text = StringUtil.DateToString(odPermitDto.PermitEffDt3);
                    }

                    if (odPermitDto.PermitExpDt3 != DateTime.MinValue)
                    {
                        lblPermitExpDt3.Text = StringUtil.DateToString(odPermitDto.PermitExpDt3);
                    }
                }
                else
                {
                    trSingleSecondDate.Visible = false;
                    trSingleThirdDate.Visible = false;
                }
            }
            CnfLastUpdTs.Text = AppUtil.DateTimeToString(odWorkQueueDto.LastUpdTs);
            CnfLastUpdUserId.Text = odWorkQueueDto.LastUpdUserId;


            // qTypeLbl was filled by FillPrimaryDetails above, so this check depends on that call
            // coming first.
            if (StringUtil.equalsIgnoreCaseOr(qTypeLbl.Text.ToUpper(), ODOWConstants.QueueTypes["OSSL"], ODOWConstants.QueueTypes["OSLS"]))
            {
                BAnalysisBtn.Visible = true;
            }
            else
            {
                BAnalysisBtn.Visible = false;

            }

            // Populating the Comments
            commentDtoVOs = GenServiceFactory.getCommentService().getCommentVOList(irpSessCtx.PermitAccountNo, (int)irpSessCtx.PermitCcYy, irpSessCtx.PermitSupSeqNo, (int)irpSessCtx.SupplementNbr, irpSessCtx.PermitNo, irpSessCtx.PermitCd, CommentView1.CommentType, irpSessCtx.PermitMm);

            // The comments are bound even when the list is empty, so comments from a previously
            // loaded item are replaced.
            if (commentDtoVOs.Count > 0)
            {
                CommentView1.FillDataSource = commentDtoVOs;
                CommentView1.DataBind();
            }
            else
            {
                CommentView1.FillDataSource = commentDtoVOs;
                CommentView1.DataBind();
            }

            hdfAssignId.Value = string.Empty;

            var ooSuperRole = ODOWSettings.OOSuperRole.Split(',');
            // Non-super users start with the primary fields locked. Members of the primary group
            // get Isprimary, and they get the fields back if their first approval role can approve
            // or reject. Others lose all three grid buttons. Super-role users keep the fields and
            // the Add and Delete buttons, and are primary only if their role is the primary group.
            if (!StringUtil.equalsIgnoreCaseOr(irpSessCtx.Role, ooSuperRole))
            {
                EnablePrimaryQDetails(false);
                if (irpSessCtx.Role.ToUpper() == mcsWorkQueueAssignDtoPrimary.ASSIGN_TO_GROUP.ToUpper())
                {
                    Isprimary = true;
                    // Role is assumed to have at least one entry here;
                    // FillAdditionalddlAssignedGroupAndUser checks the count, but this line does
                    // not.
                    if (Role[0].CanApproveReject == "Y")
                    {
                        EnablePrimaryQDetails(true);
                    }
                    // When the primary assignment names a specific user and it is someone else,
                    // GEN4267 is shown with that user's id, but the fields stay enabled.
                    if (mcsWorkQueueAssignDtoPrimary.ASSIGN_TO_USER.Trim() != "")
                    {
                        if (irpSessCtx.UserId.ToUpper().Trim() != mcsWorkQueueAssignDtoPrimary.ASSIGN_TO_USER.ToUpper().Trim())
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4267", mcsWorkQueueAssignDtoPrimary.ASSIGN_TO_USER.ToUpper()));
                        }
                    }
                }
                else
                {
                    Isprimary = false;
                    btnAdd.Enabled = false;
                    btnUpdate.Enabled = false;
                    btnDelete.Enabled = false;
                }
            }
            else
            {
                btnAdd.Enabled = true;
                btnDelete.Enabled = true;
                EnablePrimaryQDetails(true);
                if (irpSessCtx.Role.ToUpper() == mcsWorkQueueAssignDtoPrimary.ASSIGN_TO_GROUP.ToUpper())
                {
                    Isprimary = true;
                }
                else
                {
                    Isprimary = false;
                }
            }


            FillGridView();
            // A permit application status of A, CM or PD, or a queue status of IA, locks the
            // queue, assignment and comment panels and the e-mail box.
            if (StringUtil.equalsIgnoreCaseOr(odPermitDto.PermitAppStatus.Trim(), "A", "CM", "PD") || odWorkQueueDto.Status=="IA")
            {
                emailIdTxt.ReadOnly = true;
                permitQueuePnl.Enabled = false;
                pnlAssignment.Enabled = false;
                pnlComment.Enabled = false;
            }
            else
            {
                // The e-mail box follows ddlAssignedtoGrp, whose enabled state
                // EnablePrimaryQDetails set above.
                emailIdTxt.ReadOnly = !ddlAssignedtoGrp.Enabled;
                permitQueuePnl.Enabled = true;
                pnlAssignment.Enabled = true;
                pnlComment.Enabled = true;
            }
            DisplayValidation(appErrors);
            // Ends in add mode. Because EnableButtion runs last, it overrides the Add and Update
            // states set by the role checks.
            EnableButtion(false);
        }


        /// <summary>
        /// Shows the primary queue's type, creating agent and notification type, and preselects
        /// location, priority and application status when their values are in the lists.
        /// </summary>
        private void FillPrimaryDetails(ODWorkQueueDto odWorkQueueDto, ODQueueNotificationDto queueNotifDto, McsWorkQueueAssignDto mcsWorkQueueAssignDtoPrimary, ODPermitDto odPermitDto)
        {
            qTypeLbl.Text = odWorkQueueDto.QueueType.ToUpper();
            qAgentLbl.Text = odWorkQueueDto.CreateUserId.ToUpper();

            if (queueNotifDto != null)
            {
                // The notification type text is split on '-' and the second part is shown.
                notificationTypeLbl.Text = queueNotifDto.NotificationType.Split('-')[1].Trim();
            }

            // To make default - Service Location
            if (ddlDefaultServiceLocation.Items.FindByValue(mcsWorkQueueAssignDtoPrimary.LOC_ID) != null)
            {
                ddlDefaultServiceLocation.SelectedValue = mcsWorkQueueAssignDtoPrimary.LOC_ID;
            }


            if (ddlPriority.Items.FindByValue(Convert.ToString(odWorkQueueDto.getQueuePriority())) != null)
            {
                ddlPriority.SelectedValue = Convert.ToString(odWorkQueueDto.getQueuePriority());
            }

            if (ddlApplStatus.Items.FindByValue(odPermitDto.PermitAppStatus.Trim()) != null)
            {
                ddlApplStatus.SelectedValue = odPermitDto.PermitAppStatus.Trim();
            }



            // The status editor for additional approvers starts at P after every fill.
            ddlStatus.SelectedValue = "P";

        }

        /// <summary>
        /// Loads one stored assignment into the additional-approver editor. The group dropdown is
        /// locked when the assignment's group is offered, and left open at the blank entry when it
        /// is not.
        /// </summary>
        private void FillAdditionalApprovalDetails(int queueId, string assignid)
        {
            int intAssignId = assignid.Trim() == string.Empty ? 0 : Convert.ToInt32(assignid.Trim());
            int QueueId = queueId;

            var workQueueAssignDto = odowServiceLocator.getMcsWorkQueueAssignService().getWorkQueueAssignDto(QueueId, intAssignId);

            if (ddlAddAssignedtoGrp.Items.FindByValue(workQueueAssignDto.ASSIGN_TO_GROUP) != null)
            {
                ddlAddAssignedtoGrp.SelectedValue = workQueueAssignDto.ASSIGN_TO_GROUP;
                ddlAddAssignedtoGrp.Enabled = false;
            }
            else
            {
                ddlAddAssignedtoGrp.SelectedIndex = 0;
                ddlAddAssignedtoGrp.Enabled = true;
            }
            // The user list is rebuilt for whichever group ended up selected before the user is
            // looked up.
            ddlAddAssignedtoGrp_SelectedChanged(null, null);
            if (ddlAddAssignedtoUser.Items.FindByValue(workQueueAssignDto.ASSIGN_TO_USER) != null)
            {
                ddlAddAssignedtoUser.SelectedValue = workQueueAssignDto.ASSIGN_TO_USER;
            }


            if (ddlServiceLocation.Items.FindByValue(workQueueAssignDto.LOC_ID) != null)
            {
                ddlServiceLocation.SelectedValue = workQueueAssignDto.LOC_ID;
            }

            if (ddlStatus.Items.FindByValue(workQueueAssignDto.STATUS.Trim()) != null)
            {
                ddlStatus.SelectedValue = workQueueAssignDto.STATUS.Trim();
            }

            CnfLastUpdDate.Text = StringUtil.DateToString(workQueueAssignDto.LAST_UPD_TS);
            CnfAddLastUpdUserId.Text = workQueueAssignDto.LAST_UPD_USERID;
        }

        //Populating the Details Tab
        private void fillAccDetails(EntClientDto entClientDto)
        {
            var irpSessCtx = ODOWSettings.SessionContext;
            lblAccNoConfm.Text = entClientDto.can.ToString();
            lblLegalNameConfm.Text = entClientDto.bussClient.BussName;

            // The CVOR number appears only when RinCoveInd is "C", padded to nine digits; for
            // example, ParentRin 1234 shows as 000001234.
            lblCvorConfm.Text = entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "";
            lblNcsNoConfm.Text = entClientDto.NscNo;
        }

        //Populating the Approval Details Tab
        private void fillPermitDetails(ODSupplementDto ODSupplementDto)
        {
            var irpSessCtx = ODOWSettings.SessionContext;
            lblConApplicationNo.Text = ODSupplementDto.ApplicationNbr.ToString();
            // The permit key comes from session context, so this must run after FillInquiryDetail
            // has set PermitAccountNo, PermitCd, PermitCcYy, PermitSupSeqNo and PermitMm.
            ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(irpSessCtx.PermitAccountNo, irpSessCtx.getPermitCd(),
     (int)irpSessCtx.getPermitCcYy(), irpSessCtx.PermitSupSeqNo, irpSessCtx.PermitMm);
            if (odPermitDto != null)
            {
                lblExcemptionCdConrm.Text = odPermitDto.ExemptionCode;
            }
        }

        //Fill ddlAssignedGroup and ddlAssignedUser when Approver Selects a QueueId from the PAS
        public void FillPrimaryddlAssignedGroupAndUser(McsWorkQueueAssignDto mcsWorkQueueAssignDto, Assignment assignment)
        {
            List<string> ListAssignGroupsinApp = new List<string>();

            ListAssignGroupsinApp = GenServiceFactory.getMvRoleService().getRolesinApp(ODOWSettings.BaseJuris);
            List<string> Groups = new List<string>();
            // The groups offered are the queue's default work groups that are also roles in the
            // application for the base jurisdiction, kept in the work-group order.
            foreach (string s in assignment.WorkGroups)
            {
                if (ListAssignGroupsinApp.Contains(s))
                {
                    Groups.Add(s);
                }
            }
            ddlAssignedtoGrp.DataSource = Groups;
            ddlAssignedtoGrp.DataBind();
            ddlAssignedtoGrp.Items.Insert(0, new ListItem("", ""));
            ddlAssignedtoGrp.SelectedIndex = 0;

            // The stored group is selected only when it is among the offered groups; otherwise the
            // blank entry stays selected.
            if (ddlAssignedtoGrp.Items.FindByValue(mcsWorkQueueAssignDto.ASSIGN_TO_GROUP) != null)
            {
                ddlAssignedtoGrp.SelectedValue = Convert.ToString(mcsWorkQueueAssignDto.getAssigntoGroup());
            }
            // The user list is rebuilt before the stored user is looked up, and it falls back to
            // the blank entry when that user is not in the group.
            ddlAssignedtoGrp_SelectedChanged(null, null);
            if (ddlAssignedtoUser.Items.FindByValue(mcsWorkQueueAssignDto.ASSIGN_TO_USER) != null)
            {
                ddlAssignedtoUser.SelectedValue = Convert.ToString(mcsWorkQueueAssignDto.getAssigntoUser());
            }
            else
            {
                ddlAssignedtoUser.SelectedIndex = 0;
            }
        }

        public void FillAdditionalddlAssignedGroupAndUser(List<WorkGroup> Role)
        {
            List<string> ListAssignGroupsinApp = new List<string>();
            ListAssignGroupsinApp = GenServiceFactory.getMvRoleService().getRolesinApp(ODOWSettings.BaseJuris);
            List<string> Groups = new List<string>();
            // Only the first approval role's AssignToGroups is used. With no roles, or no groups
            // on that role, only the blank entry is offered.
            if (Role.Count > 0 && Role[0].AssignToGroups != null)
            {                
                foreach (string s in Role[0].AssignToGroups)
                {
                    if (ListAssignGroupsinApp.Contains(s))
                    {
                        Groups.Add(s);
                    }
                }            
            }
            ddlAddAssignedtoGrp.DataSource = Groups;
            ddlAddAssignedtoGrp.DataBind();
            ddlAddAssignedtoGrp.Items.Insert(0, new ListItem("", ""));
            ddlAddAssignedtoGrp.SelectedIndex = 0;
            ddlAddAssignedtoGrp_SelectedChanged(null, null);
        }

        /// <summary>
        /// Reloads the approver grid from the stored assignments of the session's queue, which
        /// discards any unsaved add, update or delete made on the page.
        /// </summary>
        public void FillGridView()
        {
            var irpSessCtx = UtilSettings.SessionContext;
            var totalrows = 1;
            // The call passes 1 and 50 and sorts ascending by ASSIGN_TO_GROUP; totalrows is passed
            // by reference and not read afterwards.
            var ds = odowServiceLocator.getMcsWorkQueueAssignService().getWorkQueueAssignDtos(1, 50, "ASSIGN_TO_GROUP", System.Web.UI.WebControls.SortDirection.Ascending, ref totalrows, irpSessCtx.QueueId);
            var mcsWorkQueueAssignDtos = new List<McsWorkQueueAssignDto>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var mcsWorkQueueAssignDto = new McsWorkQueueAssignDto();
                mcsWorkQueueAssignDto.QUEUE_ID = Convert.ToInt32(row["QUEUE_ID"]);
                mcsWorkQueueAssignDto.ASSIGN_ID = Convert.ToInt32(row["ASSIGN_ID"]);
                // For a null reference, ?. and the added empty string give an empty string, and
                // DBNull values already convert to an empty string.
                mcsWorkQueueAssignDto.ASSIGN_TO_USER = row["ASSIGN_TO_USER"]?.ToString() + string.Empty;
                mcsWorkQueueAssignDto.ASSIGN_TO_GROUP = row["ASSIGN_TO_GROUP"]?.ToString() + string.Empty;
                mcsWorkQueueAssignDto.LOC_ID = row["SRVC_LOC_ID"]?.ToString() + string.Empty;
                mcsWorkQueueAssignDto.LOC_NAME = row["LOC_NAME"]?.ToString() + string.Empty;
                mcsWorkQueueAssignDto.STATUS = row["STATUS"]?.ToString() + string.Empty;
                mcsWorkQueueAssignDto.COMMENT_NBR = Convert.ToInt32(row["COMMENT_NBR"]);
                mcsWorkQueueAssignDto.APPROVAL_ORDER = Convert.ToInt32(row["APPROVAL_ORDER"]);
                // The two timestamp columns are cast directly, so they must hold dates; a DBNull
                // would throw an InvalidCastException.
                mcsWorkQueueAssignDto.LAST_UPD_TS = (DateTime)row["LAST_UPD_TS"];
                mcsWorkQueueAssignDto.LAST_UPD_USERID = row["LAST_UPD_USERID"]?.ToString() + string.Empty;
                mcsWorkQueueAssignDto.CREATE_TS = (DateTime)row["CREATE_TS"];
                mcsWorkQueueAssignDto.CREATE_USERID = row["CREATE_USERID"]?.ToString() + string.Empty;
                mcsWorkQueueAssignDto.OFFICE_ID = row["OFFICE_ID"]?.ToString() + string.Empty;
                mcsWorkQueueAssignDtos.Add(mcsWorkQueueAssignDto);
            }

            grdSecApprover.SelectedIndex = -1;
            grdSecApprover.DataSource = mcsWorkQueueAssignDtos;
            grdSecApprover.DataBind();

            if (mcsWorkQueueAssignDtos.Count > 0)
            {
                grdSecApprover.Visible = true;
            }
            else
            {
                grdSecApprover.Visible = false;
            }

            // The deletion queue is emptied along with the reload, so rows marked for deletion
            // earlier are no longer queued.
            var mcsWorkQueueAssignDtosEmpty = new List<McsWorkQueueAssignDto>();
            BindAdditionalApproverDeleteGrid(mcsWorkQueueAssignDtosEmpty);
        }

        //Method to Disable PrimaryQueueDetails
        public void EnablePrimaryQDetails(bool value)
        {
            // Enables or locks the primary queue fields together. The e-mail box uses ReadOnly, so
            // it stays visible and its value is still posted.
            ddlAssignedtoGrp.Enabled = value;
            ddlAssignedtoUser.Enabled = value;
            ddlApplStatus.Enabled = value;
            ddlPriority.Enabled = value;
            emailIdTxt.ReadOnly = !value;
            ddlDefaultServiceLocation.Enabled = value;
        }

        public string AssignedMailId()
        {
            return emailIdTxt.Text.Trim();
        }

        #region Data Saving into Database Following Methods are checked
        /// <summary>
        /// Reads the stored queue record and overlays status, priority, timestamp, user and office
        /// from the controls and session.
        /// </summary>
        public ODWorkQueueDto getUpdatedMcsWorkQueue()
        {
            var sessionContext = ODOWSettings.SessionContext;
            ODWorkQueueDto odWorkQueueDto = odowServiceLocator.getODWorkQueueService().getWorkQueueDto(sessionContext.QueueId);

            odWorkQueueDto.QueueId = sessionContext.QueueId;

            odWorkQueueDto.Status = ddlApplStatus.SelectedValue.Trim();
            // The priority dropdown must hold a numeric value; a blank selection would make
            // Convert.ToInt32 throw.
            odWorkQueueDto.QueuePriority = Convert.ToInt32(ddlPriority.SelectedValue.Trim());
            odWorkQueueDto.LastUpdTs = DateTime.Now;
            odWorkQueueDto.LastUpdUserId = ODOWSettings.SessionContext.getUserId().ToUpper();
            odWorkQueueDto.OfficeId = sessionContext.OfficeId;

            return odWorkQueueDto;
        }

        public McsWorkQueueAssignDto GetUpdatedPrimaryWorkQueueAssignDto()
        {
            var sessionContext = ODOWSettings.SessionContext;

            // Uses the AssignId that FillInquiryDetail stored from the primary assignment, so it
            // changes that row only.
            var mcsWorkQueueAssignDto = odowServiceLocator.getMcsWorkQueueAssignService().getWorkQueueAssignDto(sessionContext.QueueId, sessionContext.AssignId);
            mcsWorkQueueAssignDto.ASSIGN_TO_GROUP = ddlAssignedtoGrp.SelectedValue.Trim();
            mcsWorkQueueAssignDto.ASSIGN_TO_USER = ddlAssignedtoUser.SelectedValue.Trim();
            mcsWorkQueueAssignDto.LOC_ID = ddlDefaultServiceLocation.SelectedValue.Trim();
            mcsWorkQueueAssignDto.STATUS = ddlApplStatus.SelectedValue.Trim();
            mcsWorkQueueAssignDto.LAST_UPD_TS = DateTime.Now;
            mcsWorkQueueAssignDto.LAST_UPD_USERID = ODOWSettings.SessionContext.getUserId().ToUpper();
            mcsWorkQueueAssignDto.OFFICE_ID = sessionContext.OfficeId;
            return mcsWorkQueueAssignDto;
        }

        /// <summary>
        /// Reads the current permit and overlays the application status and update details from the
        /// controls and session.
        /// </summary>
        public ODPermitDto GetUpdatedPermitDto()
        {
            var sessionContext = ODOWSettings.SessionContext;

            ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(sessionContext.PermitAccountNo, sessionContext.getPermitCd(),
     (int)sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);

            odPermitDto.PermitAppStatus = ddlApplStatus.SelectedValue.Trim();
            odPermitDto.AppStatusDate = DateTime.Now;
            odPermitDto.LastUpdTs = DateTime.Now;
            odPermitDto.LastUpdUserId = sessionContext.getUserId().ToUpper();
            odPermitDto.OfficeId = sessionContext.OfficeId;
            // The permit status code comes from the stored description; for example, a value of
            // "CODE - Text" gives "CODE". With nothing stored, the status becomes an empty string.
            string permitStatusDesc = Convert.ToString(ViewState["PermitStatusDesc"]);
            if (StringUtil.isNotBlank(permitStatusDesc.Trim()))
            {
                string[] arrStatusCodeDesc = permitStatusDesc.Trim().Split('-');
                odPermitDto.PermitStatus = arrStatusCodeDesc[0].Trim();
            }
            else
            {
                odPermitDto.PermitStatus = "";
            }

            return odPermitDto;
        }

        public List<CommentDtoVO> addComments()
        {

            var comments = new List<CommentDtoVO>();

            // Returns the comments held by the comment control.
            return CommentView1.getCommentList();
        }
        #endregion Data Saving into Database Followinf Methods are checked

        /// <summary>
        /// Opens the routing page in a popup with FromApproval=Yes. Substring(2) removes "~/", so
        /// the URL becomes "../AutomatedRouting/Routing.aspx?FromApproval=Yes".
        /// </summary>
        protected void lnkRoute_Click(object sender, EventArgs e)
        {
            string s1 = "Yes";

            string strScript = "window.open('../" + "~/AutomatedRouting/Routing.aspx".Substring(2) + "?FromApproval=" + s1 + "' ,'','height=600,width=1050,status=yes,left=125,top=20,toolbar=no,menubar=no,scrollbars=yes,location=center,resizable=yes');";
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "NewScript", strScript, true);
        }

        void checkNode(XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Element &&
            node.Name == "Type")
            {
                if (node.Value.ToString() == "500")
                {
                }
            }
        }

        /// <summary>
        /// Fails the validator when the collection holds errors, tested with extractErrors, and
        /// leaves the error message unchanged.
        /// </summary>
        private void setValidation(AppErrors appErrorsObj)
        {
            if (AppUtil.extractErrors(appErrorsObj) != null)
            {
                AdditionalApproverCustVal.IsValid = false;
            }
        }

        /// <summary>
        /// Fails the validator when any message exists, tested with extractMessages. It always
        /// replaces the error message, which clears it when there are no messages.
        /// </summary>
        private void DisplayValidation(AppErrors appErrorsObj)
        {
            if (AppUtil.extractMessages(appErrorsObj) != null)
            {
                AdditionalApproverCustVal.IsValid = false;
            }

            AdditionalApproverCustVal.ErrorMessage = AppUtil.extractString(appErrorsObj);
        }

        /// <summary>
        /// Shows the queue's latest reasons, sorted by ReasonValue from highest to lowest.
        /// </summary>
        private void getAllReasons()
        {
            var mcsWorkQueueReasonsDtos = new List<McsWorkQueueReasonsDto>();
            mcsWorkQueueReasonsDtos = odowServiceLocator.getWorkQueueReasonService().getLatestMcsWorkQueueReasonsDtos(UtilSettings.SessionContext.QueueId);
            mcsWorkQueueReasonsDtos = mcsWorkQueueReasonsDtos.OrderByDescending(a => a.ReasonValue).ToList();
            gvReasonDetails.DataSource = mcsWorkQueueReasonsDtos;
            gvReasonDetails.DataBind();
        }
    }
}
