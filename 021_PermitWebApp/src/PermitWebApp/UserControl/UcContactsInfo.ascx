<%@ Control Language="C#" Inherits="PermitWebApp.UserControl.UcContactsInfo" %>
<asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
<asp:Panel ID="pnlMain" runat="server">
<asp:Panel ID="pnlContGrid" runat="server">
<asp:GridView ID="grvCont" runat="server" AutoGenerateColumns="false" OnRowDataBound="grvCont_RowDataBound" OnRowCommand="grvCont_RowCommand" OnRowDeleting="grvCont_RowDeleting"><Columns><asp:CommandField ShowSelectButton="true" /><asp:TemplateField HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="ChkDelete" runat="server" /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Contact Name"><ItemTemplate><asp:Label ID="lblContactName" runat="server" Text='<%# Eval("ContactName") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Business Phone"><ItemTemplate><asp:Label ID="lblBussPhNo" runat="server" Text='<%# Eval("BusPhone") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Ext"><ItemTemplate><asp:Label ID="lblExtention" runat="server" Text='<%# Eval("BusPhoneExt") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Email"><ItemTemplate><asp:Label ID="lblEmail" runat="server" Text='<%# Eval("EmailId") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Cell Phone"><ItemTemplate><asp:Label ID="lblCellPhoneNo" runat="server" Text='<%# Eval("CellPhone") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Fax"><ItemTemplate><asp:Label ID="lblFaxNo" runat="server" Text='<%# Eval("Fax") %>' /></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:Button ID="btnDeleteContact" runat="server" Text="Delete" OnClick="btnDeleteContact_Click" />
</asp:Panel>
<span id="ValSpan" runat="server"></span>
<asp:Label ID="Label21" runat="server" Text="Contact Name" /> <asp:TextBox ID="txtConNm" runat="server" />
<asp:Label ID="Label22" runat="server" Text="Business Phone" /> <asp:TextBox ID="txtBussPhNo" runat="server" />
<asp:Label ID="Label37" runat="server" Text="Ext" /> <asp:TextBox ID="txtExtBussPh" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender6" runat="server" TargetControlID="txtExtBussPh" FilterType="Numbers" />
<span id="Span1" runat="server"></span>
<asp:Label ID="Label28" runat="server" Text="Email" /> <asp:TextBox ID="txtEmailId" runat="server" />
<asp:Label ID="Label32" runat="server" Text="Cell Phone" /> <asp:TextBox ID="txtCellPh" runat="server" />
<asp:Label ID="Label33" runat="server" Text="Fax" /> <asp:TextBox ID="txtFaxNoCont" runat="server" />
<asp:Button ID="btnAddCont" runat="server" Text="Add" OnClick="btnAddCont_Click" />
<asp:Button ID="btnUpdateCont" runat="server" Text="Update" OnClick="btnUpdateCont_Click" />
</asp:Panel>
<asp:Panel ID="pnlConfm" runat="server">
<asp:GridView ID="grvContGridConf" runat="server" AutoGenerateColumns="false"><Columns><asp:TemplateField HeaderText="Contact Name"><ItemTemplate><asp:Label ID="lblContactName" runat="server" Text='<%# Eval("ContactName") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Business Phone"><ItemTemplate><asp:Label ID="lblBussPhNo" runat="server" Text='<%# Eval("BusPhone") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Ext"><ItemTemplate><asp:Label ID="lblExtention" runat="server" Text='<%# Eval("BusPhoneExt") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Email"><ItemTemplate><asp:Label ID="lblEmail" runat="server" Text='<%# Eval("EmailId") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Cell Phone"><ItemTemplate><asp:Label ID="lblCellPhoneNo" runat="server" Text='<%# Eval("CellPhone") %>' /></ItemTemplate></asp:TemplateField><asp:TemplateField HeaderText="Fax"><ItemTemplate><asp:Label ID="lblFaxNo" runat="server" Text='<%# Eval("Fax") %>' /></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
</asp:Panel>
