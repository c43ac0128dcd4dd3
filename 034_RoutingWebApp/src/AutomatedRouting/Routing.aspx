<%@ Page Language="C#" MasterPageFile="~/RoutingMaster.Master" Inherits="RoutingWebApp.AutomatedRouting.Routing" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:HiddenField ID="filePathHid" runat="server" />
<asp:Label ID="lblRightHdrMain" runat="server" />
<table>
<tr><td>Account No</td><td><asp:TextBox ID="txtAccNo" runat="server" ReadOnly="true" /></td><td>Legal Name</td><td><asp:TextBox ID="txtLegalName" runat="server" ReadOnly="true" /></td><td>Application No</td><td><asp:TextBox ID="txtApplicationNo" runat="server" ReadOnly="true" /></td></tr>
<tr><td>CVOR</td><td><asp:TextBox ID="txtCvor" runat="server" ReadOnly="true" /></td><td>NSC Number</td><td><asp:TextBox ID="txtNcsNo" runat="server" ReadOnly="true" /></td><td>Exemption Code</td><td><asp:TextBox ID="txtExcemptionCd" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Transaction Type</td><td><asp:TextBox ID="txtTransationType" runat="server" ReadOnly="true" /></td><td>Permit No</td><td><asp:TextBox ID="txtPermitNo" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Overall Width</td><td><asp:TextBox ID="txtOverallWidth" runat="server" ReadOnly="true" /></td><td>Overall Height</td><td><asp:TextBox ID="txtOOverallHight" runat="server" ReadOnly="true" /></td><td>Overall Length</td><td><asp:TextBox ID="txtlblOverLength" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Overall Weight</td><td><asp:TextBox ID="txtlblOverallWeight" runat="server" ReadOnly="true" /></td></tr>
<tr><td>Routing</td><td colspan="5"><asp:RadioButton ID="rdAutomated" runat="server" GroupName="mode" Checked="true" AutoPostBack="true" OnCheckedChanged="btnAutomated_Click" Text="Automated" /> <asp:RadioButton ID="rdManual" runat="server" GroupName="mode" AutoPostBack="true" OnCheckedChanged="btnManual_Click" Text="Manual" /></td></tr>
<tr><td>Total Distance</td><td><asp:TextBox ID="txtTotalDistance" runat="server" /></td><td>Routing Details</td><td colspan="3"><asp:TextBox ID="txtRoutingDetails" runat="server" /></td></tr>
<tr><td>Border Crossing</td><td><asp:RadioButton ID="rdBroderCrossingYes" runat="server" GroupName="border" Text="Yes" /> <asp:RadioButton ID="rdBroderCrossingNo" runat="server" GroupName="border" Checked="true" Text="No" /></td><td>407 ETR</td><td><asp:RadioButton ID="rdETRYes" runat="server" GroupName="etr" Text="Yes" /> <asp:RadioButton ID="rdETRNo" runat="server" GroupName="etr" Checked="true" Text="No" /></td><td>Transponder No</td><td><asp:TextBox ID="txtTransponderNo" runat="server" /></td></tr>
<tr><td>Tractor Plate No</td><td><asp:TextBox ID="txtTractorPlateNo" runat="server" /></td><td>Trailer Plate No 1</td><td><asp:TextBox ID="txtTraillerPlateNo1" runat="server" /></td></tr>
<tr><td>Trailer Plate No 2</td><td><asp:TextBox ID="txtTraillerPlateNo2" runat="server" /></td><td>Trailer Plate No 3</td><td><asp:TextBox ID="txtTraillerPlateNo3" runat="server" /></td></tr>
</table>
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnLoadAndDimension_Click" />
<asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnConditions_Click" />
<asp:Button ID="btnProceed1" runat="server" Text="Generate" OnClick="GenerateBtn_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" />
<asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" />
<asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="CancelBtn_Click" />
<asp:Button ID="btnHelp" runat="server" Text="Help" />
</asp:Content>
