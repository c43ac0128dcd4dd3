/*
 * Renders the clearing-house data detail page for a CHDataLoadVM as one HTML form that posts to
 * ProcessRequest on CHDataLoadController, followed by a client script. ExecuteAsync writes the
 * page top to bottom: the customer, address, transaction and weight-group sections bound to the
 * model, a comments component for internal users read from the session, and the bottom buttons.
 * The weight-group table is edited on the client. Server rows are named by index, addRow and
 * removeRow change rows through DataTables, and adjustIndex renumbers the input names on Submit so
 * the posted indices run from zero without gaps.
 */
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_CHDataLoad_CHDataLoadDetails), @"mvc.1.0.view", @"/Views/CHDataLoad/CHDataLoadDetails.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "D:\LwProdServer\998\IRPMvc\Views\_ViewImports.cshtml"
using System;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "D:\LwProdServer\998\IRPMvc\Views\_ViewImports.cshtml"
using System.Collections.Generic;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "D:\LwProdServer\998\IRPMvc\Views\_ViewImports.cshtml"
using System.Linq;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "D:\LwProdServer\998\IRPMvc\Views\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "D:\LwProdServer\998\IRPMvc\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "D:\LwProdServer\998\IRPMvc\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "D:\LwProdServer\998\IRPMvc\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
using Utility.Standard.Resources;

#line default
#line hidden
#nullable disable
using Utility.Core.Util;
    /// <summary>
    /// Registers the view path as this class's identifier. CreateNewOnMetadataUpdate tells the .NET
    /// runtime to make a new type, instead of patching this one, when metadata is updated while the
    /// app runs.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/CHDataLoad/CHDataLoadDetails.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_CHDataLoad_CHDataLoadDetails : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.CHDataLoad.CHDataLoadVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page as one stream. The order of the Write and WriteLiteral calls is the
        /// order of the HTML, so moving a call moves its markup. Awaited calls, such as view
        /// components and the partial, finish writing before the next literal is appended, which
        /// keeps their output in place.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The output of this method becomes the body of the shared IRP page layout, so the
            // markup here holds no html, head or body elements of its own.
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";

            // Reads the session context through the injected HTTP context accessor before any
            // markup is written. Its only use here is the IsInternal check that decides whether
            // the comments section is rendered. The request must carry a session for this call to
            // have one to read.
            Utility.Core.Util.WebSessionContext webContext = global::Utility.Core.SessionExtensions.GetSessionContext(httpContextAccessor.HttpContext.Session);
#nullable restore
#line 9 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
  
    ViewBag.Title = "AppResources.lblCHDataLoadSearchTitle - " + @AppResources.lblDefaultTitleIRP;
    ViewData["Title"] = "CHDataLoadDetails";

#line default
#line hidden
#nullable disable

