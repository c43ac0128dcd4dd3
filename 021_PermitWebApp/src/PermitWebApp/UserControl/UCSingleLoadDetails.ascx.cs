/*
 * Code-behind for a user control that collects the details of one load on a permit, using an edit
 * panel of inputs and a view panel of confirmation labels. On the first request, Page_Init reads a
 * permit-definition property for the session's permit and, only when it equals "OPT-1" ignoring
 * case, calls InitPageControls to show the panel for ViewMode and fill the description, load-type
 * and yes/no lists. Each property setter writes its input and mirrors the value into a
 * confirmation label, and FillEdit, FillConfirm and FillProceedConfirm move values between DTOs,
 * another instance and the inputs. Changing the load description refills the load types, toggles
 * the make, model and serial fields, and raises LoadDescriptonChange.
 */
using PermitGenUtil.Util.CustomControls;
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using static PermitWebApp.UserControl.UCSingleLoadDetails;

namespace PermitWebApp.UserControl
{
    public partial class UCSingleLoadDetails : System.Web.UI.UserControl
    {

        /// <summary>
        /// Kept in ViewState so it survives postbacks; when never set it reads as edit, which
        /// decides which panel InitPageControls shows.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public UCViewMode ViewMode
        {
            get
            {
                if (ViewState["ViewMode"] == null)
                {
                    return UCViewMode.edit;
                }
                return (UCViewMode)this.ViewState["ViewMode"];
            }
            set { ViewState["ViewMode"] = value; }
        }

        /// <summary>
        /// Reading this before it is set throws ArgumentException, so the host must set it before
        /// InitPageControls or any load-description change reaches FillddlSLoadType, which passes
        /// it to the service.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string PermitCode
        {
            get
            {
                if (ViewState["permitcd"] == null)
                {
                    throw new ArgumentException("permitcd Not Specified");
                }
                return Convert.ToString(ViewState["permitcd"]);
            }
            set { ViewState["permitcd"] = value; }
        }

        /// <summary>
        /// Same rule as PermitCode: a read before any set throws, and the stored value goes through
        /// Convert.ToInt32.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Int32 PermitSequence
        {
            get
            {
                if (ViewState["permitSeqNo"] == null)
                {
                    throw new ArgumentException("permitSeqNo Not Specified");
                }
                return Convert.ToInt32(ViewState["permitSeqNo"]);
            }
            set { ViewState["permitSeqNo"] = value; }
        }

        public string SLoadType
        {
            get { return ddlSLoadType.SelectedValue; }
            // The label is copied only when the dropdown ends up with a selected item, so it shows
            // the item's display text rather than the code.
            set
            {
                ddlSLoadType.SelectedValue = value;
                if (ddlSLoadType.SelectedItem != null)
                {
                    lblLoadTypeConfirm.Text = ddlSLoadType.SelectedItem.Text;
                }
            }
        }

        public string SOther
        {
            get { return txtSOther.Text; }
            // The label gets an HTML-encoded copy so user text renders literally; the same pattern
            // holds for the other text properties below.
            set
            {
                txtSOther.Text = value;
                lblSOtherConfirm.Text = HttpUtility.HtmlEncode(value);
            }
        }

        public string NoOfItems
        {
            get { return txtNoOfItemsSelected.Text; }
            set
            {
                txtNoOfItemsSelected.Text = value;
                lblNoOfItemsConfirm.Text = HttpUtility.HtmlEncode(value);
            }
        }

        public ListItem LdDesc
        {
            get { return rbtnListLoadDescription.SelectedItem; }
            // Only the Value of the given item is used, so callers such as FillEdit can pass an
            // item with empty text; the label takes the text of the list's matching item. Calling
            // the change handler with null arguments refills the load types and also raises
            // LoadDescriptonChange.
            set
            {
                rbtnListLoadDescription.SelectedValue = value.Value;
                lblLoadDescriptionConfirm.Text = rbtnListLoadDescription.SelectedItem.Text;
                rbtnListLoadDescription_SelectedIndexChanged(null, null);
            }
        }

        public string Make
        {
            get { return txtSMake.Text; }
            set
            {
                txtSMake.Text = value;
                lblMakeConfirm.Text = HttpUtility.HtmlEncode(value);
            }
        }

        public string ModelNbr
        {
            get { return txtSModelNo.Text; }
            set
            {
                txtSModelNo.Text = value;
                lblModelNoConfirm.Text = HttpUtility.HtmlEncode(value);
            }
        }

