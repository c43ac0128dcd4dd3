namespace PermitWebApp.UserControl
{
    public partial class UCSVCView
    {
        /// <summary>
        /// the SVC's special fields (screen 306, control 412): the control goes into its panel (UCSpecialFieldViewConfirmSVC) as LoadControl gives it, with the
        /// screen, control and the session's permit set before it joins the page (it binds at its Init); fillConfmPanel
        /// and Page_Load find it as UCSpecialFieldView1 (nothing else created it).
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            UCSpecialFieldView1 = (UCSpecialFieldView)LoadControl("~/UserControl/UCSpecialFieldView.ascx");
            UCSpecialFieldView1.ID = "UCSpecialFieldView1";
            UCSpecialFieldView1.ScreenId = 306;
            UCSpecialFieldView1.UserControlId = 412;
            UCSpecialFieldView1.ViewMode = PermitGenUtil.Util.CustomControls.UCViewMode.Confirm;
            UCSpecialFieldView1.PermitCode = GenUtil.Util.OO.ODOWSettings.SessionContext.PermitCd;
            UCSpecialFieldView1.PermitSequence = GenUtil.Util.OO.ODOWSettings.SessionContext.PermitSeqNbr;
            UCSpecialFieldViewConfirmSVC.Controls.Add(UCSpecialFieldView1);
            base.OnInit(e);
        }
    }
}
