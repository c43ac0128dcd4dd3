#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_ErrorCorrection_ErrorCorrectionSearch), @"mvc.1.0.view", @"/Views/ErrorCorrection/ErrorCorrectionSearch.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line default

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/ErrorCorrection/ErrorCorrectionSearch.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_ErrorCorrection_ErrorCorrectionSearch : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.ErrorCorr.ErrorCorrectionSearchVM>
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line (5,9)-(6,1) 3 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
  
    ViewBag.Title = Utility.Standard.Resources.AppResources.hdrErrorCorrection + " - " + Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    ViewBag.ViewPath = "~/views/ErrorCorrection/ErrorCorrectionSearch.cshtml";
    var webContext = Utility.Core.SessionExtensions.GetSessionContext(httpContextAccessor.HttpContext.Session);
    string buttonPrefix = "btn";

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n\r\n");
#nullable restore
#line (18,6)-(20,30) 3 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
using (Utility.Core.Extensions.MVCExtensions.BeginForm(Html, "ProcessRequest", "ErrorCorrection",
                        new { _dp = Utility.Standard.Util.ControllerConstants.DisplayPage.EOSearch },
                        FormMethod.Post, new { id = buttonPrefix + Utility.Core.Util.Buttons.Search.ToString() }))
{

#line default
#line hidden
#nullable disable
#nullable restore
#line (22,10)-(24,54) 3 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
        // show the error message
        

        

#line default
#line hidden
#nullable disable
#nullable restore
#line (24,15)-(24,70) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
   Write(Utility.Core.Util.CelticGenericHtmlHelper.cValidationSummary(Html, false));

#line default
#line hidden
#nullable disable
#nullable restore
#line (24,81)-(24,124) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
           await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable
#nullable restore
#line (24,132)-(27,14) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
        
        string DescriptionLbl = "";

        if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Vehicle)
        {
            if (webContext.IrpFunction == "EOD")
            {
                DescriptionLbl = "Do-Vehicle";
            }
            else if (webContext.IrpFunction == "EOU")
            {
                DescriptionLbl = "Undo Vehicle";
            }
        }
        else if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Fleet && webContext.IrpFunction == "EOD")
        {
            DescriptionLbl = "Do-Fleet";
        }
        else if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Weight && webContext.IrpFunction == "EOD")
        {
            DescriptionLbl = "Do-Weight";
        }
        else if (webContext.OperationLevel == Utility.Standard.Util.Constants.ErrorCorrectionModule.Mileage && webContext.IrpFunction == "EOD")
        {
            DescriptionLbl = "Do-Distance";
        }

#line default
#line hidden
#nullable disable
#nullable restore
#line (48,6)-(52,71) 2 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName,
                    new { DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.FleetSearch,
                    model = new Utility.Core.Models.PageHeaderModel { PageDetail = Utility.Standard.Resources.AppResources.hdrErrorCorrection, EntFun = DescriptionLbl}}));

#line default
#line hidden
#nullable disable
#nullable restore
#line (54,10)-(56,123) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
           if (Model.ShowOverrideAuthenticator)
            {

#line default
#line hidden
#nullable disable
#nullable restore
#line (56,17)-(58,117) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                Write(await Html.PartialAsync("~/Views/Shared/PartialView/"+ Utility.Standard.Util.ControllerConstants.DisplayPage.Override.ToString() +".cshtml",
                    Model.overrideAuthenticatorVM ?? (new Utility.Core.Models.OverrideAuthenticatorVM { OUserName = "", Password = "", ErrorMsg = Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCASH26").getMessage() })));

#line default
#line hidden
#nullable disable
#nullable restore
#line (58,19)-(58,21) 2 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral("    <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n        <div class=\"box-wrapper\">\r\n            <div class=\"box-title\">\r\n                <h4>");
#nullable restore
#line (62,22)-(62,60) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
               Write(Utility.Standard.Resources.AppResources.hdrFleetSearch);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h4>\r\n            </div>\r\n            <div class=\"box-content\">\r\n                <div class=\"row\">\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line (69,29)-(69,127) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                       Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNO, Utility.Standard.Resources.AppResources.lblAccountNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line (72,29)-(72,87) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                       Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNO));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line (78,29)-(78,127) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                       Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNo, Utility.Standard.Resources.AppResources.lblFleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line (81,29)-(81,87) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                       Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line (87,29)-(87,136) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                       Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetExpiryYear, Utility.Standard.Resources.AppResources.lblFleetExpirationYear));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line (90,29)-(90,92) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                       Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetExpiryYear));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");
#nullable restore
#line (92,26)-(92,104) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                    if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ON"))
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
#nullable restore
#line (96,33)-(96,138) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetExpiryMonth));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
#nullable restore
#line (99,33)-(99,95) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetExpiryMonth));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
#nullable restore
#line (101,28)-(101,30) 2 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
#nullable restore
#line (104,29)-(104,131) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                       Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.SupplementNo, Utility.Standard.Resources.AppResources.lblSupplementNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
#nullable restore
#line (107,29)-(107,89) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                       Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.SupplementNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n");
            WriteLiteral("    <div class=\"bottom-button\">\r\n        <ul>\r\n            <li>");
            Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Search));
            WriteLiteral("</li>\r\n");
