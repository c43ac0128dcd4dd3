/*
 * Keeps a short list of contact entries (name, business phone and extension, email, cell phone,
 * fax) for one form, with an editable grid plus input boxes and a read-only confirmation grid. The
 * list is not held between requests. Each add, update or delete first rebuilds the list from the
 * labels in the edit grid's rows, changes it, assigns it to Data and calls DataBind, which rebinds
 * the grid or grids that ViewMode calls for. Phone numbers are kept as bare digit strings and
 * shown with dashes, so every read from a grid strips the dashes again. The two setFieldColor
 * overloads mark in red the confirmation-grid values that differ from an earlier list of contacts.
 */
using System;
using Resources;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Util;
using PermitGenUtil.Util;
using PermitGenUtil.Util.CustomControls;
using GenUtil.Dto.OO;

namespace PermitWebApp.UserControl
{
    public partial class UcContactsInfo : System.Web.UI.UserControl
    {
        /// <summary>
        /// Backing list for Data. It is an instance field, so it starts empty on every request and
        /// must be set before DataBind.
        /// </summary>
        private List<McsPermitContactsDto> _data;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Button state is set only on the first request. On postbacks it is left to the
            // handlers and to clearAll, so a selected row stays in update mode.
            if (!Page.IsPostBack)
            {
                btnAddCont.Enabled = true;
                btnUpdateCont.Enabled = false;
            }
        }
        [System.ComponentModel.Bindable(true)]
        public List<McsPermitContactsDto> Data
        {
            // Never returns null. A null assignment is replaced by a new empty list on the next
            // read.
            get { return _data ?? (_data = new List<McsPermitContactsDto>()); }
            set { _data = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public UCViewMode ViewMode
        {
            get
            {
                // Edit is the default until a mode is stored. The value is kept in ViewState, so
                // it survives postbacks, unlike Data.
                if (ViewState["ViewMode"] == null) return UCViewMode.Edit;
                return (UCViewMode)ViewState["ViewMode"];
            }
            set { ViewState["ViewMode"] = value; }
        }

        /// <summary>
        /// Shows the panels for the current mode and rebinds from Data. Edit shows only the main
        /// panel, View only the confirmation panel, and any other mode shows both.
        /// </summary>
        public override void DataBind()
        {
            var sessionContext = UtilSettings.SessionContext;

            if (ViewMode == UCViewMode.Edit)
            {
                pnlMain.Visible = true;
                pnlConfm.Visible = false;
            }
            else if (ViewMode == UCViewMode.View)
            {
                pnlMain.Visible = false;
                pnlConfm.Visible = true;
            }
            else
            {
                pnlMain.Visible = true;
                pnlConfm.Visible = true;
            }

            // Edit binds only the edit grid and View only the confirmation grid. Any other mode
            // falls into both branches and binds both grids.
            if (ViewMode != UCViewMode.View)
                BindEditMode();

            if (ViewMode != UCViewMode.Edit)
                BindViewMode();
        }
        /// <summary>
        /// Binds the edit grid and shows the bulk delete button only when there is at least one
        /// contact to delete.
        /// </summary>
        private void BindEditMode()
        {
            grvCont.DataSource = Data;
            grvCont.DataBind();

            if (Data == null || (Data != null && Data.Count == 0))
                btnDeleteContact.Visible = false;
            else
                btnDeleteContact.Visible = true;
        }
        /// <summary>
        /// Binds the read-only confirmation grid. The setFieldColor overloads work on its rows, so
        /// they must run after this.
        /// </summary>
        private void BindViewMode()
        {
            grvContGridConf.DataSource = Data;
            grvContGridConf.DataBind();
        }

        //Get All Contact Info 
        public List<McsPermitContactsDto> getAllContacts(bool skipSelected)
        {
            // Rebuilds contacts from the edit grid's rows in grid order. With skipSelected true,
            // the row at SelectedIndex is left out. This is how an update drops the old copy of
            // the contact being edited.
            List<McsPermitContactsDto> mcsPermitConDtos = new List<McsPermitContactsDto>();

            foreach (GridViewRow row in grvCont.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    if (!(row.RowIndex == grvCont.SelectedIndex && skipSelected))
                    {
                        mcsPermitConDtos.Add(getContact(row));
                    }
                }
            }
            return mcsPermitConDtos;

        }
        /// <summary>
        /// Reads one edit-grid row back into a DTO. The phone and fax labels hold numbers with
        /// dashes, so the dashes are stripped to get the stored digits back.
        /// </summary>
        private McsPermitContactsDto getContact(GridViewRow row)
        {
            McsPermitContactsDto mcsPermitConDto = new McsPermitContactsDto();

            Label lblContactName = row.FindControl("lblContactName") as Label;
            Label lblBussPhNo = row.FindControl("lblBussPhNo") as Label;
            Label lblExtention = row.FindControl("lblExtention") as Label;
            Label lblEmail = row.FindControl("lblEmail") as Label;
            Label lblCellPhoneNo = row.FindControl("lblCellPhoneNo") as Label;
            Label lblFaxNo = row.FindControl("lblFaxNo") as Label;
            CheckBox chkDelete = row.FindControl("ChkDelete") as CheckBox;

            mcsPermitConDto.ContactName = lblContactName.Text.Trim();

            // A phone label with no dash is read as an empty string. For example, "555-123-4567"
            // becomes "5551234567", but an unformatted "5551234567" becomes "".
            string Buss = lblBussPhNo.Text.Trim().Contains("-") ? lblBussPhNo.Text.Trim().Replace("-", "") : string.Empty;

            mcsPermitConDto.BusPhone = Buss;
            mcsPermitConDto.BusPhoneExt = lblExtention.Text.Trim();
            mcsPermitConDto.EmailId = lblEmail.Text.Trim();

            string CellPhone = lblCellPhoneNo.Text.Trim().Contains("-") ? lblCellPhoneNo.Text.Trim().Replace("-", "") : string.Empty;
            mcsPermitConDto.CellPhone = CellPhone;

            string Fax = lblFaxNo.Text.Trim().Contains("-") ? lblFaxNo.Text.Trim().Replace("-", "") : string.Empty;
            mcsPermitConDto.Fax = Fax;

            // IsSelect carries the row's delete checkbox, which btnDeleteContact_Click uses to
            // pick the rows to remove.
            mcsPermitConDto.IsSelect = chkDelete.Checked;

            return mcsPermitConDto;
        }
        /// <summary>
        /// Returns true when appErrors has no errors and no messages. Otherwise it marks
        /// CustomValidator1 invalid with the combined text. appErrors is never cleared, so each
        /// later call also reports what earlier checks found.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool IsValidate = true;
            // A message counts as a failure here just as an error does.
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                IsValidate = false;
                CustomValidator1.IsValid = false;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return IsValidate;
        }

