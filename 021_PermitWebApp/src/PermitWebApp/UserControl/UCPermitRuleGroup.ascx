<%@ Control Language="C#" Inherits="WebApp.UserControl.UCPermitRuleGroup" %>
<%-- A rule's groups (the conditions' and edits' Rule1): one row per group, its delete tick; Add and Delete. --%>
<asp:GridView ID="gvPermitRuleGroup" runat="server" AutoGenerateColumns="false"><Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" Checked='<%# Eval("DeleteChk") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="Group" DataField="GroupId" />
<asp:BoundField HeaderText="Join" DataField="ParamJoin" />
</Columns></asp:GridView>
<asp:ImageButton ID="ImbAdd" runat="server" AlternateText="Add" OnClick="ImbAdd_Click" CausesValidation="false" />
<asp:ImageButton ID="imbDelete" runat="server" AlternateText="Delete" OnClick="imbDelete_Click" CausesValidation="false" />