#nullable restore
#line (119,13)-(121,17) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                if (Utility.Standard.Util.Constants.AppUtil.IsVisibleProperty(Model.VisiblePropDictionary, buttonPrefix + Utility.Core.Util.Buttons.Cancel.ToString()))
                {
                    

#line default
#line hidden
#nullable disable
                    WriteLiteral("                <li>");
#nullable restore
#line (123,20)-(123,58) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Cancel, new { @class = "cancel" }));

#line default
#line hidden
#nullable disable
                    WriteLiteral("</li>\r\n");
#nullable restore
#line (124,17)-(124,19) 2 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
}

#line default
#line hidden
#nullable disable
#nullable restore
#line (125,13)-(127,17) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                if (Utility.Standard.Util.Constants.AppUtil.IsVisibleProperty(Model.VisiblePropDictionary, buttonPrefix + Utility.Core.Util.Buttons.DoSearch.ToString()))
                {
                    

#line default
#line hidden
#nullable disable
                    WriteLiteral("                <li>");
#nullable restore
#line (129,20)-(129,61) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.DoSearch));

#line default
#line hidden
#nullable disable
                    WriteLiteral("</li>\r\n");
#nullable restore
#line (130,17)-(130,19) 2 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
}

#line default
#line hidden
#nullable disable
#nullable restore
#line (131,13)-(133,17) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                if (Utility.Standard.Util.Constants.AppUtil.IsVisibleProperty(Model.VisiblePropDictionary, buttonPrefix + Utility.Core.Util.Buttons.SelectAll.ToString()))
                {
                    

#line default
#line hidden
#nullable disable
                    WriteLiteral("                <li>");
#nullable restore
#line (135,20)-(135,58) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.SelectAll, new { @class = "cancel" }));

#line default
#line hidden
#nullable disable
                    WriteLiteral("</li>\r\n");
#nullable restore
#line (136,17)-(136,19) 2 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral("            <li>");
#nullable restore
#line (137,17)-(137,54) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
           Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.New));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line (138,17)-(138,54) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
           Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Edit));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n            <li>");
#nullable restore
#line (139,17)-(139,72) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
           Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Help, Utility.Core.Util.HelpModule.PmContract));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n        </ul>\r\n    </div>\r\n");
