<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCSingleLoadDetails" %>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlEditMode" runat="server">
<table>
<tr><td><asp:Label ID="lblSLoadDetails" runat="server" Text="Load Description" /></td><td><asp:RadioButtonList ID="rbtnListLoadDescription" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rbtnListLoadDescription_SelectedIndexChanged" /><img id="Img19" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblSLoadType" runat="server" Text="Load Type" /></td><td><asp:DropDownList ID="ddlSLoadType" runat="server" /><img id="Img20" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label9" runat="server" Text="Other Load Type" /></td><td><asp:TextBox ID="txtSOther" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label ID="Label10" runat="server" Text="Load Item" /></td></tr>
<tr><td><span id="spnMake" runat="server">*</span><asp:Label ID="lblMake0" runat="server" Text="Make" /></td><td><asp:TextBox ID="txtSMake" runat="server" /></td></tr>
<tr><td><span id="SpnModelNo" runat="server">*</span><asp:Label ID="lblModelNo0" runat="server" Text="Model No" /></td><td><asp:TextBox ID="txtSModelNo" runat="server" /></td></tr>
<tr><td><span id="SpnSerialNo" runat="server">*</span><asp:Label ID="lblSerialNo0" runat="server" Text="Serial No" /></td><td><asp:TextBox ID="txtSSerialNo" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtSerialNo_FilteredTextBoxExtender" runat="server" TargetControlID="" /></td></tr>
<tr><td><asp:Label ID="lblIsDisassemblyOrScrap" runat="server" Text="Disassembly or Scrap" /></td><td><asp:RadioButtonList ID="rbtnListDisassemblyOrScrap" runat="server" /></td></tr>
<tr><td><asp:Label ID="lblNoOfItems" runat="server" Text="No Of Items" /></td><td><asp:TextBox ID="txtNoOfItemsSelected" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtNoOfItemsSelected" runat="server" TargetControlID="" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pnlViewMode" runat="server">
<table>
<tr><td><asp:Label ID="Label3" runat="server" Text="Load Description" /></td><td><asp:Label ID="lblLoadDescriptionConfirm" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label1" runat="server" Text="Load Type" /></td><td><asp:Label ID="lblLoadTypeConfirm" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label11" runat="server" Text="Other Load Type" /></td><td><asp:Label ID="lblSOtherConfirm" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label ID="Label4" runat="server" Text="Load Item" /></td></tr>
<tr><td><asp:Label ID="Label5" runat="server" Text="Make" /></td><td><asp:Label ID="lblMakeConfirm" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label6" runat="server" Text="Model No" /></td><td><asp:Label ID="lblModelNoConfirm" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label7" runat="server" Text="Serial No" /></td><td><asp:Label ID="lblSerialNoConfirm" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label8" runat="server" Text="Disassembly or Scrap" /></td><td><asp:Label ID="lblIsDisassemblyOrScrapConfirm" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label2" runat="server" Text="No Of Items" /></td><td><asp:Label ID="lblNoOfItemsConfirm" runat="server" /></td></tr>
</table>
</asp:Panel>
