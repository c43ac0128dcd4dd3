namespace PermitWebApp.UserControl
{
    public partial class UCPermitDetailsView
    {
        /// <summary>
        /// the permit details' special fields (screen 301, control 401): the control goes into its panel (UCSpecialFieldViewConfirmPMTDET) as LoadControl gives it, with the
        /// screen, control and the session's permit set before it joins the page (it binds at its Init); fillConfmPanel
        /// and Page_Load find it as UCSpecialFieldView1 (nothing else created it).
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            UCSpecialFieldView1 = (UCSpecialFieldView)LoadControl("~/UserControl/UCSpecialFieldView.ascx");
            UCSpecialFieldView1.ID = "UCSpecialFieldView1";
            UCSpecialFieldView1.ScreenId = 301;
            UCSpecialFieldView1.UserControlId = 401;
            UCSpecialFieldView1.ViewMode = PermitGenUtil.Util.CustomControls.UCViewMode.Confirm;
            UCSpecialFieldView1.PermitCode = GenUtil.Util.OO.ODOWSettings.SessionContext.PermitCd;
            UCSpecialFieldView1.PermitSequence = GenUtil.Util.OO.ODOWSettings.SessionContext.PermitSeqNbr;
            UCSpecialFieldViewConfirmPMTDET.Controls.Add(UCSpecialFieldView1);
            base.OnInit(e);
        }
    }
}