        /// <summary>
        /// Adds an entry to appErrors for each input-box rule that fails. It only collects errors,
        /// and the caller decides when to show them through SetValidateMessage.
        /// </summary>
        private void validateAll(AppErrors appErrors)
        {

            if (txtConNm.Text.Trim() == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblContactName }));
            }
            // Dashes and underscores are removed before counting. For example, "555-123-45__"
            // leaves "55512345", which is 8 characters and fails the 10-character rule. An empty
            // box passes.
            string Buss = txtBussPhNo.Text.Replace("-", "").Replace("_", "").Trim();
            if (StringUtil.isNotBlank(Buss.Trim()))
            {
                if (Buss.Trim().Length != 10)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", new string[] { Resources.Text.lblBussPhNo }));
                }

            }
            // An extension without a business phone is reported with the same business-phone
            // message as a wrong-length number.
            if (StringUtil.isBlank(Buss.Trim()))
            {
                if (StringUtil.isNotBlank(txtExtBussPh.Text.Trim()))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", new string[] { Resources.Text.lblBussPhNo }));
                }
            }
            // Email is required. A blank value gets the required message, and a non-blank one goes
            // on to the format check below, so only one of the two applies.
            if (txtEmailId.Text.Trim() == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.hdrContactInfo + " - " + Resources.Text.lblEmail }));
            }
            if (StringUtil.isNotBlank(txtEmailId.Text.Trim()))
            {
                appErrors.addAppErrors(AppUtil.ValidateEmailId(Resources.Text.lblEmail, txtEmailId.Text.Trim()));
            }
            // Cell phone and fax are optional but, when given, must also be exactly 10 characters
            // after removing dashes and underscores.
            string CellPhone = txtCellPh.Text.Replace("-", "").Replace("_", "").Trim();
            if (StringUtil.isNotBlank(CellPhone.Trim()))
            {
                if (CellPhone.Trim().Length != 10)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", new string[] { Resources.Text.hdrContactInfo + " - " + Resources.Text.lblCellPhoneNo }));
                }
            }
            string FaxNo = txtFaxNoCont.Text.Replace("-", "").Replace("_", "").Trim();
            if (StringUtil.isNotBlank(FaxNo.Trim()))
            {
                if (FaxNo.Trim().Length != 10)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", new string[] { Resources.Text.hdrContactInfo + " - " + Resources.Text.lblFaxNo }));
                }
            }
        }

        /// <summary>
        /// Empties the input boxes and returns to add mode. Every successful add, update or delete
        /// calls it after rebinding.
        /// </summary>
        private void clearAll()
        {
            txtConNm.Text = string.Empty;
            txtBussPhNo.Text = string.Empty;
            txtExtBussPh.Text = string.Empty;
            txtEmailId.Text = string.Empty;
            txtCellPh.Text = string.Empty;
            txtFaxNoCont.Text = string.Empty;

            btnAddCont.Enabled = true;
            btnUpdateCont.Enabled = false;
        }
        /// <summary>
        /// Resets the whole confirmation grid to black text. It does not touch colors already set
        /// on single rows, cells or labels.
        /// </summary>
        public void resetFieldColor()
        {
            grvContGridConf.ForeColor = System.Drawing.Color.Black;
        }
        /// <summary>
        /// Compares by position. Entry i of the first list is painted on confirmation-grid row i,
        /// so the list must be in the order the grid was bound, and the grid must have at least as
        /// many rows. Values that differ are painted red cell by cell, with cells 0 to 5 being
        /// name, business phone, extension, email, cell phone and fax.
        /// </summary>
        public void setFieldColor(List<McsPermitContactsDto> mcsPermitContactsDtoList, List<McsPermitContactsDto> mcsPermitContactsHistDtoList)
        {
            var i = 0;
            while (i < mcsPermitContactsDtoList.Count)
            {
                // The match is by exact, case-sensitive contact name, so when a match is found its
                // name cell always compares equal and stays black.
                var prevContacts = mcsPermitContactsHistDtoList.Where(a => a.ContactName == mcsPermitContactsDtoList[i].ContactName).FirstOrDefault();
                if (prevContacts != null)
                {
                    // A previous entry with a null or empty email marks the whole row red, as does
                    // a row with no previous entry of that name.
                    if (prevContacts.EmailId != null && (prevContacts.EmailId != String.Empty))
                    {
                        grvContGridConf.Rows[i].Cells[0].ForeColor = StringUtil.isEqual(mcsPermitContactsDtoList[i].ContactName, prevContacts.ContactName) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        grvContGridConf.Rows[i].Cells[1].ForeColor = StringUtil.isEqual(mcsPermitContactsDtoList[i].BusPhone, prevContacts.BusPhone) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        grvContGridConf.Rows[i].Cells[2].ForeColor = StringUtil.isEqual(mcsPermitContactsDtoList[i].BusPhoneExt, prevContacts.BusPhoneExt) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        grvContGridConf.Rows[i].Cells[3].ForeColor = StringUtil.isEqual(mcsPermitContactsDtoList[i].EmailId, prevContacts.EmailId) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        grvContGridConf.Rows[i].Cells[4].ForeColor = StringUtil.isEqual(mcsPermitContactsDtoList[i].CellPhone, prevContacts.CellPhone) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                        grvContGridConf.Rows[i].Cells[5].ForeColor = StringUtil.isEqual(mcsPermitContactsDtoList[i].Fax, prevContacts.Fax) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    }
                    else
                        grvContGridConf.Rows[i].ForeColor = System.Drawing.Color.Red;
                }
                else
                    grvContGridConf.Rows[i].ForeColor = System.Drawing.Color.Red;

                i++;
            }
        }
        /// <summary>
        /// Compares by the labels in each confirmation-grid row instead of by position. A row is
        /// matched to the earlier list by trimmed, case-insensitive name. Matched rows get a color
        /// for each value, and unmatched rows are red throughout.
        /// </summary>
        public void setFieldColor(List<McsPermitContactsDto> prevMcsPermitContactsDtos)
        {

            foreach (GridViewRow row in grvContGridConf.Rows)
            {
                Label lblContactName = (Label)row.FindControl("lblContactName");
                Label lblBussPhNo = (Label)row.FindControl("lblBussPhNo");
                Label lblExtention = (Label)row.FindControl("lblExtention");

                Label lblEmail = (Label)row.FindControl("lblEmail");
                Label lblCellPhoneNo = (Label)row.FindControl("lblCellPhoneNo");
                Label lblFaxNo = (Label)row.FindControl("lblFaxNo");

                var prevContacts = prevMcsPermitContactsDtos.Where(a => StringUtil.equalsIgnoreCase(a.ContactName.Trim(), lblContactName.Text.Trim())).FirstOrDefault();
                if (prevContacts != null)
                {
                    lblContactName.ForeColor = System.Drawing.Color.Black;
                    // Dashes are removed from the displayed phone and fax text so it compares with
                    // the earlier list's bare digits. All comparisons ignore case.
                    lblBussPhNo.ForeColor = StringUtil.equalsIgnoreCase(prevContacts.BusPhone, lblBussPhNo.Text.Replace("-", string.Empty).Trim()) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    lblExtention.ForeColor = StringUtil.equalsIgnoreCase(prevContacts.BusPhoneExt, lblExtention.Text.Trim()) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    lblEmail.ForeColor = StringUtil.equalsIgnoreCase(prevContacts.EmailId, lblEmail.Text.Trim()) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    lblCellPhoneNo.ForeColor = StringUtil.equalsIgnoreCase(prevContacts.CellPhone, lblCellPhoneNo.Text.Replace("-", string.Empty).Trim()) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                    lblFaxNo.ForeColor = StringUtil.equalsIgnoreCase(prevContacts.Fax, lblFaxNo.Text.Replace("-", string.Empty).Trim()) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                }
                else
                {
                    lblContactName.ForeColor = System.Drawing.Color.Red;
                    lblBussPhNo.ForeColor = System.Drawing.Color.Red;
                    lblExtention.ForeColor = System.Drawing.Color.Red;
                    lblEmail.ForeColor = System.Drawing.Color.Red;
                    lblCellPhoneNo.ForeColor = System.Drawing.Color.Red;
                    lblFaxNo.ForeColor = System.Drawing.Color.Red;
                }
            }
        }
        #region Add_Update_Delete_Contact

        /// <summary>
        /// Adds the input boxes as a new contact. Checks run in stages: the five-contact limit,
        /// then the field rules, then the duplicate name. Each stage stops the add with the
        /// messages collected so far.
        /// </summary>
        protected void btnAddCont_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                AppErrors appErrors = new AppErrors();

                // The limit is read from the edit grid's current row count. With 5 rows present, a
                // sixth add is refused before the fields are checked.
                if (grvCont.Rows.Count >= 5)
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC11", new string[] { "5", Resources.Text.hdrContactInfo }));

                if (SetValidateMessage(appErrors))
                {
                    validateAll(appErrors);
                    if (SetValidateMessage(appErrors))
                    {
                        List<McsPermitContactsDto> list = new List<McsPermitContactsDto>();
                        list = getAllContacts(false);
                        // Duplicate names are compared after trimming the input and upper-casing
                        // both sides. So "Smith" in the grid blocks adding "smith ".
                        if (list.Where(a => a.ContactName.ToUpper() == txtConNm.Text.Trim().ToUpper()).Count() > 0)
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4228", new string[] { Resources.Text.lblContactName + ' ' + txtConNm.Text.Trim() }));
                        if (SetValidateMessage(appErrors))
                        {
                            McsPermitContactsDto mcsPermitConDto = new McsPermitContactsDto();
                            mcsPermitConDto.ContactName = txtConNm.Text.Trim();
                            // The stored digits have dashes and underscores removed, the same way
                            // validateAll counted them.
                            mcsPermitConDto.BusPhone = txtBussPhNo.Text.Replace("-", "").Replace("_", "").Trim();
                            mcsPermitConDto.BusPhoneExt = txtExtBussPh.Text.Trim();
                            mcsPermitConDto.EmailId = txtEmailId.Text.Trim();
                            mcsPermitConDto.CellPhone = txtCellPh.Text.Replace("-", "").Replace("_", "").Trim();
                            mcsPermitConDto.Fax = txtFaxNoCont.Text.Replace("-", "").Replace("_", "").Trim();

                            list.Add(mcsPermitConDto);
                            // The new contact goes at the end. DataBind then redraws the grids for
                            // the current mode, and clearAll empties the boxes.
                            Data = list;
                            this.DataBind();
                            clearAll();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the contact chosen with the grid's Select command by the values in the input
        /// boxes. The rebuilt list leaves out the selected row and adds the edited entry at the
        /// end, so an updated contact moves to the bottom of the grid.
        /// </summary>
        protected void btnUpdateCont_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                validateAll(appErrors);
                if (SetValidateMessage(appErrors))
                {
                    List<McsPermitContactsDto> list = new List<McsPermitContactsDto>();
                    list = getAllContacts(true);

                    McsPermitContactsDto mcsPermitConDto = new McsPermitContactsDto();
                    mcsPermitConDto.ContactName = txtConNm.Text.Trim();
                    mcsPermitConDto.BusPhone = txtBussPhNo.Text.Replace("-", "").Replace("_", "").Trim();
                    mcsPermitConDto.BusPhoneExt = txtExtBussPh.Text.Trim();
                    mcsPermitConDto.EmailId = txtEmailId.Text.Trim();
                    mcsPermitConDto.CellPhone = txtCellPh.Text.Replace("-", "").Replace("_", "").Trim();
                    mcsPermitConDto.Fax = txtFaxNoCont.Text.Replace("-", "").Replace("_", "").Trim();

                    list.Add(mcsPermitConDto);
                    Data = list;
                    this.DataBind();
                    clearAll();
                }
            }
        }
        #endregion

        #region GridEvents

        /// <summary>
        /// Turns the stored digit strings of each edit-grid row into display text with
        /// PhoneFaxForm. getContact and grvCont_RowCommand rely on that text containing dashes to
        /// read the digits back.
        /// </summary>
        protected void grvCont_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblBussPhNo = e.Row.FindControl("lblBussPhNo") as Label;
                Label lblCellPhoneNo = e.Row.FindControl("lblCellPhoneNo") as Label;
                Label lblFaxNo = e.Row.FindControl("lblFaxNo") as Label;

                PhoneFaxForm bphone = new PhoneFaxForm(lblBussPhNo.Text.Trim());
                PhoneFaxForm cellPhone = new PhoneFaxForm(lblCellPhoneNo.Text.Trim());
                PhoneFaxForm fax = new PhoneFaxForm(lblFaxNo.Text.Trim());

                lblBussPhNo.Text = bphone.formatForConfirm();
                lblCellPhoneNo.Text = cellPhone.formatForConfirm();
                lblFaxNo.Text = fax.formatForConfirm();

                // Sets the width of the first column on every data row.
                e.Row.Cells[0].Width = 80;
            }
        }

        /// <summary>
        /// Handles the row buttons of the edit grid. CommandArgument holds the row index. For
        /// "Select", the GridView also makes that row the SelectedIndex, which getAllContacts(true)
        /// later skips during an update.
        /// </summary>
        protected void grvCont_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Select")
            {
                int index = int.Parse(e.CommandArgument.ToString());
                GridViewRow row = grvCont.Rows[index];

                Label lblContactName = row.FindControl("lblContactName") as Label;
                Label lblBussPhNo = row.FindControl("lblBussPhNo") as Label;
                Label lblExtention = row.FindControl("lblExtention") as Label;
                Label lblEmail = row.FindControl("lblEmail") as Label;
                Label lblCellPhoneNo = row.FindControl("lblCellPhoneNo") as Label;
                Label lblFaxNo = row.FindControl("lblFaxNo") as Label;

                txtConNm.Text = lblContactName.Text.Trim();

                // Dashes are stripped from the displayed text to get back the digits that
                // validateAll expects in the box.
                string Buss = lblBussPhNo.Text.Trim().Contains("-") ? lblBussPhNo.Text.Trim().Replace("-", "") : string.Empty;

                // Only numbers of exactly 10 digits are copied back into the edit boxes; any other
                // stored value clears the box.
                if (Buss.Length == 10)
                {
                    txtBussPhNo.Text = Buss;
                    // The extension is copied only together with a valid business phone, because
                    // validateAll rejects an extension with a blank business phone.
                    txtExtBussPh.Text = lblExtention.Text.Trim();
                }
                else
                {
                    txtBussPhNo.Text = string.Empty;
                    txtExtBussPh.Text = string.Empty;
                }
                string CellPhone = lblCellPhoneNo.Text.Trim().Contains("-") ? lblCellPhoneNo.Text.Trim().Replace("-", "") : string.Empty;
                if (CellPhone.Length == 10)
                {
                    txtCellPh.Text = CellPhone;
                }
                else
                {
                    txtCellPh.Text = string.Empty;
                }
                string Fax = lblFaxNo.Text.Trim().Contains("-") ? lblFaxNo.Text.Trim().Replace("-", "") : string.Empty;

                if (Fax.Length == 10)
                {
                    txtFaxNoCont.Text = Fax;
                }
                else
                {
                    txtFaxNoCont.Text = string.Empty;
                }
                txtEmailId.Text = lblEmail.Text.Trim();

                // Switches to update mode until clearAll runs after a save or delete.
                btnAddCont.Enabled = false;
                btnUpdateCont.Enabled = true;
            }
            else if (e.CommandName == "Delete")
            {
                // Deletes by name, not by index. Every contact whose name exactly matches the
                // clicked row's trimmed name is removed. The match is case-sensitive.
                int index = int.Parse(e.CommandArgument.ToString());
                GridViewRow row = grvCont.Rows[index];

                Label lblContactName = row.FindControl("lblContactName") as Label;

                var data = getAllContacts(false);
                Data = data.Where(a => a.ContactName != lblContactName.Text.Trim()).ToList();

                this.DataBind();
                clearAll();
            }
        }
        /// <summary>
        /// Left empty. The GridView raises RowDeleting for a "Delete" command and throws when that
        /// event is not handled while no data source control is attached.
        /// </summary>
        protected void grvCont_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

        }
        /// <summary>
        /// Removes every contact whose delete checkbox is ticked. When none is ticked, it shows a
        /// message instead. This handler does not check Page.IsValid.
        /// </summary>
        protected void btnDeleteContact_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            List<McsPermitContactsDto> list = getAllContacts(false);
            // Requires at least one ticked row. With an empty list or no ticks, nothing is
            // removed.
            if (list.Count() > 0 && list.Where(a => a.IsSelect).Count() > 0)
            {
                list = list.Where(a => a.IsSelect == false).ToList();
                Data = list;
                this.DataBind();
                clearAll();
                // Sets the button's visibility again here because DataBind only sets it in modes
                // that bind the edit grid.
                if (list.Count == 0)
                {
                    btnDeleteContact.Visible = false;
                }
                else
                {
                    btnDeleteContact.Visible = true;
                }
            }
            else
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4317", new string[] { Resources.Text.hdrContactInfo }));
            }
            // Only errors are shown here. Messages alone would not reach the validator.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                SetValidateMessage(appErrors);

            }

        }
        #endregion

    }
}