        public string SerialNo
        {
            get { return txtSSerialNo.Text; }
            set
            {
                txtSSerialNo.Text = value;
                lblSerialNoConfirm.Text = HttpUtility.HtmlEncode(value);
            }
        }

        public string DisassembleLoadF
        {
            get { return rbtnListDisassemblyOrScrap.SelectedValue; }
            // The label shows the encoded raw value, such as "Y" or "N", not the item's display
            // text.
            set
            {
                rbtnListDisassemblyOrScrap.SelectedValue = value;
                lblIsDisassemblyOrScrapConfirm.Text = HttpUtility.HtmlEncode(value);
            }
        }

        /// <summary>
        /// Raised after the control has reacted to a description change, whether from a user
        /// selection or from the LdDesc setter.
        /// </summary>
        public event LoaddescriptionChanged LoadDescriptonChange;
        public delegate void LoaddescriptionChanged(object sender, System.EventArgs e);

        /// <summary>
        /// Runs only on the first request; on postbacks the lists are restored from ViewState. The
        /// permit code and sequence come from the session context, not from this control's
        /// properties, and if the property value is not "OPT-1" the lists stay unfilled.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                var currcontext = GenUtil.Util.UtilSettings.SessionContext;
                var suppval = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(GenUtil.Util.OO.ODOWSettings.BaseJuris, currcontext.PermitCd, 153, currcontext.PermitSeqNbr);
                if (GenUtil.Util.StringUtil.equalsIgnoreCase(suppval.PropertyValue, "OPT-1"))
                {
                    InitPageControls();
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            var currentpage = Page.ClientScript;
            // The function definition is registered once per page under a fixed key, so several
            // instances share one copy.
            if (!currentpage.IsStartupScriptRegistered(this.GetType(), "UCSingleLoadDetails"))
            {
                // When the dropdown value is 'OTR' the textbox becomes editable with a white
                // style; otherwise its value is cleared, and it is made read-only and styled grey.
                string script = @" 
            var sreadonlystyle = { 'background-color': '#e0e0e0', 'border-style': 'groove' };
            var snotreadonlystyle = { 'background-color': '#FFFFFF', 'border-style': 'solid' };
                function OtherSingleLoadType(ddlSLoadType, txtother) {
                        if ($('#' + ddlSLoadType).val() == 'OTR') {
          
                            $('#' + txtother).removeAttr('readonly');
                            $('#' + txtother).css(snotreadonlystyle);
                        }
                        else {
                            $('#' + txtother).val('');
                            $('#' + txtother).attr('readonly', true);
                            $('#' + txtother).css(sreadonlystyle);
                        }
                    }";
                currentpage.RegisterStartupScript(this.GetType(), "UCSingleLoadDetails", script, true);
            }

            // Running the function at startup with this instance's client IDs sets the textbox
            // state for the current selection; the onchange attribute reruns it whenever the user
            // picks another load type.
            string scriptCall = "OtherSingleLoadType('" + ddlSLoadType.ClientID + "','" + txtSOther.ClientID + "');";
            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "UCSingleLoadDetailsCallFunction", scriptCall, true);
            ddlSLoadType.Attributes.Add("onchange", "OtherSingleLoadType('" + ddlSLoadType.ClientID + "','" + txtSOther.ClientID + "');");
        }

        #region Default Value Assignment
        /// <summary>
        /// The description list must be filled first, because the value it selects decides which
        /// number is passed to FillddlSLoadType.
        /// </summary>
        public void InitPageControls()
        {
            // Any value other than edit or view leaves both panels as they were declared.
            switch (ViewMode)
            {
                case UCViewMode.edit:
                    this.pnlEditMode.Visible = true;
                    this.pnlViewMode.Visible = false;
                    break;
                case UCViewMode.view:
                    this.pnlEditMode.Visible = false;
                    this.pnlViewMode.Visible = true;
                    break;
                default: break;
            }
            FillRbtnListLoadDescription();
            if (this.rbtnListLoadDescription.SelectedValue == "T")
            {
                FillddlSLoadType(137);      //if load description is truck `  
            }
            else if (this.rbtnListLoadDescription.SelectedValue == "C")
            {
                FillddlSLoadType(138);      //if load description is truck chassis
            }
            else if (this.rbtnListLoadDescription.SelectedValue == "O")
            {
                FillddlSLoadType(139);      //if load description is other
            }
            FillrbtnListDisassemblyOrScrap();
        }

