<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UCSingleLoadDetails" %>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlEditMode" runat="server" />
<asp:Label ID="lblSLoadDetails" runat="server" />
<asp:RadioButtonList ID="rbtnListLoadDescription" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rbtnListLoadDescription_SelectedIndexChanged" />
<img id="Img19" runat="server" />
<asp:Label ID="lblSLoadType" runat="server" />
<asp:DropDownList ID="ddlSLoadType" runat="server" />
<img id="Img20" runat="server" />
<asp:Label ID="Label9" runat="server" />
<asp:TextBox ID="txtSOther" runat="server" />
<asp:Label ID="Label10" runat="server" />
<div id="spnMake" runat="server"></div>
<asp:Label ID="lblMake0" runat="server" />
<asp:TextBox ID="txtSMake" runat="server" />
<div id="SpnModelNo" runat="server"></div>
<asp:Label ID="lblModelNo0" runat="server" />
<asp:TextBox ID="txtSModelNo" runat="server" />
<div id="SpnSerialNo" runat="server"></div>
<asp:Label ID="lblSerialNo0" runat="server" />
<asp:TextBox ID="txtSSerialNo" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="txtSerialNo_FilteredTextBoxExtender" runat="server" TargetControlID="" />
<asp:Label ID="lblIsDisassemblyOrScrap" runat="server" />
<asp:RadioButtonList ID="rbtnListDisassemblyOrScrap" runat="server" />
<asp:Label ID="lblNoOfItems" runat="server" />
<asp:TextBox ID="txtNoOfItemsSelected" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtNoOfItemsSelected" runat="server" TargetControlID="" />
<asp:Panel ID="pnlViewMode" runat="server" />
<asp:Label ID="Label3" runat="server" />
<asp:Label ID="lblLoadDescriptionConfirm" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="lblLoadTypeConfirm" runat="server" />
<asp:Label ID="Label11" runat="server" />
<asp:Label ID="lblSOtherConfirm" runat="server" />
<asp:Label ID="Label4" runat="server" />
<asp:Label ID="Label5" runat="server" />
<asp:Label ID="lblMakeConfirm" runat="server" />
<asp:Label ID="Label6" runat="server" />
<asp:Label ID="lblModelNoConfirm" runat="server" />
<asp:Label ID="Label7" runat="server" />
<asp:Label ID="lblSerialNoConfirm" runat="server" />
<asp:Label ID="Label8" runat="server" />
<asp:Label ID="lblIsDisassemblyOrScrapConfirm" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="lblNoOfItemsConfirm" runat="server" />