#nullable restore
#line 13 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
     // Opens the form and keeps it open until the using block is disposed, right after the bottom
     // buttons. Every field, the weight table and the comments component are therefore inside the
     // form and are posted. The script written after the block sits outside the form. The btnValue
     // route value passes the CHDataLoadIndex display page, cast to the shared DisplayPage type.
     // The form id is "btn" followed by the string form of Buttons.btnSubmit.
     using (Utility.Core.Extensions.MVCExtensions.BeginForm(Html, "ProcessRequest", IRPMvc.Core.Controllers.CHDataLoadController.ControllerName , new { btnValue = (Utility.Standard.Util.ControllerConstants.DisplayPage)IRPMvc.Core.Controllers.CHDataLoadController.DisplayPage.CHDataLoadIndex }, FormMethod.Post, new { id = "btn" + Utility.Core.Util.Buttons.btnSubmit.ToString() }))
    {

#line default
#line hidden
#nullable disable

#nullable restore
#line 15 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
// Writes the validation summary as the first element inside the form, so errors returned on a post
// back appear above all the sections.
Write(Utility.Core.Util.CelticGenericHtmlHelper.cValidationSummary(Html, false));

#line default
#line hidden
#nullable disable

#nullable restore
#line 16 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
// Invokes the page header view component for the CHDataLoadDetails display page. A fresh
// PageHeaderModel is built inline, and its only set value is the clearing-house label, used as the
// page detail text.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = IRPMvc.Core.Controllers.CHDataLoadController.DisplayPage.CHDataLoadDetails, model = new Utility.Core.Models.PageHeaderModel() { PageDetail = AppResources.lblClearingHousedata } }));

#line default
#line hidden
#nullable disable

#nullable restore
#line 17 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
  // Writes the shared hidden-field partial with this same Model. It sits inside the form, so
  // whatever the partial holds goes back with each post. It is awaited so its markup lands before
  // the section that follows.
  await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml", @Model); 

#line default
#line hidden
#nullable disable
            // Starts the customer details box. Each field after this follows one pattern: a label
            // cell written by cLabelFor, then an input cell bound to the same model property.
            WriteLiteral(@"            <div class=""mainDiv"">
                <div class=""wrapper wrapper-content animated fadeInUp"">
                    <div class=""box-wrapper"">
                        <div class=""box-title"">
                            <h4>");
#nullable restore
#line 22 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                           Write(AppResources.hdrCustomerDetails);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</h4>
                        </div>
                        <div class=""box-content"">
                            <div class=""row"">
                                <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                    <div class=""input-label"">");
#nullable restore
#line 26 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         // The base jurisdiction label and the dropdown below
                                                         // it form one of the two fields the document-ready
                                                         // handler watches for changes.
                                                         Write(Html.cLabelFor(m=> m.BaseJur));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 27 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     // Builds the base jurisdiction dropdown from
                                                     // Model.JurList, with BaseJur as the selected value.
                                                     // The "cancel" class is passed through as a plain
                                                     // HTML attribute. This field and the account number
                                                     // box are the pair that can trigger a retrieve on
                                                     // the client.
                                                     Write(Html.cDropDownListFor(m=> m.BaseJur, Model.JurList, new Dictionary<string, object> { { "class", "cancel" }}));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 30 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m=> m.BaseJurAccountNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 31 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     // Base jurisdiction account number box. Its rendered
                                                     // id is used again by Html.IdFor in the script, so
                                                     // the change handler and the value lookup find this
                                                     // element.
                                                     Write(Html.cTextBoxFor(m=> m.BaseJurAccountNbr, new Dictionary<string, object> { { "class", "cancel" }}));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 34 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m=> m.ICOVSAccountNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 35 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     // The ICOVS account number is a plain textbox with
                                                     // no extra attributes, unlike the two
                                                     // base-jurisdiction fields above it.
                                                     Write(Html.cTextBoxFor(m=> m.ICOVSAccountNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 38 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m=> m.RecordStatusSelectedId));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 39 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     // Record status dropdown filled from
                                                     // Model.RecordStatusList. The chosen option posts
                                                     // back into RecordStatusSelectedId.
                                                     Write(Html.cDropDownListFor(m => m.RecordStatusSelectedId, Model.RecordStatusList));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 42 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.CustomerName));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 43 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     // Customer name, USDOT, TIN, DBA name and phone
                                                     // number follow as plain bound textboxes in the same
                                                     // label and input layout.
                                                     Write(Html.cTextBoxFor(m => m.CustomerName));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 46 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.USDOT));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 47 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     Write(Html.cTextBoxFor(m => m.USDOT));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 50 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.TIN));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 51 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     Write(Html.cTextBoxFor(m => m.TIN));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 54 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.DBAName));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 55 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     Write(Html.cTextBoxFor(m => m.DBAName));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 58 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.PhoneNumber));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 59 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     Write(Html.cTextBoxFor(m => m.PhoneNumber));

#line default
#line hidden
#nullable disable
            // Closes the customer box and opens the address box. The inline script runs jQuery UI
            // tabs on #tabs once the document is ready. The document-ready handler at the end of
            // the page also sets #tabs and #tabsHeader to display block.
            WriteLiteral(@"</div>
                                </div>
                            </div>
                        </div>
                    </div>


                    <script>
                        $(function () {
                            $(""#tabs"").tabs({
                            });
                        });
                    </script>
                    <div class=""box-wrapper"">
                        <div id=""tabsHeader"" class=""box-title"">
                            <h4>");
#nullable restore
#line 75 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                           Write(AppResources.lblAddressDets);

