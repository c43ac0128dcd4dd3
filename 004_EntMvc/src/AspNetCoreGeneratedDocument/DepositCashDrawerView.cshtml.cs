/*
 * Renders a read-only page for one cash drawer deposit from a CashDrawerDepositVM, inside the
 * enterprise page layout. The whole body sits in a single form that posts back to ProcessRequest.
 * ExecuteAsync writes the page from top to bottom: hidden fields that carry identifiers through
 * the post, a detail block of dates and float amounts, optional denomination partials, up to two
 * amounts grids (CAD, then USD), the electronic delivery details, comments, and the Save and
 * Discard buttons. In Canadian jurisdiction the CAD blocks come before the USD ones. A closing
 * script asks for confirmation before a discard and turns both grids into static DataTables.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_CashDrawer_DepositCashDrawerView), @"mvc.1.0.view", @"/Views/CashDrawer/DepositCashDrawerView.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using Utility.Core.MVC.Components.PVPageHeader;
    using System;
    using System.Data.Common;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Utility.Core.Models;

    /// <summary>
    /// The page is typed to CashDrawerDepositVM, so Model and the typed Html helper resolve every m
    /// =&gt; m.X lambda against that view model. The Identifier metadata links the class to its
    /// view path, the same path the assembly attribute above registers. ViewBag.ViewPath further
    /// down holds that string as a separate literal, so changing one of them does not change the
    /// other.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/CashDrawer/DepositCashDrawerView.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_CashDrawer_DepositCashDrawerView : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<global::Utility.Core.Models.CashDrawer.CashDrawerDepositVM>
    {
        #line hidden
        /// <summary>
        /// Properties marked RazorInject are filled in by the view activator before ExecuteAsync
        /// runs. The null! initialiser only quiets nullable warnings, so any of them read before
        /// activation would be null.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        #nullable restore
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = null!;

        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        #nullable restore
        public IUrlHelper Url { get; private set; } = null!;

        #nullable disable
        /// <summary>
        /// Component is the helper behind the page header call. It invokes a view component by
        /// name, and the page awaits the component's HTML before writing anything after it.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        #nullable restore
        public IViewComponentHelper Component { get; private set; } = null!;

        #nullable disable
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        #nullable restore
        public IJsonHelper Json { get; private set; } = null!;

        #nullable disable
        /// <summary>
        /// Html is typed to the view model, so HiddenFor, IdFor and the custom label and display
        /// helpers all take m =&gt; m.X lambdas. The input names those helpers emit come from the
        /// lambda's member path, and that is what lets a post bind back to the same properties.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        #nullable restore
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<global::Utility.Core.Models.CashDrawer.CashDrawerDepositVM> Html { get; private set; } = null!;

        #nullable disable
        #nullable restore
        /// <summary>
        /// The response body is written in call order: each Write, WriteLiteral and
        /// RenderPartialAsync adds its HTML where the previous one stopped. The header component
        /// and every partial are awaited before the next write, which keeps their markup at the
        /// right spot. All output between the start and end of the BeginForm block lands inside one
        /// form element, and that includes the scripts.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n\r\n\r\n");

            // The title is a fixed page prefix joined to the enterprise default title resource,
            // for example "Deposit Cash Drawer View - " followed by that resource's text.
            ViewBag.Title = "Deposit Cash Drawer View - " + Utility.Standard.Resources.AppResources.lblDefaultTitleEnterprise;

            // The layout page runs after this body has been written. Title, Layout and ViewPath
            // can therefore be set anywhere in ExecuteAsync and still be visible to it.
            Layout = "~/Views/Shared/_EnterprisePageLayout.cshtml";

            // This literal must match the Identifier path above character for character if code
            // elsewhere compares the two, because nothing here derives it from the other.
            ViewBag.ViewPath = "~/Views/CashDrawer/DepositCashDrawerView.cshtml";

            // Every hidden field and button below sits inside this form, so they all post to
            // ProcessRequest with the DepositCashDrawerView page. The form id is "btn"
            // plus the Save button name, so script that looks the form up by that id depends on
            // this exact string.
            using (Html.BeginForm("ProcessRequest", EntMvc.Core.Controllers.CashDrawerController.ControllerName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.DepositCashDrawerView }, FormMethod.Post, true, new { id = "btn" + Utility.Core.Util.Buttons.cmdSave.ToString() }))
            {
                // The validation summary is the first output inside the form, ahead of the page
                // header, so messages from a rejected post show at the top. BeginForm above passes
                // true for antiforgery, which adds a token field to this form so the
                // ProcessRequest post can carry it.
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cValidationSummary(Html, false));
                // The header component gets the DepositCashDrawer page value, not the
                // DepositCashDrawerView value the form posts with. It also gets a PageHeaderModel
                // with the cash drawer heading and isViewPage set to true. InvokeAsync binds the
                // anonymous object's properties to the component's parameters by name, so renaming
                // displayPage or model here breaks that binding.
                Write(await Component.InvokeAsync(Utility.Core.MVC.Components.PVPageHeader.PVPageHeaderViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.DepositCashDrawer, model = new PageHeaderModel { PageDetail = Utility.Standard.Resources.AppResources.hdrCashDrawer, isViewPage = true } }));
                // With no model argument, the shared partial receives this page's model and view
                // data, so any fields it writes are named against CashDrawerDepositVM.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                // Each HiddenFor writes an input named after its property, such as DepId, holding
                // the current value, so the model binder fills the same property when
                // ProcessRequest receives the post. DenFlag also decides below whether the
                // denomination partials are drawn, so posting it back keeps that choice if the
                // page is shown again from the posted model.
                Write(Html.HiddenFor(m => m.DepId));
                Write(Html.HiddenFor(m => m.DenFlag));
                Write(Html.HiddenFor(m => m.hfButtonName));
                Write(Html.HiddenFor(m => m.hfIsCheckDetails));
                Write(Html.HiddenFor(m => m.hfLocId));
                Write(Html.HiddenFor(m => m.hffromDepositSearch));
                // The detail block is one row of responsive column classes. Each field is a label
                // box from cLabelForView with its resource text, followed by a value box from
                // cDisplayForView for the same property.
                WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper view-screen\">\r\n                <div class=\"box-title\"><h4>");
                Write(Utility.Standard.Resources.AppResources.lblDepositDets);
                WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelForView(Html, m => m.ServiseLoc, Utility.Standard.Resources.AppResources.lblWorkLocation));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.ServiseLoc));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelForView(Html, m => m.BusDt, Utility.Standard.Resources.AppResources.lblBusinessDate));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.BusDt));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelForView(Html, m => m.DepositDt, Utility.Standard.Resources.AppResources.lblDepoDate));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.DepositDt));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
#nullable restore
#line 52 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                         // The CAD end float appears only in Canadian jurisdiction. It is placed
                         // before the US end float in the same row. The jurisdiction test reads a
                         // setting, not the model, so nothing posted through the form can change
                         // which blocks appear.
                         if (Utility.Standard.Util.Constants.IsCanadianJurisdiction)
                        {

#line default
#line hidden
#nullable disable
                WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
#nullable restore
#line 57 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                               Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelForView(Html, m => m.EndFloatAmtCAD, Utility.Standard.Resources.AppResources.CashDrawerEndFloat));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
#nullable restore
#line 60 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                               Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.EndFloatAmtCAD));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
#nullable restore
#line 63 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                        }

#line default
#line hidden
#nullable disable
                // The US end float appears in every jurisdiction, labelled with the US end float
                // resource, and closes the detail row.
                WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
#nullable restore
#line 67 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelForView(Html, m => m.EndFloatAmt, Utility.Standard.Resources.AppResources.lblEndFloatAmtUs));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
#nullable restore
#line 70 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                           Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.EndFloatAmt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n\r\n");
#nullable restore
#line 79 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
             // Both the CAD denomination partial and the CAD grid sit under this check. Outside
             // Canada nothing in this section renders, and the DepositGrdForCa table never appears
             // in the page.
             if (Utility.Standard.Util.Constants.IsCanadianJurisdiction)
            {
                // DenFlag gates the CAD partial here and the USD partial further down. With
                // DenFlag true in Canada both partials render, CAD first. With DenFlag false
                // neither renders, in any jurisdiction.
                if (Model.DenFlag)
                {
                    // The partial gets a new ViewDataDictionary seeded from the page's ViewData.
                    // CurrencyType, Index and the field prefix set on this copy stay off the
                    // page's own ViewData and off the USD partial's copy.
                    var viewDataCad = new ViewDataDictionary(ViewData);
                    viewDataCad["CurrencyType"] = "CAD";
                    // Index numbers the denomination blocks in the order they render. CAD is
                    // always 1, and the USD block below takes 2 in Canada and 1 elsewhere.
                    viewDataCad["Index"] = "1";
                    // With the prefix denominationCAD, a property X inside the partial gets the
                    // input name denominationCAD.X. That name binds back to Model.denominationCAD
                    // on post. The USD call uses the prefix denomination to match its own model
                    // property.
                    viewDataCad.TemplateInfo.HtmlFieldPrefix = "denominationCAD";

#line default
#line hidden
#nullable disable
                // Model.denominationCAD becomes the partial's model, so lambdas inside the partial
                // resolve against the denomination object. The prefix keeps the posted names
                // rooted at the page model.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/DenominationView.cshtml", Model.denominationCAD, viewDataCad);

#line default
#line hidden
#nullable disable
#nullable restore
#line 85 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                }
                // The CAD grid appears only when its header list is non-null and has entries. The
                // row list and both totals lists are read without their own null checks, so they
                // must be non-null whenever this list has entries.
                if (Model.DepositCashDrawerVOListForCA != null && Model.DepositCashDrawerVOListForCA.Count > 0)
                {

#line default
#line hidden
#nullable disable
                WriteLiteral("                    <div class=\"box-wrapper\">\r\n                        <div class=\"box-title\"><h4>");
#nullable restore
#line 88 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                               Write(Utility.Standard.Resources.AppResources.CashDrawerAmtTitle);

#line default
#line hidden
#nullable disable
                // DepositGrdForCa is the id the closing script passes to DataTable. Renaming it
                // here without changing the script leaves this table unformatted.
                WriteLiteral("</h4></div>\r\n                        <div class=\"box-content\">\r\n                            <table class=\"table dataTable table-bordered\" id=\"DepositGrdForCa\" aria-describedby=\"DepositGrdForCa\">\r\n                                <thead>\r\n                                    <tr>\r\n                                        <th class=\"leftAlign\">");
#nullable restore
#line 92 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                                        Write(Utility.Standard.Resources.AppResources.lblUserId);

#line default
#line hidden
#nullable disable
                WriteLiteral("</th>\r\n");
#nullable restore
#line 93 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                         // The grid gets one header cell per entry in
                                         // DepositCashDrawerVOListForCA, after the user id column.
                                         // The list's order is therefore the grid's column order.
                                         for (int i = 0; i < Model.DepositCashDrawerVOListForCA.Count; i++)
                                        {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                            <th class=\"rightAlign\">\r\n                                                ");
#nullable restore
#line 95 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           // The hidden PayTypeDesc uses an indexed lambda. For i
                                           // = 0 the input is named
                                           // DepositCashDrawerVOListForCA[0].PayTypeDesc, so the
                                           // binder rebuilds the list in the same order on post.
                                           // The visible description is written straight from the
                                           // model, and Write HTML-encodes it.
                                           Write(Html.HiddenFor(m => m.DepositCashDrawerVOListForCA[i].PayTypeDesc));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                ");
#nullable restore
#line 96 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Model.DepositCashDrawerVOListForCA[i].PayTypeDesc);

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                (");
#nullable restore
#line 97 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           // The currency label goes in parentheses after each
                                           // payment type, for example "Cash (" plus the lblDollar
                                           // text plus ")".
                                           Write(Utility.Standard.Resources.AppResources.lblDollar);

#line default
#line hidden
#nullable disable
                WriteLiteral(")\r\n                                            </th>\r\n");
#nullable restore
#line 99 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                        }

#line default
#line hidden
#nullable disable
                WriteLiteral("                                    </tr>\r\n                                </thead>\r\n                                <tbody>\r\n");
#nullable restore
#line 102 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                     // The body has one row per reconcile entry. The rows come
                                     // from ReconcileCashDrawerVOListForCa, a different list from
                                     // the one that produced the headers, and this loop does not
                                     // relate the two lists.
                                     for (int i = 0; i < Model.ReconcileCashDrawerVOListForCa.Count; i++)
                                    {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                        <tr>\r\n                                            ");
#nullable restore
#line 104 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       // SelectedFlag travels as a hidden value named with the row
                                       // index, so each row's flag posts back to the same position
                                       // in the list.
                                       Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => m.ReconcileCashDrawerVOListForCa[i].SelectedFlag));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                            <td class=\"leftAlign nowrap\">\r\n                                                ");
#nullable restore
#line 106 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           // The first cell joins user id, business date, cash
                                           // drawer id and location id with hyphens. The date is
                                           // the page-level BusDt, not a per-row value, so every
                                           // row shows the same date. A row for drawer 3 at
                                           // location 7 reads user, date, 3 and 7 in that order.
                                           Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.ReconcileCashDrawerVOListForCa[i].UserId));

#line default
#line hidden
#nullable disable
                WriteLiteral("-\r\n                                                ");
#nullable restore
#line 107 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.BusDt));

#line default
#line hidden
#nullable disable
                WriteLiteral("-\r\n                                                ");
#nullable restore
#line 108 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.ReconcileCashDrawerVOListForCa[i].CashDrId));

#line default
#line hidden
#nullable disable
                WriteLiteral("-\r\n                                                ");
#nullable restore
#line 109 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.ReconcileCashDrawerVOListForCa[i].LocId));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                ");
#nullable restore
#line 110 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           // ReconcileId is posted under its row index, for
                                           // example
                                           // ReconcileCashDrawerVOListForCa[2].ReconcileId, so the
                                           // server can match each posted row to its reconcile
                                           // record.
                                           Write(Html.HiddenFor(m => m.ReconcileCashDrawerVOListForCa[i].ReconcileId));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                            </td>\r\n");
#nullable restore
#line 112 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                             // Each PaymentList entry gets one amount cell. The
                                             // cells line up under the payment type headers only
                                             // by position. They match only when each PaymentList
                                             // has the same count and order as
                                             // DepositCashDrawerVOListForCA. A row with two
                                             // payments under three headers leaves the third
                                             // column without a cell.
                                             for (int j = 0; j < Model.ReconcileCashDrawerVOListForCa[i].PaymentList.Count; j++)
                                            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                                <td class=\"rightAlign\">\r\n                                                    ");
#nullable restore
#line 114 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                               // The CAD grid shows TotAmt for each payment. The
                                               // USD grid below shows TotAmtUsd from the same kind
                                               // of entry.
                                               Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.ReconcileCashDrawerVOListForCa[i].PaymentList[j].TotAmt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                </td>\r\n");
#nullable restore
#line 116 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                            }

#line default
#line hidden
#nullable disable
                WriteLiteral("                                        </tr>\r\n");
#nullable restore
#line 118 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                    }

#line default
#line hidden
#nullable disable
#nullable restore
#line 119 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                     // The total and actual deposit rows appear only when at least
                                     // one reconcile row has a payment. If the list is empty, or
                                     // every row's PaymentList is empty, the table ends after the
                                     // body rows.
                                     if (Model.ReconcileCashDrawerVOListForCa.Count > 0 && Model.ReconcileCashDrawerVOListForCa.Any(a => a.PaymentList.Count > 0))
                                    {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                        <tr>\r\n                                            <td class=\"leftAlign nowrap\">\r\n                                                ");
#nullable restore
#line 123 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           // The total row's first cell holds the TotalAmt label
                                           // with the currency label in parentheses, lining up
                                           // with the user id column.
                                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.TotalAmt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                (");
#nullable restore
#line 124 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Utility.Standard.Resources.AppResources.lblDollar);

#line default
#line hidden
#nullable disable
                WriteLiteral(")\r\n                                            </td>\r\n");
#nullable restore
#line 126 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                             // There is one total cell per totalByPaymentTypeCa
                                             // entry. Like the body cells, these align with the
                                             // headers by position alone, so the list must follow
                                             // the header order.
                                             for (int j = 0; j < Model.totalByPaymentTypeCa.Count; j++)
                                            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                                <td class=\"rightAlign\">\r\n                                                    ");
#nullable restore
#line 128 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                               // A hidden payType is written beside each total, so
                                               // the posted form carries the payment type at the
                                               // same index as the total it labels.
                                               Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => Model.totalByPaymentTypeCa[j].payType));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                    ");
#nullable restore
#line 129 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                               Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => Model.totalByPaymentTypeCa[j].TotalAmt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                </td>\r\n");
#nullable restore
#line 131 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                            }

#line default
#line hidden
#nullable disable
                // This closes the total row and opens the actual deposit row, which uses the same
                // label-then-cells shape with the ActualDepositAmt label.
                WriteLiteral("                                        </tr>\r\n                                        <tr>\r\n                                            <td class=\"leftAlign nowrap\">\r\n                                                ");
#nullable restore
#line 135 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.ActualDepositAmt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                (");
#nullable restore
#line 136 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Utility.Standard.Resources.AppResources.lblDollar);

#line default
#line hidden
#nullable disable
                WriteLiteral(")\r\n                                            </td>\r\n");
#nullable restore
#line 138 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                             // Actual deposit cells come from
                                             // ActualDepositByPaymentTypeCa, one per entry, each
                                             // with a hidden payType and a displayed amount,
                                             // aligned to the headers by position.
                                             for (int j = 0; j < Model.ActualDepositByPaymentTypeCa.Count; j++)
                                            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                                <td class=\"rightAlign\">\r\n                                                    ");
#nullable restore
#line 140 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                               Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => Model.ActualDepositByPaymentTypeCa[j].payType));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                    ");
#nullable restore
#line 141 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                               Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => Model.ActualDepositByPaymentTypeCa[j].TotalAmt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                </td>\r\n");
#nullable restore
#line 143 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                            }

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                        </tr>\r\n");
#nullable restore
#line 146 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                    }

#line default
#line hidden
#nullable disable
                WriteLiteral("                                </tbody>\r\n                            </table>\r\n                        </div>\r\n                    </div>\r\n");
#nullable restore
#line 151 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                }
            }

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n");
#nullable restore
#line 154 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
             // The USD denomination block depends only on DenFlag, not on jurisdiction.
             // Jurisdiction only changes its Index, which is the ternary below.
             if (Model.DenFlag)
            {
                // This is a separate copy of the page's ViewData for the USD partial. The CAD
                // copy's CurrencyType and prefix therefore do not carry over, even though both
                // partials use the same view file.
                var viewDataUsd = new ViewDataDictionary(ViewData);
                viewDataUsd["CurrencyType"] = "USD";
                viewDataUsd["Index"] = Utility.Standard.Util.Constants.IsCanadianJurisdiction ? "2" : "1";
                viewDataUsd.TemplateInfo.HtmlFieldPrefix = "denomination";

#line default
#line hidden
#nullable disable
                // Model.denomination is the partial's model, and the prefix denomination names its
                // fields, for example denomination.X, so they bind back to that property.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/DenominationView.cshtml", Model.denomination, viewDataUsd);

#line default
#line hidden
#nullable disable
#nullable restore
#line 159 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
            }
            // The USD grid has the same shape as the CAD grid, built from DepositCashDrawerVOList
            // for headers and ReconcileCashDrawerVOList for rows. It appears in any jurisdiction
            // whenever the header list is non-null and has entries. The row and totals lists must
            // then be non-null as well.
            if (Model.DepositCashDrawerVOList != null && Model.DepositCashDrawerVOList.Count > 0)
            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                <div class=\"box-wrapper\">\r\n                    <div class=\"box-title\"><h4>");
#nullable restore
#line 162 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Utility.Standard.Resources.AppResources.CashDrawerAmounts);

#line default
#line hidden
#nullable disable
                // DepositGrd is the table id the closing script formats.
                WriteLiteral("</h4></div>\r\n                    <div class=\"box-content\">\r\n                        <table class=\"table dataTable table-bordered\" id=\"DepositGrd\" aria-describedby=\"DepositGrd\">\r\n                            <thead>\r\n                                <tr>\r\n                                    <th class=\"leftAlign\">");
#nullable restore
#line 166 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                                    Write(Utility.Standard.Resources.AppResources.lblUserId);

#line default
#line hidden
#nullable disable
                WriteLiteral("</th>\r\n");
#nullable restore
#line 167 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                     // There is one header cell per USD payment type, with its
                                     // description both posted as a hidden indexed input and shown
                                     // as encoded text.
                                     for (int i = 0; i < Model.DepositCashDrawerVOList.Count; i++)
                                    {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                        <th class=\"rightAlign\">\r\n                                            ");
#nullable restore
#line 169 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Html.HiddenFor(m => m.DepositCashDrawerVOList[i].PayTypeDesc));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                            ");
#nullable restore
#line 170 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Model.DepositCashDrawerVOList[i].PayTypeDesc);

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                            (");
#nullable restore
#line 171 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Utility.Standard.Resources.AppResources.lblDollar);

#line default
#line hidden
#nullable disable
                WriteLiteral(")\r\n                                        </th>\r\n");
#nullable restore
#line 173 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                    }

#line default
#line hidden
#nullable disable
                WriteLiteral("                                </tr>\r\n                            </thead>\r\n                            <tbody>\r\n");
#nullable restore
#line 176 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                 // There is one row per USD reconcile entry. Each row posts its
                                 // SelectedFlag and ReconcileId under the row index, so the list
                                 // binds back in display order.
                                 for (int i = 0; i < Model.ReconcileCashDrawerVOList.Count; i++)
                                {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                    <tr>\r\n                                        ");
#nullable restore
#line 178 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                   Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => m.ReconcileCashDrawerVOList[i].SelectedFlag));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                        <td class=\"leftAlign nowrap\">\r\n                                            ");
#nullable restore
#line 180 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.ReconcileCashDrawerVOList[i].UserId));

#line default
#line hidden
#nullable disable
                WriteLiteral("-\r\n                                            ");
#nullable restore
#line 181 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.BusDt));

#line default
#line hidden
#nullable disable
                WriteLiteral("-\r\n                                            ");
#nullable restore
#line 182 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.ReconcileCashDrawerVOList[i].CashDrId));

#line default
#line hidden
#nullable disable
                WriteLiteral("-\r\n                                            ");
#nullable restore
#line 183 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.ReconcileCashDrawerVOList[i].LocId));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                            ");
#nullable restore
#line 184 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Html.HiddenFor(m => m.ReconcileCashDrawerVOList[i].ReconcileId));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                        </td>\r\n");
#nullable restore
#line 186 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                         // USD amount cells align with the headers only when each
                                         // PaymentList has the same count and order as
                                         // DepositCashDrawerVOList.
                                         for (int j = 0; j < Model.ReconcileCashDrawerVOList[i].PaymentList.Count; j++)
                                        {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                            <td class=\"rightAlign\">\r\n                                                ");
#nullable restore
#line 188 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           // USD rows show TotAmtUsd where the CAD grid shows
                                           // TotAmt.
                                           Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.ReconcileCashDrawerVOList[i].PaymentList[j].TotAmtUsd));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                            </td>\r\n");
#nullable restore
#line 190 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                        }

#line default
#line hidden
#nullable disable
                WriteLiteral("                                    </tr>\r\n");
#nullable restore
#line 192 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                }

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n");
#nullable restore
#line 195 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                 // The USD totals rows follow the same rule as the CAD ones. They
                                 // appear only when some reconcile row has at least one payment.
                                 if (Model.ReconcileCashDrawerVOList.Count > 0 && Model.ReconcileCashDrawerVOList.Any(a => a.PaymentList.Count > 0))
                                {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                    <tr>\r\n                                        <td class=\"leftAlign nowrap\">\r\n                                            ");
#nullable restore
#line 198 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.TotalAmt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                            (");
#nullable restore
#line 199 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Utility.Standard.Resources.AppResources.lblDollar);

#line default
#line hidden
#nullable disable
                WriteLiteral(")\r\n                                        </td>\r\n");
#nullable restore
#line 201 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                         // Each total cell comes from totalByPaymentTypeUs in list
                                         // order, with a hidden payType beside the displayed
                                         // amount.
                                         for (int j = 0; j < Model.totalByPaymentTypeUs.Count; j++)
                                        {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                            <td class=\"rightAlign\">\r\n                                                ");
#nullable restore
#line 203 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => Model.totalByPaymentTypeUs[j].payType));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                ");
#nullable restore
#line 204 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => Model.totalByPaymentTypeUs[j].TotalAmt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                            </td>\r\n");
#nullable restore
#line 206 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                        }

#line default
#line hidden
#nullable disable
                WriteLiteral("                                    </tr>\r\n                                    <tr>\r\n                                        <td class=\"leftAlign nowrap\">\r\n                                            ");
#nullable restore
#line 210 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.ActualDepositAmt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                            (");
#nullable restore
#line 211 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                       Write(Utility.Standard.Resources.AppResources.lblDollar);

#line default
#line hidden
#nullable disable
                WriteLiteral(")\r\n                                        </td>\r\n");
#nullable restore
#line 213 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                         // Each actual deposit cell comes from
                                         // ActualDepositByPaymentTypeUs in list order, aligned to
                                         // the USD headers by position.
                                         for (int j = 0; j < Model.ActualDepositByPaymentTypeUs.Count; j++)
                                        {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                            <td class=\"rightAlign\">\r\n                                                ");
#nullable restore
#line 215 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => Model.ActualDepositByPaymentTypeUs[j].payType));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                                ");
#nullable restore
#line 216 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                           Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => Model.ActualDepositByPaymentTypeUs[j].TotalAmt));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                            </td>\r\n");
#nullable restore
#line 218 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                        }

#line default
#line hidden
#nullable disable
                WriteLiteral("                                    </tr>\r\n");
#nullable restore
#line 220 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                                }

#line default
#line hidden
#nullable disable
                WriteLiteral("                            </tbody>\r\n                        </table>\r\n                    </div>\r\n                </div>\r\n");
#nullable restore
#line 225 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
            }

#line default
#line hidden
#nullable disable
                // The electronic delivery block always renders, after any grids, as one labelled
                // field in its own box.
                WriteLiteral("            <div class=\"box-wrapper view-screen\">\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
#nullable restore
#line 231 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                           Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelForView(Html, m => m.ElecDelType, Utility.Standard.Resources.AppResources.lblElectronicDeliveryType));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
#nullable restore
#line 234 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                           // Unlike the other display calls, this one also receives
                           // ElecDelTypeList along with the ElecDelType field.
                           Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.ElecDelType, Model.ElecDelTypeList));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            </div>\r\n");
#nullable restore
#line 236 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                             // The extra value box appears for every delivery type except the code
                             // D. Because the test is a plain string inequality, a null or empty
                             // ElecDelType also shows the box.
                             if (Model.ElecDelType != "D")
                            {

#line default
#line hidden
#nullable disable
                WriteLiteral("                                <div class=\"input-box\">\r\n                                    ");
#nullable restore
#line 238 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                               Write(Utility.Core.Util.CelticHtmlHelper.cDisplayForView(Html, m => m.ElecDelTypeValue));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                                </div>\r\n");
#nullable restore
#line 240 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                            }

#line default
#line hidden
#nullable disable
                WriteLiteral("                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
#nullable restore
#line 246 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
         // Comments render only when CommentsVM1 is set. The index of 1 is written onto the model
         // object itself before the partial runs, so the partial sees it and so does any later
         // reader of that same object.
         if (Model.CommentsVM1 != null)
        {
            Model.CommentsVM1.index = "1";

#line default
#line hidden
#nullable disable
                // The comments partial gets CommentsVM1 as its model and shares this page's
                // ViewData, with no field prefix of its own.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/CommentVM.cshtml", Model.CommentsVM1);

#line default
#line hidden
#nullable disable
#nullable restore
#line 249 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
        }

#line default
#line hidden
#nullable disable
                // The button bar is inside the form, so either button submits it to ProcessRequest
                // unless its onclick test returns false.
                WriteLiteral("        <div class=\"bottom-button\">\r\n            <ul>\r\n                <li>\r\n                    ");
#nullable restore
#line 253 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
               // Save has the same onclick test as Discard. The prompt fires only when
               // form_button_Name holds the Discard name, so Save submits without confirmation
               // whenever that field holds anything else.
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.cmdSave, "if(!giveAlertMessageForProceed()) return false", false));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                </li>\r\n                <li>\r\n                    ");
#nullable restore
#line 256 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
               // The Discard button runs giveAlertMessageForProceed on click. A false result stops
               // the click, and with it the form post.
               Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.cmdDiscard, "if(!giveAlertMessageForProceed()) return false", false));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                </li>\r\n            </ul>\r\n        </div>\r\n    </div>\r\n");
                // Confirms only when the form_button_Name field, which each button sets to its
                // name on click, holds the Discard button's name. Any
                // other value returns true without a prompt. When the user cancels, the progress
                // bar is hidden, because the post it was shown for will not happen.
                WriteLiteral("    <script type=\"text/javascript\">\r\n        function giveAlertMessageForProceed() {\r\n            var buttonName = $(\'#");
#nullable restore
#line 264 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                          // IdFor writes the id the helpers give form_button_Name, so the script's
                          // selector stays in step with the field's name and any field prefix.
                          Write(Html.IdFor(m => m.form_button_Name).ToString());

#line default
#line hidden
#nullable disable
                WriteLiteral("\').val();\r\n            var val = true;\r\n            if (buttonName == \'");
#nullable restore
#line 266 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
                         // The Discard button's text value is written into the script.
                         // JavaScript's == comparison of two strings is exact, so any difference
                         // in case or spelling makes the check fail and skips the prompt.
                         Write(Utility.Core.Util.Buttons.cmdDiscard.ToString());

#line default
#line hidden
#nullable disable
                WriteLiteral(@"') {
                val = confirm(""Are you sure to continue with discard the deposit?"")
                if (!val)
                    ProgressBarUi.HideProgress();
            }

            return val;
        }
    </script>
    <script type=""text/javascript"">
       // function showDen1(open) {
       //     $(""#");
#nullable restore
#line 276 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
      Write(Html.Id("denominationDiv"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").slideToggle(\"normal\");\r\n       //     if (open == true) {\r\n       //         $(\"#");
#nullable restore
#line 278 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
      Write(Html.Id("imgDenClose"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").hide();\r\n       //         $(\"#");
#nullable restore
#line 279 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
      Write(Html.Id("imgDenOpen"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").show();\r\n       //     }\r\n       //     else {\r\n       //         $(\"#");
#nullable restore
#line 281 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
      Write(Html.Id("imgDenClose"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\").show();\r\n       //         $(\"#");
#nullable restore
#line 282 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
      Write(Html.Id("imgDenOpen"));

#line default
#line hidden
#nullable disable
                // These DataTable calls run when the browser reaches this script, which comes
                // after both tables in the markup, so the elements already exist. Both setups turn
                // off paging, sorting, search, the length menu and the info line, so every row
                // shows in server order. When a table was not rendered, its selector matches
                // nothing and that call formats nothing.
                WriteLiteral(@""").hide();
       //     }
       // }

        $('#DepositGrd').DataTable(
           {
               ""bJQueryUI"": false,
               ""sPaginationType"": ""full_numbers"",
               ""bFilter"": false,
               ""bLengthChange"": false,
               ""bAutoWidth"": false,
               ""bProcessing"": false,
               ""bFilter"": false,
               ""bServerSide"": false,
               ""bPaginate"": false,
               ""bSort"": false,
               ""bInfo"": false
           });

        $('#DepositGrdForCa').DataTable(
       {
           ""bJQueryUI"": false,
           ""sPaginationType"": ""full_numbers"",
           ""bFilter"": false,
           ""bLengthChange"": false,
           ""bAutoWidth"": false,
           ""bProcessing"": false,
           ""bFilter"": false,
           ""bServerSide"": false,
           ""bPaginate"": false,
           ""bSort"": false,
           ""bInfo"": false
       });
    </script>
");
#nullable restore
#line 315 "/home/developer/Desktop/EntMvc/EntMvc.Core/Views/CashDrawer/DepositCashDrawerView.cshtml"
            }

#line default
#line hidden
#nullable disable
            // This line break is written after the using block has closed the form, so it falls
            // outside the form element.
            WriteLiteral("\r\n");
        }
    }
}
#pragma warning restore 1591
