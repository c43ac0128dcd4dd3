/*
 * Provides a registered gross vehicle weight section that is either editable or shown read-only as
 * a confirmation, depending on ViewMode. Three text values (the ElreriaCarriersRGVW box, and the
 * IRP yes and no boxes picked by the cab card radio list) are mirrored into confirmation labels by
 * their property setters. FillEdit loads them from a McsPermitOdowLoadDimDto, FillConfirm copies
 * them from another instance, and FillProceedConfirm writes them back to the DTO. setFieldColor
 * then marks in red the confirmation labels whose values differ between two DTOs.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitGenUtil.Util.CustomControls;
using System.Drawing;

namespace PermitWebApp.UserControl
{
    public partial class UCSingleRGVW : System.Web.UI.UserControl
    {
        /// <summary>
        /// Kept in ViewState so it survives postbacks; it defaults to Edit when never set. It must
        /// be set before Init to choose which panel is shown.
        /// </summary>
        [Browsable(true)]
        public UCViewMode ViewMode
        {
            get
            {
                if (this.ViewState["ViewMode"] == null)
                {
                    return UCViewMode.Edit;
                }
                else
                {
                    return (UCViewMode)this.ViewState["ViewMode"];
                }
            }
            set
            {
                this.ViewState["ViewMode"] = value;
            }
        }

        public string ElreriaCarriersRGVW
        {
            get
            {
                return this.txtSRGVWElreriaCarriers.Text;
            }
            // Each value setter here writes both the edit control and its confirmation label, so
            // either panel shows the same value.
            set
            {

                this.txtSRGVWElreriaCarriers.Text = value;
                this.lblSOntaCarrsRGVWConfirm.Text = value;
            }
        }

        public string IrpApportionedCabcardF
        {
            get
            {
                return this.rbtnListIRPCabCardFlag.SelectedValue;
            }
            // The radio selection changes only for a trimmed "Y"-constant or "N"; any other value,
            // such as the empty string FillConfirm passes, leaves the selection as it was while
            // the label still shows the value.
            set
            {
                if (value.Trim() == Constants.YES || value.Trim() == "N")
                {
                    this.rbtnListIRPCabCardFlag.SelectedValue = value;
                }
                this.lblSIRPCabCardFlagConfirm.Text = value;
            }
        }

        public string IrpCabcardYesRGVW
        {
            get
            {
                return this.txtSOutOfProvinceRGVWYes.Text;
            }
            set
            {

                this.txtSOutOfProvinceRGVWYes.Text = value;
                this.lblSIRPCabCardYesRGVW.Text = value;
            }
        }

        public string IrpCabcardNoRGVW
        {
            get
            {
                return this.txtSOutOfProvinceRGVWNO.Text;
            }
            set
            {
                this.txtSOutOfProvinceRGVWNO.Text = value;
                this.lblSIRPCabcardNoRGVW.Text = value;
            }
        }



        /// <summary>
        /// A non-blank ElreriaCarriersRGVW entry takes priority over the IRP fields wherever this
        /// is checked.
        /// </summary>
        public Boolean IsElreriaCarrier
        {
            get
            {
                return this.ElreriaCarriersRGVW.Trim() != String.Empty;
            }
        }

        /// <summary>
        /// Picks one source box: ElreriaCarriersRGVW if not blank, else the yes box when the flag
        /// is "Y", else the no box. A blank chosen box gives 0. For example, an empty Elreria box,
        /// flag "Y" and yes text "42000" give 42000. Non-numeric text makes Convert.ToInt32 throw a
        /// FormatException.
        /// </summary>
        public int RegGrossVehWeight
        {
            get
            {
                if (IsElreriaCarrier) 
                {
                    return Convert.ToInt32(this.ElreriaCarriersRGVW);
                }
                else if (this.IrpApportionedCabcardF == "Y")
                {
                    if (this.IrpCabcardYesRGVW.Trim() != String.Empty)
                    {
                        return Convert.ToInt32(this.IrpCabcardYesRGVW.Trim());
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    if (this.IrpCabcardNoRGVW.Trim() != String.Empty)
                    {
                        return Convert.ToInt32(this.IrpCabcardNoRGVW.Trim());
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs only on the first request; on postbacks the panel visibility and radio items
            // come back from view state.
            if (!Page.IsPostBack)
            {
                this.InitPageControls();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        private void InitPageControls()
        {
            // A ViewMode other than Edit or Confirm leaves both panels as declared in markup.
            if (this.ViewMode == UCViewMode.Edit)
            {
                pnlRegisterddVehicleWeight.Visible = true;
                pnlRegisterddVehicleWeightConfirm.Visible = false;
            }
            else if (this.ViewMode == UCViewMode.Confirm)
            {
                pnlRegisterddVehicleWeight.Visible = false;
                pnlRegisterddVehicleWeightConfirm.Visible = true;
            }
            FillRbtnListIRPCabCardFlag();
        }

        private void FillRbtnListIRPCabCardFlag()
        {
            // Clearing first keeps repeated calls from adding duplicate items; "N" is the default
            // selection.
            rbtnListIRPCabCardFlag.Items.Clear();

            ListItem yes = new ListItem(Resources.Text.lblYes, "Y");
            rbtnListIRPCabCardFlag.Items.Add(yes);

            ListItem no = new ListItem(Resources.Text.lblNo, "N");
            no.Selected = true;
            rbtnListIRPCabCardFlag.Items.Add(no);
        }

        /// <summary>
        /// Copies values from obj, typically the edit instance, and blanks the fields that do not
        /// apply. In the Elreria branch the flag is set to empty, so only its label is cleared.
        /// </summary>
        public void FillConfirm(UCSingleRGVW obj)
        {
            if (obj.ElreriaCarriersRGVW.Trim() != String.Empty)
            {
                this.ElreriaCarriersRGVW = obj.ElreriaCarriersRGVW;
                this.IrpCabcardNoRGVW = String.Empty;
                this.IrpCabcardYesRGVW = String.Empty;
                this.IrpApportionedCabcardF = String.Empty;
            }
            else
            {
                this.ElreriaCarriersRGVW = String.Empty;
                if(obj.IrpApportionedCabcardF == "Y")
                {
                    this.IrpCabcardYesRGVW = obj.IrpCabcardYesRGVW;
                    this.IrpCabcardNoRGVW = String.Empty;
                }
                else
                {
                    this.IrpCabcardNoRGVW = obj.IrpCabcardNoRGVW;
                    this.IrpCabcardYesRGVW = String.Empty;
                }
                this.IrpApportionedCabcardF = obj.IrpApportionedCabcardF;
            }
        }

        /// <summary>
        /// When ElreriaCarrierF is "Y", only ElreriaCarriersRGVW is filled and the IRP fields keep
        /// their values. Otherwise, the DTO weight goes into the yes or no box matching the flag,
        /// and the other box is blanked.
        /// </summary>
        public void FillEdit(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            if (mcsPermitOdowLoadDimDto.ElreriaCarrierF == "Y")
            {
                this.ElreriaCarriersRGVW = mcsPermitOdowLoadDimDto.RegGrossVehWeight.ToString();
            }
            else
            {
                this.IrpApportionedCabcardF = mcsPermitOdowLoadDimDto.IrpApportionedCabcardF;

                if (mcsPermitOdowLoadDimDto.IrpApportionedCabcardF == "Y")
                {
                    this.IrpCabcardYesRGVW = mcsPermitOdowLoadDimDto.RegGrossVehWeight.ToString();
                    this.IrpCabcardNoRGVW = "";
                }
                else
                {
                    this.IrpCabcardYesRGVW = "";
                    this.IrpCabcardNoRGVW = mcsPermitOdowLoadDimDto.RegGrossVehWeight.ToString();
                }
            }
        }

        public void FillProceedConfirm(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            // Derives the flag from the current entry rather than from the DTO. The IRP flag is
            // written only on the non-Elreria branch, where RegGrossVehWeight reads the box the
            // flag selects.
            mcsPermitOdowLoadDimDto.ElreriaCarrierF = IsElreriaCarrier ? "Y" : "N";
            if (mcsPermitOdowLoadDimDto.ElreriaCarrierF == "Y")
            {
                mcsPermitOdowLoadDimDto.RegGrossVehWeight = Convert.ToInt32(this.ElreriaCarriersRGVW);
            }
            else
            {
                mcsPermitOdowLoadDimDto.IrpApportionedCabcardF = IrpApportionedCabcardF;
                mcsPermitOdowLoadDimDto.RegGrossVehWeight = RegGrossVehWeight;
            } 
        }

        /// <summary>
        /// Undoes any red highlighting set by setFieldColor.
        /// </summary>
        public void resetFieldColor() 
        {
            this.lblSOntaCarrsRGVWConfirm.ForeColor = Color.Black;
            this.lblSIRPCabCardFlagConfirm.ForeColor = Color.Black;
            this.lblSIRPCabCardYesRGVW.ForeColor = Color.Black;
            this.lblSIRPCabcardNoRGVW.ForeColor = Color.Black;
        }

        /// <summary>
        /// Compares the current DTO with the previous one. When the Elreria flag is unchanged, only
        /// the labels for the active branch are recoloured: red where the value differs, black
        /// where it matches. The yes and no labels share one colour, driven by the weight. A
        /// changed Elreria flag marks all four labels red.
        /// </summary>
        public void setFieldColor(McsPermitOdowLoadDimDto loadDimDto, McsPermitOdowLoadDimDto prevLoadDimDto)
        {
            if (loadDimDto.ElreriaCarrierF == prevLoadDimDto.ElreriaCarrierF)
            {
                if (loadDimDto.ElreriaCarrierF == Constants.YES)
                {
                    this.lblSOntaCarrsRGVWConfirm.ForeColor = (loadDimDto.RegGrossVehWeight.Equals(prevLoadDimDto.RegGrossVehWeight)) ? Color.Black : Color.Red;
                }
                else
                {
                    this.lblSIRPCabCardFlagConfirm.ForeColor = (loadDimDto.IrpApportionedCabcardF.Equals(prevLoadDimDto.IrpApportionedCabcardF)) ? Color.Black : Color.Red;
                    this.lblSIRPCabCardYesRGVW.ForeColor = this.lblSIRPCabcardNoRGVW.ForeColor = (loadDimDto.RegGrossVehWeight.Equals(prevLoadDimDto.RegGrossVehWeight)) ? Color.Black : Color.Red;
                }
            }
            else
            {
                this.lblSOntaCarrsRGVWConfirm.ForeColor = Color.Red;
                this.lblSIRPCabCardFlagConfirm.ForeColor = Color.Red;
                this.lblSIRPCabCardYesRGVW.ForeColor = Color.Red;
                this.lblSIRPCabcardNoRGVW.ForeColor = Color.Red;
            }
        }
    }
}