        /// <summary>
        /// Clears the dropdown and reloads it from the code table service for this control's permit
        /// code and sequence, the given number and "SLOADTYP", using English or French text
        /// according to the session language.
        /// </summary>
        private void FillddlSLoadType(Int32 LOAD_TYPES)
        {
            var currentContext = GenUtil.Util.UtilSettings.SessionContext;
            ddlSLoadType.Items.Clear();
            var loadtypesfordef = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getLoadTypesforSingleTripFromPermitDef(GenUtil.Util.OO.ODOWSettings.BaseJuris, PermitCode, LOAD_TYPES, PermitSequence, "SLOADTYP");
            var loadtypes = new System.Collections.Generic.List<ListItem>();
            foreach (var loadType in loadtypesfordef)
            {
                loadtypes.Add(new ListItem(currentContext.UserLanguagePref == GenUtil.Util.Constants.LanguagePreferences.ENGLISH ?
                     loadType.TableE : loadType.TableF, loadType.TableCode));
            }
            // Sorts by display text, then moves entries whose codes are in SINGLE_OTHER_LOAD_TYPE
            // to the end, keeping their sorted order. For example, "Crane", "Other" and "Boat",
            // with Other's code in that list, become "Boat", "Crane", "Other".
            loadtypes = loadtypes.OrderBy(a => a.Text).ToList();
            var othertype = loadtypes.Where(a => GenUtil.Util.OO.ODOWConstants.SINGLE_OTHER_LOAD_TYPE.Any(b => b == a.Value)).ToList();
            loadtypes = loadtypes.Where(a => !GenUtil.Util.OO.ODOWConstants.SINGLE_OTHER_LOAD_TYPE.Any(b => b == a.Value)).ToList();
            loadtypes.AddRange(othertype);

            ddlSLoadType.Items.AddRange(loadtypes.ToArray());
        }

        /// <summary>
        /// Adds the codes in the fixed order T, C, O, taking their labels from the LOADDESC table
        /// in the session language; each code must be present there because the lookup result is
        /// dereferenced directly.
        /// </summary>
        private void FillRbtnListLoadDescription()
        {
            var odLoadTypeLst = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("LOADDESC");
            rbtnListLoadDescription.Items.Clear();
            if (GenUtil.Util.UtilSettings.SessionContext.UserLanguagePref == "E")
            {
                rbtnListLoadDescription.Items.Add(new ListItem(odLoadTypeLst.Find(a => a.TableCode == "T").TableE, "T"));
                rbtnListLoadDescription.Items.Add(new ListItem(odLoadTypeLst.Find(a => a.TableCode == "C").TableE, "C"));
                rbtnListLoadDescription.Items.Add(new ListItem(odLoadTypeLst.Find(a => a.TableCode == "O").TableE, "O"));
            }
            else
            {
                rbtnListLoadDescription.Items.Add(new ListItem(odLoadTypeLst.Find(a => a.TableCode == "T").TableF, "T"));
                rbtnListLoadDescription.Items.Add(new ListItem(odLoadTypeLst.Find(a => a.TableCode == "C").TableF, "C"));
                rbtnListLoadDescription.Items.Add(new ListItem(odLoadTypeLst.Find(a => a.TableCode == "O").TableF, "O"));

            }
            // "C" is the default selection, which InitPageControls then uses to choose the load
            // types.
            rbtnListLoadDescription.SelectedValue = "C";
        }

        /// <summary>
        /// Builds Y then N, with N preselected.
        /// </summary>
        private void FillrbtnListDisassemblyOrScrap()
        {
            rbtnListDisassemblyOrScrap.Items.Clear();
            rbtnListDisassemblyOrScrap.Items.Add(new ListItem(Resources.Text.lblYes, "Y"));
            var no = new ListItem(Resources.Text.lblNo, "N");
            no.Selected = true;
            rbtnListDisassemblyOrScrap.Items.Add(no);

        }
        /// <summary>
        /// Copies another instance's values through the setters. Permit code and sequence go first
        /// because the LdDesc setter refills the load types using them, and LdDesc goes before
        /// SLoadType so the dropdown holds the right items before one is selected.
        /// </summary>
        public void FillConfirm(UCSingleLoadDetails obj)
        {
            this.PermitCode = obj.PermitCode;
            this.PermitSequence = obj.PermitSequence;
            this.LdDesc = obj.LdDesc;
            this.SLoadType = obj.SLoadType;
            this.NoOfItems = obj.NoOfItems;
            this.Make = obj.Make;
            this.ModelNbr = obj.ModelNbr;
            this.SerialNo = obj.SerialNo;
            this.DisassembleLoadF = obj.DisassembleLoadF;
            // The uppercase comparison makes the "OTR" check case-insensitive; other load types
            // leave SOther untouched.
            if (this.SLoadType.ToUpper() == "OTR")
            {
                this.SOther = obj.SOther;
            }

        }