#line default
#line hidden
#nullable disable
            // Tab headers link by href to the tabs-1 and tabs-2 panes below. jQuery UI tabs pairs
            // each header with its pane through these fragment ids, so the ids must match.
            WriteLiteral(@"</h4>
                        </div>
                        <div id=""tabs"" class=""box-content Address"">
                            <ul>
                                <li><a href=""#tabs-1"">");
#nullable restore
#line 78 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                 Write(AppResources.lblPhysicalAddress);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a></li>\r\n                                <li><a href=\"#tabs-2\">");
#nullable restore
#line 79 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                 Write(AppResources.lblMailingAddress);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</a></li>
                            </ul>
                            <div id=""tabs-1"">
                                <div class=""sectionPanel"">
                                    <div class=""row"">
                                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                            <div class=""input-label"">
                                                ");
#nullable restore
#line 85 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           // The first tab binds to Addressess[0], shown as the
                                           // physical address. The index in each expression
                                           // becomes part of the input name, for example
                                           // Addressess[0].AddrLine1, so the value posts back into
                                           // the same list slot. The model must hold at least two
                                           // addresses, because the dropdown below and the second
                                           // tab read entries 0 and 1 directly.
                                           Write(Html.cLabelFor(m => m.Addressess[0].AddrLine1, AppResources.lblStreet1));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
#nullable restore
#line 88 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           // Street lines take the "wideText" class. City and zip
                                           // get no extra attributes.
                                           Write(Html.cTextBoxFor(m => m.Addressess[0].AddrLine1, new Dictionary<string, object> { { "class", "wideText" }}));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>
                                        </div>
                                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                            <div class=""input-label"">
                                                ");
#nullable restore
#line 92 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cLabelFor(m => m.Addressess[0].AddrLine2, AppResources.lblStreet2));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
#nullable restore
#line 95 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cTextBoxFor(m => m.Addressess[0].AddrLine2, new Dictionary<string, object> { { "class", "wideText" }}));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>
                                        </div>
                                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                            <div class=""input-label"">
                                                ");
#nullable restore
#line 99 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cLabelFor(m => m.Addressess[0].Jur, AppResources.lblJur));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
#nullable restore
#line 102 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           // Each address takes its jurisdiction choices from its
                                           // own JurList, not from the page-level Model.JurList
                                           // used by the base jurisdiction dropdown.
                                           Write(Html.cDropDownListFor(m => m.Addressess[0].Jur, Model.Addressess[0].JurList, new Dictionary<string, object> {}));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>
                                        </div>
                                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                            <div class=""input-label"">
                                                ");
#nullable restore
#line 106 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cLabelFor(m => m.Addressess[0].City, AppResources.lblCity));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
#nullable restore
#line 109 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cTextBoxFor(m => m.Addressess[0].City));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>
                                        </div>
                                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                            <div class=""input-label"">
                                                ");
#nullable restore
#line 113 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cLabelFor(m => m.Addressess[0].Zip, AppResources.lblZipCode));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
#nullable restore
#line 116 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cTextBoxFor(m => m.Addressess[0].Zip));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>
                                        </div>
                                    </div>
                                </div>
                            </div>
                            <div id=""tabs-2"">
                                <div class=""sectionPanel"">
                                    <div class=""row"">
                                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                            <div class=""input-label"">
                                                ");
#nullable restore
#line 127 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           // The second tab repeats the same five fields for
                                           // Addressess[1], the mailing address. Only the index
                                           // differs, so the posted names are
                                           // Addressess[1].AddrLine1 and so on.
                                           Write(Html.cLabelFor(m => m.Addressess[1].AddrLine1, AppResources.lblStreet1));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
#nullable restore
#line 130 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cTextBoxFor(m => m.Addressess[1].AddrLine1, new Dictionary<string, object> { { "class", "wideText" }}));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>
                                        </div>
                                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                            <div class=""input-label"">
                                                ");
#nullable restore
#line 134 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cLabelFor(m => m.Addressess[1].AddrLine2, AppResources.lblStreet2));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
#nullable restore
#line 137 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cTextBoxFor(m => m.Addressess[1].AddrLine2, new Dictionary<string, object> { { "class", "wideText" }}));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>
                                        </div>
                                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                            <div class=""input-label"">
                                                ");
#nullable restore
#line 141 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cLabelFor(m => m.Addressess[1].Jur, AppResources.lblJur));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
#nullable restore
#line 144 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           // Indexing Model.Addressess[1] here reads the entry
                                           // directly, so an out-of-range index throws while the
                                           // page renders.
                                           Write(Html.cDropDownListFor(m => m.Addressess[1].Jur, Model.Addressess[1].JurList, new Dictionary<string, object> {}));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>
                                        </div>
                                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                            <div class=""input-label"">
                                                ");
#nullable restore
#line 148 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cLabelFor(m => m.Addressess[1].City, AppResources.lblCity));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
#nullable restore
#line 151 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cTextBoxFor(m => m.Addressess[1].City));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>
                                        </div>
                                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                            <div class=""input-label"">
                                                ");
#nullable restore
#line 155 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cLabelFor(m => m.Addressess[1].Zip, AppResources.lblZipCode));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
#nullable restore
#line 158 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           Write(Html.cTextBoxFor(m => m.Addressess[1].Zip));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </div>
                                        </div>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>

                    <div id=""divTransactionDetails"" class=""box-wrapper"">
                        <div class=""box-title"">
                            <h4>
                                ");
#nullable restore
#line 170 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                           // Starts the transaction details box. It has the same label and input
                           // pattern: fleet number, dates, supplement number, payment date,
                           // supplement type, miles and percent.
                           Write(AppResources.hdrTransactiondeatils);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                            </h4>
                        </div>
                        <div class=""box-content"">
                            <div class=""row"">
                                <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                    <div class=""input-label"">");
#nullable restore
#line 175 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m=> m.FleetNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 176 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     Write(Html.cTextBoxFor(m => m.FleetNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 179 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.FleetExpirationDate));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 180 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     // Date values such as fleet expiration, registration
                                                     // effective date and payment date are shown in plain
                                                     // textboxes. Any date formatting comes from
                                                     // cTextBoxFor and the model's metadata, not from
                                                     // this page.
                                                     Write(Html.cTextBoxFor(m => m.FleetExpirationDate));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 183 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.RegEffDate));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 184 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     Write(Html.cTextBoxFor(m => m.RegEffDate));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 187 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.SuppNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 188 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     Write(Html.cTextBoxFor(m => m.SuppNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 191 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.PaymentDate));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 192 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     Write(Html.cTextBoxFor(m => m.PaymentDate));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 195 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.SelectedSupptypes));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 196 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     // The supplement type dropdown is filled from
                                                     // Model.SuppTypeList, and the selection posts into
                                                     // SelectedSupptypes.
                                                     Write(Html.cDropDownListFor(m => m.SelectedSupptypes,Model.SuppTypeList));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 199 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.IxtavanMiles));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 200 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     Write(Html.cTextBoxFor(m => m.IxtavanMiles));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                </div>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">");
