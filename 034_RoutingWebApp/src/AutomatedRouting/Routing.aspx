<%@ Page Language="C#" MasterPageFile="~/RoutingMaster.Master" Inherits="RoutingWebApp.AutomatedRouting.Routing" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:HiddenField ID="filePathHid" runat="server" />
<asp:Label ID="lblRightHdrMain" runat="server" />
<asp:TextBox ID="txtAccNo" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtLegalName" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtApplicationNo" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtCvor" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtNcsNo" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtExcemptionCd" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtTransationType" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtPermitNo" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtOverallWidth" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtOOverallHight" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtlblOverLength" runat="server" ReadOnly="true" />
<asp:TextBox ID="txtlblOverallWeight" runat="server" ReadOnly="true" />
<asp:RadioButton ID="rdAutomated" runat="server" GroupName="mode" Checked="true" AutoPostBack="true" OnCheckedChanged="btnAutomated_Click" />
<asp:RadioButton ID="rdManual" runat="server" GroupName="mode" AutoPostBack="true" OnCheckedChanged="btnManual_Click" />
<asp:TextBox ID="txtTotalDistance" runat="server" />
<asp:TextBox ID="txtRoutingDetails" runat="server" />
<asp:RadioButton ID="rdBroderCrossingYes" runat="server" GroupName="border" />
<asp:RadioButton ID="rdBroderCrossingNo" runat="server" GroupName="border" Checked="true" />
<asp:RadioButton ID="rdETRYes" runat="server" GroupName="etr" />
<asp:RadioButton ID="rdETRNo" runat="server" GroupName="etr" Checked="true" />
<asp:TextBox ID="txtTransponderNo" runat="server" />
<asp:TextBox ID="txtTractorPlateNo" runat="server" />
<asp:TextBox ID="txtTraillerPlateNo1" runat="server" />
<asp:TextBox ID="txtTraillerPlateNo2" runat="server" />
<asp:TextBox ID="txtTraillerPlateNo3" runat="server" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnLoadAndDimension_Click" />
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnConditions_Click" />
<asp:Button ID="btnProceed1" runat="server" Text="Generate" OnClick="GenerateBtn_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="CancelBtn_Click" />
<asp:Button ID="btnHelp" runat="server" Text="Help" />
</asp:Content>
