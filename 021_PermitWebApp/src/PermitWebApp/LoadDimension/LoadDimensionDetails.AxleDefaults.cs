namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails
    {
        /// <summary>
        /// The two axle description grids and the axle details' special fields go into their placeholders
        /// (UCAxleDescriptionEditPH, ...Edit2PH, UCSpecialFieldViewEditAXLDETPH), the grids
        /// bridge-formula and clear buttons to the page's handlers of those names, and the page's single load and dimension
        /// details are the ones they read (UCSingleLoadDetailsEdit, UCSingleDimensionDetailsEdit); nothing else creates or joins them.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            UCAxleDescriptionEdit = (PermitWebApp.UserControl.UCAxleDescription)LoadControl("~/UserControl/UCAxleDescription.ascx");
            UCAxleDescriptionEdit.ID = "UCAxleDescriptionEdit";
            UCAxleDescriptionEdit.BridgeFormulaClicked += UCAxleDescriptionEdit_BridgeFormulaClicked;
            UCAxleDescriptionEdit.ClearBtnClicked += UCAxleDescriptionEdit_ClearbtnClicked;
            UCAxleDescriptionEdit.UCSingleLoadDetailsEdit = UCSingleLoadDetailsEdit;
            UCAxleDescriptionEdit.UCSingleDimensionDetailsEdit = UCSingleDimensionDetailsEdit;
            UCAxleDescriptionEditPH.Controls.Add(UCAxleDescriptionEdit);
            UCAxleDescriptionEdit2 = (PermitWebApp.UserControl.UCAxleDescription)LoadControl("~/UserControl/UCAxleDescription.ascx");
            UCAxleDescriptionEdit2.ID = "UCAxleDescriptionEdit2";
            UCAxleDescriptionEdit2.BridgeFormulaClicked += UCAxleDescriptionEdit2_BridgeFormulaClicked;
            UCAxleDescriptionEdit2.ClearBtnClicked += UCAxleDescriptionEdit2_ClearbtnClicked;
            UCAxleDescriptionEdit2.UCSingleLoadDetailsEdit = UCSingleLoadDetailsEdit;
            UCAxleDescriptionEdit2.UCSingleDimensionDetailsEdit = UCSingleDimensionDetailsEdit;
            UCAxleDescriptionEdit2PH.Controls.Add(UCAxleDescriptionEdit2);
            // The axle details' special fields: screen 302, control 407 (as LoadAndDimension and Verification read them).
            UCSpecialFieldViewEditAXLDET = (PermitWebApp.UserControl.UCSpecialFieldView)LoadControl("~/UserControl/UCSpecialFieldView.ascx");
            UCSpecialFieldViewEditAXLDET.ID = "UCSpecialFieldViewEditAXLDET";
            UCSpecialFieldViewEditAXLDET.ViewMode = PermitGenUtil.Util.CustomControls.UCViewMode.EDIT;
            UCSpecialFieldViewEditAXLDET.ScreenId = 302;
            UCSpecialFieldViewEditAXLDET.UserControlId = 407;
            UCSpecialFieldViewEditAXLDET.PermitCode = GenUtil.Util.OO.ODOWSettings.SessionContext.PermitCd;
            UCSpecialFieldViewEditAXLDET.PermitSequence = GenUtil.Util.OO.ODOWSettings.SessionContext.PermitSeqNbr;
            UCSpecialFieldViewEditAXLDETPH.Controls.Add(UCSpecialFieldViewEditAXLDET);
            base.OnInit(e);
        }

        /// <summary>
        /// The step's first showing (no code of the page filled it): the application it belongs to, the load description
        /// choices and the default axles.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (IsPostBack) return;
            var context = GenUtil.Util.OO.ODOWSettings.SessionContext;
            var supplement = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            txtAccNo.Text = context.PermitAccountNo.ToString();
            if (supplement != null) txtApplicationNo.Text = supplement.ApplicationNbr.ToString();
            FillRbtnListLoadDescription();
            // Back from routing: the application's saved axles (its load's AXLE_UID), else the default axles.
            var loadDim = supplement != null && supplement.LdUid > 0 ? PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(supplement.LdUid) : null;
            if (loadDim == null || loadDim.AxleUid <= 0) { bindAxleDefaultAxleDetails(); return; }
            var axles = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(loadDim.AxleUid);
            UCAxleDescriptionEdit.NoOfRows = axles.Count;
            UCAxleDescriptionEdit.NoOfAxlesPowerUnit = loadDim.NbrOfAxlePwrUnit;
            UCAxleDescriptionEdit.Data = axles;
            UCAxleDescriptionEdit.DataBind();
        }

        /// <summary>
        /// Fills both axle description grids with the default axles of the load panel type.
        /// </summary>
        private void bindAxleDefaultAxleDetails()
        {
            if (UCAxleDescriptionEdit != null)
            {
                UCAxleDescriptionEdit.bindAxleDefaultAxleDetails(false, LoadPanelType);
            }
            if (UCAxleDescriptionEdit2 != null)
            {
                UCAxleDescriptionEdit2.bindAxleDefaultAxleDetails(false, LoadPanelType);
            }
        }
    }
}