#nullable restore
#line 203 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                         Write(Html.cLabelFor(m => m.AppPercent));

#line default
#line hidden
#nullable disable
            WriteLiteral("</div>\r\n                                    <div class=\"input-box\">");
#nullable restore
#line 204 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     Write(Html.cTextBoxFor(m => m.AppPercent));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</div>
                                </div>
                            </div>
                        </div>
                    </div>


                    <div id=""pnlweightGroup"" class=""box-wrapper"">
                        <div class=""box-title"">
                            <h4>");
#nullable restore
#line 212 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                           // Starts the weight group summary box. Its title bar carries the Add
                           // button for the table below.
                           Write(AppResources.hdrWeightGroupSummary);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h4>\r\n                            <div class=\"inline\">\r\n                                ");
#nullable restore
#line 214 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                           // The Add button's click calls addRow in the page script, which appends
                           // a blank row to the weight table on the client. Nothing goes to the
                           // server until the form is posted.
                           Write(Html.cButton(Buttons.btnAdd, "addRow()", true, new { @class = "title-btn" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n\r\n                        </div>\r\n\r\n\r\n                        <div class=\"sectionPanel\">\r\n                            <div class=\"box-content\">\r\n");
#nullable restore
#line 221 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                 // When WeightGroupDetailRows is null, nothing of the table is
                                 // written: no table, no rows and no Remove button. An empty but
                                 // non-null list still writes the header, an empty body and the
                                 // Remove button, so rows can be added to it.
                                 if (Model.WeightGroupDetailRows != null)
                                {

#line default
#line hidden
#nullable disable
            // The id weightTable is the selector every script function uses: the DataTables setup,
            // addRow, removeRow, adjustIndex and the select-all wiring.
            WriteLiteral(@"                                    <table id=""weightTable"" width=""100"" class=""table dataTable table-bordered"" aria-describedby=""weightTable"">
                                        <thead>
                                            <tr>
                                                <th>
                                                    <div>");
#nullable restore
#line 226 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                     // The select-all checkbox in the header cell has the
                                                     // id chkAllvehicle. ChkAllVehicleInGrid looks it up
                                                     // by that id under a div in the table, and its click
                                                     // sets every body checkbox.
                                                     Write(Html.CheckBox("chkAllvehicle", new Dictionary<string,object>() { { "title", AppResources.lblSelectAll }, { "aria-label","Checkbox" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("&nbsp;");
#nullable restore
#line 226 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                                                                                                                                                            Write(AppResources.lblSelectAll);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</div>
                                                </th>
                                                <th>
                                                    ");
#nullable restore
#line 229 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                               Write(AppResources.lblWeightGroupWgt);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                                </th>
                                                <th>
                                                    ");
#nullable restore
#line 232 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                               Write(AppResources.lblVin);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                                </th>
                                                <th>
                                                    ");
#nullable restore
#line 235 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                               Write(AppResources.lblTotalFeeswithDollar);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                                </th>
                                            </tr>
                                        </thead>
                                        <tbody>
");
#nullable restore
#line 240 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                             // Row markup is written only for a non-empty list.
                                             // Otherwise the tbody stays empty.
                                             if (Model.WeightGroupDetailRows.Count > 0)
                                            {
                                                // The counter i is used both as the loop index and
                                                // inside each lambda. Each pass writes one row whose
                                                // inputs are named WeightGroupDetailRows[i].Field.
                                                // With 3 rows, the names use 0, 1 and 2, and the
                                                // script's rowNo starts from the last of these.
                                                int i = 0;
                                                for (; i < Model.WeightGroupDetailRows.Count; i++)
                                                {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                                        <tr>
                                                            <td>
                                                                ");
#nullable restore
#line 244 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                           // Each cell carries a label with the "hidden" class
                                                           // next to its input, so every input has a label
                                                           // while only the input is visible.
                                                           Write(Html.cLabelFor(m => m.WeightGroupDetailRows[i].SelectFlag, new { @class = "hidden" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                                ");
#nullable restore
#line 245 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                           // The SelectFlag checkbox is the first cell's input.
                                                           // removeRow decides whether to delete a row from the
                                                           // checked state of the first input in the first
                                                           // cell.
                                                           Write(Html.cCheckBoxFor(m => m.WeightGroupDetailRows[i].SelectFlag, new Dictionary<string,object>() { { "aria-label","Checkbox" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                            </td>\r\n                                                            <td>\r\n                                                                ");
#nullable restore
#line 248 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                           Write(Html.cLabelFor(m => m.WeightGroupDetailRows[i].Weight, new { @class = "hidden" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                                ");
#nullable restore
#line 249 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                           // Weight, VIN and total fees are editable textboxes,
                                                           // so changed values post back with the row's index.
                                                           Write(Html.cTextBoxFor(m => m.WeightGroupDetailRows[i].Weight, new Dictionary<string, object>() { { "aria-label","Checkbox" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                            </td>\r\n                                                            <td>\r\n                                                                ");
#nullable restore
#line 252 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                           Write(Html.cLabelFor(m => m.WeightGroupDetailRows[i].VIN, new { @class = "hidden" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                                ");
#nullable restore
#line 253 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                           Write(Html.cTextBoxFor(m => m.WeightGroupDetailRows[i].VIN, new Dictionary<string, object>() { { "aria-label","Checkbox" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                            </td>\r\n                                                            <td>\r\n                                                                ");
#nullable restore
#line 256 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                           Write(Html.cLabelFor(m => m.WeightGroupDetailRows[i].TotalFees, new { @class = "hidden" }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                                ");
#nullable restore
#line 257 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                           // The total fees box adds the "AmountTextBoxWidth"
                                                           // class to its attributes.
                                                           Write(Html.cTextBoxFor(m => m.WeightGroupDetailRows[i].TotalFees, new Dictionary<string, object>() { { "class", "AmountTextBoxWidth" }, { "aria-label","Checkbox" } }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                                            </td>\r\n                                                        </tr>\r\n");
#nullable restore
#line 260 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                }
                                            }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        </tbody>
                                    </table>
                                    <div class=""bottom-button middleButton"">
                                        <ul>
                                            <li>
                                                ");
#nullable restore
#line 267 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                           // The Remove button calls removeRow. It is written
                                           // inside the same null check as the table, so it only
                                           // appears when the table does.
                                           Write(Html.cButton(Buttons.btnRemove, "removeRow();", true));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                            </li>\r\n                                        </ul>\r\n                                    </div>\r\n");
#nullable restore
#line 270 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral("                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n\r\n\r\n\r\n\r\n\r\n");
#nullable restore
#line 280 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                     // Comments are shown only when the session context marks the user as
                     // internal. External users get no comments section.
                     if (webContext.IsInternal)
                    {
                        // Three outcomes follow. If commentsVM1 has entries, the component gets it
                        // as commentsVM. If commentsVM1 exists but has none, or is null, the
                        // component is called without a commentsVM. Every call uses the Comment
                        // display page, the Tab1 entry index and the controller's TranCode as the
                        // comment type.
                        if (Model.commentsVM1 != null)
                        {
                          // Calling Count() requires CommentList to be set whenever commentsVM1 is
                          // set. A null list here would throw during rendering.
                          if (Model.commentsVM1.CommentList.Count() > 0 )
                          {

#line default
#line hidden
#nullable disable

#nullable restore
#line 284 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                             Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVComments.PVCommentsViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.Comment, index = Utility.Core.Util.Comments.CommentsEntry.Tab1, commentsVM = Model.commentsVM1, commentType = IRPMvc.Core.Controllers.CHDataLoadController.TranCode }));

#line default
#line hidden
#nullable disable

#nullable restore
#line 285 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                          }
                            else
                            {
#line default
#line hidden
#nullable disable

#nullable restore
#line 287 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                             Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVComments.PVCommentsViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.Comment, index = Utility.Core.Util.Comments.CommentsEntry.Tab1, commentType = IRPMvc.Core.Controllers.CHDataLoadController.TranCode }));

#line default
#line hidden
#nullable disable

#nullable restore
#line 288 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                            }
                            
                        }
                        else
                        {
#line default
#line hidden
#nullable disable

#nullable restore
#line 292 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                       Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVComments.PVCommentsViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.Comment, index = Utility.Core.Util.Comments.CommentsEntry.Tab1, commentType = IRPMvc.Core.Controllers.CHDataLoadController.TranCode }));

#line default
#line hidden
#nullable disable

#nullable restore
#line 293 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                        }
                    }

#line default
#line hidden
#nullable disable
            // Closes the page sections and opens the bottom button bar, which is still inside the
            // form.
            WriteLiteral(@"





                <div class=""bottom-button"">

                    <ul>
                        <li>
                            ");
#nullable restore
#line 306 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                       // Submit first runs adjustIndex, which renumbers the weight row input names
                       // by their current position. Only then is the form submitted, so the server
                       // receives indices 0 to n-1 even after rows were added or removed.
                       Write(Html.cButton(Buttons.btnSubmit, "adjustIndex();", false));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </li>
                        <li>
                            ");
#nullable restore
#line 309 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                       // Save is written with no client script, so it submits the names exactly as
                       // they stand in the table.
                       Write(Html.cButton(Buttons.btnSave));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </li>
                        <li>
                            ");
#nullable restore
#line 312 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                       // The Quit click handler returns false when giveAlertMessageForQuit returns
                       // a falsy value, which stops the click from going on.
                       Write(Html.cButton(Buttons.btnQuit, "if(!giveAlertMessageForQuit()) return false", false));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        </li>
                        <li>
                            ");
#nullable restore
#line 315 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                       // Help is tied to the CHDataLoad help module value, passed as the button's
                       // second argument.
                       Write(Html.cButton(Buttons.btnHelp, Utility.Core.Util.HelpModule.CHDataLoad));

#line default
#line hidden
#nullable disable
            // Closes the main divs. Right after this the using block ends and disposes the form,
            // so the script that follows is outside the form element.
            WriteLiteral("\r\n                        </li>\r\n                    </ul>\r\n\r\n                </div>\r\n            </div>\r\n");
#nullable restore
#line 320 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
    }

#line default
#line hidden
#nullable disable
            // The script block comes after all the markup, so #weightTable already exists when the
            // DataTables setup runs inline, even before the ready handler fires.
            WriteLiteral("    <script type=\"text/javascript\">\r\n    var rowNo = Number(");
#nullable restore
#line 321 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                 // The client counter starts at the last server row index, or -1 when there are no
                 // rows. addRow increments it before naming a row, so an empty table's first new
                 // row is index 0, and with 3 rows (0 to 2) the first new row is named index 3.
                 // Names are brought back into row order only when adjustIndex runs on Submit.
                 Write(Model.WeightGroupDetailRows != null && Model.WeightGroupDetailRows.Count>0 ? Model.WeightGroupDetailRows.Count - 1 : -1);

#line default
#line hidden
#nullable disable
            // DataTables runs with paging, sorting, filtering, length change and info all turned
            // off. Every row therefore stays in the DOM in its original order, which removeRow and
            // adjustIndex depend on because they walk the tbody rows directly. In addRow, the odd
            // or even class comes from the row count plus one: with 2 rows, rows is 3, so the new
            // row is "odd". Each new input is named with rowNo, and fnAddData adds the row through
            // DataTables so its row data stays in step.
            WriteLiteral(@");
    $('#weightTable').DataTable({
        ""bJQueryUI"": false,
        ""sPaginationType"": ""full_numbers"",
        ""bFilter"": false,
        ""bLengthChange"": false,
        ""bAutoWidth"": false,
        ""bFilter"": false,
        ""bServerSide"": false,
        ""bPaginate"": false,
        ""bSort"": false,
        ""bInfo"": false
    });
    function addRow() {

        var $tableBody = $(""#weightTable > tbody"");
        rowNo++;
        rows = $tableBody.children(""tr"").length + 1;
        $tr = $(""<tr  style=\""width:100%;\"" class=\"""" + (rows % 2 == 0 ? ""even"" : ""odd"") + ""\""></tr>"");
        $tr.append(""<td style=\""width:5%;\"">"" + CommonJsHelper.getCheckboxElementString(""WeightGroupDetailRows["" + rowNo + ""].SelectFlag"", true, false) + ""</td>"");
        $tr.append(""<td>"" + CommonJsHelper.getTextBoxElementString(""WeightGroupDetailRows["" + rowNo + ""].Weight"", """", '");
#nullable restore
#line 339 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                                                                                                       // Builds the attribute text for new Weight inputs
                                                                                                                                       // from the Weight expression for row 0. It is
                                                                                                                                       // written raw into a single-quoted script string, so
                                                                                                                                       // client-added inputs get the same attribute text
                                                                                                                                       // the helper gives that property.
                                                                                                                                       Write(Html.Raw(Html.cAttributesStringForClientSideElements(m => m.WeightGroupDetailRows[0].Weight)));

#line default
#line hidden
#nullable disable
            WriteLiteral("') + \"</td>\");\r\n        $tr.append(\"<td>\" + CommonJsHelper.getTextBoxElementString(\"WeightGroupDetailRows[\" + rowNo + \"].VIN\", \"\", \'");
#nullable restore
#line 340 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                                                                                            // Same step for the VIN column. The attribute string
                                                                                                                            // comes from row 0's VIN expression and goes into
                                                                                                                            // the new row's VIN textbox.
                                                                                                                            Write(Html.Raw(Html.cAttributesStringForClientSideElements(m => m.WeightGroupDetailRows[0].VIN)));

#line default
#line hidden
#nullable disable
            WriteLiteral("\') + \"</td>\");\r\n        $tr.append(\"<td>\" + CommonJsHelper.getTextBoxElementString(\"WeightGroupDetailRows[\" + rowNo + \"].TotalFees\", \"\", \'");
#nullable restore
#line 341 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                                                                                                  // Same step for the TotalFees column, so added fee
                                                                                                                                  // boxes carry the attribute text built for that
                                                                                                                                  // property.
                                                                                                                                  Write(Html.Raw(Html.cAttributesStringForClientSideElements(m => m.WeightGroupDetailRows[0].TotalFees)));

#line default
#line hidden
#nullable disable
            // removeRow clears the validation summary, then deletes through fnDeleteRow every row
            // whose first-cell input is checked. If none is checked, it shows the error message
            // instead. Deleting leaves gaps in the names: with rows 0, 1 and 2, deleting row 1
            // leaves 0 and 2. rowNo is not lowered, so the next added row is 3. adjustIndex closes
            // those gaps on Submit.
            WriteLiteral(@"') + ""</td>"");

        dt = $('#weightTable').dataTable();
        dt.fnAddData($tr);
    }

    function removeRow() {
        resetValidationSummary();
        var recordFound=false;
        $(""#weightTable > tbody tr"").each(function () {
            var checkBox=$($(this).children('td')[0]).children('input');
            if (checkBox.length>0 && checkBox[0].checked)
            {
                recordFound=true;
                //$(this).remove();
                dt = $('#weightTable').dataTable();
                dt.fnDeleteRow($(this));
            }
        });
        if (recordFound==false) {
            displayAjaxErrorMessages('");
#nullable restore
#line 362 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                // The error text is looked up on the server when the page renders
                                // and placed inside a single-quoted script string. The client
                                // shows this fixed text and makes no extra request.
                                Write(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.ENTPAY184).getMessage());

#line default
#line hidden
#nullable disable
            // adjustIndex walks the body rows in DOM order. For every direct child of each cell
            // that has a name, it replaces the first bracketed number with the row's position.
            // Rows named 0, 2 and 3 become 0, 1 and 2. The regex has no global flag, so only the
            // first [n] in a name changes, which is enough for names such as
            // WeightGroupDetailRows[2].VIN. Elements without a name, such as the labels, are left
            // alone.
            WriteLiteral(@"');
        }
    }


    function adjustIndex() {
        $(""#weightTable > tbody tr"").each(function (index) {
            $(this).children(""td"").each(function () {
                $(this).children().each(function () {
                    var name = $(this)[0].name;
                    if (name !== undefined) {
                        $($(this)[0]).attr(""name"", name.replace(/\[[0-9]+\]/, ""["" + index + ""]""));
                    }
                });
            });
        });
    }

    $(document).ready(function () {
        $(""#tabs"").css(""display"", ""block"");
        $(""#tabsHeader"").css(""display"", ""block"");
        ChkAllVehicleInGrid();

        $(""#");
#nullable restore
#line 383 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
          // The ids come from Html.IdFor on the same expressions used when the fields were
          // written, so the selector matches their rendered ids.
          Write(Html.IdFor(m => m.BaseJurAccountNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral(",#");
#nullable restore
#line 383 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                                Write(Html.IdFor(m => m.BaseJur));

#line default
#line hidden
#nullable disable
            WriteLiteral("\").on( \"change\", null, { test: \"test Value\" },function (event) {\r\n        var baseAccountNbr = document.getElementById(\'");
#nullable restore
#line 384 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                               Write(Html.IdFor(m => m.BaseJurAccountNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value;\r\n        var baseJur = document.getElementById(\'");
#nullable restore
#line 385 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
                                          Write(Html.IdFor(m => m.BaseJur));

#line default
#line hidden
#nullable disable
            // The retrieve runs only when both the base account number and the base jurisdiction
            // are non-empty. Changing either field while the other is blank does nothing.
            WriteLiteral("\').value;\r\n            if (baseAccountNbr != \"\" && baseAccountNbr != undefined && baseJur != \"\" && baseJur != undefined) {\r\n                ");
#nullable restore
#line 386 "D:\LwProdServer\998\IRPMvc\Views\CHDataLoad\CHDataLoadDetails.cshtml"
           // Writes, inside the handler, the client code that Html.CCustomSubmit returns for the
           // Retrieve button, with the BaseJur id passed as its second argument.
           Write(Html.CCustomSubmit(Buttons.btnRetrieve, Html.IdFor(m => m.BaseJur).ToString(), "", false));

#line default
#line hidden
#nullable disable
            // ChkAllVehicleInGrid binds the click on the select-all checkbox. Each click looks up
            // the body checkboxes again and sets all of them to the header's checked state. Rows
            // added later by addRow are therefore covered too.
            WriteLiteral(@"
        }
    });

    });

    function ChkAllVehicleInGrid() {
        $(""#weightTable div"").find(""[id='chkAllvehicle']"").click(function (e) {
            var chk = $(this).prop('checked');
            $('#weightTable > tbody').find(""[type='checkbox']"").prop('checked', chk);
        });
        }
</script>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Supplies the current HttpContext, whose Session the session context is read from at the
        /// start of ExecuteAsync.
        /// </summary>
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
        /// <summary>
        /// Component runs the page header and comments view components. Their output is written
        /// where each awaited call appears.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is typed to CHDataLoadVM, so the lambda-based helpers such as cLabelFor,
        /// cTextBoxFor and IdFor resolve names and ids from the view model's properties.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.CHDataLoad.CHDataLoadVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
