#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Supplement_DeletedVehicleList), @"mvc.1.0.view", @"/Views/Supplement/DeletedVehicleList.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using Fees;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using IRPMvc.Core;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using IRPMvc.Core.Util;
    using IRPServiceLayer.Standard;
    using Utility.Core.Util;
    using Utility.Core.Models;
    using Utility.Standard.Interface;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;
    using GenServiceLayer.Standard.Interface;
    using Utility.Core.Models.Supplement;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Supplement/DeletedVehicleList.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Supplement_DeletedVehicleList : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<global::Utility.Core.Models.Supplement.DeleteVehicleVM>
    {
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewBag.Title = "DeletedVehicleList - " + AppResources.lblDefaultTitleIRP;
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            ViewBag.ViewPath = "~/views/supplement/DeletedVehicleList.cshtml";
            WriteLiteral("\r\n");
            using (Html.BeginForm("ProcessRequest", "VEHICLE", new { ButtonName = "btn" + Buttons.Delete.ToString(), DisplayPage = ControllerConstants.DisplayPage.DeletedVehicleList }))
            {
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                Write(WelvidexGenericHtmlHelper.cValidationSummary(Html, false));
                Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = ControllerConstants.DisplayPage.Supplement, model = new PageHeaderModel { PageDetail = AppResources.hdrVehicleDetails } }));
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.DeletionDate));
                WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"HeaderBackgroundColor\">\r\n            <div>\r\n                ");
                Write(AppResources.hdrAccountDetails);
                WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"myTable\">\r\n            <div>\r\n                <div>\r\n                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.AccountNo, null, false));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.FleetNo));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FleetNo, null, false));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.RegistrantName));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.RegistrantName, null, false));
                WriteLiteral("\r\n                </div>\r\n            </div>\r\n            <div>\r\n                <div>\r\n                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.FltExpYear));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FltExpMonth, null, false));
                WriteLiteral("/\r\n                    ");
                Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.FltExpYear, null, false));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.SupplementNo));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.SupplementNo, null, false));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.SupplementDesc));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.SupplementDesc, null, false));
                WriteLiteral("\r\n                </div>\r\n            </div>\r\n            <div>\r\n                <div>\r\n                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.NoOfDeletedVehicle));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.NoOfDeletedVehicle, null, false));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.CMVFleetType));
                WriteLiteral("\r\n                </div>\r\n                <div>\r\n                    :\r\n                </div>\r\n                <div>\r\n                    ");
                Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.CMVFleetType, null, false));
                WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div>\r\n            <div class=\"HeaderBackgroundColor\">\r\n                <div>\r\n                    ");
                Write(AppResources.hdrListofActiveVehicles);
                WriteLiteral("\r\n                </div>\r\n            </div>\r\n            <table id=\"dtlDeletedVehicles\">\r\n");
                if (Model.DeletedVehicleVMList != null && Model.DeletedVehicleVMList.Count > 0)
                {
                    WriteLiteral("                    <thead>\r\n                        <tr>\r\n                            <th></th>\r\n                            <th>");
                    Write(AppResources.lblUnitNo);
                    WriteLiteral("</th>\r\n                            <th>");
                    Write(AppResources.lblVin);
                    WriteLiteral("</th>\r\n                            <th>");
                    Write(AppResources.lblPlate);
                    WriteLiteral("</th>\r\n                            <th>");
                    Write(AppResources.lblPlateReturn);
                    WriteLiteral("</th>\r\n                            <th>");
                    Write(AppResources.lblPlateStatus);
                    WriteLiteral("</th>\r\n                            <th>");
                    Write(AppResources.lblDelInaDate);
                    WriteLiteral("</th>\r\n");
                    WriteLiteral("                            <th>");
                    Write(AppResources.lblComment);
                    WriteLiteral("</th>\r\n                        </tr>\r\n                    </thead>\r\n                    <tbody>\r\n");
                    for (int i = 0; i < Model.DeletedVehicleVMList.Count(); i++)
                    {
                        WriteLiteral("                            <tr>\r\n                                <td>\r\n                                    ");
                        Write(Html.ActionLink(AppResources.btnSelect, "DeleteVehicle_Select", "Supplement", new { vehId = Model.DeletedVehicleVMList[i].vehId, seqNbr = Model.DeletedVehicleVMList[i].seqNbr }, null));
                        WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n                                    ");
                        Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.DeletedVehicleVMList[i].UnitNbr, null, false));
                        WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n                                    ");
                        Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.DeletedVehicleVMList[i].VIN, null, false));
                        WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n                                    ");
                        Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.DeletedVehicleVMList[i].PlateNbr, null, false));
                        WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n                                    ");
                        Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.DeletedVehicleVMList[i].PlateReturnFlag, Model.DeletedVehicleVMList[i].PlateReturnList));
                        WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n                                    ");
                        Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.DeletedVehicleVMList[i].PlateStatusFlag, Model.DeletedVehicleVMList[i].PlateStatusList));
                        WriteLiteral("\r\n                                </td>\r\n                                <td>\r\n                                    ");
                        Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.DeletedVehicleVMList[i].DeleteDate, new Dictionary<string, object> { { "style", "width:100px;" } }));
                        WriteLiteral("\r\n                                </td>\r\n");
                        WriteLiteral("                                <td>\r\n                                    ");
                        Write(WelvidexGenericHtmlHelper.cTextAreaFor(Html, m => m.DeletedVehicleVMList[i].Comment, new Dictionary<string, object> { { "rows", "2" }, { "cols", "2" } }));
                        WriteLiteral("\r\n                                    ");
                        Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].vehId));
                        WriteLiteral("\r\n                                    ");
                        Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.DeletedVehicleVMList[i].seqNbr));
                        WriteLiteral("\r\n                                </td>\r\n                            </tr>\r\n");
                    }
                    WriteLiteral("                    </tbody>\r\n");
                }
                WriteLiteral("            </table>\r\n        </div>\r\n\r\n        <div class=\"myTableButton\">\r\n            <div class=\"myTablecontent\">\r\n                <div>\r\n                    <div>\r\n                        ");
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Proceed));
                WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        ");
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Cancel));
                WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        ");
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Back));
                WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n    </div>\r\n");
            }
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n\r\n\r\n    $(\"#dtlDeletedVehicles\").dataTable({\r\n        \"bJQueryUI\": true,\r\n        \"sPaginationType\": \"full_numbers\",\r\n        \"bFilter\": false,\r\n        \"bLengthChange\": false,\r\n        \"bAutoWidth\": false,\r\n        \"bFilter\": false,\r\n        \"bServerSide\": false,\r\n        \"sPaginationType\": \"full_numbers\",\r\n        \"bPaginate\": false,\r\n        \"bInfo\": false,\r\n        \"bSort\": false,\r\n        \"oLanguage\": {\r\n            \"sZeroRecordss\": \"No records to display\"\r\n        },\r\n        \"aoColumns\": [\r\n            { \"sWidth\": \"20%\" },\r\n            { \"sWidth\": \"20%\" },\r\n            { \"sWidth\": \"10%\" },\r\n            { \"sWidth\": \"10%\" },\r\n            {\r\n                \"sWidth\": \"10%\"\r\n            },\r\n            {\r\n                \"sWidth\": \"10%\"\r\n            },\r\n            {\r\n                \"sWidth\": \"20%\"\r\n            },\r\n            {\r\n                \"sWidth\": \"20%\"\r\n            },\r\n        ]\r\n\r\n    });\r\n</script>");
        }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<global::Utility.Core.Models.Supplement.DeleteVehicleVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