        /// <summary>
        /// The LdDesc setter already runs the change logic once before Make, ModelNbr and SerialNo
        /// are set.
        /// </summary>
        public void FillEdit(GenUtil.Dto.OO.McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            this.LdDesc = new ListItem("", mcsPermitOdowLoadDimDto.LdDesc);
            this.Make = mcsPermitOdowLoadDimDto.Make;
            this.ModelNbr = mcsPermitOdowLoadDimDto.ModelNbr;
            this.SerialNo = mcsPermitOdowLoadDimDto.SerialNo.ToString();
            this.DisassembleLoadF = mcsPermitOdowLoadDimDto.DisassembleLoadF;
            // Running the change logic after the text values are set means that, for any
            // description other than "O", the make, model and serial textboxes end up empty and
            // read-only.
            loaddescriptionchangeevent();
        }

        /// <summary>
        /// Colours each confirmation label black when the value matches the previous supplement's
        /// load dimension record and red when it differs. The previous supplement, its load
        /// dimension and both load-chart lists are fetched from the services first.
        /// </summary>
        public void setFieldColor(GenUtil.Dto.OO.McsPermitOdowLoadDimDto loadDimDto, GenUtil.Dto.OO.ODSupplementDto supdto)
        {
            var currContext = GenUtil.Util.UtilSettings.SessionContext;
            var oldsdto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getPrevsupplement(supdto.AccountNbr, supdto.PermitCode, supdto.PermitYear, supdto.SupplimentSeqNbr, supdto.PermitMm, supdto.SuppNbr);
            var oldloaddimdto = PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(oldsdto.LdUid);

            var loadchartlst = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService()
                            .GetPermitLoadChartValDtoVos(GenUtil.Util.OO.ODOWSettings.BaseJuris, oldsdto.PermitCode, oldsdto.PermitDefSeqNbr, oldloaddimdto.LoadChartUid, currContext.UserLanguagePref);
            var newloadchartlst = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService()
                                .GetPermitLoadChartValDtoVos(GenUtil.Util.OO.ODOWSettings.BaseJuris, supdto.PermitCode, supdto.PermitDefSeqNbr, loadDimDto.LoadChartUid, currContext.UserLanguagePref);

            this.lblLoadDescriptionConfirm.ForeColor = loadDimDto.LdDesc.Equals(oldloaddimdto.LdDesc)
                                          ? System.Drawing.Color.Black : System.Drawing.Color.Red;
            this.lblMakeConfirm.ForeColor = loadDimDto.Make.Equals(oldloaddimdto.Make)
                                          ? System.Drawing.Color.Black : System.Drawing.Color.Red;
            this.lblModelNoConfirm.ForeColor = loadDimDto.ModelNbr.Equals(oldloaddimdto.ModelNbr)
                                            ? System.Drawing.Color.Black : System.Drawing.Color.Red;
            this.lblSerialNoConfirm.ForeColor = loadDimDto.SerialNo.Equals(oldloaddimdto.SerialNo)
                                              ? System.Drawing.Color.Black : System.Drawing.Color.Red;

            this.lblIsDisassemblyOrScrapConfirm.ForeColor = loadDimDto.DisassembleLoadF.Equals(oldloaddimdto.DisassembleLoadF)
                                          ? System.Drawing.Color.Black : System.Drawing.Color.Red;

            // Load type, number of items and other category are compared against the first entry
            // of each list, and only when both lists are non-empty; otherwise all three labels
            // turn red.
            if (loadchartlst != null && loadchartlst.Count > 0 && newloadchartlst != null && newloadchartlst.Count > 0)
            {
                // Only the previous load type is trimmed before comparing.
                this.lblLoadTypeConfirm.ForeColor = newloadchartlst[0].LoadType.Equals(loadchartlst[0].LoadType.Trim())
                                                    ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                // This compares against the label's current text, so the label must already be
                // filled, for example by FillConfirm; an old quantity of 3 matches a label reading
                // "3".
                this.lblNoOfItemsConfirm.ForeColor = this.lblNoOfItemsConfirm.Text.Equals(HttpUtility.HtmlEncode(loadchartlst[0].LoadTypeQuantity.ToString()))
                                                      ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                this.lblSOtherConfirm.ForeColor = this.lblSOtherConfirm.Text.Equals(HttpUtility.HtmlEncode(loadchartlst[0].OtherLdCat))
                                                      ? System.Drawing.Color.Black : System.Drawing.Color.Red;
            }
            else
            {
                this.lblLoadTypeConfirm.ForeColor = System.Drawing.Color.Red;
                this.lblNoOfItemsConfirm.ForeColor = System.Drawing.Color.Red;
                this.lblSOtherConfirm.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Writes only the confirmation labels for description, make, model, serial and
        /// disassembly, leaving the inputs unchanged; the description label shows the raw code
        /// rather than the item's text.
        /// </summary>
        public void FillSingleLoadDetail(GenUtil.Dto.OO.McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            this.lblLoadDescriptionConfirm.Text = HttpUtility.HtmlEncode(mcsPermitOdowLoadDimDto.LdDesc);
            this.lblMakeConfirm.Text = HttpUtility.HtmlEncode(mcsPermitOdowLoadDimDto.Make);
            this.lblModelNoConfirm.Text = HttpUtility.HtmlEncode(mcsPermitOdowLoadDimDto.ModelNbr);
            this.lblSerialNoConfirm.Text = HttpUtility.HtmlEncode(mcsPermitOdowLoadDimDto.SerialNo.ToString());
            this.lblIsDisassemblyOrScrapConfirm.Text = HttpUtility.HtmlEncode(mcsPermitOdowLoadDimDto.DisassembleLoadF);
        }

        /// <summary>
        /// The reverse of FillEdit: writes the inputs into the caller's DTO. A description must be
        /// selected, since its Value is read directly, and only the serial number is trimmed.
        /// </summary>
        public void FillProceedConfirm(GenUtil.Dto.OO.McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            mcsPermitOdowLoadDimDto.LdDesc = this.LdDesc.Value;
            mcsPermitOdowLoadDimDto.Make = this.Make;
            mcsPermitOdowLoadDimDto.ModelNbr = this.ModelNbr;
            mcsPermitOdowLoadDimDto.SerialNo = this.SerialNo.Trim();
            mcsPermitOdowLoadDimDto.DisassembleLoadF = this.DisassembleLoadF;
        }

        #endregion Default Assignment

        #region Event
        /// <summary>
        /// Also called directly by the LdDesc setter, so subscribers may receive a null sender and
        /// null event args.
        /// </summary>
        protected void rbtnListLoadDescription_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            loaddescriptionchangeevent();
            if (LoadDescriptonChange != null)
            {
                this.LoadDescriptonChange(sender, e);
            }
        }
        /// <summary>
        /// A description must be selected, because its Value is read directly. For "O", the make,
        /// model and serial fields show their spans and become editable; for any other code they
        /// are hidden, made read-only and cleared.
        /// </summary>
        public void loaddescriptionchangeevent()
        {
            switch (LdDesc.Value)
            {
                case "O":
                    spnMake.Visible = spnMake.Visible = SpnModelNo.Visible = SpnSerialNo.Visible = true;
                    txtSMake.ReadOnly = txtSModelNo.ReadOnly = txtSSerialNo.ReadOnly = false;
                    break;
                default:
                    spnMake.Visible = spnMake.Visible = SpnModelNo.Visible = SpnSerialNo.Visible = false;
                    txtSMake.ReadOnly = txtSModelNo.ReadOnly = txtSSerialNo.ReadOnly = true;
                    txtSMake.Text = txtSModelNo.Text = txtSSerialNo.Text = "";
                    break;
            }

            // Refilling the dropdown discards the previous load-type selection; codes other than
            // T, C and O leave the dropdown unchanged.
            switch (LdDesc.Value)
            {
                case "T":
                    FillddlSLoadType(137);      //if load description is truck `  
                    break;
                case "C":
                    FillddlSLoadType(138);      //if load description is truck chassis
                    break;
                case "O":
                    FillddlSLoadType(139);      //if load description is other
                    break;
            }
        }

        #endregion Event
    }
}