#nullable restore
#line (141,6)-(142,64) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
    if(Model.isDisplayGrid)
    {

#line default
#line hidden
#nullable disable
            WriteLiteral("        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-content\">\r\n                    <table width=\"100%\" class=\"table dataTable table-bordered\" id=\"ErrorCorrSearchGrid\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                                <th class=\" \">");
#nullable restore
#line (150,47)-(150,87) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Utility.Standard.Resources.AppResources.lblAccountNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th class=\" \">");
#nullable restore
#line (151,47)-(151,85) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Utility.Standard.Resources.AppResources.lblFleetNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th class=\" \">");
#nullable restore
#line (152,47)-(152,99) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Utility.Standard.Resources.AppResources.lblFleetExpirationYear);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th class=\" \">");
#nullable restore
#line (153,47)-(153,100) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Utility.Standard.Resources.AppResources.lblFleetExpirationMonth);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th class=\" \">");
#nullable restore
#line (154,47)-(154,90) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Utility.Standard.Resources.AppResources.lblSupplementNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th class=\" \">");
#nullable restore
#line (155,47)-(155,94) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Utility.Standard.Resources.AppResources.lblSupplementType);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th class=\" \">");
#nullable restore
#line (156,47)-(156,94) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Utility.Standard.Resources.AppResources.lblSupplementStatus);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th class=\" \">\r\n                                    ");
#nullable restore
#line (158,37)-(158,81) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                               Write(Utility.Standard.Resources.AppResources.lblFleetType);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                    <div class=""inline"">
                                        <span><i class=""fa fa-question-circle fa-customX text"" title=""Fleet Type Format Help"" href=""javascript:void(0);"" onmouseout=""HideTooltip(event, 'ToolTipsFleetType');"" onmouseover=""    ShowTooltip(event, 'ToolTipsFleetType', 1, 1);""></i></span>
                                    </div>
                                </th>
                            </tr>
                        </thead>
                        <tbody></tbody>
                    </table>
                </div>
            </div>
        </div>
");
    }
#nullable restore
#line (171,36)-(171,77) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                  await Html.RenderPartialAsync("_FleetFormatHelpPV");

