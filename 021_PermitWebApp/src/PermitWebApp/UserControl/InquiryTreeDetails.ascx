<%@ Control Language="C#" Inherits="WebApp.UserControl.InquiryTreeDetails" %>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:TreeView ID="InqiryTV" runat="server" OnTreeNodeExpanded="InqiryTV_TreeNodeExpanded" />
<asp:HiddenField ID="TreeNodeClickedHidField" runat="server" OnValueChanged="TreeNodeClickedHidField_ValueChanged" />
</ContentTemplate></asp:UpdatePanel>
