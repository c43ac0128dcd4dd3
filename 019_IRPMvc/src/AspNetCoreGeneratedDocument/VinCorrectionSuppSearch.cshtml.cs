/*
 * Renders the VIN-correction supplement search screen. A posted form holds account, fleet,
 * expiration-year and supplement-number boxes, plus search, cancel, reset and help buttons, and
 * shows an override-authenticator popup when the model asks for it. When isDisplayGrid is set, the
 * page writes an empty results table, and a script turns it into a DataTables grid. On every draw
 * the grid posts the four box values to getSuppListForVinCorrection. Each returned row gets a
 * select button carrying six of its cells joined by '#', and the response's isServerSide flag
 * decides whether later paging goes back to the server or stays in the browser.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Vehicle_VinCorrectionSuppSearch), @"mvc.1.0.view", @"/Views/Vehicle/VIN_CORRECTION_SUPP_SEARCH.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Dynamic;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.Localization;
    using Utility.Core.Models;
    using Utility.Core.Util;
    using Utility.Core.Extensions;
    using Utility.Standard.Resources;
    using static Utility.Standard.Util.Constants;
    using Microsoft.AspNetCore.Html;
    using System.Text.Encodings.Web;
    using static Utility.Standard.Util.ControllerConstants;
    using IRPMvc.Core.Util;
    using IRPMvc.Core.Models;
    using System.Data;
    using Utility.Standard;
    using System.Web;
    using System.Xml.Serialization;
    using IRPMvc.Core.Components.IRPPVPageHeader;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Vehicle/VIN_CORRECTION_SUPP_SEARCH.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Vehicle_VinCorrectionSuppSearch : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Vehicle.VinCorrectionSuppSearchVM>
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n\r\n\r\n\r\n");
  
    // The title joins a fixed prefix to the resource default title, and the page is wrapped in the
    // shared IRP layout. ViewPath is only stored in ViewBag here, for whatever reads it later.
    ViewBag.Title = "VIN Correction - " + AppResources.lblDefaultTitleIRP;
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    ViewBag.ViewPath = "~/views/Vehicle/VinCorrectionSuppSearch.cshtml";

            WriteLiteral("\r\n");
 // Everything up to the closing brace of the using block sits inside one POST form aimed at
 // ProcessRequest on VEHICLE. The btnPressed route value tells that action which page posted. The
 // form id is "btn" followed by the name of Buttons.search.
 using (Html.BeginForm("ProcessRequest", "VEHICLE", new { btnPressed = DisplayPage.vicsupplement }, FormMethod.Post, new { id = "btn" + Buttons.search.ToString() }))
{    
    // The shared hidden-field partial is rendered first inside the form, so its fields post back
    // with the search boxes.
    await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
    Write(Html.cValidationSummary(false));
    Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = DisplayPage.detail, model = new PageHeaderModel { PageDetail = AppResources.lblvehicleadmin } }));
     // The override-authenticator popup is written only when ShowOverrideAuthenticator is true.
     // Otherwise none of its markup is written.
     if (Model.ShowOverrideAuthenticator)

    {
        
      
            // A view model already on the model is reused, so its values survive a round trip. If
            // it is null, a blank one is built with an empty user name and password and the
            // ENTCASH26 application message as its error text.
            OverrideAuthenticatorVM objOverrideAuthenticatorVM = Model.overrideAuthenticatorVM != null ? Model.overrideAuthenticatorVM : new OverrideAuthenticatorVM { OUserName = "", Password = "", ErrorMsg = Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCASH26").getMessage() };
        
   // The partial's file name comes from the name of DisplayPage.override_authenticator_PU, so
   // renaming that member also renames the view file this looks for.
   Write(await Html.PartialAsync("~/Views/Shared/PartialView/" + DisplayPage.override_authenticator_PU.ToString() + ".cshtml", objOverrideAuthenticatorVM));
    }

            WriteLiteral("    <div class=\"mainDiv\" default-button=\"btnProceed\">\r\n        \r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
                   Write(AppResources.hdrSupplementSearch);
            WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               // Each label and text box pair is bound through a
                                               // lambda on the model. The element ids that
                                               // Html.IdFor produces for the same lambdas further
                                               // down therefore match these boxes.
                                               Write(Html.cLabelFor(m=> m.AccountNo, AppResources.lblAccountNo));
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                                              Write(Html.cTextBoxFor(m=> m.AccountNo));
            WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               Write(Html.cLabelFor(m => m.FleetNo, AppResources.lblFleetNo));
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                                              Write(Html.cTextBoxFor(m=> m.FleetNo));
            WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               Write(Html.cLabelFor(m => m.ExpirationYear , AppResources.lblFleetExpirationYear));
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                                              Write(Html.cTextBoxFor(m=> m.ExpirationYear));
            WriteLiteral("</div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">");
                                               Write(Html.cLabelFor( m => m.SupplementNo ,AppResources.lblSupplementNo));
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                                              Write(Html.cTextBoxFor(m => m.SupplementNo));
            WriteLiteral("</div>\r\n                        </div>\r\n\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n        <div class=\"bottom-button middleButton\">\r\n            <ul>\r\n                <li>");
               // The help button is tied to HelpModule.vinCorrection. The search button has no
               // handler of its own in this page, so it posts through the enclosing form.
               Write(Html.cButton(Buttons.search));
            WriteLiteral("</li>\r\n                <li>");
               Write(Html.cButton(Buttons.cancel));
            WriteLiteral("</li>\r\n                <li>");
               Write(Html.cButton(Buttons.reset));
            WriteLiteral("</li>\r\n                <li>");
               Write(Html.cButton(Buttons.help, HelpModule.vinCorrection));
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n\r\n");
         // The results table is emitted only when isDisplayGrid is true. When it is false, the
         // selector in the script below finds no table and no grid is set up.
         if (Model.isDisplayGrid)
        {
            // The body is left empty on purpose, because every row arrives through the grid's AJAX
            // call. The header order must match aTargets 0 to 8 in the script, with column 0 being
            // the unlabeled select-button column.
            WriteLiteral("        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-content\">\r\n                    <table width=\"100%\" id=\"VinCorrectionGrid\" class=\"table dataTable table-bordered\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th><span class=\"visually-hidden\">Blank Heading</span></th>\r\n                                <th>");
                               Write(AppResources.lblAccountNo);
            WriteLiteral("</th>\r\n                                <th>");
                               Write(AppResources.lblFleetNo);
            WriteLiteral("</th>\r\n                                <th>");
                               Write(AppResources.lblFleetExpirationYear);
            WriteLiteral("</th>\r\n                                <th>");
                               Write(AppResources.lblFleetExpirationMonth);
            WriteLiteral("</th>\r\n                                <th>");
                               Write(AppResources.lblSupplementNo);
            WriteLiteral("</th>\r\n                                <th>");
                               Write(AppResources.lblSupplementType);
            WriteLiteral(" </th>\r\n                                <th>");
                               Write(AppResources.lblSuppStatus);
            WriteLiteral("</th>\r\n                                <th>\r\n                                    ");
                               Write(AppResources.lblFleetType);
            // The question-mark icon in the Fleet Type heading calls ShowTooltip and HideTooltip
            // with the id ToolTipsFleetType on mouse over and mouse out.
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
// The fleet format help partial is rendered only together with the grid, next to the heading icon
// that refers to the ToolTipsFleetType tooltip.
await Html.RenderPartialAsync("_FleetFormatHelpPV");
        }
            // This closing div ends mainDiv while still inside the using block, so it comes before
            // the form's closing tag that the block writes on dispose.
            WriteLiteral("    </div>\r\n");
}
            // The script is written after the form and runs on document ready, by which point the
            // table, if present, is already in the DOM.
            WriteLiteral(@"
<script type=""text/javascript"">
    $(document).ready(function () {
        $(""#VinCorrectionGrid"").dataTable({
            ""bJQueryUI"": false,
            ""sPaginationType"": ""full_numbers"",
            ""bFilter"": false,
            ""bLengthChange"": false,
            ""aLengthMenu"": [");
                        // The length menu holds only the block size and length changing is turned
                        // off. The page length is therefore fixed at that size, which
                        // iDisplayLength also sets through Number().
                        Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
                                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
            // Server-side mode is on at start, so the first draw always asks the relative URL for
            // rows. That URL is resolved against the current page address.
            WriteLiteral(@"),
            ""bServerSide"": true,
            ""sAjaxSource"": '../getSuppListForVinCorrection',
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
                                                              // The block size is written inside quotes, and
                                                              // JavaScript turns the string into a number when
                                                              // dividing. For example, with a start of 20 and a
                                                              // block size of 10, pageno is 2. fnCallback runs
                                                              // first so the rows are loaded. draw(false) then
                                                              // redraws that page without resetting paging.
                                                              Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
            WriteLiteral(@""");
                            $('#VinCorrectionGrid').DataTable().page(pageno).draw(false);
                        }
                    },
                    ""error"": function (error1, error2) {
                        alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                    }
                });
            },
            ""fnServerParams"": function (aoData) {
                var accountNo = ""#");
                             // The four selectors are built from Html.IdFor on the same properties
                             // as the text boxes above, so they match whatever ids those boxes
                             // were given. Empty boxes are sent as empty strings.
                             Write(Html.IdFor(m=> m.AccountNo));
            WriteLiteral("\";\r\n                var fleetNo = \"#");
                            Write(Html.IdFor(m=> m.FleetNo));
            WriteLiteral("\";\r\n                var fleetExpYear = \"#");
                                Write(Html.IdFor(m=> m.ExpirationYear));
            WriteLiteral("\";\r\n                var SuppNo = \"#");
                              Write(Html.IdFor(m=> m.SupplementNo));
            // These name and value pairs are appended to DataTables' own paging and sorting
            // parameters. AccountNbr, FleetNo, FleetExpYear and SuppNo are the names the server
            // receives.
            WriteLiteral(@""";
                aoData.push({ ""name"": ""AccountNbr"", ""value"": $(accountNo).val() },
                            { ""name"": ""FleetNo"", ""value"": $(fleetNo).val() },
                            { ""name"": ""FleetExpYear"", ""value"": $(fleetExpYear).val() },
                            { ""name"": ""SuppNo"", ""value"": $(SuppNo).val() });
            },
            ""fnDrawCallback"": function( oSettings ) {
                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
            },
            ""aoColumnDefs"": [
                {
                    ""aTargets"": [0],
                    ""sType"": ""string"",
                    ""bSearchable"": false,
                    ""bSortable"": false,
                    ""sName"": """);
                            // sName for each column comes from nameof on VINColumns members.
                            // Renaming a member in VINColumns changes the column name sent to the
                            // server.
                            Write(nameof(VINColumns.ACCOUNT_NBR));
            WriteLiteral(@""",
                    ""sClass"": ""leftAlign"",
                    ""sWidth"": ""2%"",
                    ""mRender"": function (data, type, full) {
                        var temp = """);
                               // The fourth argument holds JavaScript quote-and-plus fragments.
                               // Placed inside the double-quoted temp literal, they splice in the
                               // row's cells 1, 2, 3, 5, 8 and 4 joined by '#'. Per the column
                               // definitions that is account, fleet, expiration year, supplement
                               // number, fleet type and expiration month. Reordering columns
                               // changes what the select button carries.
                               Write(Html.cGridButton(Buttons.vicselected, "VinCorrectionGrid",0,"\"+full[1]+'#'+full[2]+'#'+full[3]+'#'+full[5]+'#'+full[8]+'#'+full[4]+\"",AppResources.btnSelect));
            WriteLiteral(@""";
                        return temp;
                    }
                },
                {
                    ""aTargets"": [1],
                    ""sName"": """);
                            Write(nameof(VINColumns.ACCOUNT_NBR));
            WriteLiteral(@""",
                    ""sWidth"": ""9%"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""aTargets"": [2],
                    ""sName"": """);
                            Write(nameof(VINColumns.FL_NBR));
            WriteLiteral(@""",
                    ""sWidth"": ""8%"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""aTargets"": [3],
                    ""sName"": """);
                            Write(nameof(VINColumns.FL_EXP_CCYY));
            WriteLiteral(@""",
                    ""sWidth"": ""8%"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""aTargets"": [4],
                    ""sName"": """);
                            Write(nameof(VINColumns.FL_EXP_MM));
            WriteLiteral(@""",
                    ""sWidth"": ""8%"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""aTargets"": [5],
                    ""sName"": """);
                            Write(nameof(VINColumns.SUP_NBR));
            WriteLiteral(@""",
                    ""sWidth"": ""10%"",
                    ""sClass"": ""leftAlign"",
                    ""mRender"": function (data, type, full) {
                        return paddLeft(3, full[5], '0');
                    }
                },
                {
                    ""aTargets"": [6],
                    ""sName"": """);
                            Write(nameof(VINColumns.SUP_TYPE_IND));
            WriteLiteral(@""",
                    ""sWidth"": ""8%"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""aTargets"": [7],
                    ""sName"": """);
                            Write(nameof(VINColumns.SUP_STAT_IND));
            WriteLiteral(@""",
                    ""sWidth"": ""10%"",
                    ""sClass"": ""leftAlign""
                },
                {
                    ""aTargets"": [8],
                    ""sName"": """);
                            Write(nameof(VINColumns.CMV_FL_TYPE));
            WriteLiteral(@""",
                    ""sWidth"": ""10%"",
                    ""sClass"": ""leftAlign""
                }
            ]
        });
    });
</script>


");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are filled from dependency injection when the page is
        /// activated, before ExecuteAsync writes anything.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = null!;
        /// <summary>
        /// This helper is typed to VinCorrectionSuppSearchVM, which lets the lambdas in cLabelFor,
        /// cTextBoxFor and IdFor refer to model members directly.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Vehicle.VinCorrectionSuppSearchVM> Html { get; private set; } = null!;
    }
}