#line default
#line hidden
#nullable disable
#nullable restore
#line (172,8)-(172,12) 2 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral(@"<script type=""text/javascript"">
    $(document).ready(function () {
        $(""#ErrorCorrSearchGrid"").dataTable({
            ""sPaginationType"": ""full_numbers"",
            ""bFilter"": false,
            ""bLengthChange"": false,
            ""aLengthMenu"": [");
#nullable restore
#line (193,30)-(193,72) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                            Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
#nullable restore
#line (194,39)-(194,81) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                               Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"),
            ""bAutoWidth"": false,
            ""bJQueryUI"": false,
            ""bServerSide"": true,
            ""bDestroy"": true,
            ""sServerMethod"": ""POST"",
            ""sAjaxSource"": '../getErrorCorrList',
            ""fnDrawCallback"": function( oSettings ) {
                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
            },
            ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                oSettings.jqXHR = $.ajax({
                    ""type"": ""POST"",
                    ""url"": sSource,
                    ""data"": aoData,
                    ""success"": function (data, success, json) {
                        fnCallback(data);
                        if(data.isServerSide==false)
                        {
                            var pageno = (oSettings._iDisplayStart/""");
#nullable restore
#line (213,68)-(213,110) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                                                       Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                            $(\'#ErrorCorrSearchGrid\').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (error1, error2) {\r\n                        alert(\"Error Type:\" + error1.toString() + \"\\n\" + \"Error Details:\" + error2.toString());\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n                $(\'#");
#nullable restore
#line (224,22)-(224,117) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                Write(Html.IdFor<int?>(m => m.AccountNO));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(\'");
#nullable restore
#line (224,124)-(224,140) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Model.AccountNO);

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n                $(\'#");
#nullable restore
#line (225,22)-(225,110) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                Write(Html.IdFor<short?>(m => m.FleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(\'");
#nullable restore
#line (225,117)-(225,133) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Model.FleetNo);

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n                $(\'#");
#nullable restore
#line (226,22)-(226,117) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                Write(Html.IdFor<short?>(m => m.FleetExpiryYear));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(\'");
#nullable restore
#line (226,124)-(226,147) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Model.FleetExpiryYear);

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n                $(\'#");
#nullable restore
#line (227,22)-(227,117) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                Write(Html.IdFor<short?>(m => m.FleetExpiryMonth));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(\'");
#nullable restore
#line (227,125)-(227,149) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Model.FleetExpiryMonth);

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n                $(\'#");
#nullable restore
#line (228,22)-(228,108) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                Write(Html.IdFor<short?>(m => m.SupplementNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(\'");
#nullable restore
#line (228,115)-(228,135) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                  Write(Model.SupplementNo);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"');
                aoData.push(
                    {""name"": """);
#nullable restore
#line (230,32)-(230,99) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cNameFor(Html, m => m.AccountNO));

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": $(\'#");
#nullable restore
#line (230,117)-(230,205) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                                                               Write(Html.IdFor<int?>(m => m.AccountNO));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val()},\r\n                    {\"name\": \"");
#nullable restore
#line (231,32)-(231,99) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cNameFor(Html, m => m.FleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": $(\'#");
#nullable restore
#line (231,117)-(231,205) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                                                               Write(Html.IdFor<short?>(m => m.FleetNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val()},\r\n                    {\"name\": \"");
#nullable restore
#line (232,32)-(232,99) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cNameFor(Html, m => m.FleetExpiryYear));

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": $(\'#");
#nullable restore
#line (232,117)-(232,205) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                                                               Write(Html.IdFor<short?>(m => m.FleetExpiryYear));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val()},\r\n                    {\"name\": \"");
#nullable restore
#line (233,32)-(233,99) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cNameFor(Html, m => m.FleetExpiryMonth));

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": $(\'#");
#nullable restore
#line (233,117)-(233,206) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                                                               Write(Html.IdFor<short?>(m => m.FleetExpiryMonth));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val()},\r\n                    {\"name\": \"");
#nullable restore
#line (234,32)-(234,99) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cNameFor(Html, m => m.SupplementNo));

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"value\": $(\'#");
#nullable restore
#line (234,117)-(234,203) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                                                                                               Write(Html.IdFor<short?>(m => m.SupplementNo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"').val()}
                                );
            },
            ""aoColumns"": [
            {
                ""sName"": """);
#nullable restore
#line (239,28)-(239,39) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                       Write("ACCOUNT_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""",
                ""bSearchable"": false,
                ""bSortable"": false,
                ""mRender"": function (data, type, full) {
                    return """);
#nullable restore
#line (242,28)-(242,241) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                       Write(Utility.Core.Util.CelticHtmlHelper.cGridButton(Html, Utility.Core.Util.Buttons.Select, "CustomerGrid", 0, "\"+full[1]+'#'+full[2]+'#'+full[3]+'#'+full[4]+'#'+full[5]+\"", Utility.Standard.Resources.AppResources.btnSelect,Utility.Core.Util.ButtonType.TextButton));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
                }, ""sWidth"": ""5%""},
            { ""sName"": """);
#nullable restore
#line (244,26)-(244,37) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                     Write("ACCOUNT_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"5%\" },\r\n            { \"sName\": \"");
#nullable restore
#line (245,26)-(245,36) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                     Write("FL_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"4%\" },\r\n            { \"sName\": \"");
#nullable restore
#line (246,26)-(246,42) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                     Write("FL_EXP_CCYY");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"4%\" },\r\n            { \"sName\": \"");
#nullable restore
#line (247,26)-(247,40) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                     Write("FL_EXP_MM");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"4%\" },\r\n            { \"sName\": \"");
#nullable restore
#line (248,26)-(248,37) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                     Write("SUP_NBR");

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", ""sWidth"": ""4%"" ,
            ""mRender"": function (data, type, full) {
                    return paddLeft(3, full[5], '0');
                }
            },
            { ""sName"": """);
#nullable restore
#line (252,26)-(252,40) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                     Write("SUP_TYPE_IND");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"4%\" },\r\n            { \"sName\": \"");
#nullable restore
#line (253,26)-(253,40) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                     Write("SUP_STAT_IND");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"4%\" },\r\n            { \"sName\": \"");
#nullable restore
#line (254,26)-(254,47) 1 "D:\PROJECT\IRP_WEB_Standard_Truck_Feature_1_Base_net8.0\IRPMvc.Core\Views\ErrorCorrection\ErrorCorrectionSearch.cshtml"
                     Write("FL_CARRIER_TYPE_IND");

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"4%\" }\r\n            ]\r\n        });\r\n    });\r\n</script>");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.ErrorCorr.ErrorCorrectionSearchVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
