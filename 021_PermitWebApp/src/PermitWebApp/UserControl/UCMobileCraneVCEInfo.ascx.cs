/*
 * Backs a form section of five yes/no flags plus a boom scoped-out amount, a crane weights
 * location and an on-date, each shown as an editable control and as a read-only label. ViewMode,
 * kept in view state, chooses on the first request whether the edit panel or the view panel is
 * visible. Values arrive from a McsPermitOdowLoadDimDto through FillEdit and return to one through
 * FillDtoFromUC, while FillConfirm copies another instance's values into this one for display.
 * validateFields adds input errors to a caller's collection, and setFieldColor marks in red the
 * labels whose values differ between two DTOs.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Resources;

namespace PermitWebApp.UserControl
{
    public partial class UCMobileCraneVCEInfo : System.Web.UI.UserControl
    {
        /// <summary>
        /// Stored in view state so it survives postbacks, and it reads as EDIT when never set. It
        /// is only consulted by InitPageControls during Page_Init on the first request, so it must
        /// be set before then to take effect.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public PermitGenUtil.Util.CustomControls.UCViewMode ViewMode
        {
            get
            {
                if (ViewState["ViewMode"] == null)
                {
                    return PermitGenUtil.Util.CustomControls.UCViewMode.EDIT;
                }
                return (PermitGenUtil.Util.CustomControls.UCViewMode)ViewState["ViewMode"];
            }
            set { ViewState["ViewMode"] = value; }
        }

        // CheckBox properties
        public String chboxBoomRemoved
        {
            // Turns the check box state into the "Y"/"N" flag strings that the DTO carries.
            get { return (chkBoomRemoved.Checked == true) ? "Y" : "N"; }
            // Only the exact string "Y" ticks the box, so "y", "N" or null all leave it unticked,
            // while the view label shows the raw value as given.
            set
            {
                String val = value;
                chkBoomRemoved.Checked = val == "Y" ? true : false;
                lblBoomRemovedval.Text = value;
            }
        }

        public String chboxCounterWeights
        {
            get { return (chkCounterWeights.Checked == true) ? "Y" : "N"; }
            set
            {
                String val = value;
                chkCounterWeights.Checked = val == "Y" ? true : false;
                lblCounterWeightsval.Text = value;
            }
        }

        public String chboxOutriggers
        {
            get { return (chkOutriggers.Checked == true) ? "Y" : "N"; }
            set
            {
                String val = value;
                chkOutriggers.Checked = val == "Y" ? true : false;
                lblOutriggersval.Text = value;
            }
        }

        public String chboxAuxillarry
        {
            get { return (chkAuxillarry.Checked == true) ? "Y" : "N"; }
            set
            {
                String val = value;
                chkAuxillarry.Checked = val == "Y" ? true : false;
                lblAuxillarryval.Text = value;
            }
        }

        public String chboxBoomScopedOut
        {
            get { return (chkBoomScopedOut.Checked == true) ? "Y" : "N"; }
            set
            {
                String val = value;

                chkBoomScopedOut.Checked = val == "Y" ? true : false;
                lblBoomScopedOutval.Text = value;
            }
        }

        public String txtbxBoomScopedOut
        {
            // The getter trims, so " 5 %" comes back as "5 %".
            get { return txtBoomScopedOut.Text.Trim(); }
            // A blank value leaves the text box's existing text in place but still sets the view
            // label.
            set
            {
                String type = value;
                if (!StringUtil.isBlank(type))
                {
                    txtBoomScopedOut.Text = type;
                }

                lblBoomScopedOuttxtval.Text = type;
            }
        }

        public String chboxCraneWeights
        {
            get { return (chkCraneWeights.Checked == true) ? "Y" : "N"; }
            set
            {
                String val = value;
                chkCraneWeights.Checked = val == "Y" ? true : false;
                lblCraneWeightsval.Text = value;
            }
        }

        public String txtbxCraneWeightsLoc
        {
            get { return txtCraneWeightsLoc.Text.Trim(); }
            set
            {
                String type = value;

                txtCraneWeightsLoc.Text = type;
                lblCraneWeightstxtval.Text = type;
            }
        }

        public String txtbxOnDate
        {
            // Unlike the other text getters this returns the text untrimmed; validateFields trims
            // on its own.
            get { return txtOnDate.Text; }
            set
            {
                String type = value;

                txtOnDate.Text = type;
                lblOnDatetxtval.Text = type;
            }
        }

        /// <summary>
        /// Panel visibility is set only on the first request; postbacks do not call
        /// InitPageControls again.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                InitPageControls();
            }
        }

        private void InitPageControls()
        {
            if (ViewMode == PermitGenUtil.Util.CustomControls.UCViewMode.EDIT)
            {
                pnlEditMode.Visible = true;
                pnlViewMode.Visible = false;
            }
            else if (ViewMode == PermitGenUtil.Util.CustomControls.UCViewMode.CONFIRM)
            {
                pnlEditMode.Visible = false;
                pnlViewMode.Visible = true;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        { }

        /// <summary>
        /// Each DTO field goes through the matching property setter, so the edit controls and the
        /// view labels are filled in one pass, and StringUtil.DateToString turns the date into
        /// text.
        /// </summary>
        public void FillEdit(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            chboxBoomRemoved = mcsPermitOdowLoadDimDto.BoomF;
            chboxCounterWeights = mcsPermitOdowLoadDimDto.CounterWgtF;
            chboxOutriggers = mcsPermitOdowLoadDimDto.OutTriggerF;
            chboxAuxillarry = mcsPermitOdowLoadDimDto.AuxillaryWinchF;
            chboxBoomScopedOut = mcsPermitOdowLoadDimDto.BoomScopedF;
            txtbxBoomScopedOut = mcsPermitOdowLoadDimDto.BoomScoped.Trim();
            chboxCraneWeights = mcsPermitOdowLoadDimDto.CraneWgtF;
            txtbxCraneWeightsLoc = mcsPermitOdowLoadDimDto.CraneWgtLoc;
            txtbxOnDate = StringUtil.DateToString(mcsPermitOdowLoadDimDto.CraneWgtDate);
        }

        /// <summary>
        /// Reading back through the getters yields "Y" or "N" flags and trimmed text, and a blank
        /// date becomes DateTime.MinValue instead of being parsed.
        /// </summary>
        public void FillDtoFromUC(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            mcsPermitOdowLoadDimDto.BoomF = chboxBoomRemoved;
            mcsPermitOdowLoadDimDto.CounterWgtF = chboxCounterWeights;
            mcsPermitOdowLoadDimDto.OutTriggerF = chboxOutriggers;
            mcsPermitOdowLoadDimDto.AuxillaryWinchF = chboxAuxillarry;
            mcsPermitOdowLoadDimDto.BoomScopedF = chboxBoomScopedOut;
            mcsPermitOdowLoadDimDto.BoomScoped = txtBoomScopedOut.Text.Trim();
            mcsPermitOdowLoadDimDto.CraneWgtF = chboxCraneWeights;
            mcsPermitOdowLoadDimDto.CraneWgtLoc = txtbxCraneWeightsLoc;
            mcsPermitOdowLoadDimDto.CraneWgtDate = StringUtil.isNotBlank(txtOnDate.Text)
                                                    ? StringUtil.ConvertToDateTime(txtOnDate.Text) : DateTime.MinValue;
        }

        /// <summary>
        /// Copies another instance's values through this control's setters, so a confirm-mode
        /// instance can show what an edit-mode instance collected, with flag labels reading "Y" or
        /// "N".
        /// </summary>
        public void FillConfirm(UCMobileCraneVCEInfo obj)
        {
            chboxBoomRemoved = obj.chboxBoomRemoved;
            chboxCounterWeights = obj.chboxCounterWeights;
            chboxOutriggers = obj.chboxOutriggers;
            chboxAuxillarry = obj.chboxAuxillarry;
            chboxBoomScopedOut = obj.chboxBoomScopedOut;
            txtbxBoomScopedOut = obj.txtbxBoomScopedOut.ToString();
            chboxCraneWeights = obj.chboxCraneWeights;
            txtbxCraneWeightsLoc = obj.txtbxCraneWeightsLoc;
            txtbxOnDate = obj.txtbxOnDate;
        }

        /// <summary>
        /// Errors are appended to the collection passed in, and that same object is returned so
        /// several controls can add to one collection in turn.
        /// </summary>
        public AppErrors validateFields(AppErrors appErrors)
        {
            // The amount is required only when its box is ticked; otherwise a non-blank amount is
            // still pattern-checked, and an unticked blank one passes.
            if (chkBoomScopedOut.Checked && StringUtil.isBlank(txtBoomScopedOut.Text.Trim()))
            {
                appErrors.addAppError(
                               (IrpSettings.ApplicationMessages("GEN4223", new String[] { lblBoomScopedOut.Text })));
            }
            else if (StringUtil.isNotBlank(txtBoomScopedOut.Text.Trim()))
            {
                // Accepts 100, 100.0 or 100.00, a one- or two-digit number with up to two
                // decimals, or a bare decimal like .5, followed by exactly one whitespace
                // character and then % or m. For example "12.5 %" and "100.00 m" match, "101 %"
                // and "100.5 %" fail because no alternative allows a third digit or decimals after
                // 100 other than zeros, and "12.5%" fails for lack of the space.
                Regex denominatorRegex = new Regex("^(100|100\\.[0]{1,2}|\\d{1,2}|\\d{1,2}\\.[\\d]{1,2}|" +
                                                   @"\.\d{1,2})(\s){1}(%|m){1}$");

                if (!denominatorRegex.IsMatch(txtBoomScopedOut.Text.Trim()))
                {
                    appErrors.addAppError(
                                  (IrpSettings.ApplicationMessages("GEN4160", new String[] { lblBoomScopedOut.Text })));
                }
            }

            // The date is required when crane weights is ticked. When present,
            // AppUtil.ValidateDate's errors are added, and the future-date check runs only if
            // isDateInFormat succeeds first, so ConvertToDateTime is only reached for text in the
            // expected format.
            if (chkCraneWeights.Checked && StringUtil.isBlank(txtOnDate.Text.Trim()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new String[] { Text.lblCraneWeightsOnDate }));
            }
            else if (!StringUtil.isBlank(txtOnDate.Text.Trim()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDate(Text.lblCraneWeightsOnDate, txtOnDate.Text.Trim()));
                if (StringUtil.isDateInFormat(txtOnDate.Text.Trim()) && StringUtil.ConvertToDateTime(txtOnDate.Text.Trim()) > DateTime.Today)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("ENTPAY26", new String[]
                                                                 { Resources.Text.lblCraneWeightsOnDate }).getMessage());
                }
            }

            // This check is independent of the date check, so a ticked box with both date and
            // location blank yields two required-field errors.
            if (chkCraneWeights.Checked && StringUtil.isBlank(txtCraneWeightsLoc.Text.Trim()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new String[] { lblCraneWeights.Text }));
            }

            return appErrors;
        }

        /// <summary>
        /// Clears the red highlighting that setFieldColor may have left on the view labels.
        /// </summary>
        public void resetFieldColor()
        {
            lblBoomRemovedval.ForeColor = Color.Black;
            lblCounterWeightsval.ForeColor = Color.Black;
            lblOutriggersval.ForeColor = Color.Black;
            lblAuxillarryval.ForeColor = Color.Black;
            lblBoomScopedOutval.ForeColor = Color.Black;
            lblBoomScopedOuttxtval.ForeColor = Color.Black;
            lblCraneWeightsval.ForeColor = Color.Black;
            lblCraneWeightstxtval.ForeColor = Color.Black;
            lblOnDatetxtval.ForeColor = Color.Black;
        }

        /// <summary>
        /// Each view label turns red when its DTO field differs from the previous DTO's value and
        /// black otherwise; for example BoomF "Y" against "N" makes lblBoomRemovedval red. Equals
        /// is called on loadDimDto's values, so its string fields are expected to be non-null.
        /// </summary>
        public void setFieldColor(McsPermitOdowLoadDimDto loadDimDto, McsPermitOdowLoadDimDto prevLoadDimDto)
        {
            lblBoomRemovedval.ForeColor =
                !loadDimDto.BoomF.Equals(prevLoadDimDto.BoomF) ? Color.Red : Color.Black;
            lblCounterWeightsval.ForeColor =
                !loadDimDto.CounterWgtF.Equals(prevLoadDimDto.CounterWgtF) ? Color.Red : Color.Black;
            lblOutriggersval.ForeColor =
                !loadDimDto.OutTriggerF.Equals(prevLoadDimDto.OutTriggerF) ? Color.Red : Color.Black;
            lblAuxillarryval.ForeColor =
                !loadDimDto.AuxillaryWinchF.Equals(prevLoadDimDto.AuxillaryWinchF) ? Color.Red : Color.Black;
            lblBoomScopedOutval.ForeColor =
                !loadDimDto.BoomScopedF.Equals(prevLoadDimDto.BoomScopedF) ? Color.Red : Color.Black;
            lblBoomScopedOuttxtval.ForeColor =
                !loadDimDto.BoomScoped.Equals(prevLoadDimDto.BoomScoped) ? Color.Red : Color.Black;
            lblCraneWeightsval.ForeColor =
                !loadDimDto.CraneWgtF.Equals(prevLoadDimDto.CraneWgtF) ? Color.Red : Color.Black;
            lblCraneWeightstxtval.ForeColor =
                !loadDimDto.CraneWgtLoc.Equals(prevLoadDimDto.CraneWgtLoc) ? Color.Red : Color.Black;
            lblOnDatetxtval.ForeColor =
                !loadDimDto.CraneWgtDate.Equals(prevLoadDimDto.CraneWgtDate) ? Color.Red : Color.Black;
        }
    }
}
