/*
 * Renders the customer details form for a CustomerDetailsVM as a single Razor page: the body of
 * ExecuteAsync writes HTML in document order inside a POST form aimed at the Customer controller's
 * ProcessRequest action. The session's WebSessionContext (IrpFunction, Role, IsInternal), together
 * with Model.BaseJuris, Model.ClientType and Constants settings, decides which blocks appear, so
 * one page serves several functions and jurisdictions. Input names come from model expressions, so
 * posted values bind back onto the same view model, including the indexed ContactList and
 * NsfClient rows. After the form, inline scripts handle address tabs, the no-physical-address
 * checkbox, the cash-only and bankruptcy date fields, phone formatting, the document-link request
 * and an in-page contact editor that adds, edits and deletes rows before the form posts.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Customer_CustomerDetails), @"mvc.1.0.view", @"/Views/Customer/CustomerDetails.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using Utility.Core.MVC.Components.PVComments;
    using Utility.Core.MVC.Components.PVPageHeader;
    using EntMvc.Core;
    using EntMvc.Core;
    using EntMvc.Core.Controllers;
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Text.Json.Serialization;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Newtonsoft.Json;
    using Serilog;
    using System.Linq;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;
    using Utility.Standard.Resources;
    using Utility.Core;
    using Utility.Core.Models;
    using Utility.Core.Util;
    using Microsoft.AspNetCore.Http;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Customer/CustomerDetails.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed partial class Views_Customer_CustomerDetails : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Customer.CustomerDetailsVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in one top-to-bottom pass, so the order of Write and WriteLiteral
        /// calls is the order of the HTML. Conditional blocks that skip their writes leave no
        /// markup at all, not hidden markup, and the scripts near the end must cope with elements
        /// that a given function or jurisdiction never rendered. Partial views and view components
        /// are awaited in place, so their output lands exactly where they are called.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // The session context is read once per render and held in a local, so every visibility
            // check below sees the same IrpFunction, Role and IsInternal values. It comes from the
            // request's session through the injected httpContextAccessor, so this page can only
            // render inside a request that has session state.
            global::Utility.Core.Util.WebSessionContext context = Utility.Core.SessionExtensions.GetSessionContext(httpContextAccessor.HttpContext.Session);

    // The title is the customer details header, then " - ", then the enterprise default title,
    // both from resources. Layout and ViewBag are set before any body output. Razor runs the
    // layout after this body, so these ViewBag values are already in place when the layout reads
    // them.
    ViewBag.Title = global::Utility.Standard.Resources.AppResources.hdrCustomerDetails + " - " + global::Utility.Standard.Resources.AppResources.lblDefaultTitleEnterprise;
    Layout = "~/Views/Shared/_EnterprisePageLayout.cshtml";
    ViewBag.ViewPath = "~/views/customer/CustomerDetails.cshtml";

            WriteLiteral("\r\n");
     // Everything from here to the closing brace before the first script is inside this form, so
     // only inputs written in this block are posted. The DisplayPage route value PGKSP travels
     // with the post, antiforgery is turned on by the true argument, and the form's id is "btn"
     // joined with the submit button's name. Contact rows that the scripts append go into
     // #ContactTable, which sits inside the form, so they post as well.
     using (Html.BeginForm("ProcessRequest", CustomerController.ControllerName, new { DisplayPage = ControllerConstants.DisplayPage.PGKSP }, FormMethod.Post, true, new { id = "btn" + Buttons.cmdSubmit }))
    {
        // Read once near the top and used by the NSF check loop further down, even though that
        // block may not render. Convert.ToInt32 throws on a non-numeric setting, which stops the
        // render; a value of zero or below draws no NSF rows at all.
        int NsfCheckEntry = Convert.ToInt32(Constants.UtilSettings.NsfCheckEntry);

    // RenderPartialAsync without a model argument hands the partial this page's model and
    // ViewData, so the shared hidden fields it writes come from the same CustomerDetailsVM and sit
    // at the very start of the form.
    await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

   // Placed before the header so server-side validation messages show at the top of the form,
   // above every section.
   Write(Html.cValidationSummary());

         // A fresh header model is built on each render with only PageDetail set to the customer
         // header text; it goes to the page header component with displayPage PGCP, a separate
         // value from the PGKSP route value posted by the form.
         PageHeaderModel modelsss = new PageHeaderModel();
        modelsss.PageDetail = global::Utility.Standard.Resources.AppResources.hdrCustomer;

   Write(await Component.InvokeAsync(PVPageHeaderViewComponent.ComponentName,
            new { displayPage = ControllerConstants.DisplayPage.PGCP, model = modelsss }));

            WriteLiteral("    <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n        ");
   // These three values are not shown to the user; writing them as hidden inputs makes them post
   // back with the form, so the server receives them again on the next request.
   Write(Html.cHiddenFor(m => m.HdnPhyAddValidate));
            WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.HdnMailAddValidate));
            WriteLiteral("\r\n        ");
   Write(Html.cHiddenFor(m => m.ClientAppType));
            WriteLiteral("\r\n");
         // The override block only appears when the model asks for it. With no override model, a
         // blank one is built (empty user name and password, message ENTCASH26 from the
         // application messages) so the partial always gets a non-null model; otherwise the
         // model's own instance is passed, keeping what was entered and its error.
         if (Model.ShowOverrideAuthenticator)
        {
            OverrideAuthenticatorVM overrideVm = new OverrideAuthenticatorVM();
            if (Model.overrideAuthenticatorVM == null)
            {
                overrideVm.OUserName = "";
                overrideVm.Password = "";
                overrideVm.ErrorMsg = Constants.UtilSettings.ApplicationMessages("ENTCASH26").getMessage();
            }
            else
            {
                overrideVm = Model.overrideAuthenticatorVM;
            }
        // The partial's path is assembled from the PGOA constant as "~/Views/Shared/PartialView/"
        // + PGOA + ".cshtml", so renaming that constant changes which partial file is looked up.
        Write(await Html.PartialAsync($"~/Views/Shared/PartialView/{ControllerConstants.DisplayPage.PGOA}.cshtml", overrideVm));
        }

            // Opens the client details box; every field below is a label/input pair in the same
            // responsive grid column classes, and each input is bound to a model property so it
            // posts back under that property's name.
            WriteLiteral("        <div class=\"box-wrapper\">\r\n            <div class=\"box-title\"><h4>");
                                   Write(global::Utility.Standard.Resources.AppResources.hdrClientDetails);
            WriteLiteral("</h4> </div>\r\n            <div class=\"box-content\">\r\n                <div class=\"row\">\r\n");
            WriteLiteral("                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\"> ");
                                              Write(Html.cLabelFor(m => m.Can));
            WriteLiteral("</div>\r\n                        <div class=\"input-box\">\r\n                            ");
                       Write(Html.cTextBoxFor(m => m.Can));
            WriteLiteral("\r\n                            ");
                       // OverrideUserActivityCode1 rides along as a hidden input beside the Can
                       // field so its value returns to the server with the post.
                       Write(Html.cHiddenFor(a => a.OverrideUserActivityCode1));
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
                       Write(Html.cLabelFor(m => m.BN, AppResources.lblBN));
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
                       Write(Html.cTextBoxFor(m => m.BN));
                                         // hdnBN is written right after the BN text box, so both
                                         // the visible and the hidden value post back together.
                                         Write(Html.cHiddenFor(m => m.hdnBN));
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
                       Write(Html.cLabelFor(m => m.ParentRin, AppResources.lblParentRin));
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
                       Write(Html.cTextBoxFor(m => m.ParentRin));
                                            // hdnTIN is written here beside ParentRin and is
                                            // written again beside TIN in the business block when
                                            // BaseJuris is not ON, so in that case two inputs with
                                            // this name post.
                                            Write(Html.cHiddenFor(m => m.hdnTIN));
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
                       Write(Html.cLabelFor(m => m.CvorRinTypeID, AppResources.lblCvorRin));
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
                       // The dropdown's options come from Model.CvorRinTypeList; the option that
                       // matches CvorRinTypeID is the one the helper marks as chosen.
                       Write(Html.cDropDownListFor(m => m.CvorRinTypeID, Model.CvorRinTypeList));
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
                       Write(Html.cLabelFor(m => m.NscNumber));
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
                       Write(Html.cTextBoxFor(m => m.NscNumber));
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-box labelCheckBox\">\r\n                            <div class=\"elreria-checkboxes__item\">\r\n                                ");
                           // The checkbox and its label get the elreria checkbox classes through
                           // attribute dictionaries; the same pattern is used for every checkbox
                           // on the page.
                           Write(Html.cCheckBoxFor(m => m.ChkExempCode, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                ");
                           Write(Html.cLabelFor(m => m.ChkExempCode, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        ");
                   // Besides the checkbox, ChkExempCode is written again as a plain hidden input
                   // with the fixed id "checkExmpCode", so its value is also reachable by that id.
                   Write(Html.HiddenFor(m => m.ChkExempCode, new Dictionary<string, object> { { "id", "checkExmpCode" } }));
            WriteLiteral("\r\n                    </div>\r\n");
                        // AP vendor fields need all three conditions: IrpFunction matching "Update
                        // Customer" or "~ClientInquiry" through equalsIgnoreCaseOr,
                        // ShowAPVendorDetails turned on, and a BaseJuris other than ON. A
                        // BaseJuris of "on" still counts as ON because the comparison ignores
                        // case, so it hides both fields.
                        if (context.IrpFunction.equalsIgnoreCaseOr("Update Customer", "~ClientInquiry") && Constants.ShowAPVendorDetails && !(Model.BaseJuris.equalsIgnoreCase("ON")))
                        {
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Html.cLabelFor(m => m.ApVendorId, AppResources.lblApVendorId));
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Html.cTextBoxFor(m => m.ApVendorId));
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Html.cLabelFor(m => m.ApAddressId, AppResources.lblApAddressId));
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Html.cTextBoxFor(m => m.ApAddressId));
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
                        }
            // LegalName is labelled as the customer name; getQueryStringForDMS later reads this
            // same field by id as the customer name it sends.
            WriteLiteral("\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
                       Write(Html.cLabelFor(m => m.LegalName, AppResources.lblCustomerName));
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
                       Write(Html.cTextBoxFor(m => m.LegalName));
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
                       Write(Html.cLabelFor(m => m.DBA, AppResources.lblOperatingAs));
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
                       Write(Html.cTextBoxFor(m => m.DBA));
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n");
                        // The minimum escrow field uses the same function match as the AP vendor
                        // fields but excludes both ID and ON base jurisdictions; with BaseJuris
                        // "ID" or "ON" the field is not written, so nothing for it posts.
                        if (context.IrpFunction.equalsIgnoreCaseOr("Update Customer", "~ClientInquiry") && !(Model.BaseJuris.equalsIgnoreCase("ID")) && !(Model.BaseJuris.equalsIgnoreCase("ON")))
                        {
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Html.cLabelFor(m => m.MinEscrowBalanceAmount, AppResources.lblMinimumEscrowBalanceAmount));
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Html.cTextBoxFor(m => m.MinEscrowBalanceAmount));
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
                        }
            WriteLiteral("\r\n\r\n");
                        // The legacy number field depends only on the IsAllowLegacyCustomerNo
                        // setting, not on function or jurisdiction.
                        if (Constants.IsAllowLegacyCustomerNo)
                        {
            WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Html.cLabelFor(m => m.IRPLegacyNo, AppResources.lblirpLegacyNo));
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Html.cTextBoxFor(m => m.IRPLegacyNo));
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
                        }
            WriteLiteral("\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
                       Write(Html.cLabelFor(m => m.McsStatusID, AppResources.lblCustStatus));
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
                       // Status options come from Model.McsStatusList, with McsStatusID deciding
                       // the selected option.
                       Write(Html.cDropDownListFor(m => m.McsStatusID, Model.McsStatusList));
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-label\">\r\n                            ");
                       Write(Html.cLabelFor(m => m.CredLangPref, AppResources.lblCredLangPref));
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"input-box\">\r\n                            ");
                       Write(Html.cDropDownListFor(m => m.CredLangPref, Model.CredLangPrefList) );
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                        <div class=\"input-box labelCheckBox\">\r\n                            <div class=\"elreria-checkboxes__item\">\r\n                                ");
                           // EscrowAllowed uses an explicit resource label rather than the model's
                           // default label text.
                           Write(Html.cCheckBoxFor(m => m.EscrowAllowed, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                ");
                           Write(Html.cLabelFor(m => m.EscrowAllowed, AppResources.lblEscrowAllowed, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                    <!-- #region commented section -->\r\n");
            // Closes the client details box and opens the address box, whose header carries its
            // own Cancel button in addition to the one in the bottom button bar.
            WriteLiteral("\r\n                    <!-- #endregion -->\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"box-wrapper\">\r\n            <div class=\"box-title\">\r\n                <h4>");
               Write(global::Utility.Standard.Resources.AppResources.lblAddressDets);
            WriteLiteral("</h4>\r\n                <div class=\"inline\">");
                              Write(Html.cButton(Utility.Core.Util.Buttons.cmdCancel, new { @class = "cancel title-btn" } ));
            WriteLiteral("</div> ");
            // Each list anchor points at a panel id (#tabs-1, #tabs-2, #tabs-3); the script at the
            // end turns #tabs into jQuery UI tabs, which pairs anchors with panels by these ids.
            WriteLiteral("\r\n            </div>\r\n            <div class=\"box-content\">\r\n                <div id=\"tabs\" class=\"Address\">\r\n                    <ul>\r\n                        <li><a href=\"#tabs-1\">");
                                            Write(global::Utility.Standard.Resources.AppResources.lblPhysicalAddress);
            WriteLiteral("</a></li>\r\n                        <li><a href=\"#tabs-2\">");
                                            Write(global::Utility.Standard.Resources.AppResources.lblMailingAddress);
            WriteLiteral("</a></li>\r\n");
                                // The contact tab shows when ClientType is a service provider or
                                // IrpFunction is "New Service Provider". The same test guards the
                                // #tabs-3 panel below, so anchor and panel stay paired; changing
                                // one test without the other leaves a tab with no panel or a panel
                                // with no tab.
                                if (Model.ClientType.equalsIgnoreCase(Constants.ClientType.ServiceProvider) || context.IrpFunction.equalsIgnoreCase("New Service Provider"))
                                {
            WriteLiteral("                            <li><a href=\"#tabs-3\">");
                                            Write(global::Utility.Standard.Resources.AppResources.lblContactInformation);
            WriteLiteral("</a></li>\r\n");
                                }
            WriteLiteral("                    </ul>\r\n                    <div id=\"tabs-1\">\r\n");
            WriteLiteral("                        ");
                   // Single requires exactly one address with type "P" (and below, exactly one
                   // with "M"); zero or two matches make it throw and the page fails to render.
                   // The no-physical-address script later finds the checkbox through the first "P"
                   // address.
                   Write(await Html.PartialAsync("~/Views/Shared/PartialView/_AddressPV.cshtml", Model.Addressess.Single(a => a.AddressType == "P")));
            WriteLiteral("\r\n                    </div>\r\n                    <div id=\"tabs-2\">\r\n");
            WriteLiteral("                        ");
                   Write(await Html.PartialAsync("~/Views/Shared/PartialView/_AddressPV.cshtml", Model.Addressess.Single(a => a.AddressType == "M")));
            WriteLiteral("\r\n                    </div>\r\n");
                        // Mirrors the tab anchor test, so #tabs-3 exists only when its tab was
                        // written.
                        if (Model.ClientType.equalsIgnoreCase(Constants.ClientType.ServiceProvider) || context.IrpFunction.equalsIgnoreCase("New Service Provider"))
                        {
            WriteLiteral("                        <div id=\"tabs-3\">\r\n                            <div class=\"scroll-table-container\">\r\n                                <table class=\"table dataTable table-bordered\" id=\"ContactTable\">\r\n");
                                        // The header and body are only written when at least one
                                        // contact exists. With zero contacts the table is empty,
                                        // and the add script then builds the thead itself because
                                        // it finds none (addHeader is 0).
                                        var count = Model.ContactList.Count();
                                        if (count > 0)
                                        {
            WriteLiteral("                                            <thead>\r\n                                                <tr>\r\n                                                    <th style=\'width:12%\'>");
                                                                     Write(global::Utility.Standard.Resources.AppResources.hdrEditDelete);
            WriteLiteral("</th>\r\n                                                    <th style=\'width:23%\'>");
                                                                     Write(global::Utility.Standard.Resources.AppResources.lblContactNameJ);
            WriteLiteral("</th>\r\n                                                    <th style=\'width:16%\'>");
                                                                     Write(global::Utility.Standard.Resources.AppResources.lblBussPhNo);
            WriteLiteral("</th>\r\n                                                    <th style=\'width:5%\'>");
                                                                    Write(global::Utility.Standard.Resources.AppResources.lblExt);
            WriteLiteral("</th>\r\n                                                    <th style=\'width:16%\'>");
                                                                     Write(global::Utility.Standard.Resources.AppResources.lblEmailAddress);
            WriteLiteral("</th>\r\n                                                    <th style=\'width:14%\'>");
                                                                     Write(global::Utility.Standard.Resources.AppResources.lblCellNo);
            WriteLiteral("</th>\r\n                                                    <th style=\'width:14%\'>");
                                                                     Write(global::Utility.Standard.Resources.AppResources.lblFaxNo);
            WriteLiteral("</th>\r\n                                                </tr>\r\n                                            </thead>\r\n                                            <tbody>\r\n");
                                                    if (Model.ContactList != null)
                                                    {
                                                        // Each row's index i becomes part of its ids: with i
                                                        // = 2 the row is "tr2" and the name cell
                                                        // "td_ContactList_2_Name". The add script derives
                                                        // the next index from the last row's id, and the
                                                        // edit and update scripts find cells and hidden
                                                        // inputs by the same index, so these id patterns
                                                        // must stay in step with the script.
                                                        for (int i = 0; i < Model.ContactList.Count; i++)
                                                        {
                                                            string trId = "tr" + (i).ToString();
                                                            string OrderSeqTdId = "td_ContactList_" + i.ToString() + "_OrderSeq";
                                                            string NameTdId = "td_ContactList_" + i.ToString() + "_Name";
                                                            string PhoneNoTdId = "td_ContactList_" + i.ToString() + "_PhoneNo";
                                                            string ExtTdId = "td_ContactList_" + i.ToString() + "_Ext";
                                                            string EmailTdId = "td_ContactList_" + i.ToString() + "_Email";
                                                            string CellPhoneNoTdId = "td_ContactList_" + i.ToString() + "_CellPhoneNo";
                                                            string FaxNoTdId = "td_ContactList_" + i.ToString() + "_FaxNo";
            WriteLiteral("                                                        <tr class=\"tr1\"");
            // The row id is "tr" followed by the index; adding strips the two-letter prefix and
            // parses the rest, so the id must keep exactly this form.
            BeginWriteAttribute("id", " id=\"", 19567, "\"", 19577, 1);
WriteAttributeValue("", 19572, trId, 19572, 5, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                                                            <td");
            BeginWriteAttribute("id", " id=\"", 19644, "\"", 19662, 1);
WriteAttributeValue("", 19649, OrderSeqTdId, 19649, 13, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                                                                <a");
            BeginWriteAttribute("title", " title=", 19732, "", 19760, 1);
WriteAttributeValue("", 19739, global::Utility.Standard.Resources.AppResources.btnEdit, 19739, 21, false);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-sm btn-outline btn-success grid-icon\"");
            // The edit link's href becomes "javascript:editGridRow(2);" for i = 2, which loads
            // that row's hidden values into the contact editor below.
            BeginWriteAttribute("href", " href='", 19813, "'", 19847, 3);
            WriteAttributeValue("", 19820, "javascript:editGridRow(", 19820, 23, true);
WriteAttributeValue("", 19843, i, 19843, 2, false);
            WriteAttributeValue("", 19845, ");", 19845, 2, true);
            EndWriteAttribute();
            WriteLiteral("><i class=\"fa fa-edit\"><span class=\"hide\">Edit</span></i></a>\r\n                                                                <a");
            BeginWriteAttribute("title", " title=", 19977, "", 20007, 1);
WriteAttributeValue("", 19984, global::Utility.Standard.Resources.AppResources.lblDelete, 19984, 23, false);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-sm btn-outline btn-success grid-icon\"");
            // The delete link's href calls deleteGridRow with the same index, which removes the
            // row and, with it, the row's hidden inputs, so that contact is no longer posted.
            BeginWriteAttribute("href", " href='", 20060, "'", 20096, 3);
            WriteAttributeValue("", 20067, "javascript:deleteGridRow(", 20067, 25, true);
WriteAttributeValue("", 20092, i, 20092, 2, false);
            WriteAttributeValue("", 20094, ");", 20094, 2, true);
            EndWriteAttribute();
            WriteLiteral("><i class=\"fa fa-trash\"><span class=\"hide\">Trash</span></i></a>\r\n                                                            </td>\r\n                                                            <td");
            BeginWriteAttribute("id", " id=\"", 20292, "\"", 20306, 1);
WriteAttributeValue("", 20297, NameTdId, 20297, 9, false);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                       // The cells only display values; what posts is the
                                                                                                                       // set of hidden inputs written after the cells,
                                                                                                                       // which the update script keeps in step with the
                                                                                                                       // displayed text.
                                                                                                                       Write(Html.cDisplayForView(m => m.ContactList[i].Name));
            WriteLiteral("</td>\r\n                                                            <td");
            BeginWriteAttribute("id", " id=\"", 20427, "\"", 20444, 1);
WriteAttributeValue("", 20432, PhoneNoTdId, 20432, 12, false);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                         Write(Html.cDisplayForView(m => m.ContactList[i].PhoneNo));
            WriteLiteral("</td>\r\n                                                            <td");
            BeginWriteAttribute("id", " id=\"", 20568, "\"", 20581, 1);
WriteAttributeValue("", 20573, ExtTdId, 20573, 8, false);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                    Write(Html.cDisplayForView(m => m.ContactList[i].Ext));
            WriteLiteral("</td>\r\n                                                            <td");
            BeginWriteAttribute("id", " id=\"", 20701, "\"", 20716, 1);
WriteAttributeValue("", 20706, EmailTdId, 20706, 10, false);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                      Write(Html.cDisplayForView(m => m.ContactList[i].Email));
            WriteLiteral("</td>\r\n                                                            <td");
            BeginWriteAttribute("id", " id=\"", 20838, "\"", 20859, 1);
WriteAttributeValue("", 20843, CellPhoneNoTdId, 20843, 16, false);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                            Write(Html.cDisplayForView(m => m.ContactList[i].CellPhoneNo));
            WriteLiteral("</td>\r\n                                                            <td");
            BeginWriteAttribute("id", " id=\"", 20987, "\"", 21002, 1);
WriteAttributeValue("", 20992, FaxNoTdId, 20992, 10, false);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                     Write(Html.cDisplayForView(m => m.ContactList[i].FaxNo));
            WriteLiteral("</td>\r\n                                                            ");
                                                       // These hidden inputs carry the contact grid to the
                                                       // server under indexed names such as
                                                       // ContactList[2].Email. ContactList.Index names the
                                                       // row's index, so rows after a deleted one still bind.
                                                       Write(Html.cHiddenFor(m => m.ContactList[i].OrderSeq));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.cHiddenFor(m => m.ContactList[i].Name));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.cHiddenFor(m => m.ContactList[i].PhoneNo));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.cHiddenFor(m => m.ContactList[i].Ext));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.cHiddenFor(m => m.ContactList[i].Email));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.cHiddenFor(m => m.ContactList[i].CellPhoneNo));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.cHiddenFor(m => m.ContactList[i].FaxNo));
            WriteLiteral("\r\n                                                            <input type=\"hidden\" name=\"ContactList.Index\" value=\"");
                                                       Write(i);
            WriteLiteral("\" />\r\n                                                        </tr>\r\n");
                                                        }
                                                    }
            WriteLiteral("                                            </tbody>\r\n");
                                        }
            // The editor below is bound to ContactDetail, a single contact not tied to any row;
            // the scripts copy values between it and the grid rows. Its hidden OrderSeq holds the
            // index of the row being edited, and an empty value means the next save adds a new
            // row.
            WriteLiteral("                                </table>\r\n                            </div>\r\n                            <div class=\"row\">\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n                                        ");
                                   // Name and Email carry the required flag; validateGrid enforces
                                   // the same two fields on the client before a row is added or
                                   // updated.
                                   Write(Html.cLabelFor(m => m.ContactDetail.Name, AppResources.lblContactNameJ));
            WriteLiteral("\r\n                                        <span class=\"elreria-label__flag\"> ");
                                                               Write(global::Utility.Standard.Resources.AppResources.lblrequired);
            WriteLiteral("</span>\r\n                                    </div>\r\n                                    <div class=\"input-box\">\r\n                                        ");
                                   Write(Html.cTextBoxFor(m => m.ContactDetail.Name, new Dictionary<String, object> { { "class", "wideText" } }));
            WriteLiteral("\r\n                                        ");
                                   Write(Html.cHiddenFor(m => m.ContactDetail.OrderSeq));
            WriteLiteral("\r\n                                    </div>\r\n                                </div>\r\n\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n                                        ");
                                   Write(Html.cLabelFor(m => m.ContactDetail.PhoneNo, AppResources.lblBussPhNo));
            WriteLiteral("\r\n                                    </div>\r\n                                    <div class=\"input-box\">\r\n                                        ");
                                   Write(Html.cTextBoxFor(m => m.ContactDetail.PhoneNo, new Dictionary<String, object> { { "class", "w-170p" } }));
            WriteLiteral("\r\n                                        ");
                                   // The extension box sits beside the business phone and takes
                                   // its title from the extension resource so it has a readable
                                   // hint.
                                   Write(Html.cTextBoxFor(m => m.ContactDetail.Ext, new Dictionary<String, object> { { "class", "w-90p" } , { "title",AppResources.lblExtension} }));
            WriteLiteral("\r\n                                    </div>\r\n                                </div>\r\n\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n                                        ");
                                   Write(Html.cLabelFor(m => m.ContactDetail.Email, AppResources.lblEmailAddress));
            WriteLiteral("\r\n                                        <span class=\"elreria-label__flag\"> ");
                                                               Write(global::Utility.Standard.Resources.AppResources.lblrequired);
            WriteLiteral("</span>\r\n                                    </div>\r\n                                    <div class=\"input-box\">\r\n                                        ");
                                   Write(Html.cTextBoxFor(m => m.ContactDetail.Email, new Dictionary<String, object> { { "class", "wideText" } }));
            WriteLiteral("\r\n                                    </div>\r\n                                </div>\r\n\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n                                        ");
                                   Write(Html.cLabelFor(m => m.ContactDetail.CellPhoneNo, AppResources.lblCellNo));
            WriteLiteral("\r\n                                    </div>\r\n                                    <div class=\"input-box\">\r\n                                        ");
                                   Write(Html.cTextBoxFor(m => m.ContactDetail.CellPhoneNo, new Dictionary<String, object> { { "class", "wideText" } }));
            WriteLiteral("\r\n                                    </div>\r\n                                </div>\r\n\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n                                        ");
                                   Write(Html.cLabelFor(m => m.ContactDetail.FaxNo, AppResources.lblFaxNo));
            WriteLiteral("\r\n                                    </div>\r\n                                    <div class=\"input-box\">\r\n                                        ");
                                   Write(Html.cTextBoxFor(m => m.ContactDetail.FaxNo, new Dictionary<String, object> { { "class", "wideText" } }));
            // Both buttons are type "button", so they never submit the form; Add/Update runs
            // btnAddUpdate_Click and Clear runs btnClear_Click, which only change the grid and
            // editor in the page.
            WriteLiteral("\r\n                                    </div>\r\n                                </div>\r\n\r\n                                <div class=\"col-xl-6 col-lg-8 col-md-12 col-sm-12 marginBottom_12p\">\r\n                                    <div class=\"comment-btn input-label btn-top-pad\">\r\n                                        <input class=\"disableSpinningWheel elreria-button elreria-button--primary\" id=\"btnAddUp\" name=\"btnAddUp\" onclick=\"javascript: btnAddUpdate_Click();\" type=\"button\"");
            BeginWriteAttribute("value", " value=", 26205, "", 26212, 0);
            EndWriteAttribute();
            WriteLiteral(" ");
                                                                                                                                      Write(global::Utility.Standard.Resources.AppResources.btnAddUp);
            WriteLiteral(" />\r\n");
            WriteLiteral("                                        &nbsp;&nbsp;&nbsp;\r\n");
            WriteLiteral("                                        <input class=\"disableSpinningWheel  elreria-button elreria-button--secondary\" id=\"btnClear\" name=\"btnClear\" onclick=\"javascript: btnClear_Click();\" type=\"button\"");
            BeginWriteAttribute("value", " value=", 26706, "", 26735, 1);
WriteAttributeValue("", 26713, global::Utility.Standard.Resources.AppResources.btnClear, 26713, 22, false);
            EndWriteAttribute();
            WriteLiteral(" />\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n\r\n                        </div>\r\n");
                        }
            // Opens the business client box; which fields appear depends on BaseJuris,
            // IrpFunction, ClientType and application settings.
            WriteLiteral("                </div>\r\n            </div>\r\n\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\"><h4>");
                                       Write(global::Utility.Standard.Resources.AppResources.hdrBusinessClientDetails);
            WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n");
                        // TIN and USDOT fields are written only when BaseJuris is not ON; with ON
                        // neither input exists, and the script lookups of their ids then find
                        // nothing.
                        if (!Model.BaseJuris.equalsIgnoreCase("ON"))
                        {
            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                               Write(Html.cLabelFor(m => m.TIN, AppResources.lblTin));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                               Write(Html.cTextBoxFor(m => m.TIN));
                                                Write(Html.cHiddenFor(m => m.hdnTIN));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                                // The USDOT field is hidden only when both hold: IrpFunction is
                                // "New Service Provider" and ClientType is a service provider.
                                // With IrpFunction "Update Customer" and a service provider client
                                // type, the first test is already true, so the field still shows.
                                if (!context.IrpFunction.equalsIgnoreCase("New Service Provider") || !Model.ClientType.equalsIgnoreCase(Constants.ClientType.ServiceProvider))
                                {
            WriteLiteral("                                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                        <div class=\"input-label\">\r\n                                            ");
                                       Write(Html.cLabelFor(m => m.USDOTNo, AppResources.lblUSDotNo));
            WriteLiteral("\r\n                                        </div>\r\n                                        <div class=\"input-box\">\r\n                                            ");
                                       Write(Html.cTextBoxFor(m => m.USDOTNo));
                                                            Write(Html.cHiddenFor(m => m.hdnUsdot));
            WriteLiteral("\r\n                                        </div>\r\n                                    </div>\r\n");
                                }
                        }
            WriteLiteral("\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Html.cLabelFor(m => m.PrimaryContactName, AppResources.lblPrimaryContactName));
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Html.cTextBoxFor(m => m.PrimaryContactName, new Dictionary<String, object> { { "class", "wideText" } }));
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Html.cLabelFor(m => m.BusinessPhone, AppResources.lblBusinessPhone));
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           // BusinessPhone gets a narrow box and its extension sits beside it; the
                           // script later reformats whatever is typed into BusinessPhone as digit
                           // groups.
                           Write(Html.cTextBoxFor(m => m.BusinessPhone, new Dictionary<String, object> { { "class", "w-170p" } }));
            WriteLiteral("\r\n                                ");
                           Write(Html.cTextBoxFor(m => m.BusinessPhoneExt, new Dictionary<String, object> { { "class", "w-90p" },{ "title", AppResources.lblExtension },{"aria-label","Search"} }));
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Html.cLabelFor(m => m.FaxNo, AppResources.lblFaxNo));
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Html.cTextBoxFor(m => m.FaxNo, new Dictionary<String, object> { { "class", "wideText" } }));
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                           Write(Html.cLabelFor(m => m.EmailID, AppResources.lblEmailAddress));
            WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           Write(Html.cTextBoxFor(m => m.EmailID, new Dictionary<String, object> { { "class", "wideText" } }));
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n");
                                     // For BaseJuris "ID" the cell label uses the model's own
                                     // label text; every other jurisdiction uses the cell number
                                     // resource.
                                     if (Model.BaseJuris.equalsIgnoreCase("ID"))
                                     {
                                   Write(Html.cLabelFor(m => m.CellNo));
                                     }
                                     else
                                     {
                                   Write(Html.cLabelFor(m => m.CellNo, AppResources.lblCellNo));
                                     }
            WriteLiteral("                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                           // The cell number box gets the same digit-group formatting as
                           // BusinessPhone from the script at the end.
                           Write(Html.cTextBoxFor(m => m.CellNo, new Dictionary<String, object> { { "class", "wideText" } }));
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
                        // The carrier dropdown depends only on MobileIntegration, while the
                        // notification checkbox below also excludes BaseJuris "ID".
                        if (Constants.UtilSettings.MobileIntegration)
                        {
            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                               Write(Html.cLabelFor(m => m.CellPhoneCarrier, AppResources.lblCellPhoneProvider));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                               Write(Html.cDropDownListFor(m => m.CellPhoneCarrier, Model.CellproviderTypeList));
            WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                        }
            WriteLiteral("\r\n");
                        if (Constants.UtilSettings.MobileIntegration && !Model.BaseJuris.equalsIgnoreCase("ID"))
                        {
            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-box labelCheckBox\">\r\n                                    <div class=\"elreria-checkboxes__item\">\r\n                                        ");
                                   Write(Html.cCheckBoxFor(m => m.MobileIND, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                        ");
                                   Write(Html.cLabelFor(m => m.MobileIND, AppResources.lblMobileNotification, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n");
                        }
            WriteLiteral("\r\n");
                        // The jurisdiction block uses the same service provider test as the USDOT
                        // field, plus BaseJuris not ON. Its two column divs are written even when
                        // the IRP or IFTA app is absent, leaving an empty column.
                        if ((!context.IrpFunction.equalsIgnoreCase("New Service Provider") || !Model.ClientType.equalsIgnoreCase(Constants.ClientType.ServiceProvider)) && !Model.BaseJuris.equalsIgnoreCase("ON"))
                        {
            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n");
                                if (Constants.IsIRPAppPresent)
                                {
            WriteLiteral("                                    <div class=\"input-label\">\r\n                                        ");
                                   Write(Html.cLabelFor(m => m.IRPJur, AppResources.lblIRPJur));
            WriteLiteral("\r\n                                    </div>\r\n");
            WriteLiteral("                                    <div class=\"input-box\">\r\n");
                                            // For base jurisdiction "DC", each list item whose
                                            // Value equals the configured BaseJuris setting is
                                            // unmarked before the dropdown renders. The test uses
                                            // == and so is case-sensitive, unlike the
                                            // equalsIgnoreCase checks elsewhere, and it changes
                                            // the model's list items in place.
                                            if (Model.BaseJuris.equalsIgnoreCase("DC"))
                                            {
                                                foreach (var item in Model.IRPJurList)
                                                {
                                                    if (item.Value == Constants.UtilSettings.BaseJuris)
                                                    {
                                                        item.Selected = false;
                                                    }
                                                }
                                            }
            WriteLiteral("\r\n                                        ");
                                   Write(Html.cDropDownListFor(m => m.IRPJur, Model.IRPJurList));
            WriteLiteral("\r\n\r\n                                    </div>\r\n");
                                }
            WriteLiteral("                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n");
                                // The IFTA dropdown depends only on the IFTA app being present,
                                // with options from Model.IFTAJurList.
                                if (Constants.IsIFTAAppPresent)
                                {
            WriteLiteral("                                    <div class=\"input-label\">\r\n                                        ");
                                   Write(Html.cLabelFor(m => m.IFTAJur, AppResources.lblIFTAJur));
            WriteLiteral("\r\n                                    </div>\r\n");
            WriteLiteral("                                    <div class=\"input-box\">\r\n                                        ");
                                   Write(Html.cDropDownListFor(m => m.IFTAJur, Model.IFTAJurList));
            WriteLiteral("\r\n\r\n                                    </div>\r\n");
                                }
            WriteLiteral("\r\n                            </div>\r\n");
                        }
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n");
                // Documentation requirements are written only for internal users when the function
                // or client type is service provider. The documents block further down requires
                // the opposite service provider test, so at most one element with id "documentDiv"
                // exists on the page.
                if ((context.IrpFunction.equalsIgnoreCase("New Service Provider") || Model.ClientType.equalsIgnoreCase(Constants.ClientType.ServiceProvider)) && context.IsInternal)
                {
            WriteLiteral("                <div class=\"box-wrapper\">\r\n                    <div class=\"box-title\">\r\n                        <h4> ");
                        Write(global::Utility.Standard.Resources.AppResources.lblDocumentationRequirements);
            WriteLiteral("</h4>\r\n");
                        // With the scan-link setting at "Y", this title link appears only when
                        // document updates are not done by web service; in the web-service case
                        // the radio group below is written instead, so the user gets one or the
                        // other.
                        if (((string)Constants.IrpSettings.IsDisplayDocumentScanLink).equalsIgnoreCase("Y"))
                        {
                            if (!((string)Constants.UtilSettings.IsUpdateDocumentByWebService).equalsIgnoreCase("Y"))
                            {
            WriteLiteral("                                <a href=\'javascript:getQueryStringForDMS(\"scan\");\'>");
                                                                        Write(global::Utility.Standard.Resources.AppResources.lblScanDocuments);
            WriteLiteral("</a>\r\n");
                            }
                        }
            WriteLiteral("                    </div>\r\n                    <div class=\"box-content\">\r\n                        <div class=\"row\" id=\"documentDiv\">\r\n");
                            if (((string)Constants.IrpSettings.IsDisplayDocumentScanLink).equalsIgnoreCase("Y"))
                            {
                                if (((string)Constants.UtilSettings.IsUpdateDocumentByWebService).equalsIgnoreCase("Y"))
                                {
            WriteLiteral("                                    <div class=\"col-12 marginBottom_12p AlignCenter elreria-radios-center\">\r\n                                        <div class=\"elreria-radios\">\r\n                                            <div class=\"elreria-radios__item\">\r\n                                                ");
                                           // The three radios bind to scanDocumentNowOrLater with
                                           // values Y, L and N, so exactly one value posts. Each
                                           // radio's id and its label's "for" are the same
                                           // resource text, which ties label to radio.
                                           Write(Html.cRadioButtonFor(m => m.scanDocumentNowOrLater, "Y", new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", AppResources.labelDocumentScanNow }, { "aria-label", "Radio" }, }));
            WriteLiteral("\r\n                                                ");
                                           Write(Html.cLabelFor(m => m.scanDocumentNowOrLater, AppResources.labelDocumentScanNow, new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", AppResources.labelDocumentScanNow } }));
            WriteLiteral("\r\n                                            </div>\r\n\r\n                                            <div class=\"elreria-radios__item\">\r\n                                                ");
                                           Write(Html.cRadioButtonFor(m => m.scanDocumentNowOrLater, "L", new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", AppResources.labelDocumentScanLater }, { "aria-label", "Radio" }, }));
            WriteLiteral("\r\n                                                ");
                                           Write(Html.cLabelFor(m => m.scanDocumentNowOrLater, AppResources.labelDocumentScanLater, new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", AppResources.labelDocumentScanLater } }));
            WriteLiteral("\r\n                                            </div>\r\n\r\n                                            <div class=\"elreria-radios__item\">\r\n                                                ");
                                           Write(Html.cRadioButtonFor(m => m.scanDocumentNowOrLater, "N", new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", AppResources.labelDocumentScanNotRequired }, { "aria-label", "Radio" }, }));
            WriteLiteral("\r\n                                                ");
                                           Write(Html.cLabelFor(m => m.scanDocumentNowOrLater, AppResources.labelDocumentScanNotRequired, new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", AppResources.labelDocumentScanNotRequired } }));
            WriteLiteral("\r\n                                            </div>\r\n                                        </div>\r\n\r\n                                    </div>\r\n");
                                }
                            }
            WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                               Write(Html.cLabelFor(m => m.Document.PrePaidAccount, AppResources.lblPrePaidAccount));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                               // The anonymous attribute data_doc_type is written as
                               // data-doc-type, and getQueryStringForDMS reads it from every
                               // select in #documentDiv. With this dropdown set to some value v,
                               // the request carries "PPACC:v;".
                               Write(Html.cDropDownListFor(m => m.Document.PrePaidAccount, Model.DocumentStatusList, new { data_doc_type = "PPACC", @class = "documentStatusDd" }));
            WriteLiteral("\r\n");
                                        // A non-empty PORDocNumber adds a link whose href is
                                        // "javascript:getQueryStringForDMS('view#D1');" for a
                                        // number D1, plus a hidden copy so the number posts back.
                                        // The script then sends "view#", customer name, USDOT,
                                        // TIN, "D1" and the document details, joined by "#".
                                        if (!Model.Document.PORDocNumber.equalsIgnoreCase(string.Empty))
                                        {
                                            String docNumber = Model.Document.PORDocNumber;
            WriteLiteral("                                        <a");
            BeginWriteAttribute("href", " href=\"", 40919, "\"", 40977, 3);
            WriteAttributeValue("", 40926, "javascript:getQueryStringForDMS(\'view#", 40926, 38, true);
WriteAttributeValue("", 40964, docNumber, 40964, 10, false);
            WriteAttributeValue("", 40974, "\');", 40974, 3, true);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                        Write(docNumber);
            WriteLiteral("</a>");
                                                                                                                               Write(Html.cHiddenFor(m => m.Document.PORDocNumber));
                                        }
            WriteLiteral("                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                               Write(Html.cLabelFor(m => m.Document.ServiceProviderAuthorization, AppResources.lblServiceProviderAuthorization));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                               // The remaining three dropdowns repeat the pattern with doc types
                               // SPAUT, UACC and OTHER, and each shows the same PORDocNumber link
                               // and hidden copy when that number is set.
                               Write(Html.cDropDownListFor(m => m.Document.ServiceProviderAuthorization, Model.DocumentStatusList, new { data_doc_type = "SPAUT", @class = "documentStatusDd" }));
            WriteLiteral("\r\n");
                                        if (!Model.Document.PORDocNumber.equalsIgnoreCase(string.Empty))
                                        {
                                            String docNumber = Model.Document.PORDocNumber;
            WriteLiteral("                                        <a");
            BeginWriteAttribute("href", " href=\"", 42118, "\"", 42176, 3);
            WriteAttributeValue("", 42125, "javascript:getQueryStringForDMS(\'view#", 42125, 38, true);
WriteAttributeValue("", 42163, docNumber, 42163, 10, false);
            WriteAttributeValue("", 42173, "\');", 42173, 3, true);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                        Write(docNumber);
            WriteLiteral("</a>");
                                                                                                                               Write(Html.cHiddenFor(m => m.Document.PORDocNumber));
                                        }
            WriteLiteral("                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                               Write(Html.cLabelFor(m => m.Document.UserAccount, AppResources.lblUserAccount));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                               Write(Html.cDropDownListFor(m => m.Document.UserAccount, Model.DocumentStatusList, new { data_doc_type = "UACC", @class = "documentStatusDd" }));
            WriteLiteral("\r\n");
                                        if (!Model.Document.PORDocNumber.equalsIgnoreCase(string.Empty))
                                        {
                                            String docNumber = Model.Document.PORDocNumber;
            WriteLiteral("                                        <a");
            BeginWriteAttribute("href", " href=\"", 43249, "\"", 43307, 3);
            WriteAttributeValue("", 43256, "javascript:getQueryStringForDMS(\'view#", 43256, 38, true);
WriteAttributeValue("", 43294, docNumber, 43294, 10, false);
            WriteAttributeValue("", 43304, "\');", 43304, 3, true);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                        Write(docNumber);
            WriteLiteral("</a>");
                                                                                                                               Write(Html.cHiddenFor(m => m.Document.PORDocNumber));
                                        }
            WriteLiteral("                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                               Write(Html.cLabelFor(m => m.Document.Other, AppResources.lblOther));
            WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                               Write(Html.cDropDownListFor(m => m.Document.Other, Model.DocumentStatusList, new { data_doc_type = "OTHER", @class = "documentStatusDd" }));
            WriteLiteral("\r\n");
                                        if (!Model.Document.PORDocNumber.equalsIgnoreCase(string.Empty))
                                        {
                                            String docNumber = Model.Document.PORDocNumber;
            WriteLiteral("                                        <a");
            BeginWriteAttribute("href", " href=\"", 44356, "\"", 44414, 3);
            WriteAttributeValue("", 44363, "javascript:getQueryStringForDMS(\'view#", 44363, 38, true);
WriteAttributeValue("", 44401, docNumber, 44401, 10, false);
            WriteAttributeValue("", 44411, "\');", 44411, 3, true);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                        Write(docNumber);
            WriteLiteral("</a>");
                                                                                                                               Write(Html.cHiddenFor(m => m.Document.PORDocNumber));
                                        }
            WriteLiteral("                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
                }
            WriteLiteral("\r\n");
                // The NSF and other-information boxes need IrpFunction "Update Customer", a
                // BaseJuris other than ON, the user's role in the CollectionRoles list and a
                // client type that is not a service provider.
                if (context.IrpFunction.equalsIgnoreCase("Update Customer") && !Model.BaseJuris.equalsIgnoreCase("ON"))
                {
                    // The roles setting is split on commas only, with no trimming, so "A, B"
                    // yields "A" and " B", and a role must match the piece exactly as written
                    // apart from what equalsIgnoreCaseOr ignores.
                    var collectionRoles = Constants.UtilSettings.CollectionRoles.Split(',');
                    if (context.Role.equalsIgnoreCaseOr(collectionRoles))
                    {
                        if (!Model.ClientType.equalsIgnoreCase(Constants.ClientType.ServiceProvider))
                        {
            WriteLiteral("                        <div class=\"box-wrapper\">\r\n                            <div class=\"box-title\"><h4>");
                                                   Write(global::Utility.Standard.Resources.AppResources.lblNSFCheck);
            WriteLiteral("</h4></div>\r\n                            <div class=\"box-content\">\r\n");
                                 // Writes NsfCheckEntry rows named NsfClient[0], NsfClient[1] and
                                 // so on, so the posted values bind as an indexed list; with a
                                 // setting of 3, three date/amount/number rows are drawn.
                                 for (int i = 0; i < NsfCheckEntry; i++)
                                {
            WriteLiteral("                                    <div class=\"row\">\r\n                                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                            <div class=\"input-label\">");
                                                               Write(Html.cLabelFor(m => m.NsfClient[i].CheckDate, AppResources.lblDate));
            WriteLiteral("</div>\r\n                                            <div class=\"input-box\">");
                                                              Write(Html.cTextBoxFor(m => m.NsfClient[i].CheckDate));
            WriteLiteral("</div>\r\n                                        </div>\r\n                                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                            <div class=\"input-label\">");
                                                               Write(Html.cLabelFor(m => m.NsfClient[i].CheckAmt, AppResources.lblCheckAmt));
            WriteLiteral("</div>\r\n                                            <div class=\"input-box\">");
                                                              Write(Html.cTextBoxFor(m => m.NsfClient[i].CheckAmt));
            WriteLiteral("</div>\r\n                                        </div>\r\n                                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                            <div class=\"input-label\">");
                                                               Write(Html.cLabelFor(m => m.NsfClient[i].CheckNbr, AppResources.lblCheckNo));
            WriteLiteral("</div>\r\n                                            <div class=\"input-box\">");
                                                              Write(Html.cTextBoxFor(m => m.NsfClient[i].CheckNbr));
            WriteLiteral("</div>\r\n                                        </div>\r\n                                    </div>\r\n");
                                }
            // The other-information checkboxes drive the scripts: cashOnly toggles
            // certiFundLastDate and bankruptcy toggles BankruptcyFileDate. When this box is not
            // rendered, the ready handler reads an unchecked state ("undefined", not "true") and
            // takes the disabling branch on empty selections.
            WriteLiteral("                            </div>\r\n                        </div>\r\n                        <div class=\"box-wrapper\">\r\n                            <div class=\"box-title\"><h4>");
                                                   Write(global::Utility.Standard.Resources.AppResources.lblOtherInformation);
            WriteLiteral("</h4></div>\r\n                            <div class=\"box-content\">\r\n                                <div class=\"row\">\r\n\r\n                                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                        <div class=\"input-box labelCheckBox\">\r\n                                            <div class=\"elreria-checkboxes__item\">\r\n                                                ");
                                           Write(Html.cCheckBoxFor(m => m.currentNSF, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                ");
                                           Write(Html.cLabelFor(m => m.currentNSF, AppResources.lblNSF, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                            </div>\r\n                                        </div>\r\n                                    </div>\r\n                                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                        <div class=\"input-label\">");
                                                           Write(Html.cLabelFor(m => m.certiFundLastDate));
            WriteLiteral("</div>\r\n                                        <div class=\"input-box\">");
                                                          Write(Html.cTextBoxFor(m => m.certiFundLastDate));
            WriteLiteral("</div>\r\n                                    </div>\r\n                                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                        <div class=\"input-box labelCheckBox\">\r\n                                            <div class=\"elreria-checkboxes__item\">\r\n                                                ");
                                           Write(Html.cCheckBoxFor(m => m.bankruptcy, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                ");
                                           Write(Html.cLabelFor(m => m.bankruptcy, AppResources.lblBankruptcy, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                            </div>\r\n                                        </div>\r\n\r\n                                    </div>\r\n                                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                        <div class=\"input-label\">");
                                                           Write(Html.cLabelFor(m => m.BankruptcyFileDate, AppResources.lblBankruptcyEndDate));
            WriteLiteral("</div>\r\n                                        <div class=\"input-box\">");
                                                          Write(Html.cTextBoxFor(m => m.BankruptcyFileDate));
            WriteLiteral("</div>\r\n                                    </div>\r\n                                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                        <div class=\"input-box labelCheckBox\">\r\n                                            <div class=\"elreria-checkboxes__item\">\r\n                                                ");
                                           Write(Html.cCheckBoxFor(m => m.cashOnly, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                ");
                                           Write(Html.cLabelFor(m => m.cashOnly, AppResources.lblCashOnly, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                            </div>\r\n                                        </div>\r\n                                    </div>\r\n\r\n                                </div>\r\n\r\n                            </div>\r\n                        </div>\r\n");
                        }
                    }
                }
            WriteLiteral("\r\n");
                // The documents block needs ShowCustomerDocumentsOnAccount off, a BaseJuris other
                // than ON, a client that is not a service provider and an internal user.
                if (!Constants.ShowCustomerDocumentsOnAccount && !(Model.BaseJuris.equalsIgnoreCase("ON")))
                {
                    if (!(context.IrpFunction.equalsIgnoreCase("New Service Provider") || Model.ClientType.equalsIgnoreCase(Constants.ClientType.ServiceProvider)) && context.IsInternal)
                    {
            WriteLiteral("                    <div class=\"box-wrapper\">\r\n                        <div class=\"box-title\">\r\n                            <h4> ");
                            Write(global::Utility.Standard.Resources.AppResources.lblDocuments);
            WriteLiteral("</h4>\r\n");
                            if (((string)Constants.IrpSettings.IsDisplayDocumentScanLink).equalsIgnoreCase("Y"))
                            {
                                if (!((string)Constants.UtilSettings.IsUpdateDocumentByWebService).equalsIgnoreCase("Y"))
                                {
            WriteLiteral("                                    <a href=\'javascript:getQueryStringForDMS(\"scan\");\'>");
                                                                            Write(global::Utility.Standard.Resources.AppResources.lblScanDocuments);
            WriteLiteral("</a>\r\n");
                                }
                            }
            WriteLiteral("                        </div>\r\n\r\n                        <div class=\"box-content\">\r\n                            <div class=\"row\" id=\"documentDiv\">\r\n");
                                if (((string)Constants.IrpSettings.IsDisplayDocumentScanLink).equalsIgnoreCase("Y"))
                                {
                                    if (((string)Constants.UtilSettings.IsUpdateDocumentByWebService).equalsIgnoreCase("Y"))
                                    {
            // This variant of the scan choice wraps each radio in a plain label with the resource
            // text, but binds the same Y, L and N values to scanDocumentNowOrLater.
            WriteLiteral("                                        <div class=\"col-12 marginBottom_12p AlignCenter\">\r\n\r\n                                            <label>\r\n                                                ");
                                           Write(Html.cRadioButtonFor(m => m.scanDocumentNowOrLater, "Y"));
            WriteLiteral("\r\n                                                ");
                                           Write(AppResources.labelDocumentScanNow);
            WriteLiteral("\r\n                                            </label>\r\n\r\n\r\n                                            <label>\r\n                                                ");
                                           Write(Html.cRadioButtonFor(m => m.scanDocumentNowOrLater, "L"));
            WriteLiteral("\r\n                                                ");
                                           Write(AppResources.labelDocumentScanLater);
            WriteLiteral("\r\n                                            </label>\r\n\r\n\r\n                                            <label>\r\n                                                ");
                                           Write(Html.cRadioButtonFor(m => m.scanDocumentNowOrLater, "N"));
            WriteLiteral("\r\n                                                ");
                                           Write(AppResources.labelDocumentScanNotRequired);
            WriteLiteral("\r\n                                            </label>\r\n                                        </div>\r\n");
                                    }
                                }
            WriteLiteral("\r\n");
                                    if (context.IsInternal)
                                    {
            WriteLiteral("                                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                        <div class=\"input-label\">\r\n                                            ");
                                       Write(Html.cLabelFor(m => m.Document.ProofOfResidency, AppResources.lblProofOfResidency));
            WriteLiteral("\r\n                                            <span><i class=\"fa fa-question-circle fa-customX text-info\"");
            BeginWriteAttribute("title", " title=\"", 54069, "\"", 54115, 1);
WriteAttributeValue("", 54077, AppResources.lblHelpForResidencyProof, 54077, 38, false);
            EndWriteAttribute();
            WriteLiteral("></i></span>\r\n                                        </div>\r\n                                        <div class=\"input-box\">\r\n                                            ");
                                       // Proof of residency uses doc type POR and a help icon
                                       // whose tooltip is the residency help resource.
                                       Write(Html.cDropDownListFor(m => m.Document.ProofOfResidency, Model.DocumentStatusList, new { data_doc_type = "POR", @class = "documentStatusDd" }));
            WriteLiteral("\r\n");
                                                    if (!Model.Document.PORDocNumber.equalsIgnoreCase(string.Empty))
                                                    {
                                                        String docNumber = Model.Document.PORDocNumber;
            WriteLiteral("                                                <a");
            BeginWriteAttribute("href", " href=\"", 54780, "\"", 54838, 3);
            WriteAttributeValue("", 54787, "javascript:getQueryStringForDMS(\'view#", 54787, 38, true);
WriteAttributeValue("", 54825, docNumber, 54825, 10, false);
            WriteAttributeValue("", 54835, "\');", 54835, 3, true);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                Write(docNumber);
            WriteLiteral("</a>");
                                                                                                                                       Write(Html.cHiddenFor(m => m.Document.PORDocNumber));
                                                    }
            WriteLiteral("                                        </div>\r\n                                    </div>\r\n");
                                        if (!(context.IrpFunction.equalsIgnoreCase("New Service Provider") || Model.ClientType.equalsIgnoreCase(Constants.ClientType.ServiceProvider)))
                                        {
            WriteLiteral("                                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                            <div class=\"input-label\">\r\n                                                ");
                                           // The article of incorporation dropdown uses doc type
                                           // AOI and shows its own AOIDocNumber link when one is
                                           // set, instead of the PORDocNumber used by the other
                                           // dropdowns.
                                           Write(Html.cLabelFor(m => m.Document.ArticleOfIncorporation, AppResources.lblArticleOfIncorporation));
            WriteLiteral("\r\n                                            </div>\r\n\r\n                                            <div class=\"input-box\">\r\n                                                ");
                                           Write(Html.cDropDownListFor(m => m.Document.ArticleOfIncorporation, Model.DocumentStatusList, new { data_doc_type = "AOI", @class = "documentStatusDd" }));
            WriteLiteral("\r\n");
                                                        if (!Model.Document.AOIDocNumber.equalsIgnoreCase(string.Empty))
                                                        {
                                                            String docNumber = Model.Document.AOIDocNumber;
            WriteLiteral("                                                    <a");
            BeginWriteAttribute("href", " href=\"", 56431, "\"", 56489, 3);
            WriteAttributeValue("", 56438, "javascript:getQueryStringForDMS(\'view#", 56438, 38, true);
WriteAttributeValue("", 56476, docNumber, 56476, 10, false);
            WriteAttributeValue("", 56486, "\');", 56486, 3, true);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                    Write(docNumber);
            WriteLiteral("</a>");
                                                                                                                                           Write(Html.cHiddenFor(m => m.Document.AOIDocNumber));
                                                        }
            WriteLiteral("                                            </div>\r\n                                        </div>\r\n");
                                        }
                                        else
                                        {
            WriteLiteral("                                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                            <div class=\"input-label\">\r\n                                                ");
                                           Write(Html.cLabelFor(m => m.Document.ApplicationForm));
            WriteLiteral("\r\n                                                <span class=\"elreria-label__flag\"> ");
                                                                               Write(global::Utility.Standard.Resources.AppResources.lblrequired);
            WriteLiteral("</span>\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
                                           Write(Html.cDropDownListFor(m => m.Document.ApplicationForm, Model.DocumentStatusList, new { data_doc_type = "APF", @class = "documentStatusDd" }));
            WriteLiteral("\r\n");
                                                        if (!Model.Document.APFDocNumber.equalsIgnoreCase(string.Empty))
                                                        {
                                                            String docNumber = Model.Document.APFDocNumber;
            WriteLiteral("                                                    <a");
            BeginWriteAttribute("href", " href=\"", 57950, "\"", 58008, 3);
            WriteAttributeValue("", 57957, "javascript:getQueryStringForDMS(\'view#", 57957, 38, true);
WriteAttributeValue("", 57995, docNumber, 57995, 10, false);
            WriteAttributeValue("", 58005, "\');", 58005, 3, true);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                    Write(docNumber);
            WriteLiteral("</a>");
                                                                                                                                           Write(Html.cHiddenFor(m => m.Document.APFDocNumber));
                                                        }
            WriteLiteral("                                            </div>\r\n                                        </div>\r\n");
            WriteLiteral("                                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                            <div class=\"input-label\">\r\n                                                ");
                                           Write(Html.cLabelFor(m => m.Document.BondCertificate));
            WriteLiteral("\r\n                                                <span class=\"elreria-label__flag\"> ");
                                                                               Write(global::Utility.Standard.Resources.AppResources.lblrequired);
            WriteLiteral("</span>\r\n                                            </div>\r\n                                            <div class=\"input-box\">\r\n                                                ");
                                           Write(Html.cDropDownListFor(m => m.Document.BondCertificate, Model.DocumentStatusList, new { data_doc_type = "BOC", @class = "documentStatusDd" }));
            WriteLiteral("\r\n");
                                                        if (!Model.Document.BOCDocNumber.equalsIgnoreCase(string.Empty))
                                                        {
                                                            String docNumber = Model.Document.BOCDocNumber;
            WriteLiteral("                                                    <a");
            BeginWriteAttribute("href", " href=\"", 59351, "\"", 59409, 3);
            WriteAttributeValue("", 59358, "javascript:getQueryStringForDMS(\'view#", 59358, 38, true);
WriteAttributeValue("", 59396, docNumber, 59396, 10, false);
            WriteAttributeValue("", 59406, "\');", 59406, 3, true);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                    Write(docNumber);
            WriteLiteral("</a>");
                                                                                                                                           Write(Html.cHiddenFor(m => m.Document.BOCDocNumber));
                                                        }
            WriteLiteral("                                            </div>\r\n                                        </div>\r\n");
                                    }
            WriteLiteral("                                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                        <div class=\"input-box labelCheckBox\">\r\n");
                                                    // The first checkbox column starts with a title
                                                    // checkbox for DC or CT and a base driver licence
                                                    // checkbox for every other jurisdiction, so each
                                                    // jurisdiction gets exactly one of the two.
                                                    if (((string)Model.BaseJuris).equalsIgnoreCaseOr("DC", "CT"))
                                                    {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkTitle, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkTitle, AppResources.lblTitle, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
                                                    }
                                                    else
                                                    {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkBaseDL, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkBaseDL, AppResources.lblBaseDL, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
                                                    }
            // Utility bills is the only checkbox in this column shown for every jurisdiction.
            WriteLiteral("                                            <div class=\"elreria-checkboxes__item\">\r\n                                                ");
                                           Write(Html.cCheckBoxFor(m => m.Document.chkUtilityBills, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                ");
                                           Write(Html.cLabelFor(m => m.Document.chkUtilityBills, AppResources.lblUtilityBills, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                            </div>\r\n\r\n");
                                            if (((string)Model.BaseJuris).equalsIgnoreCase("WY"))
                                            {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkTaxFilling, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkTaxFilling, AppResources.lblTaxFilling, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
                                            }
                                            // The driver's licence checkbox appears in demo mode
                                            // or for any of the listed jurisdictions; the
                                            // comparison is done through equalsIgnoreCaseOr on
                                            // BaseJuris cast to string.
                                            if (Constants.IsDemo || ((string)Model.BaseJuris).equalsIgnoreCaseOr("WV", "ID", "TN", "DC", "CT", "AB", "BC", "MO"))
                                            {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkDriversLicense, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkDriversLicense, AppResources.lblDriversLicense, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
                                            }
            WriteLiteral("\r\n");
                                            // DC and CT get income tax, foreign corporation and
                                            // corporation checkboxes; CT alone adds the business
                                            // filing checkbox inside the same branch.
                                            if (((string)Model.BaseJuris).equalsIgnoreCaseOr("DC", "CT"))
                                            {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkIncomeTaxDocs, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkIncomeTaxDocs, AppResources.lblincometax, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkForeignCorporationDocs, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkForeignCorporationDocs, AppResources.lblforeighCorporation, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkCorporationDocs, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkCorporationDocs, AppResources.lblcorporation, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
                                                if (((string)Model.BaseJuris).equalsIgnoreCase("CT"))
                                                {
            WriteLiteral("                                                    <div class=\"elreria-checkboxes__item\">\r\n                                                        ");
                                                   Write(Html.cCheckBoxFor(m => m.Document.chkCbusFillProperty, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                        ");
                                                   Write(Html.cLabelFor(m => m.Document.chkCbusFillProperty, AppResources.lblCBusFiling, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                    </div>\r\n");
                                                }
                                            }
                                             if (((string)Model.BaseJuris).equalsIgnoreCase("WY"))
                                            {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkRegiWithBaseSecOfState, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkRegiWithBaseSecOfState, AppResources.lblRegWithBaseSecOfState, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
                                            }
            WriteLiteral("\r\n");
                                            if (((string)Model.BaseJuris).equalsIgnoreCaseOr("DC", "CT"))
                                            {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkLeaseProperty, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkLeaseProperty, AppResources.lblLeaseProperty, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
                                            }
                                            if (((string)Model.BaseJuris).equalsIgnoreCase("WY"))
                                            {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkMortgageStatement, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkMortgageStatement, AppResources.lblMortgageStat, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
                                            }
                                            // chkOtherDoc appears here only for DC or CT, and the
                                            // second column writes it in its else branch for every
                                            // other jurisdiction, so each jurisdiction gets it
                                            // exactly once.
                                            if (((string)Model.BaseJuris).equalsIgnoreCaseOr("DC", "CT"))
                                            {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkOtherDoc, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkOtherDoc, AppResources.lblOtherDoc, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
                                            }
                                            if (((string)Model.BaseJuris).equalsIgnoreCase("WY"))
                                            {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkResidentialLease, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkResidentialLease, AppResources.lblResiLease, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral("\r\n                                                </div>\r\n");
                                            }
            WriteLiteral("\r\n                                        </div>\r\n                                    </div>\r\n                                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                        <div class=\"input-box labelCheckBox\">\r\n");
                                                // Vehicle registration and DOT correspondence use
                                                // the same demo-or-listed-jurisdiction test; each
                                                // literal after them also writes a ")" character
                                                // into the page after the label.
                                                if (Constants.IsDemo || ((string)Model.BaseJuris).equalsIgnoreCaseOr("TN", "WV", "ID", "AB", "BC", "MO"))
                                                {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkVehicleRegistration, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkVehicleRegistration, AppResources.lblVehicleRegistration, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral(")\r\n                                                </div>\r\n");
                                                }
                                             if (Constants.IsDemo || ((string)Model.BaseJuris).equalsIgnoreCaseOr("TN", "WV", "ID", "AB", "BC", "MO"))
                                            {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkDOTNumberCorrespondence, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkDOTNumberCorrespondence, AppResources.lblDOTNumberCorrespondence, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral(")\r\n                                                </div>\r\n");
                                            }
                                             // DC and CT get the personal property tax checkbox in
                                             // this column; all other jurisdictions get
                                             // chkOtherDoc here instead.
                                             if (((string)Model.BaseJuris).equalsIgnoreCaseOr("DC", "CT"))
                                            {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkPersonalPropertyTax, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkPersonalPropertyTax, AppResources.lblpersonalPropertTax, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral(")\r\n                                                </div>\r\n");
                                            }
                                            else
                                            {
            WriteLiteral("                                                <div class=\"elreria-checkboxes__item\">\r\n                                                    ");
                                               Write(Html.cCheckBoxFor(m => m.Document.chkOtherDoc, new Dictionary<String, object> { { "class", "elreria-checkboxes__input" }, { "aria-label", "Checkbox" } }));
            WriteLiteral("\r\n                                                    ");
                                               Write(Html.cLabelFor(m => m.Document.chkOtherDoc, AppResources.lblOtherDoc, new Dictionary<String, object> { { "class", "elreria-checkboxes__label" } }));
            WriteLiteral(")\r\n                                                </div>\r\n");
                                            }
            WriteLiteral("\r\n                                        </div>\r\n                                    </div>\r\n");
                                    }
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n                    </div>\r\n");
                    }
                }
            WriteLiteral("        </div>\r\n    </div>\r\n");
            // The comments component is invoked only for internal users, always with index 1 and
            // comment type "CLIENT".
            if (context.IsInternal)
            {
                if (Model.commentsVM1 != null)
                {
                    // The model's comments view model is passed only when it has at least one
                    // comment or an edit comment with text; otherwise the component is called
                    // without one, as it is when commentsVM1 is null.
                    if (Model.commentsVM1.CommentList.Count() > 0 || Model.commentsVM1.editComment.CommentTxt != null)
                    {
       Write(await Component.InvokeAsync(PVCommentsViewComponent.ComponentName, new {
           displayPage = ControllerConstants.DisplayPage.Comment
            , index = 1
            ,commentsVM = Model.commentsVM1
           , commentType = "CLIENT"}));
                    }
                    else
                    {
   Write(await Component.InvokeAsync(PVCommentsViewComponent.ComponentName, new {
       displayPage = ControllerConstants.DisplayPage.Comment
       , index = 1
       , commentType = "CLIENT"}));
                    }
                }
                else
                {
   Write(await Component.InvokeAsync(PVCommentsViewComponent.ComponentName, new {
       displayPage = ControllerConstants.DisplayPage.Comment
       , index = 1
       , commentType = "CLIENT"}));
                }
            }
         // Both hidden address fields are written only for internal users, so external users post
         // neither value.
         if (context.IsInternal)
        {
            WriteLiteral("        <div>\r\n            ");
       Write(Html.cHiddenFor(m => m.HdnAddressString));
            WriteLiteral("\r\n            ");
       Write(Html.cHiddenFor(m => m.HdnShpAddValidate));
            WriteLiteral("\r\n        </div>\r\n");
        }
            WriteLiteral("    <div class=\"bottom-button\">\r\n\r\n        <ul>\r\n            <li>");
           Write(Html.cButton(Buttons.cmdSubmit));
            WriteLiteral("</li>\r\n");
                // The address override, once the address check has run (the handler's isOverridenFlagDisplay).
                if (Model.isOverridenFlagDisplay)
                {
            WriteLiteral("            <li>");
           Write(Html.cButton(Buttons.AddressOverride));
            WriteLiteral("</li>\r\n");
                }
                // Assign CLIs needs a non-empty DisableProp, a function other than "New Service
                // Provider" and a client type other than service provider, and then only if
                // DisableProp lacks "ParentRin". Contains is a substring test, so
                // "Can,ParentRin,BN" hides the button and so would "ParentRinX".
                if (!String.IsNullOrEmpty(Model.DisableProp) && !context.IrpFunction.equalsIgnoreCase("New Service Provider") && !Model.ClientType.equalsIgnoreCase(Constants.ClientType.ServiceProvider))
                {
                    if (!Model.DisableProp.Contains("ParentRin"))
                    {
            WriteLiteral("                    <li>");
                   Write(Html.cButton(Buttons.cmdAssignCLIs));
            WriteLiteral("</li>\r\n");
                    }
                }
            WriteLiteral("            <li>");
           Write(Html.cButton(Buttons.cmdCancel));
            WriteLiteral("</li>\r\n            <li>");
           // The Quit button's click script returns false when giveAlertMessageForQuit() returns
           // false, which cancels the click.
           Write(Html.cButton(Buttons.cmdQuit, "if(!giveAlertMessageForQuit()) return false", false));
            WriteLiteral("</li>\r\n            <li>");
           // The help button opens the CustomerSearch help module.
           Write(Html.cButton(Buttons.cmdHelp, HelpModule.CustomerSearch));
            WriteLiteral("</li>\r\n        </ul>\r\n\r\n    </div>\r\n");
    }
            // On ready, each address tab's suggestion span is hidden when that tab's zip input is
            // readonly and shown otherwise; the tabs are then built and getQueryStringForDMS is
            // defined. The ids written into the script come from Html.IdFor, so
            // "ContactDetail.Name" appears as "ContactDetail_Name".
            WriteLiteral("\r\n<script>\r\n    $(document).ready(function () {\r\n        var zip = $(\"#tabs-1\").find(\"input[name*=\'.Zip\']\");\r\n        var mailZip = $(\"#tabs-2\").find(\"input[name*=\'.Zip\']\");\r\n\r\n        // Show/Hide suggestion link based on respective zip fields is enabled or not.\r\n        if (zip.is(\'[readonly]\')) {\r\n            $(\"#tabs-1\").find(\"span[id=\'PSuggestion\']\").addClass(\"hide\");\r\n        }\r\n        else {\r\n            $(\"#tabs-1\").find(\"span[id=\'PSuggestion\']\").removeClass(\"hide\");\r\n        }\r\n        if (mailZip.is(\'[readonly]\')) {\r\n            $(\"#tabs-2\").find(\"span[id=\'MSuggestion\']\").addClass(\"hide\");\r\n        }\r\n        else {\r\n            $(\"#tabs-2\").find(\"span[id=\'MSuggestion\']\").removeClass(\"hide\");\r\n        }\r\n\r\n    });\r\n    $(function () {\r\n        $(\"#tabs\").tabs({\r\n                        });\r\n                    });\r\n\r\n                    function getQueryStringForDMS(requestData) {\r\n                        var customerName = \"\";\r\n                        var USDOT = $(\"#");
                Write(Html.IdFor(m => m.USDOTNo));
            WriteLiteral("\").val();\r\n                        var TIN = $(\"#");
                Write(Html.IdFor(m => m.TIN));
            WriteLiteral("\").val();\r\n                        var clientType = $(\"#");
                       Write(Html.IdFor(m => m.ClientType));
            WriteLiteral("\").val();\r\n                        var custType = $(\"#");
                      Write(Html.IdFor(m => m.RegistrantTypeID));
            WriteLiteral("\").val();\r\n                        var documentDetails = \"\";\r\n\r\n                        //if (custType == \"I\") {\r\n                        //     customerName = $(\"#");
                    Write(Html.IdFor(m => m.FirstName));
            WriteLiteral("\").val() + \" \" + $(\"#");
                                                                                          Write(Html.IdFor(m => m.MiddleName));
            WriteLiteral("\").val() + \" \" +\r\n                        //        $(\"#");
                    Write(Html.IdFor(m => m.LastName));
            WriteLiteral("\").val() + \" \" + $(\"#");
                                                                                        Write(Html.IdFor(m => m.SufixName));
            // customerName is taken from the LegalName input, and USDOT, TIN, client type and
            // registrant type are read by their model ids; when an input was never rendered its
            // lookup finds nothing.
            WriteLiteral("\").val();\r\n                        // }\r\n                        //else {\r\n                        customerName = $(\"#");
                    Write(Html.IdFor(m => m.LegalName));
            // documentDetails concatenates "type:value;" for every select in #documentDiv, for
            // example "POR:v1;AOI:v2;". "scan" becomes "scan#name#USDOT#TIN#clientType#details";
            // "view#D1" becomes "view#name#USDOT#TIN#D1#details". The request is a GET to the
            // relative path ../DocumentTrackingFetchDmsLink; on an empty RedirectionUrl the
            // returned errors are shown, and a failure alerts unless the status is 401.
            WriteLiteral("\").val();\r\n                        //}\r\n\r\n                        let $selectElements = $(\'#documentDiv\').find(\'select\');\r\n                        for (let i = 0; i < $selectElements.length; i++) {\r\n                        documentDetails += $($selectElements[i]).attr(\'data-doc-type\') + \':\' + $($selectElements[i]).val() + \';\';\r\n                    }\r\n\r\n                    if (requestData === \"scan\") {\r\n                        requestData = requestData + \"#\" + customerName + \"#\" + USDOT + \"#\" + TIN + \"#\" + clientType + \"#\" + documentDetails;\r\n                    }\r\n                    else {\r\n                        var data = requestData.split(\'#\');\r\n                        requestData = data[0] + \"#\" + customerName + \"#\" + USDOT + \"#\" + TIN + \"#\" + data[1] + \"#\" + documentDetails;\r\n                    }\r\n\r\n                    resetAjaxValidationSummary();\r\n        $.get(\"../DocumentTrackingFetchDmsLink\", { data: requestData })\r\n            .done(function (data) {\r\n                        if (data.Redirection");
            WriteLiteral("Url !== \'\') {\r\n                            eval(data.RedirectionUrl);\r\n                        } else {\r\n                            displayAjaxErrorMessages(data.Errors);\r\n                        }\r\n                    })\r\n            .fail(function (data) {\r\n                        if (data.status != 401) {\r\n                            alert(\"Ajax Get Failed. \" + data.responseText)\r\n                        }\r\n                    });\r\n                }\r\n\r\n</script>\r\n");
 // Non-service-provider pages get RegTypeChange run once the document is ready, and required
 // validation is removed from Can.
 if (!context.IrpFunction.equalsIgnoreCase("New Service Provider") && !Model.ClientType.equalsIgnoreCase(Constants.ClientType.ServiceProvider))
{
            WriteLiteral("    <script>\r\n    var TIN = \"#");
         Write(Html.IdFor(m => m.TIN));
            WriteLiteral("\";\r\n                var USDOTNo = \"#");
              Write(Html.IdFor(m => m.USDOTNo));
            WriteLiteral("\";\r\n    $.when($.ready).then(function () {\r\n                    //USDOTReqOnCarrType();\r\n                    RegTypeChange();\r\n                    removeRequiredFieldValidation(\"#");
                                              Write(Html.cIdFor(m => m.Can));
            WriteLiteral("\")\r\n    });\r\n\r\n");
            // RegTypeChange acts only while the registrant type control is not disabled: it
            // enables the name parts and drops their required rules, then for types C, L, P or I,
            // or a GRATIS id above zero, makes LegalName required and disables and clears first,
            // middle, last and suffix. gratisId is a string, so "12" > 0 is true and "" > 0 is
            // false.
            WriteLiteral("\r\n    function RegTypeChange() {\r\n        var RegType = \"#");
                  Write(Html.IdFor(m => m.RegistrantTypeID));
            WriteLiteral("\";\r\n        if (!$(RegType).is(\"[disabled]\")) {\r\n");
            WriteLiteral("            enableControlByElement($(\"#");
                                  Write(Html.cIdFor(m => m.FirstName));
            WriteLiteral("\"));\r\n            enableControlByElement($(\"#");
                                  Write(Html.cIdFor(m => m.MiddleName));
            WriteLiteral("\"));\r\n            enableControlByElement($(\"#");
                                  Write(Html.cIdFor(m => m.LastName));
            WriteLiteral("\"));\r\n            enableControlByElement($(\"#");
                                  Write(Html.cIdFor(m => m.SufixName));
            WriteLiteral("\"));\r\n            removeRequiredFieldValidation(\"#");
                                      Write(Html.cIdFor(m => m.FirstName));
            WriteLiteral("\")\r\n            removeRequiredFieldValidation(\"#");
                                      Write(Html.cIdFor(m => m.LastName));
            WriteLiteral("\")\r\n");
            WriteLiteral("            var gratisId = $(\'#");
                       Write(Html.IdFor(m => m.GRATISCustomerID));
            WriteLiteral("\').val();\r\n            var RegTypeVal = $(\'#");
                          Write(Html.IdFor(m => m.RegistrantTypeID));
            WriteLiteral(" option:selected\').val();\r\n            $(\"#");
                Write(Html.cIdFor(m => m.LegalName));
            WriteLiteral("\").parent().removeClass(\'input-validation-error\');\r\n            if (RegTypeVal == \"");
                          Write("C");
            WriteLiteral("\" || RegTypeVal == \"");
                                                                                 Write("L");
            WriteLiteral("\" || RegTypeVal == \"");
                                                                                                                                      Write("P");
            WriteLiteral("\" || RegTypeVal == \"");
                                                                                                                                                              Write("I");
            WriteLiteral("\" || gratisId > 0) {\r\n\r\n                setRequiredFieldValidation(\"#");
                                        Write(Html.cIdFor(m => m.LegalName));
            WriteLiteral("\");\r\n");
            WriteLiteral("\r\n                disableControlByElement($(\'#");
                                        Write(Html.cIdFor(m => m.FirstName));
            WriteLiteral("\'))\r\n                $(\'#");
                Write(Html.cIdFor(m => m.FirstName));
            WriteLiteral("\').val(\'\');\r\n\r\n                disableControlByElement($(\'#");
                                        Write(Html.cIdFor(m => m.MiddleName));
            WriteLiteral("\'))\r\n");
            WriteLiteral("                $(\'#");
                Write(Html.cIdFor(m => m.MiddleName));
            WriteLiteral("\').val(\'\');\r\n\r\n                disableControlByElement($(\'#");
                                        Write(Html.cIdFor(m => m.LastName));
            WriteLiteral("\'))\r\n");
            WriteLiteral("                $(\'#");
                Write(Html.cIdFor(m => m.LastName));
            WriteLiteral("\').val(\'\');\r\n\r\n                disableControlByElement($(\'#");
                                        Write(Html.cIdFor(m => m.SufixName));
            WriteLiteral("\'))\r\n");
            WriteLiteral("                $(\'#");
                Write(Html.cIdFor(m => m.SufixName));
            WriteLiteral("\').val(\'\');\r\n                if (gratisId > 0) {\r\n");
            WriteLiteral("                }\r\n            }\r\n");
            WriteLiteral("        }\r\n    }\r\n    </script>\r\n");
}
else
{
            // Service provider pages move the surety bond checkbox's data-val-required message to
            // data-val-mandatory and register "mandatory" as a boolean adapter for the "required"
            // rule. The stock unobtrusive required adapter skips checkboxes, so this is what makes
            // the checkbox itself required.
            WriteLiteral("    <script>\r\n        $.when($.ready).then(function () {\r\n            var suretyBondFlag = $(\':checkbox[name=\"SuretyBondFlag\"]\');\r\n            var requiredAttr = suretyBondFlag.attr(\"data-val-required\");\r\n            if (requiredAttr) {\r\n                suretyBondFlag.removeAttr(\"data-val-required\");\r\n                suretyBondFlag.attr(\"data-val-mandatory\", requiredAttr);\r\n            }\r\n            $.validator.unobtrusive.adapters.addBool(\"mandatory\", \"required\");\r\n            //setRequiredFieldValidationFor();\r\n");
            WriteLiteral("        });\r\n");
            WriteLiteral("    </script>\r\n");
}
            // history.forward(1) sends the browser forward again when it returns here through Back
            // with a later page in its history. The ready handler runs after this whole script has
            // executed, so NoPhyAddrEvent and UserTypeChangeEvent, declared further down, already
            // hold their objects when Init is called.
            WriteLiteral("<script type=\"text/javascript\">\r\n    window.history.forward(1);\r\n</script>\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        UserTypeChangeEvent.Init();\r\n        NoPhyAddrEvent.Init();\r\n        setCurrentNsfFlag($(\"#");
                        Write(Html.IdFor(m => m.cashOnly));
            WriteLiteral("\").prop(\"checked\") + \"\");\r\n        setBankruptcyFlag($(\"#");
                          Write(Html.IdFor(m => m.bankruptcy));
            WriteLiteral("\").prop(\"checked\") + \"\");\r\n");
            WriteLiteral("    })\r\n\r\n    var NoPhyAddrEvent = {\r\n        Init: function () {\r\n            var NoPhyChkBox = $(\"#");
                            // The checkbox id is built from the first "P" address as
                            // ParentPropertyName + "_" + index + "__NoPhyAddr"; for "Addressess"
                            // and index 0 that is "Addressess_0__NoPhyAddr", the id the helpers
                            // give Addressess[0].NoPhyAddr. If no such element exists, nothing is
                            // bound.
                            Write(Model.Addressess.Where(a => a.AddressType == "P").First().ParentPropertyName + "_" + Model.Addressess.Where(a => a.AddressType == "P").First().index.ToString() + "__NoPhyAddr");
            // The element may be the checkbox or, on the update screen, a hidden input; a hidden
            // input with value "True" means the physical address fields must be locked. The
            // mailing tab is found as the sibling #tabs-2 of the physical tab that holds the
            // element.
            WriteLiteral("\");\r\n            if (NoPhyChkBox.length > 0) {\r\n                $(NoPhyChkBox).on(\"change\", function (event) {\r\n                    checkStatusAndSetValues(this, true);\r\n                });\r\n                checkStatusAndSetValues(NoPhyChkBox, false)\r\n            }\r\n        }\r\n    };\r\n\r\n    function checkStatusAndSetValues(element,setvalue) {\r\n\r\n        var isUpdatePage = false;\r\n        var disableFields = false;\r\n        if ($(element).prop(\"type\") == \"hidden\")\r\n        {\r\n            isUpdatePage = true;\r\n            if ($(element).val() == \"True\") {\r\n                disableFields = true;\r\n            }\r\n        }\r\n        var ischecked = $(element).prop(\"checked\");\r\n\r\n        var phyaddrtab = $(element).parents(\"#tabs-1\");\r\n        var mailaddrtab = phyaddrtab.next(\"#tabs-2\");\r\n\r\n\r\n        var addressLine1 = phyaddrtab.find(\"input[name*=\'.AddrLine1\']\");\r\n        var zip = phyaddrtab.find(\"input[name*=\'.Zip\']\");\r\n        var jur = phyaddrtab.find(\"select[name*=\'.Jur\']\");\r\n        var city = phyaddrtab.find");
            WriteLiteral("(\"input[name*=\'.City\']\");\r\n        var county = phyaddrtab.find(\"input[name*=\'.County\']\");\r\n        var countyCode = phyaddrtab.find(\"input[name*=\'.CountyCode\']\");\r\n\r\n        var mailAddressLine1 = mailaddrtab.find(\"input[name*=\'.AddrLine1\']\");\r\n        var mailZip = mailaddrtab.find(\"input[name*=\'.Zip\']\");\r\n        var mailJur = mailaddrtab.find(\"select[name*=\'.Jur\']\");\r\n        var mailCity = mailaddrtab.find(\"input[name*=\'.City\']\");\r\n        var mailCounty = mailaddrtab.find(\"input[name*=\'.County\']\");\r\n\r\n        if (ischecked && !isUpdatePage) {\r\n            addressLine1.val(\"");
                       Write("**NO PHYSICAL ADDRESS**");
            WriteLiteral("\")\r\n            zip.val(\"");
                Write("83731");
            WriteLiteral("\")\r\n            jur.val(\"");
                Write("ID");
            WriteLiteral("\")\r\n            city.val(\"");
                 Write("Boise");
            WriteLiteral("\")\r\n            county.val(\"");
                   Write("ADA");
            WriteLiteral("\")\r\n            countyCode.val(\"");
                       Write("1");
            // Unchecking on a non-update page clears the physical fields, resets the jurisdiction
            // to its first option, enables them and drops the mailing required rules. Init passes
            // setvalue false, so an unchecked box at page load leaves existing values untouched.
            WriteLiteral("\")\r\n\r\n            disableControlByElement(addressLine1);\r\n            disableControlByElement(zip);\r\n            disableControlByElement(jur);\r\n            disableControlByElement(city);\r\n            disableControlByElement(county);\r\n\r\n            setRequiredFieldValidation(mailAddressLine1, true);\r\n            setRequiredFieldValidation(mailZip, true);\r\n            setRequiredFieldValidation(mailJur, true);\r\n            setRequiredFieldValidation(mailCity, true);\r\n            //setRequiredFieldValidation(mailCounty, true);\r\n        }\r\n\r\n        else if (!isUpdatePage && setvalue) {\r\n            addressLine1.val(\"\")\r\n            zip.val(\"\")\r\n            jur[0].selectedIndex = 0\r\n            city.val(\"\")\r\n            county.val(\"\")\r\n            countyCode.val(\"\")\r\n\r\n            enableControlByElement(phyaddrtab.find(addressLine1));\r\n            enableControlByElement(phyaddrtab.find(zip));\r\n            enableControlByElement(phyaddrtab.find(jur));\r\n            enableControlByElement(phyaddrtab.find(city));\r\n  ");
            // On the update screen with the hidden value "True", the physical fields are disabled
            // and the mailing fields made required, without changing any values.
            WriteLiteral("          enableControlByElement(phyaddrtab.find(county));\r\n\r\n            removeRequiredFieldValidation(mailAddressLine1, true);\r\n            removeRequiredFieldValidation(mailZip, true);\r\n            removeRequiredFieldValidation(mailJur, true);\r\n            removeRequiredFieldValidation(mailCity, true);\r\n            //removeRequiredFieldValidation(mailCounty, true);\r\n        }\r\n        else if (isUpdatePage && disableFields) //for update customer screen\r\n        {\r\n            disableControlByElement(addressLine1);\r\n            disableControlByElement(zip);\r\n            disableControlByElement(jur);\r\n            disableControlByElement(city);\r\n            disableControlByElement(county);\r\n\r\n            setRequiredFieldValidation(mailAddressLine1, true);\r\n            setRequiredFieldValidation(mailZip, true);\r\n            setRequiredFieldValidation(mailJur, true);\r\n            setRequiredFieldValidation(mailCity, true);\r\n            //setRequiredFieldValidation(mailCounty, true);\r\n        }\r\n    }\r\n    var U");
            // Init binds click handlers that pass the checked state as the string "true" or
            // "false" to the two flag functions; the ready handler calls the same functions once
            // so the date fields match the boxes on first load.
            WriteLiteral("serTypeChangeEvent =\r\n        {\r\n            Init: function () {\r\n                $(\"#");
                Write(Html.IdFor(m => m.cashOnly));
            WriteLiteral("\").on(\"click\", function (event) {\r\n                    setCurrentNsfFlag($(this).prop(\"checked\") + \"\");\r\n                });\r\n                $(\"#");
                Write(Html.IdFor(m => m.bankruptcy));
            // When cashOnly is checked, certiFundLastDate is enabled, made required and its Kendo
            // date picker enabled. Otherwise its error class and required rule are removed, it is
            // disabled, a text input is emptied, and the picker is disabled.
            WriteLiteral("\").on(\"click\", function (event) {\r\n                    setBankruptcyFlag($(this).prop(\"checked\") + \"\");\r\n                });\r\n            }\r\n        }\r\n\r\n    function setCurrentNsfFlag(CashOnly) {\r\n        var enableDatePicker = false;\r\n        if (CashOnly == \"true\") {\r\n");
            WriteLiteral("            enableControlByElement($(\"#");
                                Write(Html.IdFor(m => m.certiFundLastDate));
            WriteLiteral("\"));\r\n            setRequiredFieldValidation(\"#");
                                    Write(Html.cIdFor(m => m.certiFundLastDate));
            WriteLiteral("\");\r\n            enableDatePicker = true;\r\n\r\n        }\r\n        else {\r\n            $(\"#");
            Write(Html.cIdFor(m => m.certiFundLastDate));
            WriteLiteral("\").parent().removeClass(\'input-validation-error\');\r\n            removeRequiredFieldValidation(\"#");
                                          Write(Html.cIdFor(m => m.certiFundLastDate));
            WriteLiteral("\")\r\n");
            WriteLiteral("            disableControlByElement($(\"#");
                                Write(Html.IdFor(m => m.certiFundLastDate));
            WriteLiteral("\"));\r\n\r\n            if ($(\"#");
              Write(Html.IdFor(m => m.certiFundLastDate));
            WriteLiteral("\").is(\':text\')) {\r\n                $(\"#");
                Write(Html.IdFor(m => m.certiFundLastDate));
            WriteLiteral("\").val(\"\");\r\n            }\r\n        }\r\n        enableDisableKendoDatePicker($(\"#");
                                        Write(Html.IdFor(m => m.certiFundLastDate));
            // setBankruptcyFlag follows the same steps for BankruptcyFileDate, driven by the
            // bankruptcy checkbox.
            WriteLiteral("\"), enableDatePicker);\r\n    }\r\n    function setBankruptcyFlag(bankruptcy) {\r\n        var enableDatePicker = false;\r\n        if (bankruptcy == \"true\") {\r\n");
            WriteLiteral("            enableControlByElement($(\"#");
                                Write(Html.IdFor(m => m.BankruptcyFileDate));
            WriteLiteral("\"));\r\n            setRequiredFieldValidation(\"#");
                                    Write(Html.cIdFor(m => m.BankruptcyFileDate));
            WriteLiteral("\");\r\n            enableDatePicker = true;\r\n\r\n        }\r\n        else {\r\n            $(\"#");
            Write(Html.cIdFor(m => m.BankruptcyFileDate));
            WriteLiteral("\").parent().removeClass(\'input-validation-error\');\r\n            removeRequiredFieldValidation(\"#");
                                          Write(Html.cIdFor(m => m.BankruptcyFileDate));
            WriteLiteral("\")\r\n");
            WriteLiteral("            disableControlByElement($(\"#");
                                Write(Html.IdFor(m => m.BankruptcyFileDate));
            WriteLiteral("\"));\r\n            if ($(\"#");
              Write(Html.IdFor(m => m.BankruptcyFileDate));
            WriteLiteral("\").is(\':text\')) {\r\n                $(\"#");
                Write(Html.IdFor(m => m.BankruptcyFileDate));
            WriteLiteral("\").val(\"\");\r\n            }\r\n        }\r\n        enableDisableKendoDatePicker($(\"#");
                                        Write(Html.IdFor(m => m.BankruptcyFileDate));
            // Each input event strips non-digits and regroups at most ten digits as 3-3-4;
            // "5551234567" becomes "555-123-4567", "5551" becomes "555-1", and an eleventh digit
            // is dropped. getElementById must find BusinessPhone and CellNo, so these fields must
            // stay rendered on every path.
            WriteLiteral("\"), enableDatePicker);\r\n    }\r\n    var businessPhone = \'");
                     Write(Html.cIdFor(m => m.BusinessPhone));
            WriteLiteral("\';\r\n    document.getElementById(businessPhone).addEventListener(\'input\', function (e) {\r\n        var x = e.target.value.replace(/\\D/g, \'\').match(/(\\d{0,3})(\\d{0,3})(\\d{0,4})/);\r\n        e.target.value = !x[2] ? x[1] : x[1] + \'-\' + x[2] + (x[3] ? \'-\' + x[3] : \'\');\r\n    });\r\n    var cellNo = \'");
             Write(Html.cIdFor(m => m.CellNo));
            // validateGrid reports every failing check instead of stopping at the first: empty
            // name, empty email, an email failing the pattern, and any underscore left in a
            // non-empty phone, cell or fax value. It returns false if any check failed.
            WriteLiteral("\';\r\n    document.getElementById(cellNo).addEventListener(\'input\', function (e) {\r\n        var x = e.target.value.replace(/\\D/g, \'\').match(/(\\d{0,3})(\\d{0,3})(\\d{0,4})/);\r\n        e.target.value = !x[2] ? x[1] : x[1] + \'-\' + x[2] + (x[3] ? \'-\' + x[3] : \'\');\r\n    });\r\n\r\n    function validateGrid() {\r\n        var retrunValue = true;\r\n        if (document.getElementById(\'");
                                Write(Html.IdFor(m => m.ContactDetail.Name));
            WriteLiteral("\').value.trim() == \'\') {\r\n            displayAjaxErrorMessages(\'");
                                Write(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblContactInformation + " - " + AppResources.lblContactNameJ).getMessage());
            WriteLiteral("\');\r\n            retrunValue = false;\r\n        }\r\n        if (document.getElementById(\'");
                                Write(Html.IdFor(m => m.ContactDetail.Email));
            WriteLiteral("\').value.trim() == \'\') {\r\n            displayAjaxErrorMessages(\'");
                                Write(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblContactInformation + " - " + AppResources.lblEmail).getMessage());
            // The email pattern requires allowed local-part characters, an "@", and dot-separated
            // labels of letters, digits and hyphens; "a@b" passes because no dot is required,
            // while "a@b_c" fails.
            WriteLiteral("\');\r\n            retrunValue = false;\r\n        }\r\n        else if (!(/^[a-zA-Z0-9.!#$%&\'*+/=?^_`{|}~-]+");
            WriteLiteral("@[a-zA-Z0-9-]+(?:\\.[a-zA-Z0-9-]+)*$/.test(document.getElementById(\'");
                                                                                                                    Write(Html.IdFor(m => m.ContactDetail.Email));
            WriteLiteral("\').value))) {\r\n            displayAjaxErrorMessages(\'");
                                Write(Constants.UtilSettings.ApplicationMessages("GEN2001", AppResources.lblContactInformation + " - " + AppResources.lblEmail).getMessage());
            WriteLiteral("\');\r\n            retrunValue = false;\r\n        }\r\n        var contactPhoneNo = document.getElementById(\'");
                                                 Write(Html.IdFor(m => m.ContactDetail.PhoneNo));
            WriteLiteral("\').value.trim();\r\n        if (contactPhoneNo != \'\' && contactPhoneNo.indexOf(\'_\') > -1) {\r\n            displayAjaxErrorMessages(\'");
                                Write(Constants.UtilSettings.ApplicationMessages("GEN13", AppResources.lblContactInformation + " - " + AppResources.lblBussPhNo).getMessage());
            WriteLiteral("\');\r\n            retrunValue = false;\r\n        }\r\n        var contactCellNo = document.getElementById(\'");
                                                Write(Html.IdFor(m => m.ContactDetail.CellPhoneNo));
            WriteLiteral("\').value.trim();\r\n        if (contactCellNo != \'\' && contactCellNo.indexOf(\'_\') > -1) {\r\n            displayAjaxErrorMessages(\'");
                                Write(Constants.UtilSettings.ApplicationMessages("GEN13", AppResources.lblContactInformation + " - " + AppResources.lblCellNo).getMessage());
            WriteLiteral("\');\r\n            retrunValue = false;\r\n        }\r\n        var contactFaxNo = document.getElementById(\'");
                                              Write(Html.IdFor(m => m.ContactDetail.FaxNo));
            WriteLiteral("\').value.trim();\r\n        if (contactFaxNo != \'\' && contactFaxNo.indexOf(\'_\') > -1) {\r\n            displayAjaxErrorMessages(\'");
                                Write(Constants.UtilSettings.ApplicationMessages("GEN13", AppResources.lblContactInformation + " - " + AppResources.lblFaxNo).getMessage());
            // btnClear_Click empties every editor field, including the hidden OrderSeq, so the
            // next save adds a new row.
            WriteLiteral("\');\r\n            retrunValue = false;\r\n        }\r\n        return retrunValue;\r\n    }\r\n\r\n    function btnClear_Click() {\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.OrderSeq));
            WriteLiteral("\").val(\"\");\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.Name));
            WriteLiteral("\").val(\"\");\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.PhoneNo));
            WriteLiteral("\").val(\"\");\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.Ext));
            WriteLiteral("\").val(\"\");\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.Email));
            WriteLiteral("\").val(\"\");\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.CellPhoneNo));
            WriteLiteral("\").val(\"\");\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.FaxNo));
            // The validation summary is reset first so earlier messages disappear. A failed check
            // leaves the editor as typed; otherwise an empty OrderSeq adds a row and a set one
            // updates that row, and the editor is then cleared in both cases.
            WriteLiteral("\").val(\"\");\r\n\r\n    }\r\n\r\n    function btnAddUpdate_Click() {\r\n        resetValidationSummary();\r\n        if (validateGrid() == false) {\r\n            return;\r\n        }\r\n\r\n        if ($(\"#");
        Write(Html.IdFor(m => m.ContactDetail.OrderSeq));
            WriteLiteral("\").val() == \'\') {\r\n            btnAddContact_Click();\r\n        }\r\n        else {\r\n            btnUpdateContact_Click();\r\n        }\r\n\r\n        btnClear_Click();\r\n    }\r\n\r\n    function btnAddContact_Click() {\r\n        var Name = $(\"#");
                Write(Html.IdFor(m => m.ContactDetail.Name));
            WriteLiteral("\").val();\r\n        var PhoneNo = $(\"#");
                   Write(Html.IdFor(m => m.ContactDetail.PhoneNo));
            WriteLiteral("\").val();\r\n        var Ext = $(\"#");
               Write(Html.IdFor(m => m.ContactDetail.Ext));
            WriteLiteral("\").val();\r\n        var Email = $(\"#");
                 Write(Html.IdFor(m => m.ContactDetail.Email));
            WriteLiteral("\").val();\r\n        var CellPhone = $(\"#");
                    Write(Html.IdFor(m => m.ContactDetail.CellPhoneNo));
            WriteLiteral("\").val();\r\n        var FaxNo = $(\"#");
                   Write(Html.IdFor(m => m.ContactDetail.FaxNo));
            // The new index is 0 for an empty table. Otherwise it is the last row's number plus
            // one: with "tr4" last, the index is 5. The duplicate-name check compares names
            // case-insensitively, skipping the index of a deleted row. A match asks the server for
            // the error text and skips the add.
            WriteLiteral("\").val();\r\n        var OrderSeq = $(\"#ContactTable tr[Class=\'tr1\']\").length;\r\n        if (OrderSeq != 0) {\r\n            OrderSeq = parseInt($(\"#ContactTable tr:last\").attr(\'id\').substring(2)) + 1;\r\n        }\r\n\r\n        var addHeader = $(\"#ContactTable thead\").length;\r\n        var isSameFound = false;\r\n        for (var i = 0; i < OrderSeq; i++) {\r\n            if (document.getElementsByName(\"ContactList[\" + i + \"].Name\").length > 0 && ((document.getElementsByName(\"ContactList[\" + i + \"].Name\")[0].value).toUpperCase() == Name.toUpperCase())) {\r\n\r\n                $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": \"../DuplicateContactNameError\",\r\n                    \"data\": { args: Name },\r\n                    \"success\": function (data, success, json) {\r\n                        displayAjaxErrorMessages(data.value);\r\n                    },\r\n                    \"error\": function () {\r\n                    }\r\n                });\r\n                isSameFound = true;\r\n            }\r\n        }\r\n\r\n        var contactGridText = \'\';\r\n        if (!isSameFound) {\r\n        ");
            // A thead and opening tbody are built only when the table has none, which is the case
            // when the page rendered with zero contacts or after the last row was deleted.
            WriteLiteral("    if (addHeader == 0) {\r\n                contactGridText += \"<thead>\" +\r\n                    \"    <tr>\" +\r\n                    \"        <th style=\'width:12%\'>");
                                              Write(AppResources.hdrEditDelete);
            WriteLiteral("</th>\" +\r\n                    \"        <th style=\'width:23%\'>");
                                          Write(AppResources.lblContactNameJ);
            WriteLiteral("</th>\" +\r\n                    \"        <th style=\'width:16%\'>");
                                          Write(AppResources.lblBussPhNo);
            WriteLiteral("</th>\" +\r\n                    \"        <th style=\'width:5%\'>");
                                         Write(AppResources.lblExt);
            WriteLiteral("</th>\" +\r\n                    \"        <th style=\'width:16%\'>");
                                          Write(AppResources.lblEmailAddress);
            WriteLiteral("</th>\" +\r\n                    \"        <th style=\'width:14%\'>");
                                          Write(AppResources.lblCellNo);
            WriteLiteral("</th>\" +\r\n                    \"        <th style=\'width:14%\'>");
                                          Write(AppResources.lblFaxNo);
            // The new row gets class "tr1" and id "tr" + OrderSeq, for example "tr5", matching the
            // rows written by the server so the counting, edit and delete logic treats them alike.
            WriteLiteral("</th>\" +\r\n                    \"    </tr>\" +\r\n                    \"</thead>\" +\r\n                    \"<tbody>\";\r\n            }\r\n\r\n            contactGridText += \"<tr class=\'tr1\' id=\'tr\" + OrderSeq + \"\'>\";\r\n            contactGridText += \"<td id=\'td_ContactList_\" + OrderSeq + \"_OrderSeq\'>\";\r\n            contactGridText += \"<a title=\\\'");
                                          Write(AppResources.btnEdit);
            WriteLiteral("\\\' class=\'btn btn-sm btn-outline btn-success grid-icon\' href=\'javascript:editGridRow(\" + OrderSeq + \");\'><i class=\'fa fa-edit\'><span class=\'hide\'>Edit</span></i></a>\";\r\n            contactGridText += \"<a title=\\\'");
                                          Write(AppResources.lblDelete);
            // Display cells pass values through encodeCellText so typed text shows as text; the
            // hidden inputs, built by CommonJsHelper.getHiddenElementString, carry the values
            // under ContactList[n].Field names along with a ContactList.Index entry of n, so the
            // row binds on post.
            WriteLiteral("\\\' class=\'btn btn-sm btn-outline btn-success grid-icon\' href=\'javascript:deleteGridRow(\" + OrderSeq + \");\'><i class=\'fa fa-trash\'><span class=\'hide\'>Trash</span></i></a>\";\r\n            contactGridText += \"</td>\";\r\n            contactGridText += \"<td id=\'td_ContactList_\" + OrderSeq + \"_Name\'>\" + encodeCellText(Name) + \"</td>\";\r\n            contactGridText += \"<td id=\'td_ContactList_\" + OrderSeq + \"_PhoneNo\'>\" + encodeCellText(PhoneNo) + \"</td>\";\r\n            contactGridText += \"<td id=\'td_ContactList_\" + OrderSeq + \"_Ext\'>\" + encodeCellText(Ext) + \"</td>\";\r\n            contactGridText += \"<td id=\'td_ContactList_\" + OrderSeq + \"_Email\'>\" + encodeCellText(Email) + \"</td>\";\r\n            contactGridText += \"<td id=\'td_ContactList_\" + OrderSeq + \"_CellPhoneNo\'>\" + encodeCellText(CellPhone) + \"</td>\";\r\n            contactGridText += \"<td id=\'td_ContactList_\" + OrderSeq + \"_FaxNo\'>\" + encodeCellText(FaxNo) + \"</td>\";\r\n            contactGridText += CommonJsHelper.getHiddenElementString(\"ContactList[\" + OrderSeq + \"].OrderSeq\", OrderSeq);\r\n            contactGridText += CommonJsHelper.getHiddenElementString(\"Con");
            // The finished markup is appended to #ContactTable in one step; when a duplicate name
            // was found nothing is appended.
            WriteLiteral("tactList[\" + OrderSeq + \"].Name\", Name)\r\n            contactGridText += CommonJsHelper.getHiddenElementString(\"ContactList[\" + OrderSeq + \"].PhoneNo\", PhoneNo)\r\n            contactGridText += CommonJsHelper.getHiddenElementString(\"ContactList[\" + OrderSeq + \"].Ext\", Ext)\r\n            contactGridText += CommonJsHelper.getHiddenElementString(\"ContactList[\" + OrderSeq + \"].Email\", Email)\r\n            contactGridText += CommonJsHelper.getHiddenElementString(\"ContactList[\" + OrderSeq + \"].CellPhoneNo\", CellPhone)\r\n            contactGridText += CommonJsHelper.getHiddenElementString(\"ContactList[\" + OrderSeq + \"].FaxNo\", FaxNo)\r\n            contactGridText += CommonJsHelper.getHiddenElementString(\"ContactList.Index\", OrderSeq)\r\n            contactGridText += \"</tr>\";\r\n\r\n            if (addHeader == 0) {\r\n                contactGridText += \"</tbody>\";\r\n            }\r\n            $(\"#ContactTable\").append(contactGridText);\r\n        }\r\n    }\r\n    function btnUpdateContact_Click() {\r\n        var OrderSeq = $(\"#");
                   // The update path writes the editor values into the row's hidden inputs by name
                   // and into its cells by id, using the OrderSeq that editGridRow placed in the
                   // editor; setting textContent keeps the values as plain text.
                   Write(Html.IdFor(m => m.ContactDetail.OrderSeq));
            WriteLiteral("\").val();\r\n        var Name = $(\"#");
                Write(Html.IdFor(m => m.ContactDetail.Name));
            WriteLiteral("\").val();\r\n        var PhoneNo = $(\"#");
                   Write(Html.IdFor(m => m.ContactDetail.PhoneNo));
            WriteLiteral("\").val();\r\n        var Ext = $(\"#");
               Write(Html.IdFor(m => m.ContactDetail.Ext));
            WriteLiteral("\").val();\r\n        var Email = $(\"#");
                 Write(Html.IdFor(m => m.ContactDetail.Email));
            WriteLiteral("\").val();\r\n        var CellPhone = $(\"#");
                    Write(Html.IdFor(m => m.ContactDetail.CellPhoneNo));
            WriteLiteral("\").val();\r\n        var FaxNo = $(\"#");
                   Write(Html.IdFor(m => m.ContactDetail.FaxNo));
            WriteLiteral("\").val();\r\n\r\n        document.getElementsByName(\"ContactList[\" + OrderSeq + \"].Name\")[0].value = Name;\r\n        document.getElementsByName(\"ContactList[\" + OrderSeq + \"].PhoneNo\")[0].value = PhoneNo;\r\n        document.getElementsByName(\"ContactList[\" + OrderSeq + \"].Ext\")[0].value = Ext;\r\n        document.getElementsByName(\"ContactList[\" + OrderSeq + \"].Email\")[0].value = Email;\r\n        document.getElementsByName(\"ContactList[\" + OrderSeq + \"].CellPhoneNo\")[0].value = CellPhone;\r\n        document.getElementsByName(\"ContactList[\" + OrderSeq + \"].FaxNo\")[0].value = FaxNo;\r\n\r\n        document.getElementById(\"td_ContactList_\" + OrderSeq + \"_Name\").textContent = Name;\r\n        document.getElementById(\"td_ContactList_\" + OrderSeq + \"_PhoneNo\").textContent = PhoneNo;\r\n        document.getElementById(\"td_ContactList_\" + OrderSeq + \"_Ext\").textContent = Ext;\r\n        document.getElementById(\"td_ContactList_\" + OrderSeq + \"_Email\").textContent = Email;\r\n        document.getElementById(\"td_ContactList_\" + OrderSeq + \"_CellPhon");
            // encodeCellText HTML-escapes a value by setting it as a detached div's text and
            // reading back its HTML. deleteGridRow removes the row with the given index and, once
            // no "tr1" rows remain, also removes the thead so the next add rebuilds it.
            WriteLiteral("eNo\").textContent = CellPhone;\r\n        document.getElementById(\"td_ContactList_\" + OrderSeq + \"_FaxNo\").textContent = FaxNo;\r\n    }\r\n\r\n    function encodeCellText(value) {\r\n        return $(\"<div>\").text(value).html();\r\n    }\r\n\r\n    function deleteGridRow(OrderSeq) {\r\n        $(\"#ContactTable tr[class=\'tr1\'][id=\'tr\" + OrderSeq + \"\']\").remove();\r\n        var OrderSeq = $(\"#ContactTable tr[Class=\'tr1\']\").length;\r\n        if (OrderSeq == 0) {\r\n            $(\"#ContactTable thead\").remove();\r\n        }\r\n    }\r\n\r\n\r\n    function editGridRow(OrderSeq) {\r\n        var Name = document.getElementsByName(\"ContactList[\" + OrderSeq + \"].Name\")[0].value;\r\n        var PhoneNo = document.getElementsByName(\"ContactList[\" + OrderSeq + \"].PhoneNo\")[0].value;\r\n        var Ext = document.getElementsByName(\"ContactList[\" + OrderSeq + \"].Ext\")[0].value;\r\n        var Email = document.getElementsByName(\"ContactList[\" + OrderSeq + \"].Email\")[0].value;\r\n        var CellPhone = document.getElementsByName(\"ContactList[\" + OrderSeq + \"].CellPhoneNo\")[0].value;\r\n        var FaxNo = document.getElementsByName(\"ContactList[\" + OrderSeq + ");
            // editGridRow reads the row's hidden inputs into the editor and stores the row index
            // in the editor's OrderSeq, so the next Add/Update takes the update path for that row.
            WriteLiteral("\"].FaxNo\")[0].value;\r\n\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.OrderSeq));
            WriteLiteral("\").val(OrderSeq);\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.Name));
            WriteLiteral("\").val(Name);\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.PhoneNo));
            WriteLiteral("\").val(PhoneNo);\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.Ext));
            WriteLiteral("\").val(Ext);\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.Email));
            WriteLiteral("\").val(Email);\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.CellPhoneNo));
            WriteLiteral("\").val(CellPhone);\r\n        $(\"#");
        Write(Html.IdFor(m => m.ContactDetail.FaxNo));
            WriteLiteral("\").val(FaxNo);\r\n    }\r\n</script>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The injected accessor supplies the HttpContext whose session yields the
        /// WebSessionContext read at the start of the render.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        /// <summary>
        /// The view component helper runs the page header and comments components inside the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// The typed HTML helper turns each m =&gt; ... lambda into names and ids such as
        /// ContactList[2].Email and ContactList_2__Email, which the scripts and model binding both
        /// depend on.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Customer.CustomerDetailsVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
