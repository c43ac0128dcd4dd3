/*
 * Lets a user add, edit and delete comments shown in a grid, filtered by access level. The grid
 * itself is the store: on each postback getCommentList rebuilds CommentDtoVO objects from the row
 * labels, the handlers change that list, and setGrdComment filters and rebinds it. Selecting a row
 * copies its values into the entry fields and records its temp index in ViewState["rowIndex"].
 * While that key is set, addUpdateCommentBtn_Click updates that row instead of adding one, and it
 * clears the key afterwards. Host pages set IsInquiry, ViewMode, ViewAllcomment and FillDataSource
 * to load the control and lock it for viewing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;

using Resources;

using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using GenUtil.Util;
using System.ComponentModel;
using GenUtil.Dto.vo;
using GenUtil.Dto;
using GenServiceLayer.service;
using GenServiceLayer.Util;

namespace WebApp.UserControl
{
    public partial class CommentView : System.Web.UI.UserControl
    {
        /// <summary>
        /// Backed by ViewState, so a value the host sets survives postbacks; if it was never set it
        /// reads as false.
        /// </summary>
        [Browsable(true)]
        public bool IsShowCommentHelp
        {
            get
            {
                if (ViewState["IsShowCommentHelp"] == null)
                {
                    return false;
                }
                else
                {
                    return (bool)ViewState["IsShowCommentHelp"];
                }
            }
            set
            {
                ViewState["IsShowCommentHelp"] = value;
            }
        }

        /// <summary>
        /// Plain fields, not view state: they hold only what the host sets during the current
        /// request and start false on each new request.
        /// </summary>
        bool viewMode;
        bool viewAllcomment;
        /// <summary>
        /// Working copy of the comments for the current request, replaced by getCommentList or
        /// FillDataSource before each rebind.
        /// </summary>
        List<CommentDtoVO> commentList = new List<CommentDtoVO>();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, so the help image follows the property after postbacks too.
            Img3.Visible = IsShowCommentHelp;
            if (!IsPostBack)
            {
                SessionContext sc = ODOWSettings.SessionContext;

                // Comment types and access levels are bound only on the first load; on postbacks
                // the drop-downs keep their items through view state.
                List<CdCommentDto> CdComments = odowServiceLocator.getCdsService().getCdCommentDto(AppType.OO, "");
                commentTypeDDL.DataSource = CdComments;
                commentTypeDDL.DataTextField = "CdDesc";
                commentTypeDDL.DataValueField = "CommentType";
                commentTypeDDL.DataBind();

                List<CodeTableDto> codeTable = GenServiceFactory.getCodeTableService().getAllCodeTable("ACSLVL");
                // External users may pick only code P from the ACSLVL code table.
                if (!sc.IsInternal)
                {
                    codeTable = codeTable.Where(a => a.TableCode == "P").ToList();
                }
                else  //internal users
                {
                    String[] restrictedUsers = UtilSettings.RestrictedUserforPermit.Split(',');
                    if (!StringUtil.equalsIgnoreCaseOr(sc.Role, restrictedUsers))
                    {
                        codeTable = codeTable.Where(a => a.TableCode == "P" || a.TableCode == "I").ToList();
                    }
                    deleteChk.Checked = true;  //default delete comment is YES for internal users
                }
                AppUtil.fillDropdownlistWithoutCode(ddlAccessLevel, codeTable, false, true);

                // The required marker shows for the HPT or PERMITMAINTENANCE functions, a SUBMIT
                // action, or when the session value IsFromBilling equals Constants.YES.
                if (StringUtil.equalsIgnoreCaseOr(sc.getIrpFunction(), "HPT", "PERMITMAINTENANCE") || sc.CurrentAction == "SUBMIT"
                    || (Session["IsFromBilling"] != null && Session["IsFromBilling"].ToString() == Constants.YES))
                {
                    CommentAstLbl.Visible = true;
                }

                //if user is not internal
                if (!sc.IsInternal)
                {
                    doForExternalUser();
                }

            }

            // Set on every request, with a blank value turned into an empty string, so the
            // validator always uses the group the host wrote into the hidden field.
            CustomValidator1.ValidationGroup = StringUtil.isBlank(validationgroup.Value) ? string.Empty : validationgroup.Value.Trim();
        }

        /// <summary>
        /// Hides the access level and delete inputs and fixes the level at P, matching the P-only
        /// filter that Page_Load and setGrdComment apply to external users.
        /// </summary>
        private void doForExternalUser()
        {
            trAccessLevel.Visible = false;
            lblAccessLevel.Visible = false;
            colAccessLevel.Visible = false;
            ddlAccessLevel.Visible = false;
            deleteChk.Visible = false;
            ddlAccessLevel.SelectedValue = "P";
        }

        protected void grdComment_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }

        /// <summary>
        /// Validates the text, then either appends a new comment or updates the row chosen earlier
        /// in grdComment_SelectedIndexChanged, depending on ViewState["rowIndex"].
        /// </summary>
        protected void addUpdateCommentBtn_Click(object sender, EventArgs e)
        {
            SessionContext sc = ODOWSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            // Both checks use the trimmed text, so 995 characters padded with 10 spaces pass the
            // 1000 limit. Errors are reported through CustomValidator1, not thrown.
            if (commentTxt.Text.Trim().Length > 1000)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4007"));
            }
            if (commentTxt.Text.Trim().Length == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblComment));
            }
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidator1.IsValid = false;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
            }
            else
            {
                // Convert.ToString turns a missing key into "", so when no row has been selected
                // the click adds a new comment.
                string rowIndex = Convert.ToString(ViewState["rowIndex"]);
                CommentDtoVO commentDto = null;
                if (rowIndex == "")
                {
                    if (commentTxt.Text.Trim().Length > 0)
                    {
                        commentDto = new CommentDtoVO();

                        commentDto.CommentTxt = commentTxt.Text.Trim();
                        commentDto.ApplicationType = AppType.OO;
                        // -1 marks a comment that is not saved yet; grdComment_RowDataBound
                        // disables the history link for any number that is not above zero.
                        commentDto.setCommentNbr(-1);
                        commentDto.DelAllowed = deleteChk.Checked ? "Y" : "N";

                        // A CommentType set by the host overrides the drop-down choice.
                        commentDto.CommentType = CommentType.Trim() == string.Empty ? commentTypeDDL.SelectedValue : CommentType;
                        commentDto.LastUpdTs = DateTime.Now;

                        commentDto.setLastUpdUserid(sc.getUserId().ToUpper());
                        // New rows take the highest temp index in the grid plus one, so an index
                        // still in use is never given out again.
                        commentDto.setTempRowIndex(getCommentList().Select(c => c.TempRowIndex).DefaultIfEmpty(0).Max() + 1);
                        commentDto.DelAllowed = deleteChk.Checked ? "Y" : "N";
                        commentDto.AccessLevel = ddlAccessLevel.SelectedValue;

                        // The field starts empty on each request, so the grid is read again before
                        // the new comment is appended.
                        commentList = getCommentList();
                        commentList.Add(commentDto);

                        // Binds directly and skips setGrdComment's access-level filter, so the new
                        // row shows whatever level was picked.
                        grdComment.DataSource = commentList;
                        grdComment.DataBind();

                        commentTypeDDL.SelectedIndex = -1;
                        commentTxt.Text = "";
                        deleteChk.Checked = false;
                    }
                }
                else
                {
                    commentList = getCommentList();
                    // Rows are matched on TempRowIndex, not CommentNbr, because every unsaved row
                    // has the number -1. Type and delete flag stay unchanged here;
                    // grdComment_SelectedIndexChanged disabled those inputs.
                    foreach (CommentDtoVO commentDtoVO in commentList)
                    {
                        if (commentDtoVO.TempRowIndex == Convert.ToInt32(rowIndex))
                        {
                            commentDtoVO.CommentTxt = commentTxt.Text.Trim().Length > 0 ? commentTxt.Text.Trim() : commentDtoVO.CommentTxt;
                            commentDtoVO.AccessLevel = ddlAccessLevel.SelectedValue;
                            commentDtoVO.LastUpdTs = DateTime.Now;
                            commentDtoVO.LastUpdUserid = sc.getUserId().ToUpper();
                        }
                    }
                    // Rebinding through setGrdComment drops any row whose access level the current
                    // user may not see.
                    setGrdComment();

                    commentTypeDDL.SelectedIndex = -1;
                    commentTxt.Text = "";
                    deleteChk.Checked = false;
                    // Clearing the key puts the control back in add mode for the next click.
                    ViewState["rowIndex"] = "";
                }
            }

            // Re-enables the inputs that grdComment_SelectedIndexChanged locked for editing, then
            // redraws the update panel so the changes reach the browser on a partial postback.
            commentTypeDDL.Enabled = true;
            deleteChk.Enabled = true;
            updatePnlCommentView.Update();
        }

        /// <summary>
        /// Filters commentList by access level and binds it. External users see P only, internal
        /// users outside the restricted roles see P and I, and restricted roles see every comment.
        /// On the internal path a null list is replaced by an empty one.
        /// </summary>
        private void setGrdComment()
        {
            SessionContext sc = UtilSettings.SessionContext;
            if (!sc.IsInternal)
            {
                if (commentList != null)
                {
                    commentList = commentList.Where(a => a.AccessLevel == "P").ToList();
                }
            }
            else    //internal users
            {
                String[] restrictedUsers = UtilSettings.RestrictedUserforPermit.Split(',');
                if (commentList != null && !StringUtil.equalsIgnoreCaseOr(sc.Role, restrictedUsers))
                {
                    commentList = commentList.Where(a => a.AccessLevel == "P" || a.AccessLevel == "I").ToList();
                }
                else if (commentList == null)
                {
                    commentList = new List<CommentDtoVO>();
                }
            }
            grdComment.DataSource = commentList;
            grdComment.DataBind();
        }


        /// <summary>
        /// its actually polpulateCommentVO
        /// </summary>
        /// <returns></returns>
        public List<CommentDtoVO> getCommentList()
        {
            // This local list hides the field, so calling the method leaves the field unchanged
            // until the caller assigns the result.
            List<CommentDtoVO> commentList = new List<CommentDtoVO>();
            CommentDtoVO commentDto = null;
            // Each row must hold every label below; a missing label causes a null reference, and
            // Convert.ToInt32 throws on a non-numeric index or comment number.
            foreach (GridViewRow gridViewRow in grdComment.Rows)
            {
                commentDto = new CommentDtoVO();


                Label commentLbl = gridViewRow.FindControl("commentLbl") as Label;
                Label commentTyp = gridViewRow.FindControl("commentType") as Label;
                Label timeStampLbl = gridViewRow.FindControl("timeStampLbl") as Label;
                Label userId = gridViewRow.FindControl("userIdLbl") as Label;
                Label comNbrLbl = gridViewRow.FindControl("commentNbrLbl") as Label;
                Label rowIndexLbl = gridViewRow.FindControl("rowIndexLbl") as Label;
                Label deleteChkLbl = gridViewRow.FindControl("deleteChkLbl") as Label;
                Label lblAccessLvl = gridViewRow.FindControl("lblAccessLevel") as Label;

                commentDto.TempRowIndex = Convert.ToInt32(rowIndexLbl.Text);
                commentDto.CommentTxt = commentLbl.Text;
                commentDto.CommentType = commentTyp.Text;
                commentDto.AccessLevel = lblAccessLvl.Text;
                commentDto.LastUpdTs = StringUtil.ConvertToDateTime(timeStampLbl.Text);
                commentDto.LastUpdUserid = userId.Text;
                commentDto.CommentNbr = Convert.ToInt32(comNbrLbl.Text);
                commentDto.DelAllowed = deleteChkLbl.Text;
                commentList.Add(commentDto);


            }
            return commentList;
        }

        /// <summary>
        /// Entry point for the host to load comments; both branches end in setGrdComment, so the
        /// list is filtered by access level before it is shown.
        /// </summary>
        public List<CommentDtoVO> FillDataSource
        {
            set
            {
                commentList = value;
                if (viewMode == true && commentList.Count == 0)
                {
                    List<CommentDtoVO> commentTmpList = new List<CommentDtoVO>();
                    CommentDtoVO commentDto = new CommentDtoVO();
                    commentDto.CommentTxt = "&nbsp;";
                    commentDto.TempRowIndex = -1;
                    commentDto.CommentNbr = -1;
                    commentDto.CommentType = "";
                    commentDto.LastUpdUserid = "";
                    commentTmpList.Add(commentDto);
                    setGrdComment();
                }
                else
                {
                    setGrdComment();
                }
            }
        }

        /// <summary>
        /// Loads the selected row into the entry form and enters edit mode by storing the row's
        /// temp index. Type and delete flag are disabled because the update path does not change
        /// them.
        /// </summary>
        protected void grdComment_SelectedIndexChanged(object sender, EventArgs e)
        {
            Label lblComment = grdComment.SelectedRow.FindControl("commentLbl") as Label;
            commentTxt.Text = lblComment.Text;

            Label lblCommentTyp = grdComment.SelectedRow.FindControl("commentType") as Label;
            // The label text is trimmed and upper-cased to match the drop-down values; a value
            // that is not in the list makes the SelectedValue setter throw.
            commentTypeDDL.SelectedValue = lblCommentTyp.Text.Trim().ToUpper();


            Label lblrowIndex = grdComment.SelectedRow.FindControl("rowIndexLbl") as Label;
            Label lblCommentNbr = grdComment.SelectedRow.FindControl("commentNbrLbl") as Label;
            Label lblDelChk = grdComment.SelectedRow.FindControl("deleteChkLbl") as Label;

            Label lblAccessLvlChk = grdComment.SelectedRow.FindControl("lblAccessLevel") as Label;

            if (lblDelChk.Text.Trim() == "Y")
            {
                deleteChk.Checked = true;
            }
            else
            {
                deleteChk.Checked = false;
            }

            ViewState["CommentNbr"] = lblCommentNbr.Text;
            ddlAccessLevel.SelectedValue = lblAccessLvlChk.Text;
            // This key is what addUpdateCommentBtn_Click checks to choose update over add.
            ViewState["rowIndex"] = lblrowIndex.Text;
            commentTypeDDL.Enabled = false;
            deleteChk.Enabled = false;
        }

        /// <summary>
        /// The setter applies column and panel visibility at once through setViewMode.
        /// </summary>
        [Browsable(true)]
        public bool ViewMode
        {
            get
            {
                return viewMode;
            }
            set
            {
                viewMode = value;
                setViewMode(viewMode);
            }
        }

        /// <summary>
        /// Hidden inputs carry this and the following string properties across postbacks with the
        /// form.
        /// </summary>
        [Browsable(true)]
        public string CommentType
        {
            get
            {
                return commentTypeHid.Value;
            }
            set
            {
                commentTypeHid.Value = value;
            }
        }

        [Browsable(true)]
        public string HistoryTS
        {
            get
            {
                return historyTSHidden.Value;
            }
            set
            {
                historyTSHidden.Value = value;
            }
        }

        [Browsable(true)]
        public bool ViewAllcomment
        {
            get
            {
                return viewAllcomment;
            }
            set
            {
                viewAllcomment = value;
                setViewAllComment(viewAllcomment);
            }
        }

        /// <summary>
        /// setViewMode reads this value, so the host must set it before ViewMode for it to take
        /// effect.
        /// </summary>
        [Browsable(true)]
        public string IsInquiry
        {
            get
            {
                return isInquiry.Value;
            }
            set
            {
                isInquiry.Value = value;
            }
        }

        [Browsable(true)]
        public string ValidationGroup
        {
            get
            {
                return validationgroup.Value;
            }
            set
            {
                validationgroup.Value = value;
            }
        }
        /// <summary>
        /// Shows or hides the comment type selector, its label and grid column 2 together; both
        /// branches end with all of them matching the flag.
        /// </summary>
        private void setViewAllComment(bool viewAllcomment)
        {
            if (viewAllcomment)
            {
                commentTypeDDL.Visible = viewAllcomment;
                Label1.Visible = viewAllcomment;
                colCommentType.Visible = viewAllcomment;
                grdComment.Columns[2].Visible = viewAllcomment;
            }
            else
            {
                commentTypeDDL.Visible = viewAllcomment;
                Label1.Visible = viewAllcomment;
                colCommentType.Visible = false;

                grdComment.Columns[2].Visible = viewAllcomment;
            }
        }

        /// <summary>
        /// Column indices are positions in the grid markup, so reordering the columns changes what
        /// is hidden. In view mode the entry panel and columns 0 and 8 are hidden, and column 7 is
        /// hidden too when IsInquiry is "N" or empty. In edit mode columns 0 and 7 are shown, and
        /// column 8 stays hidden in both modes.
        /// </summary>
        private void setViewMode(bool viewMode)
        {
            if (viewMode)
            {
                searchPnl.Visible = !viewMode;
                grdComment.Columns[8].Visible = false;
                if (IsInquiry == "N" || IsInquiry == "")
                {
                    grdComment.Columns[7].Visible = false;
                }


                grdComment.Columns[0].Visible = false;

            }
            else
            {
                searchPnl.Visible = !viewMode;
                grdComment.Columns[8].Visible = false;
                grdComment.Columns[7].Visible = true;

                grdComment.Columns[0].Visible = true;
            }
        }




        /// <summary>
        /// Removes the comment whose text (trimmed, compared with StringUtil.equalsIgnoreCase) and
        /// temp index both match the clicked row, then rebinds.
        /// </summary>
        protected void grdComment_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            commentList = getCommentList();
            Label lblComm = (Label)grdComment.Rows[e.RowIndex].FindControl("commentLbl");
            Label lblRowIndex = (Label)grdComment.Rows[e.RowIndex].FindControl("rowIndexLbl");
            if (lblComm != null)
            {
                foreach (CommentDtoVO tmpComment in commentList)
                {
                    if (StringUtil.equalsIgnoreCase(lblComm.Text.Trim(), tmpComment.getCommentTxt().Trim()))
                    {
                        if (StringUtil.equalsIgnoreCase(lblRowIndex.Text.Trim(), tmpComment.getTempRowIndex().ToString()))
                        {
                            // The break is needed: removing from a list inside its own foreach
                            // would make the next iteration throw.
                            commentList.Remove(tmpComment);
                            break;
                        }
                    }
                }
                setGrdComment();
            }
        }


        /// <summary>
        /// Opens the history popup for the clicked row's comment. The LinkButton's parent is the
        /// cell, and the cell's parent is the GridViewRow that holds the number label. The number
        /// and HistoryTS each go through ServiceUtil.getCelticEncrypted and are URL-encoded before
        /// being added to the query string.
        /// </summary>
        protected void HistoryLbtn_Click(object sender, EventArgs e)
        {
            int commentNbr = Convert.ToInt32(((System.Web.UI.WebControls.Label)
    ((GridViewRow)((LinkButton)sender).Parent.Parent).FindControl("CommentNbrLbl")).Text);
            string strAppPath = GenUtil.Util.Constants.GiveRootAppPath();
            string script = GenUtil.Util.OO.ODOWConstants.GiveJavascriptStringForPopup(strAppPath
                + "/Comment/CommentHistoryInquiry.aspx?commentNbr=" + HttpUtility.UrlEncode(ServiceUtil.getCelticEncrypted(commentNbr.ToString())) + "&HistTS=" + HttpUtility.UrlEncode(ServiceUtil.getCelticEncrypted(HistoryTS)));
            // The fixed key "CommentHistoryPopup" means only one such script is registered per
            // response.
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CommentHistoryPopup", script, false);
        }

        /// <summary>
        /// Clears the entry text, the type choice and the delete flag, and re-enables the inputs
        /// that editing locked.
        /// </summary>
        protected void refreshCommentBtn_Click(object sender, EventArgs e)
        {
            commentTxt.Text = "";
            commentTypeDDL.SelectedIndex = -1;
            deleteChk.Enabled = true;
            deleteChk.Checked = false;
            commentTypeDDL.Enabled = true;
            updatePnlCommentView.Update();
        }

        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
        }

        /// <summary>
        /// For each data row, the history link stays enabled only for a saved comment (number above
        /// zero) for which the comment service reports at least one history entry. The delete link
        /// is enabled only when the row's delete flag is "Y". The history check makes one service
        /// call per saved row on every bind.
        /// </summary>
        protected void grdComment_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblCommentNbr = e.Row.FindControl("commentNbrLbl") as Label;
                LinkButton HistoryLbtn = e.Row.FindControl("HistoryLbtn") as LinkButton;
                LinkButton LinkButton2 = e.Row.FindControl("LinkButton2") as LinkButton;
                Label lblDeleteChk = e.Row.FindControl("deleteChkLbl") as Label;
                int comNbr = Convert.ToInt32(lblCommentNbr.Text);
                if(comNbr > 0)
                {
                    if (GenServiceFactory.getCommentService().getCommentHistDtosCountForInquiry(comNbr, 0, 0, "", 0, "", "", "", "", "", 0, false, null, 0) == 0)
                    {
                        HistoryLbtn.Enabled = false;
                    }
                }
                else
                {
                    HistoryLbtn.Enabled = false;
                }

                if (lblDeleteChk.Text.Trim() == "Y")
                {
                    LinkButton2.Enabled = true;
                }
                else
                {
                    LinkButton2.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Resets the control for a fresh entry: clears the text, empties the grid and reloads the
        /// comment types. The required marker here depends only on the RPT, HPT and
        /// PERMITMAINTENANCE functions.
        /// </summary>
        public void RefreshComment()
        {
            commentTxt.Text = "";
            grdComment.DataSource = new List<CommentDtoVO>();
            grdComment.DataBind();
            deleteChk.Checked = false;

            SessionContext sc = ODOWSettings.SessionContext;
            List<CdCommentDto> CdComments = odowServiceLocator.getCdsService().getCdCommentDto(AppType.OO, "");
            commentTypeDDL.DataSource = CdComments;
            commentTypeDDL.DataTextField = "CdDesc";
            commentTypeDDL.DataValueField = "CommentType";
            commentTypeDDL.DataBind();

            if (StringUtil.equalsIgnoreCaseOr(sc.getIrpFunction(), "RPT", "HPT", "PERMITMAINTENANCE"))
            {
                CommentAstLbl.Visible = true;
            }
        }
    }
}
