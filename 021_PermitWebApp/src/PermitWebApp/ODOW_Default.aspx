<%@ Page Language="C#" Inherits="WebApp._Default" %>
<%@ Register TagPrefix="uc" TagName="UcAodaMenu" Src="~/UserControl/UcAodaMenu.ascx" %>
<script runat="server">
    // The permit menu (UcAodaMenu) from the session's PermitMenu, the menu 004's sign-in built from the role's O/O tabs; its
    // items go to their functions' pages (PageControllerForPermit). Built on each request: its buttons are made at run time.
    // A page that ends on the home (MainMenu) hands on its message in the session's IrpMessage: shown here once, as Billing
    // shows its own (left in the session, the account details read it as an error and opened empty).
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        GenUtil.Util.AppUtil.setJavaScriptReference(ltJSReference, "O/O");
        lblMessage.Text = GenUtil.Util.UtilSettings.SessionContext.IrpMessage;
        GenUtil.Util.UtilSettings.SessionContext.IrpMessage = null;
        if (GenUtil.Util.UtilSettings.SessionContext.PermitMenu != null)
            UcAodaMenu1.LoadAodaMenu(new System.Web.UI.WebControls.XmlDataSource { Data = GenUtil.Util.UtilSettings.SessionContext.PermitMenu });
    }
</script>
<html>
<head runat="server"><asp:Literal ID="ltJSReference" runat="server" /></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:Label ID="lblMessage" runat="server" />
<uc:UcAodaMenu ID="UcAodaMenu1" runat="server" />
</form>
</body>
</html>
