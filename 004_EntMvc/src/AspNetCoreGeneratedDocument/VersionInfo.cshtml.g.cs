#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_VersionInfo_VersionInfo), @"mvc.1.0.view", @"/Views/VersionInfo/VersionInfo.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    #nullable restore
    #line 1 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using System;

    #nullable disable
    #line 2 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"

    #nullable disable
    #line 3 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"

    #nullable disable
    #line 4 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using System.Threading.Tasks;

    #nullable disable
    #line 5 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Microsoft.AspNetCore.Mvc;

    #nullable disable
    #line 6 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Microsoft.AspNetCore.Mvc.Rendering;

    #nullable disable
    #line 7 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    #nullable disable
    #line 8 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Microsoft.Extensions.Logging;

    #nullable disable
    #line 9 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Microsoft.Extensions.Options;

    #nullable disable
    #line 10 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Newtonsoft.Json;

    #nullable disable
    #line 11 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Utility.Core.Extensions;

    #nullable disable
    #line 12 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"

    #nullable disable
    #line 13 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"

    #nullable disable
    #line 14 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Utility.Core.Util;

    #nullable disable
    #line 15 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"

    #nullable disable
    #line 16 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Utility.Standard.Util;

    #nullable disable
    #line 17 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using static Utility.Standard.Util.Constants;

    #nullable disable
    #line 18 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using static Utility.Standard.Util.ControllerConstants;

    #nullable disable
    #line 19 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"

    #nullable disable
    #line 20 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Utility.Standard.Resources;

    #nullable disable
    #line 21 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Microsoft.AspNetCore.Mvc.TagHelpers;

    #nullable disable
    #line 22 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Utility.Core.MVC.Components.PVPageHeader;

    #nullable disable
    #line 23 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using Utility.Core.Models;

    #nullable disable
    #line 24 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using System.Dynamic;

    #nullable disable
    #line 25 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using EntMvc.Core.Controllers;

    #nullable disable
    #line 26 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    using System.Threading.Tasks;

    #nullable disable
    #line 27 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"

    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/VersionInfo/VersionInfo.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_VersionInfo_VersionInfo : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.VersionInfoVm>
    {
        #line hidden
        #pragma warning disable 0169
        #pragma warning restore 0169
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 12 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
ViewBag.Title = "Version Info - " + AppResources.lblDefaultTitleEnterprise;

#line default
#line hidden
#line 14 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
Layout = "~/Views/Shared/_EnterprisePageLayout.cshtml";

#line default
#line hidden
#line 15 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
ViewBag.ViewPath = "~/views/VersionInfo/VersionInfo.cshtml";

#line default
#line hidden
#line 358 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
 using (Html.BeginForm("ProcessRequest", VersionInfoController.ControllerName, new { DataPageKey = DisplayPage.VersionInfo }, FormMethod.Post, true, new { id = "btn" + Buttons.PrimaryAction.ToString() }))
    {

#line default
#line hidden
#line 360 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#line 362 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
Write(CelticGenericHtmlHelper.cValidationSummary(Html));

#line default
#line hidden
#line 364 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
Write(await Component.InvokeAsync(PVPageHeaderViewComponent.ComponentName, new { DisplayPage = DisplayPage.Combined_Page, model = new PageHeaderModel { PageDetail = AppResources.lblInformation } }));

#line default
#line hidden
            WriteLiteral(@"    <div id=""mainDiv"">
        <div class=""wrapper wrapper-content animated fadeInUp hide"">
            <div class=""box-wrapper"">
                <div class=""box-title""><h4>");
#line 370 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                       Write(AppResources.hdrDatabase);

#line default
#line hidden
            WriteLiteral(@"</h4></div>
                <div class=""box-content"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
#line 375 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.dataBaseTypes, AppResources.lblSelectDatabase));

#line default
#line hidden
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
#line 378 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                           Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.dataBaseTypes, Model.dataBaseTypes));

#line default
#line hidden
            WriteLiteral(@"
                            </div>
                        </div>
                    </div>
                </div>
            </div>
        </div>
        <div class=""bottom-button""><ul> <li> ");
#line 385 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                        Write(CelticHtmlHelper.cButton(Html, Buttons.Submit));

#line default
#line hidden
            WriteLiteral("</li></ul></div>\r\n        <div class=\"bottom-button hide\">\r\n            <ul>\r\n                <li> ");
#line 388 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                Write(CelticHtmlHelper.cButton(Html, Buttons.PrimaryAction));

#line default
#line hidden
            WriteLiteral("</li>\r\n                <li> ");
#line 389 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                Write(CelticHtmlHelper.cButton(Html, Buttons.Submit));

#line default
#line hidden
            WriteLiteral("</li>\r\n                <li>");
#line 390 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                Write(CelticHtmlHelper.cButton(Html, Buttons.Help, HelpModule.PersonNew));

#line default
#line hidden
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-content\">\r\n                    <div>\r\n");
#line 397 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                         if (Model.isDisplayCustGrid)
                        {

#line default
#line hidden
            WriteLiteral("                            <table id=\"VersionInfoGrid\" class=\"table dataTable " +
"table-bordered\">\r\n                                <thead>\r\n                         " +
"           <tr>\r\n                                        <th scope=\"row\">");
#line 400 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                                   Write(AppResources.lblReleaseId);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                        <th scope=\"row\">");
#line 401 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                                   Write(AppResources.lblDateApplied);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                        <th scope=\"row\">");
#line 402 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                                   Write(AppResources.lblApplicationCd);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                        <th scope=\"row\">");
#line 403 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                                   Write(AppResources.lblVerionNbr);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                        <th scope=\"row\">");
#line 404 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                                   Write(AppResources.lblScriptName);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                        <th scope=\"row\">");
#line 405 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                                   Write(AppResources.lblComment);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                        <th scope=\"row\">");
#line 406 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                                   Write(AppResources.lblLastUpdatedTimeStamp);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                        <th scope=\"row\">");
#line 407 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                                   Write(AppResources.lblLastUpdatedUserId);

#line default
#line hidden
            WriteLiteral("</th>\r\n                                    </tr>\r\n                                </thead>\r\n\r\n" +
"                            </table>\r\n");
#line 412 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                        }

#line default
#line hidden
            WriteLiteral(@"                    </div>
                </div>
            </div>
        </div>

    </div>
");
#line 418 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
    }

#line default
#line hidden
            WriteLiteral(@"<script type=""text/javascript"">
    $(document).ready(function () {

        function setFocusOnDataTableColumn(dataTable) {
            var dataTableGrid = $(""#"" + dataTable + "" thead"");
            var trows = dataTableGrid.children(""tr"");
            var idx = 0;
            $.each(trows[0].childNodes, function (index, row) {
                var isAscSort = $(row).hasClass(""sorting_asc"") ? true : $(row).hasClass(""sorting_desc"") ? true : false;
                if (isAscSort) {
                    idx = index;
                }
            });

            //set focus to selected column of datatable
            setTimeout(function () {
                $(""#Form_Focus_Ele"").val(dataTable + "" > thead > tr > th."" + trows[0].childNodes[idx].className);
                FocusManager.Load();
            }, 100);
        }

        $(""#VersionInfoGrid"").dataTable({
        ""bJQueryUI"": false,
        ""bFilter"": false,
        ""bLengthChange"": false,
        ""bServerSide"": true,
        ""sPag");
            WriteLiteral("inationType\": \"full_numbers\",\r\n        \"aLengthMenu\": [");
#line 443 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                    Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
            WriteLiteral("],\r\n        \"iDisplayLength\": Number(");
#line 444 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                            Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
            WriteLiteral(@"),
        ""bAutoWidth"": false,
            ""sAjaxSource"": '../SelectRecord',
            ""order"": [[6, ""desc""]],
            ""aoColumns"": [{ ""sName"": """);
#line 447 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                       Write("RELEASE_ID");

#line default
#line hidden
            WriteLiteral("\" },\r\n                          { \"sName\": \"");
#line 448 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                   Write("DATE_APPLIED");

#line default
#line hidden
            WriteLiteral("\" },\r\n                          { \"sName\": \"");
#line 449 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                   Write("APPLICATION_CD");

#line default
#line hidden
            WriteLiteral("\" },\r\n                          { \"sName\": \"");
#line 450 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                   Write("VERSION_NBR");

#line default
#line hidden
            WriteLiteral("\" },\r\n                          { \"sName\": \"");
#line 451 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                   Write("SCRIPT_NAME");

#line default
#line hidden
            WriteLiteral("\" },\r\n                          { \"sName\": \"");
#line 452 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                   Write("RELEASE_NOTES");

#line default
#line hidden
            WriteLiteral("\" },\r\n                          { \"sName\": \"");
#line 453 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                   Write("LAST_UPD_TS");

#line default
#line hidden
            WriteLiteral("\" },\r\n                          { \"sName\": \"");
#line 454 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                   Write("LAST_UPD_USERID");

#line default
#line hidden
            WriteLiteral(@""" }
            ],
            ""fnDrawCallback"": function (oSettings) {
                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
            },
            ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                oSettings.jqXHR = $.ajax({
                    ""type"": ""POST"",
                    ""url"": sSource,
                    ""data"": aoData,
                    ""success"": function (data, success, json) {
                        fnCallback(data);
                        if (data.isServerSide == false) {
                            var pageno = (oSettings._iDisplayStart / """);
#line 467 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                                                Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
            WriteLiteral(@""");
                            $('#VersionInfoGrid').DataTable().page(pageno).draw(false);
                        }
                        setFocusOnDataTableColumn(""VersionInfoGrid"");
                    },
                    ""error"": function (error1, error2) {
                        alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                    }
                });
            },
            ""fnServerParams"": function (aoData) {
                var ReleaseId = ""#");
#line 479 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                            Write(Html.IdFor(m => m.ReleaseId));

#line default
#line hidden
            WriteLiteral("\";\r\n                var ApplicationCd = \"#");
#line 480 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                  Write(Html.IdFor(m => m.ApplicationCd));

#line default
#line hidden
            WriteLiteral("\";\r\n                var VersionNbr = \"#");
#line 481 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                              Write(Html.IdFor(m => m.VersionNbr));

#line default
#line hidden
            WriteLiteral("\";\r\n                var ScriptName = \"#");
#line 482 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                              Write(Html.IdFor(m => m.ScriptName));

#line default
#line hidden
            WriteLiteral("\";\r\n                var DateApplied = \"#");
#line 483 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                               Write(Html.IdFor(m => m.DateApplied));

#line default
#line hidden
            WriteLiteral("\";\r\n                var Comment = \"#");
#line 484 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                             Write(Html.IdFor(m => m.Comment));

#line default
#line hidden
            WriteLiteral("\";\r\n                var LastUpdTs = \"#");
#line 485 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                             Write(Html.IdFor(m => m.LastUpdTs));

#line default
#line hidden
            WriteLiteral("\";\r\n                var LastUpdUserid = \"#");
#line 486 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                Write(Html.IdFor(m => m.LastUpdUserid));

#line default
#line hidden
            WriteLiteral("\";\r\n                var DatabaseType = \"#");
#line 487 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                Write(Html.IdFor(m => m.dataBaseTypes));

#line default
#line hidden
            WriteLiteral("\";\r\n                aoData.push({ \"name\": \"");
#line 488 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                           Write("ReleaseId");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(ReleaseId).val() },\r\n                  { \"name\": \"");
#line 489 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                          Write("ApplicationCd");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(ApplicationCd).val() },\r\n                    { \"name\": \"");
#line 490 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                            Write("VersionNbr");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(VersionNbr).val() },\r\n                    { \"name\": \"");
#line 491 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                            Write("ScriptName");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(ScriptName).val(), },\r\n                    { \"name\": \"");
#line 492 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                             Write("DateApplied");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(DateApplied).val(), },\r\n                    { \"name\": \"");
#line 493 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                           Write("Comment");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(Comment).val(), },\r\n                    { \"name\": \"");
#line 494 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                           Write("LastUpdTs");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(LastUpdTs).val(), },\r\n                    { \"name\": \"");
#line 495 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                              Write("LastUpdUserid");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(LastUpdUserid).val(), },\r\n                    { \"name\": \"");
#line 496 "C:\Prj\VersionConversion\DotNetCore3.1Upgrade\SourceCode\Webapp\Views\VersionInfo\VersionInfo.cshtml"
                                              Write("DatabaseType");

#line default
#line hidden
            WriteLiteral("\", \"value\": $(DatabaseType).val(), });\r\n            },\r\n        });\r\n    });\r\n" +
"</script>\r\n\r\n");
        }
        #pragma warning restore 1998
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.VersionInfoVm> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
