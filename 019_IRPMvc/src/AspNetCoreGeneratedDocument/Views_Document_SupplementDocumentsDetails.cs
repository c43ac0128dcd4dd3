/*
 * Renders the supplement documents page as one form that posts to ProcessRequest. The form holds
 * hidden supplement fields, a supporting-document table the user can grow and shrink in the
 * browser and, when IsFleetDocVisible is true, fleet document status selects chosen by BaseJuris.
 * ExecuteAsync first fills Model.supplementVM through DocumentController.CopySupplementVMData,
 * because the page header component reads it before any field is written. Two settings decide
 * whether each section gets a scan link or a scan now, later or not-required radio group. Rows and
 * fleet selects carry data-doc-type and indexed names, which the closing script reads when it
 * adds, renumbers or deletes rows and when it builds requests for getQueryStringForDMS.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Document_SupplementDocumentsDetails), @"mvc.1.0.view", @"/Views/Document/SupplementDocumentsDetails.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using IRPMvc.Core.Controllers;
    using Utility.Core;
    using Utility.Core.Models;
    using Utility.Core.Util;
    using Utility.Core.Models.Admin;
    using Utility.Core.Models.Document;
    using Utility.Core.Models.Reprint;
    using IRPMvc.Core.Components;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    using Microsoft.Extensions.Primitives;
    #line hidden
    #nullable disable
    /// <summary>
    /// Registers the page under the identifier /Views/Document/SupplementDocumentsDetails.cshtml.
    /// CreateNewOnMetadataUpdate asks hot reload to build a new type rather than patch this one.
    /// The RazorPage type argument types Model and Html as SupplementDocumentsDetailsVM, so every m
    /// =&gt; expression below is checked against that view model at build time.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Document/SupplementDocumentsDetails.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Document_SupplementDocumentsDetails : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Document.SupplementDocumentsDetailsVM>
    {
        /// <summary>
        /// Writes the whole response in document order: page settings and model preparation, then
        /// the form with every field and button, then one script block after the form closes.
        /// Output is appended in call order, so moving a Write or WriteLiteral moves its markup.
        /// Fields that must post have to stay inside the form's using block. Markup that the script
        /// looks up by id has to exist before the ready handlers run.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // The title is the supplement-document label, a spaced hyphen, then the default title,
            // both read from the AppResources class.
            ViewBag.Title = $"{Utility.Standard.Resources.AppResources.lblSupplementDocument} - {Utility.Standard.Resources.AppResources.lblDefaultTitleIRP}";
            // Everything this page writes becomes the body of the shared _IRPPageLayout page.
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            ViewBag.ViewPath = @"~/Views/SupplementDocuments/SupplementDocumentsDetails.cshtml";
            // Has to run before the header component call below, which passes Model.supplementVM
            // inside its PageHeaderModel. If this line moved later, the header would receive
            // whatever supplementVM held when the model arrived. The copy is built from the model
            // as loaded, not from anything the user edits in the browser afterwards.
            Model.supplementVM = DocumentController.CopySupplementVMData(Model);
WriteLiteral("\r\n");
            
            #line 25 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
   // The using block keeps the form open until the BackData hidden field near the bottom is
   // written. Every field, table row and fleet select above that point therefore posts to
   // ProcessRequest, while the closing script sits outside the form. The class string is "btn"
   // followed directly by the value of Buttons.btnProceed, with no space between them.
   using (Html.BeginForm("ProcessRequest", DocumentController.ControllerName, FormMethod.Post, new { @class = "btn" + Utility.Core.Util.Buttons.btnProceed })) {
            
            #line default
            #line hidden
            
            #line 26 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
   // The validation summary is the first markup inside the form, so errors carried back with the
   // model show above the header and all fields.
   Write(CelticGenericHtmlHelper.cValidationSummary(Html, false));

            
            #line default
            #line hidden
            
            #line 27 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
   // Shared hidden properties come from a partial rendered into the same form, so they post
   // alongside this page's own fields. RenderPartialAsync writes straight to the page output,
   // which is why it is awaited on its own rather than wrapped in Write.
   await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

            
            #line default
            #line hidden
            
            #line 29 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
   // The header view component receives three values: RefreshIrp as displayPage; a new
   // PageHeaderModel with hdrDoc as PageDetail and the supplementVM prepared above; and btnProceed
   // as buttonName. The awaited result is written at this point, so the header sits inside the
   // form just after the shared hidden fields.
   Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.RefreshIrp, model = new Utility.Core.Models.PageHeaderModel{PageDetail=Utility.Standard.Resources.AppResources.hdrDoc,supplementVM=Model.supplementVM}, buttonName = "btnProceed" }));

            
            #line default
            #line hidden
            
            #line 30 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
   // IsFleetDocVisible travels as a hidden field. The posted model therefore keeps the flag that
   // decides, further down, whether the fleet section is written at all.
   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IsFleetDocVisible));

            
            #line default
            #line hidden
// The account and supplement box carries the hide class. Its text boxes stay in the form and post
// their values whatever that class does to their display, so the server gets these fields back
// even though this page never asks the user to edit them.
WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated " +
"fadeInUp\">\r\n            <div class=\"box-wrapper hide\">\r\n                <div class=\"b" +
"ox-title\">\r\n                    <h4>");
            
            #line 33 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                   Write(Utility.Standard.Resources.AppResources.hdrSupplementDetails);

            
            #line default
            #line hidden
WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n        " +
"            <div class=\"row\">\r\n                        <div class=\"col-xl-3 col" +
"-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div clas" +
"s=\"input-label\">\r\n                                ");
            
            #line 39 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // Each field in this box is a label and a text box bound to the same
                           // model property, so the posted names match the view model and bind
                           // back on ProcessRequest. The column classes put four cells per row on
                           // extra-large screens, three on large and two on medium and small.
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo, Utility.Standard.Resources.AppResources.lblAccountNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"in" +
"put-box\">\r\n                                ");
            
            #line 42 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // AccountNo is written with no extra attributes, so its id and name
                           // come straight from the property path and bind back to AccountNo on
                           // the post.
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n            " +
"            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n   " +
"                         <div class=\"input-label\">\r\n                                ");
            
            #line 47 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.LegalName, Utility.Standard.Resources.AppResources.lblAccountName));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"in" +
"put-box\">\r\n                                ");
            
            #line 50 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // LegalName, DBA, FleetType and SuppType add the wideText class through
                           // an attribute dictionary. AccountNo, FleetNo and SupplementNo use the
                           // helper's defaults.
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.LegalName, new Dictionary<string,object> { { "class", "wideText" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n            " +
"            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n   " +
"                         <div class=\"input-label\">\r\n                                ");
            
            #line 55 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.DBA, Utility.Standard.Resources.AppResources.lblOperatingAs));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"in" +
"put-box\">\r\n                                ");
            
            #line 58 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // DBA is labelled with lblOperatingAs and, like LegalName, gets the
                           // wideText class.
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.DBA, new Dictionary<string,object> { { "class", "wideText" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n            " +
"            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n   " +
"                         <div class=\"input-label\">\r\n                                ");
            
            #line 63 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNo, Utility.Standard.Resources.AppResources.lblFleetNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"in" +
"put-box\">\r\n                                ");
            
            #line 66 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // FleetNo and SupplementNo are plain bound text boxes. Because they sit
                           // in the box with the hide class, they still post whatever values the
                           // model supplied.
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                " +
"        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n      " +
"                      <div class=\"input-label\">\r\n                                " +
"");
            
            #line 71 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // The fleet expiration cell has one label, bound to FltExpMonthYear,
                           // which serves both alternative boxes below.
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FltExpMonthYear, Utility.Standard.Resources.AppResources.lblFleetExpirationMonthYear));

            
            #line default
            #line hidden
// Two alternative boxes share this cell. divpermanentexp holds a plain text input, identified only
// by id, that shows the lblPermanent text. divother holds the FltExpMonthYear text box.
// OnChange_Flttype shows one and hides the other according to the fleet type. The plain input has
// no name attribute, so the browser never posts it.
WriteLiteral("\r\n                            </div>\r\n                            <div id=\"divp" +
"ermanentexp\" class=\"input-box\">\r\n                                <input type=\"te" +
"xt\" value=\"");
            
            #line 74 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                      Write(Utility.Standard.Resources.AppResources.lblPermanent);

            
            #line default
            #line hidden
// The hidden label ties the permanent text to permanentexp through its for attribute. This gives
// the input an accessible name without showing a second caption next to the visible one.
WriteLiteral("\" id=\"permanentexp\">\r\n                                <label class=\"hide\" f" +
"or=\"permanentexp\">");
            
            #line 75 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                            Write(Utility.Standard.Resources.AppResources.lblPermanent);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                            </div>\r\n                            <div id" +
"=\"divother\" class=\"input-box\">\r\n                                ");
            
            #line 77 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // FltExpMonthYear is the only expiration field that posts. It stays in
                           // the form and submits its value even while divother is hidden.
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FltExpMonthYear));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n          " +
"              <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n" +
"                            <div class=\"input-label\">\r\n                         " +
"       ");
            
            #line 82 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.SupplementNo, Utility.Standard.Resources.AppResources.lblSupplementNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"in" +
"put-box\">\r\n                                ");
            
            #line 85 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.SupplementNo));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n\r\n           " +
"             <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n  " +
"                          <div class=\"input-label\">\r\n                            " +
"    ");
            
            #line 90 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // FleetType's label and box follow. Its text box is the one
                           // OnChange_Flttype reads when the page becomes ready.
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetType, Utility.Standard.Resources.AppResources.lblFleetType));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"in" +
"put-box\">\r\n                                ");
            
            #line 93 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // OnChange_Flttype looks up #FleetType and splits its value on a
                           // hyphen. This text box must therefore keep the id FleetType, and the
                           // part of its value before the first hyphen is what gets compared with
                           // the fleet type constants.
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetType, new Dictionary<string,object> { { "class", "wideText" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n           " +
"             <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n  " +
"                          <div class=\"input-label\">\r\n                            " +
"    ");
            
            #line 98 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.SuppType, Utility.Standard.Resources.AppResources.lblSupplementType));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div class=\"in" +
"put-box\">\r\n                                ");
            
            #line 101 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // SuppType is the last field in the hidden box and, like LegalName, DBA
                           // and FleetType, uses wideText.
                           Write(CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.SuppType, new Dictionary<string,object> { { "class", "wideText" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
// Closes the hidden details box and opens the supporting-document box. Its title row holds the
// heading and, depending on two settings, a scan link.
WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n\r\n           " +
" <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n               " +
"     <h4>");
            
            #line 110 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                   Write(Utility.Standard.Resources.AppResources.lblSupportingDocument);

            
            #line default
            #line hidden
WriteLiteral("</h4>\r\n");
            
            #line 111 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                    // The scan link is offered only when IsDisplayDocumentScanLink equals Y and
                    // IsUpdateDocumentByWebService does not. When both equal Y, the radio group
                    // further down is written instead; when the display setting is anything else,
                    // neither appears. For example, settings Y and N give the link, Y and Y give
                    // the radios, and N with either value gives nothing.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.IsDisplayDocumentScanLink, "Y")) {
                        if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.IsUpdateDocumentByWebService, "Y"))
                        {
                            
            #line default
            #line hidden
// "scan#support" makes getQueryStringForDMS append the type and status of every status select in
// the supporting table, e.g. "scan#support#T1:O;".
WriteLiteral("                            <a id=\"scanDocumentLink\" href=\'javascript:getQuerySt" +
"ringForDMS(\"scan#support\");\'>");
            
            #line 115 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                     // The link text comes from lblScanDocuments. A click
                                                                     // sends a request built from the rows present at
                                                                     // click time, including rows added in the browser
                                                                     // that have not yet been posted.
                                                                     Write(Utility.Standard.Resources.AppResources.lblScanDocuments);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");
            
            #line 116 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                        }
                    }

            
            #line default
            #line hidden
// This row div also carries the id scanDocumentLink. When the anchor above is not written, this
// div is the element setLinkOnAdd finds, so the radio group inside it is shown only while isAnyDoc
// holds "true". When the anchor is written, it comes first and this div is left alone.
WriteLiteral("\r\n                </div>\r\n                <div class=\"box-content\">\r\n            " +
"        <div class=\"row\" id=\"scanDocumentLink\">\r\n");
            
            #line 120 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                         // Radios replace the link only when both settings equal Y. The settings
                         // are checked again here because this block sits in the box content,
                         // while the link sits in the title row.
                         if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                        {
                            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.IsUpdateDocumentByWebService, "Y"))
                            {
            
            #line default
            #line hidden
WriteLiteral("                                <div class=\"col-12 marginBottom_12p AlignCenter elreria" +
"-radios-center\">\r\n                                    <div class=\"elreria-radios\">\r\n " +
"                                       <div class=\"elreria-radios__item\">\r\n        " +
"                                    ");
            
            #line 126 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                   // Three radios bind
                                                   // scanDocumentNowOrLaterForSupportingDocs to Y, L or
                                                   // N. Each radio's id is the text of its resource
                                                   // label, and the matching label's for attribute uses
                                                   // the same text, so clicking a caption selects its
                                                   // radio. The status change handlers in the script
                                                   // select the Y radio by name and value, not by id.
                                                   Write(CelticGenericHtmlHelper.cRadioButtonFor(Html, m => m.scanDocumentNowOrLaterForSupportingDocs, "Y", new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", Utility.Standard.Resources.AppResources.labelDocumentScanNow }, { "aria-label", "Radio" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            ");
            
            #line 127 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                       Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.scanDocumentNowOrLaterForSupportingDocs, Utility.Standard.Resources.AppResources.labelDocumentScanNow, new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", Utility.Standard.Resources.AppResources.labelDocumentScanNow } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        </div>\r\n                                  " +
"      <div class=\"elreria-radios__item\">\r\n                                      " +
"      ");
            
            #line 131 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                   // The later choice binds the value L. Its id and its
                                                   // label's for attribute both come from
                                                   // labelDocumentScanLater, so changing that resource
                                                   // text also changes the id.
                                                   Write(CelticGenericHtmlHelper.cRadioButtonFor(Html, m => m.scanDocumentNowOrLaterForSupportingDocs, "L", new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", Utility.Standard.Resources.AppResources.labelDocumentScanLater }, { "aria-label", "Radio" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            ");
            
            #line 132 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                       Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.scanDocumentNowOrLaterForSupportingDocs, Utility.Standard.Resources.AppResources.labelDocumentScanLater, new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", Utility.Standard.Resources.AppResources.labelDocumentScanLater } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        </div>\r\n                                  " +
"      <div class=\"elreria-radios__item\">\r\n                                      " +
"      ");
            
            #line 136 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                   // The not-required choice binds N. The script never
                                                   // selects L or N itself; it only checks Y when a
                                                   // supporting status becomes O or C.
                                                   Write(CelticGenericHtmlHelper.cRadioButtonFor(Html, m => m.scanDocumentNowOrLaterForSupportingDocs, "N", new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", Utility.Standard.Resources.AppResources.labelDocumentScanNotRequired }, { "aria-label", "Radio" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            ");
            
            #line 137 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                       Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.scanDocumentNowOrLaterForSupportingDocs, Utility.Standard.Resources.AppResources.labelDocumentScanNotRequired, new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", Utility.Standard.Resources.AppResources.labelDocumentScanNotRequired } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        </div>\r\n                                   " +
" </div>\r\n                                </div>\r\n");
            
            #line 141 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }
                        }

            
            #line default
            #line hidden
// Closes the supporting box and opens the add row, which holds a dropdown of document names and
// the Add button.
WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n\r\n       " +
"     <div class=\"box-wrapper\">\r\n                <div class=\"box-content\">\r\n      " +
"              <div class=\"row\">\r\n                        <div class=\"col-xl-3 co" +
"l-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div cla" +
"ss=\"input-box\">\r\n                                ");
            
            #line 150 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // The dropdown starts with Model.SupportingDocuments. On page ready,
                           // GetSupportingDocumentList replaces its options with only the names
                           // not already in the table, each option holding its text and no value
                           // attribute. btnAddRole_Click reads the selected option's text, so each
                           // option must carry the description the server expects.
                           Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.SupportingDocument, Model.SupportingDocuments, new Dictionary<string, object>{ {"title",Utility.Standard.Resources.AppResources.lblSupplementDocument}, { "aria-label", "Search" } } ));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n            " +
"            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n   " +
"                         <div class=\"input-label\">\r\n                              " +
"  ");
            
            #line 155 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // Clicking the Add button calls btnAddRole_Click. That function adds
                           // the row through an AJAX post and builds the row in the browser,
                           // rather than reloading the page.
                           Write(CelticHtmlHelper.cButton(Html, Buttons.btnAdd, "btnAddRole_Click();", true));

            
            #line default
            #line hidden
// The table id divSupportingDocument anchors every script lookup: counting rows for a new index,
// deleting by row id, renumbering, searching for DocumentDesc inputs and gathering selects for
// scan#support.
WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n              " +
"      </div>\r\n                </div>\r\n            </div>\r\n\r\n            <div cla" +
"ss=\"box-wrapper\">\r\n                <div class=\"box-content\">\r\n                  " +
"  <div class=\"scroll-table-container\">\r\n                        <table id=\"divSup" +
"portingDocument\" class=\"table dataTable table-bordered\">\r\n                     " +
"       <thead>\r\n                                <tr>\r\n                           " +
"         <th>");
            
            #line 166 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(Utility.Standard.Resources.AppResources.lblDocuments);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                                    <th>");
            
            #line 167 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(Utility.Standard.Resources.AppResources.lblStatus);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                                    <th>");
            
            #line 168 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(Utility.Standard.Resources.AppResources.lblViewDocs);

            
            #line default
            #line hidden
// The fourth column holds the delete icon. Its heading text is visually hidden, so screen readers
// still get a labelled header cell.
WriteLiteral("</th>\r\n                                    <th><span class=\"visually-hidden\">Blank H" +
"eading</span></th>\r\n                                </tr>\r\n                      " +
"      </thead>\r\n                            <tbody>\r\n");
            
            #line 173 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                // A null or empty list writes no rows, and the else branch sets
                                // isAnyDoc to false. Otherwise every row is written and isAnyDoc
                                // is set to true after the loop. The script reads isAnyDoc to show
                                // or hide the scan element.
                                if (Model.SupportingDocumentList != null && Model.SupportingDocumentList.Count > 0)
                                {
                                    // The loop index i drives every field name, so row i posts as
                                    // SupportingDocumentList[i].Field and binds back into the list
                                    // in order. The names come from i, not from OrderSeq, so they
                                    // start at 0 and have no gaps.
                                    for (int i = 0; i < Model.SupportingDocumentList.Count; i++)
                                    {
                                        // OrderSeq sets the row id and the stripe class. For
                                        // example, OrderSeq 4 gives id tr4 and class "tr odd", and
                                        // OrderSeq 3 gives tr3 and "tr even". deleteGridRow later
                                        // finds the row by this id.
                                        int orderseq = Convert.ToInt32(Model.SupportingDocumentList[i].OrderSeq);
                                        var id = "tr" + orderseq;
                                        var classname = ((orderseq % 2) == 0) ? "odd" : "even";

            
            #line default
            #line hidden
// The row tag is written in pieces: the class "tr " plus the stripe name, then the id. This
// produces the same markup that btnAddRole_Click builds in the browser, so server rows and added
// rows look alike to the script.
WriteLiteral("                                        <tr");
WriteLiteral(" class=\"");
WriteLiteral("tr");
WriteLiteral(" ");
            
            #line 181 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                      Write(classname);

            
            #line default
            #line hidden
WriteLiteral("\"");
WriteLiteral(" id=\"");
            
            #line 181 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                    Write(id);

            
            #line default
            #line hidden
WriteLiteral("\"");
WriteLiteral(">\r\n                                            <td>\r\n                      " +
"                          ");
            
            #line 183 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                           // The description is shown as text through the helper's
                                           // display form. Added rows carry the description in a
                                           // hidden input whose id ends in DocumentDesc, which is
                                           // the shape GetSupportingDocumentList searches for.
                                           Write(CelticHtmlHelper.cDisplayForView(Html, m => m.SupportingDocumentList[i].DocumentDesc, null, false));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            </td>\r\n                        " +
"                    <td>");
            
            #line 185 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                           // data-doc-type carries the row's DocType, which
                                           // getQueryStringForDMS pairs with the selected status.
                                           // The class documentStatusDdSupport is what the change
                                           // handler binds to.
                                           Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.SupportingDocumentList[i].DocStatInd, new SelectList(Model.CdTblDocumentStatus, "Value", "Text", Model.SupportingDocumentList[i].DocStatInd), new Dictionary<string, object> { { "title",Utility.Standard.Resources.AppResources.lblStatus},{"data-doc-type", Model.SupportingDocumentList[i].DocType}, { "class", "documentStatusDdSupport" }, { "aria-label", "Search" } }));

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                                            <td>\r\n");
            
            #line 187 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                 // The view link appears only when DocRefNbr is
                                                 // greater than 0. For example, DocRefNbr 4512 writes
                                                 // href javascript:getQueryStringForDMS("view#4512")
                                                 // with the text 4512. A value of 0 or less writes no
                                                 // link, but the hidden DocRefNbr below is still
                                                 // written.
                                                 if (Model.SupportingDocumentList[i].DocRefNbr > 0)
                                                {
            
            #line default
            #line hidden
WriteLiteral("                                                    <a");
// The href is built from a literal prefix, the reference number and a literal suffix. The number
// is encoded as an attribute value, while the two literal parts are written as they are.
BeginWriteAttribute("href", " href=\'", 13170, "\'", 13260, 3);
WriteAttributeValue("", 13177, "javascript:getQueryStringForDMS(\"view#", 13177, 38, true);
            
            #line 189 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
WriteAttributeValue("", 13215, Model.SupportingDocumentList[i].DocRefNbr, 13215, 42, false);
            
            #line default
            #line hidden
WriteAttributeValue("", 13257, "\");", 13257, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 189 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                                                          Write(Model.SupportingDocumentList[i].DocRefNbr);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");
            
            #line 190 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                }

            
            #line default
            #line hidden
WriteLiteral("                                                ");
            
            #line 191 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                           // DocRefNbr and DocType post as hidden fields for every
                                           // row, whether or not it has a link. The list that
                                           // comes back on ProcessRequest therefore keeps each
                                           // row's reference and type alongside its status.
                                           Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.SupportingDocumentList[i].DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                                ");
            
            #line 192 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                           Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.SupportingDocumentList[i].DocType));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            </td>\r\n                        " +
"                    <td><a title=\"Delete\" class=\"btn btn-sm btn-outline btn-success" +
" grid-icon\"");
// The delete icon passes the row's OrderSeq, matching the id tr{OrderSeq} written above. After a
// delete, adjustIndex rewrites the first parenthesised number in each row's hrefs. For example,
// with rows tr0, tr1 and tr2, deleting tr1 turns tr2 into tr1 and its deleteGridRow(2) into
// deleteGridRow(1).
BeginWriteAttribute("href", " href=\'", 13748, "\'", 13823, 3);
WriteAttributeValue("", 13755, "javascript:deleteGridRow(", 13755, 25, true);
            
            #line 194 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
WriteAttributeValue("", 13780, Model.SupportingDocumentList[i].OrderSeq, 13780, 41, false);
            
            #line default
            #line hidden
WriteAttributeValue("", 13821, ");", 13821, 2, true);
EndWriteAttribute();
WriteLiteral("><i class=\"fa fa-trash\"></i></a></td>\r\n                                        <" +
"/tr>\r\n");
            
            #line 196 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                    }
            
            #line default
            #line hidden
            
            #line 196 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // Written once after the last row, inside the non-empty branch. The
                           // script later resets it according to whether any input with an id
                           // ending in DocumentDesc remains in the table.
                           Write(CelticGenericHtmlHelper.cHidden(Html, "isAnyDoc", "true"));

            
            #line default
            #line hidden
            
            #line 197 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                }
                                else
                                {
            
            #line default
            #line hidden
            
            #line 199 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                           // The value false keeps the scan element hidden on load when the table
                           // starts empty, until a row is added in the browser.
                           Write(CelticGenericHtmlHelper.cHidden(Html, "isAnyDoc", "false"));

            
            #line default
            #line hidden
            
            #line 200 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                }
            
            #line default
            #line hidden
// Ends the supporting table and its boxes. The fleet section that follows is written only for
// models whose IsFleetDocVisible is true.
WriteLiteral("                            </tbody>\r\n                        </table>\r\n           " +
"         </div>\r\n                </div>\r\n            </div>\r\n\r\n\r\n");
            
            #line 206 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
             // The fleet section, its scan controls and every fleet select exist only when
             // IsFleetDocVisible is true. When it is false, no scan#fleet link is written and no
             // fleet status field posts.
             if (Model.IsFleetDocVisible)
            {
            
            #line default
            #line hidden
WriteLiteral("                <div class=\"box-wrapper\">\r\n                    <div class=\"box-t" +
"itle\">\r\n                        <h4>");
            
            #line 209 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                       Write(Utility.Standard.Resources.AppResources.lblFleetDocuments);

            
            #line default
            #line hidden
WriteLiteral("</h4>\r\n");
            
            #line 210 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                        // The same settings rule as the supporting section applies: a link when
                        // display is Y and web-service update is not Y. This anchor has no id, so
                        // setLinkOnAdd never touches it, and it stays visible whatever isAnyDoc
                        // holds.
                        if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                        {
                            if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.IsUpdateDocumentByWebService, "Y"))
                            {
                                
            
            #line default
            #line hidden
WriteLiteral("                                <a href=\'javascript:getQueryStringForDMS(\"scan#fleet" +
"\");\'>");
            
            #line 213 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                    // The text again comes from lblScanDocuments. A
                                                                    // click gathers every select inside divFleetDocument
                                                                    // at that moment, including any status the user has
                                                                    // just changed.
                                                                    Write(Utility.Standard.Resources.AppResources.lblScanDocuments);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n");
            
            #line 214 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </div>\r\n                    <div class=\"box-content\">\r\n       " +
"                 <div class=\"row\">\r\n");
            
            #line 218 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                         // When both settings equal Y, the fleet radios are written. Unlike the
                         // supporting radios, they use fixed ids instead of resource text.
                         if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.IrpSettings.IsDisplayDocumentScanLink, "Y"))
                        {
                            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.IsUpdateDocumentByWebService, "Y"))
                            {
            
            #line default
            #line hidden
WriteLiteral("                                    <div class=\"col-12 marginBottom_12p AlignCenter" +
" elreria-radios-center\">\r\n                                        <div class=\"ont" +
"ario-radios\">\r\n                                            <div class=\"elreria" +
"-radios__item\">\r\n                                                ");
            
            #line 224 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                           // Y, L and N bind to scanDocumentNowOrLaterForFleetDocs
                                           // with the fixed ids scanDocumentNowForFleetDocs,
                                           // scanDocumentLaterForFleetDocs and
                                           // scanDocumentNRequiredForFleetDocs. Each label's for
                                           // attribute repeats its radio's id, so the caption
                                           // selects the radio. The fleet change handler checks
                                           // the Y radio when a fleet status becomes O or C.
                                           Write(CelticGenericHtmlHelper.cRadioButtonFor(Html, m => m.scanDocumentNowOrLaterForFleetDocs, "Y", new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", "scanDocumentNowForFleetDocs" }, { "aria-label", "Radio" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                                ");
            
            #line 225 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.scanDocumentNowOrLaterForFleetDocs, Utility.Standard.Resources.AppResources.labelDocumentScanNow, new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", "scanDocumentNowForFleetDocs" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            </div>\r\n                              " +
"              <div class=\"elreria-radios__item\">\r\n                                " +
"                ");
            
            #line 229 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                           Write(CelticGenericHtmlHelper.cRadioButtonFor(Html, m => m.scanDocumentNowOrLaterForFleetDocs, "L", new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", "scanDocumentLaterForFleetDocs" }, { "aria-label", "Radio" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                                ");
            
            #line 230 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.scanDocumentNowOrLaterForFleetDocs, Utility.Standard.Resources.AppResources.labelDocumentScanLater, new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", "scanDocumentLaterForFleetDocs" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            </div>\r\n                              " +
"              <div class=\"elreria-radios__item\">\r\n                                " +
"                ");
            
            #line 234 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                           Write(CelticGenericHtmlHelper.cRadioButtonFor(Html, m => m.scanDocumentNowOrLaterForFleetDocs, "N", new Dictionary<string, object> { { "class", "elreria-radios__input" }, { "id", "scanDocumentNRequiredForFleetDocs" }, { "aria-label", "Radio" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                                ");
            
            #line 235 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                           Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.scanDocumentNowOrLaterForFleetDocs, Utility.Standard.Resources.AppResources.labelDocumentScanNotRequired, new Dictionary<string, object> { { "class", "elreria-label elreria-radios__label" }, { "for", "scanDocumentNRequiredForFleetDocs" } }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            </div>\r\n                              " +
"          </div>\r\n                                    </div>\r\n");
            
            #line 239 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }
                        }
            
            #line default
            #line hidden
WriteLiteral("                        </div>\r\n                    </div>\r\n                </di" +
"v>\r\n");
// divFleetDocument wraps every fleet select. getQueryStringForDMS collects the fleet selects
// through this id, so a select placed outside it would be left out of scan#fleet requests.
WriteLiteral("                <div class=\"box-wrapper\">\r\n                    <div class=\"bo" +
"x-content\">\r\n                        <div id=\"divFleetDocument\" class=\"row\">\r\n");
            
            #line 255 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                             // BaseJuris picks one of four groups. Demo mode or ID, FL or MO gives
                             // IRF, SOU and ITA; DC gives POA and SOU; CT gives POA, IRP31 and
                             // VDOT; any other value gives PBQUE, LAUTH and BSREG. IsDemo is
                             // tested first, so in demo mode the first group wins even for DC or
                             // CT. The separate checks after this chain add more selects on top of
                             // the chosen group.
                             if (Utility.Standard.Util.Constants.IsDemo || Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(@Model.BaseJuris, new string[]{"ID","FL","MO"}))
                            {
            
            #line default
            #line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 258 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // Each fleet document follows one pattern: a label, a status
                                   // select bound to DocStatInd, hidden DocRefNbr and DocNbr
                                   // fields, then a view link when a reference exists. Apart from
                                   // the model path, only the select's type string differs from
                                   // one document to the next.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.IRPRequirementsForm.DocStatInd, Utility.Standard.Resources.AppResources.lblIRPRequirementsForm));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 261 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // Passed through the standard MVC attribute conversion,
                                   // data_doc_type becomes data-doc-type, which
                                   // getQueryStringForDMS reads. The class documentStatusDdFleet
                                   // is what the fleet change handler binds to.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.IRPRequirementsForm.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "IRF", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
// The select is built from Model.CdTblDocumentStatus, with the current choice taken from
// IRPRequirementsForm.DocStatInd through the For expression. One status table serves every fleet
// select on the page.
WriteLiteral("\r\n                                        ");
            
            #line 262 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // DocRefNbr and DocNbr post back as hidden fields, so the fleet
                                   // document keeps its references across the post even though the
                                   // user cannot edit them here.
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRPRequirementsForm.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 263 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRPRequirementsForm.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 265 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The link is skipped when DocRefNbr prints as an empty
                                         // string or as 0. For example, 7781 gives href
                                         // javascript:getQueryStringForDMS('view#7781') with the
                                         // text 7781, while 0 gives no link. Fleet links quote the
                                         // argument with single quotes and supporting rows use
                                         // double quotes, but the called function receives the
                                         // same string either way.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.IRPRequirementsForm.DocRefNbr.ToString(),new []{"", "0"}))
                                        {
                                            string docNumber = Model.IRPRequirementsForm.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
// The href is assembled from three parts: the literal javascript:getQueryStringForDMS('view#
// prefix, the encoded docNumber and the literal ');. The quote opened in the prefix is closed in
// the suffix, so both literals have to change together.
BeginWriteAttribute("href", " href=\"", 19694, "\"", 19752, 3);
WriteAttributeValue("", 19701, "javascript:getQueryStringForDMS(\'view#", 19701, 38, true);
WriteAttributeValue("", 19739, docNumber, 19739, 10, false);
WriteAttributeValue("", 19749, "\');", 19749, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 267 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 267 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRPRequirementsForm.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 268 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 275 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // SOU in the first group binds StatementOfUnderstanding, the
                                   // same property the DC branch uses. Because the chain writes
                                   // only one branch, the property appears once on the page.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.StatementOfUnderstanding.DocStatInd, Utility.Standard.Resources.AppResources.lblStatementOfUnderstanding));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 278 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // Changing this select to O or C checks the fleet Y radio, like
                                   // every select sharing its class. In scan#fleet requests it
                                   // reports the type SOU with its current value, for example
                                   // SOU:C.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.StatementOfUnderstanding.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "SOU", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 279 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.StatementOfUnderstanding.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 280 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.StatementOfUnderstanding.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 282 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, a StatementOfUnderstanding.DocRefNbr of
                                         // 3306 writes view#3306 as the link target and 3306 as
                                         // its text. A value that prints as 0 leaves only the
                                         // hidden fields in the cell.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.StatementOfUnderstanding.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.StatementOfUnderstanding.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 21226, "\"", 21284, 3);
WriteAttributeValue("", 21233, "javascript:getQueryStringForDMS(\'view#", 21233, 38, true);
WriteAttributeValue("", 21271, docNumber, 21271, 10, false);
WriteAttributeValue("", 21281, "\');", 21281, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 284 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 284 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.StatementOfUnderstanding.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 285 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 292 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // ITA is the third document of the first group. Demo mode and
                                   // the ID, FL and MO values therefore each show IRF, SOU and
                                   // ITA, in that order.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.InstallmentAgreement.DocStatInd, Utility.Standard.Resources.AppResources.lblInstallmentAgreement));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 295 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // The select reports ITA and takes its preselected status from
                                   // InstallmentAgreement.DocStatInd.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.InstallmentAgreement.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "ITA", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 296 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.InstallmentAgreement.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 297 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.InstallmentAgreement.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 299 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // InstallmentAgreement gets a view link only when its
                                         // reference prints as something other than empty or 0.
                                         // The link and the hidden fields stay inside this cell.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.InstallmentAgreement.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.InstallmentAgreement.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 22731, "\"", 22789, 3);
WriteAttributeValue("", 22738, "javascript:getQueryStringForDMS(\'view#", 22738, 38, true);
WriteAttributeValue("", 22776, docNumber, 22776, 10, false);
WriteAttributeValue("", 22786, "\');", 22786, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 301 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 301 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.InstallmentAgreement.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 302 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
            
            #line 304 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }
                            else if(Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(@Model.BaseJuris, new string[] { "DC" }))
                            {
            
            #line default
            #line hidden
// This branch is reached when IsDemo is false and BaseJuris matches DC. The chain writes POA and
// SOU here, and the independent DC checks further down add DIC, INSF and ELD.
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 307 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.PowerOfAttony.DocStatInd, Utility.Standard.Resources.AppResources.lblPowerOfAttony));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 310 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // POA takes its status from PowerOfAttony.DocStatInd. The CT
                                   // branch and the MO block bind the same property, but a page
                                   // reaches only one of the three places, so the field name
                                   // appears once.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.PowerOfAttony.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "POA", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 311 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PowerOfAttony.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 312 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PowerOfAttony.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 314 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, a PowerOfAttony.DocRefNbr of 9120 gives
                                         // href javascript:getQueryStringForDMS('view#9120') with
                                         // the text 9120.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.PowerOfAttony.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.PowerOfAttony.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 24384, "\"", 24442, 3);
WriteAttributeValue("", 24391, "javascript:getQueryStringForDMS(\'view#", 24391, 38, true);
WriteAttributeValue("", 24429, docNumber, 24429, 10, false);
WriteAttributeValue("", 24439, "\');", 24439, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 316 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 316 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PowerOfAttony.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 317 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 " +
"marginBottom_12p\">\r\n                                    <div class=\"input-label\"> ");
            
            #line 322 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                         // DC also gets SOU, with its label written inline in
                                                         // the input-label div. The fields bind to the same
                                                         // StatementOfUnderstanding properties as the first
                                                         // group, which is never written alongside this
                                                         // branch.
                                                         Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.StatementOfUnderstanding.DocStatInd, Utility.Standard.Resources.AppResources.lblStatementOfUnderstanding));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n                                    <div class=\"input-box\">\r\n            " +
"                            ");
            
            #line 324 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // This SOU select has the same name, class and type as the one
                                   // in the first group; the chain writes only one of them.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.StatementOfUnderstanding.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "SOU", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 325 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.StatementOfUnderstanding.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 326 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.StatementOfUnderstanding.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 328 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, a reference of 2045 writes view#2045 and
                                         // the text 2045. An empty or 0 reference leaves the cell
                                         // with its select and hidden fields only.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.StatementOfUnderstanding.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.StatementOfUnderstanding.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 25829, "\"", 25887, 3);
WriteAttributeValue("", 25836, "javascript:getQueryStringForDMS(\'view#", 25836, 38, true);
WriteAttributeValue("", 25874, docNumber, 25874, 10, false);
WriteAttributeValue("", 25884, "\');", 25884, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 330 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 330 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.StatementOfUnderstanding.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 331 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }

            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
            
            #line 333 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }
                            else if(Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(@Model.BaseJuris, new string[] { "CT" }))
                            {
            
            #line default
            #line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 336 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // This branch is reached when IsDemo is false and BaseJuris
                                   // matches CT. POA here is labelled with the lblPowerofAttoney
                                   // resource, while the DC branch and the MO block use
                                   // lblPowerOfAttony.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.PowerOfAttony.DocStatInd, Utility.Standard.Resources.AppResources.lblPowerofAttoney));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 339 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // This is the same POA select as in the DC branch. The
                                   // independent CT block further down adds VOSOS, PPUCR, IDOCP,
                                   // INSF, S15 and POS to this branch's three, giving a CT page
                                   // nine fleet selects.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.PowerOfAttony.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "POA", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 340 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                               Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PowerOfAttony.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 341 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                               Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PowerOfAttony.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 343 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The POA link follows the same empty-or-0 rule. A
                                         // reference of 615, for example, gives view#615.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.PowerOfAttony.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.PowerOfAttony.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 27480, "\"", 27538, 3);
WriteAttributeValue("", 27487, "javascript:getQueryStringForDMS(\'view#", 27487, 38, true);
WriteAttributeValue("", 27525, docNumber, 27525, 10, false);
WriteAttributeValue("", 27535, "\');", 27535, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 345 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 345 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PowerOfAttony.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 346 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 351 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // IRP31 appears only in the CT branch, between POA and VDOT.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.IRP31.DocStatInd, Utility.Standard.Resources.AppResources.lblirp31));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 354 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // Here the type string IRP31 matches the property name, but the
                                   // other selects' types differ from their property names. A new
                                   // fleet document therefore needs its type spelled out
                                   // explicitly in this argument.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.IRP31.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "IRP31", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 355 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRP31.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 356 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRP31.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 358 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, an IRP31.DocRefNbr of 5530 gives the link
                                         // view#5530 with the text 5530.
                                         if (!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.IRP31.DocRefNbr.ToString(), new[] { "", "0" }))
                                        {
                                            string docNumber = Model.IRP31.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 28854, "\"", 28912, 3);
WriteAttributeValue("", 28861, "javascript:getQueryStringForDMS(\'view#", 28861, 38, true);
WriteAttributeValue("", 28899, docNumber, 28899, 10, false);
WriteAttributeValue("", 28909, "\');", 28909, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 360 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 360 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRP31.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 361 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 368 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // VDOT, the last of the CT branch's three, binds
                                   // VerificationofDOT and is labelled with lblverificationofDOT.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.VerificationofDOT.DocStatInd, Utility.Standard.Resources.AppResources.lblverificationofDOT));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 371 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // The VDOT select shares the fleet class, so changing it to O
                                   // or C also checks the fleet Y radio.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.VerificationofDOT.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "VDOT", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 372 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.VerificationofDOT.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 373 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.VerificationofDOT.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 375 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The VerificationofDOT link follows the same empty-or-0
                                         // rule as every fleet document.
                                         if (!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.VerificationofDOT.DocRefNbr.ToString(), new[] { "", "0" }))
                                         {
                                             string docNumber = Model.VerificationofDOT.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 30304, "\"", 30362, 3);
WriteAttributeValue("", 30311, "javascript:getQueryStringForDMS(\'view#", 30311, 38, true);
WriteAttributeValue("", 30349, docNumber, 30349, 10, false);
WriteAttributeValue("", 30359, "\');", 30359, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 377 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 377 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.VerificationofDOT.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 378 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         }

            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
            
            #line 380 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }
                            else
                            {
            
            #line default
            #line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 384 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // Any BaseJuris outside the three named groups lands here,
                                   // provided IsDemo is false. These three documents also post
                                   // hidden DocType and DocumentDesc fields, which the other fleet
                                   // documents do not.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.PlaceofBusQuesDoc.DocStatInd, Utility.Standard.Resources.AppResources.lblPlaceOfBusQues));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 387 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // PBQUE reports its type in scan#fleet requests and, like every
                                   // fleet select, uses the shared status list.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.PlaceofBusQuesDoc.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "PBQUE", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 388 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PlaceofBusQuesDoc.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 389 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PlaceofBusQuesDoc.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 390 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // DocType and DocumentDesc are written only for the three
                                   // documents of this default group. Only these three post their
                                   // type and description back alongside their status.
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PlaceofBusQuesDoc.DocType));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 391 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PlaceofBusQuesDoc.DocumentDesc));

            
            #line default
            #line hidden
WriteLiteral("\r\n");
            
            #line 392 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The PlaceofBusQuesDoc link appears when its reference
                                         // prints as neither empty nor 0. A reference of 8802, for
                                         // example, gives view#8802.
                                         if ( !Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.PlaceofBusQuesDoc.DocRefNbr.ToString(), new[] { "", "0" }))
                                        {
                                            string docNumber = Model.PlaceofBusQuesDoc.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 32067, "\"", 32125, 3);
WriteAttributeValue("", 32074, "javascript:getQueryStringForDMS(\'view#", 32074, 38, true);
WriteAttributeValue("", 32112, docNumber, 32112, 10, false);
WriteAttributeValue("", 32122, "\');", 32122, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 394 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 394 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PlaceofBusQuesDoc.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 395 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n");
WriteLiteral("                                </div>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 402 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // LAUTH is the second document of the default group. It follows
                                   // the same five-field pattern as PBQUE: status, reference,
                                   // number, type and description.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.LetterofAuthDoc.DocStatInd, Utility.Standard.Resources.AppResources.lblletterOfAuth));
            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 404 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // The LAUTH select binds LetterofAuthDoc.DocStatInd and joins
                                   // the fleet change handler through its class.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.LetterofAuthDoc.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "LAUTH", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 405 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.LetterofAuthDoc.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 406 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.LetterofAuthDoc.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 407 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.LetterofAuthDoc.DocType));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 408 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.LetterofAuthDoc.DocumentDesc));

            
            #line default
            #line hidden
WriteLiteral("\r\n");
            
            #line 409 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, a LetterofAuthDoc.DocRefNbr of 1207 gives
                                         // the link view#1207. A value of 0 gives none.
                                         if ( !Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.LetterofAuthDoc.DocRefNbr.ToString(), new[] { "", "0" }))
                                        {
                                            string docNumber = Model.LetterofAuthDoc.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 35065, "\"", 35123, 3);
WriteAttributeValue("", 35072, "javascript:getQueryStringForDMS(\'view#", 35072, 38, true);
WriteAttributeValue("", 35110, docNumber, 35110, 10, false);
WriteAttributeValue("", 35120, "\');", 35120, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 411 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 411 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.LetterofAuthDoc.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 412 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n");
WriteLiteral("                                </div>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 420 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // BSREG completes the default group. A WY or WV page, which
                                   // lands in this group, shows PBQUE, LAUTH and BSREG before its
                                   // own additions.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.BusRegDoc.DocStatInd, Utility.Standard.Resources.AppResources.lblBusReg));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 423 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // The BSREG select binds BusRegDoc.DocStatInd and reports
                                   // BSREG.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.BusRegDoc.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "BSREG", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 424 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.BusRegDoc.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 425 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.BusRegDoc.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 426 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.BusRegDoc.DocType));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 427 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.BusRegDoc.DocumentDesc));

            
            #line default
            #line hidden
WriteLiteral("\r\n");
            
            #line 428 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // BusRegDoc keeps its hidden DocType and DocumentDesc
                                         // fields whether or not the link appears.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.BusRegDoc.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.BusRegDoc.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 36668, "\"", 36726, 3);
WriteAttributeValue("", 36675, "javascript:getQueryStringForDMS(\'view#", 36675, 38, true);
WriteAttributeValue("", 36713, docNumber, 36713, 10, false);
WriteAttributeValue("", 36723, "\');", 36723, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 430 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 430 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.BusRegDoc.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 431 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
            
            #line 433 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }

          
            #line default
            #line hidden
WriteLiteral("\r\n");
            
            #line 436 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                             // The checks after the chain are independent of it and of each other,
                             // and each adds selects for one BaseJuris value. WY gets CWR here,
                             // and AMR, S15 and POS further down. These come on top of the PBQUE,
                             // LAUTH and BSREG group from the chain's last branch, unless demo
                             // mode chose the first group.
                             if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(@Model.BaseJuris, "WY"))
                            {
            
            #line default
            #line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 439 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.CertificationofPellavel.DocStatInd, Utility.Standard.Resources.AppResources.lblCertificationofPellavelEstablished));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 442 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // CWR binds CertificationofPellavel and is labelled with
                                   // lblCertificationofPellavelEstablished; it appears only for
                                   // WY.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.CertificationofPellavel.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "CWR", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 443 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.CertificationofPellavel.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 444 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.CertificationofPellavel.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 446 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, a CertificationofPellavel reference of
                                         // 6614 gives view#6614. A value of 0 gives no link.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.CertificationofPellavel.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.CertificationofPellavel.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 38370, "\"", 38428, 3);
WriteAttributeValue("", 38377, "javascript:getQueryStringForDMS(\'view#", 38377, 38, true);
WriteAttributeValue("", 38415, docNumber, 38415, 10, false);
WriteAttributeValue("", 38425, "\');", 38425, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 448 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 448 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.CertificationofPellavel.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 449 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
            
            #line 451 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }

              
            #line default
            #line hidden
WriteLiteral("\r\n");
            
            #line 454 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                             // WV gets only DAU, added after the default group's three documents,
                             // so a WV page shows four fleet selects.
                             if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(@Model.BaseJuris, "WV"))
                            {
            
            #line default
            #line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 457 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.DesignatedAuthority.DocStatInd, Utility.Standard.Resources.AppResources.lblDesignatedAuthority));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 460 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // DAU binds DesignatedAuthority.DocStatInd and joins the fleet
                                   // change handler through its class.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.DesignatedAuthority.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "DAU", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 461 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.DesignatedAuthority.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 462 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.DesignatedAuthority.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 464 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The DesignatedAuthority link follows the empty-or-0
                                         // rule.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.DesignatedAuthority.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.DesignatedAuthority.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 40044, "\"", 40102, 3);
WriteAttributeValue("", 40051, "javascript:getQueryStringForDMS(\'view#", 40051, 38, true);
WriteAttributeValue("", 40089, docNumber, 40089, 10, false);
WriteAttributeValue("", 40099, "\');", 40099, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 466 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 466 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.DesignatedAuthority.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 467 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
            
            #line 469 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }

               
            #line default
            #line hidden
WriteLiteral("\r\n");
            
            #line 472 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                             // DC gets DIC here, and INSF and ELD further down, after POA and SOU
                             // from the chain, giving a DC page five fleet selects when demo mode
                             // is off.
                             if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(@Model.BaseJuris, "DC"))
                            {
            
            #line default
            #line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 475 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.DistanceCertification.DocStatInd, Utility.Standard.Resources.AppResources.lblDistanceCertification));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 478 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // DIC binds DistanceCertification and appears only for DC.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.DistanceCertification.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "DIC", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 479 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.DistanceCertification.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 480 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.DistanceCertification.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 482 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, a DistanceCertification reference of 3471
                                         // gives view#3471 with the same text.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.DistanceCertification.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.DistanceCertification.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 41737, "\"", 41795, 3);
WriteAttributeValue("", 41744, "javascript:getQueryStringForDMS(\'view#", 41744, 38, true);
WriteAttributeValue("", 41782, docNumber, 41782, 10, false);
WriteAttributeValue("", 41792, "\');", 41792, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 484 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 484 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.DistanceCertification.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 485 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
            
            #line 487 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");
            
            #line 489 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                             // The second WY block adds AMR, S15 and POS. Together with CWR and
                             // the default group, a WY page shows seven fleet selects when demo
                             // mode is off.
                             if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(@Model.BaseJuris, "WY"))
                            {
            
            #line default
            #line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 492 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.AgreementMaintainRecord.DocStatInd, Utility.Standard.Resources.AppResources.lblAgreementMaintainRecord));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 495 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // AMR binds AgreementMaintainRecord.DocStatInd and appears only
                                   // for WY.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.AgreementMaintainRecord.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "AMR", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 496 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.AgreementMaintainRecord.DocRefNbr));
            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 497 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.AgreementMaintainRecord.DocNbr));
            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 499 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The AgreementMaintainRecord link follows the empty-or-0
                                         // rule.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.AgreementMaintainRecord.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.AgreementMaintainRecord.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 43439, "\"", 43497, 3);
WriteAttributeValue("", 43446, "javascript:getQueryStringForDMS(\'view#", 43446, 38, true);
WriteAttributeValue("", 43484, docNumber, 43484, 10, false);
WriteAttributeValue("", 43494, "\');", 43494, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 501 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 501 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.AgreementMaintainRecord.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 502 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 509 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // S15, bound to IRPSchedule, is written in this WY block and
                                   // again in the CT block. Since BaseJuris can match only one of
                                   // the two, a page carries a single IRPSchedule select.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.IRPSchedule.DocStatInd, Utility.Standard.Resources.AppResources.lblIRPSchedule));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 512 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // The IRPSchedule select reports S15.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.IRPSchedule.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "S15", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 513 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRPSchedule.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 514 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRPSchedule.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 516 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, an IRPSchedule reference of 7203 gives
                                         // view#7203.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.IRPSchedule.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.IRPSchedule.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 44879, "\"", 44937, 3);
WriteAttributeValue("", 44886, "javascript:getQueryStringForDMS(\'view#", 44886, 38, true);
WriteAttributeValue("", 44924, docNumber, 44924, 10, false);
WriteAttributeValue("", 44934, "\');", 44934, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 518 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 518 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRPSchedule.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 519 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n");
WriteLiteral("                                </div>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 526 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // POS binds PropertyTax. The CT block and the MO RWC path also
                                   // write it, and no single BaseJuris reaches more than one of
                                   // those places.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.PropertyTax.DocStatInd, Utility.Standard.Resources.AppResources.lblPropertyTax));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 529 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // The PropertyTax select reports POS and joins the fleet change
                                   // handler through its class.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.PropertyTax.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "POS", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 530 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PropertyTax.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 531 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PropertyTax.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 533 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The PropertyTax link follows the same empty-or-0 rule.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.PropertyTax.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.PropertyTax.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 46307, "\"", 46365, 3);
WriteAttributeValue("", 46314, "javascript:getQueryStringForDMS(\'view#", 46314, 38, true);
WriteAttributeValue("", 46352, docNumber, 46352, 10, false);
WriteAttributeValue("", 46362, "\');", 46362, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 535 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 535 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PropertyTax.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 536 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
            
            #line 538 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }

            
            #line default
            #line hidden
            
            #line 541 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                             // The second DC block adds INSF and ELD after DIC.
                             if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(@Model.BaseJuris, "DC"))
                            {
            
            #line default
            #line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 544 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.InsuranceDocumentForFlt.DocStatInd, Utility.Standard.Resources.AppResources.lblInsuranceDocument));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 547 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // INSF binds InsuranceDocumentForFlt. The CT block writes the
                                   // same select, and BaseJuris matches at most one of DC and CT.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.InsuranceDocumentForFlt.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "INSF", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 548 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.InsuranceDocumentForFlt.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 549 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.InsuranceDocumentForFlt.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 551 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, an InsuranceDocumentForFlt reference of
                                         // 2290 gives view#2290.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.InsuranceDocumentForFlt.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.InsuranceDocumentForFlt.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 48000, "\"", 48058, 3);
WriteAttributeValue("", 48007, "javascript:getQueryStringForDMS(\'view#", 48007, 38, true);
WriteAttributeValue("", 48045, docNumber, 48045, 10, false);
WriteAttributeValue("", 48055, "\');", 48055, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 553 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 553 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.InsuranceDocumentForFlt.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 554 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 561 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // ELD binds ELDCertification and appears only for DC.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.ELDCertification.DocStatInd, Utility.Standard.Resources.AppResources.lblEldCertification));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 564 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // The ELD select shares the fleet class, so changing it to O or
                                   // C checks the fleet Y radio.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.ELDCertification.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "ELD", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 565 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.ELDCertification.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 566 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.ELDCertification.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 568 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The ELDCertification link follows the empty-or-0 rule.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.ELDCertification.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.ELDCertification.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 49472, "\"", 49530, 3);
WriteAttributeValue("", 49479, "javascript:getQueryStringForDMS(\'view#", 49479, 38, true);
WriteAttributeValue("", 49517, docNumber, 49517, 10, false);
WriteAttributeValue("", 49527, "\');", 49527, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 570 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 570 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.ELDCertification.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 571 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
            
            #line 573 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 576 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                             // The CT block adds VOSOS, PPUCR, IDOCP, INSF, S15 and POS. INSF, S15
                             // and POS reuse properties and types that the DC or WY blocks also
                             // write. BaseJuris can match only one of these, so each property
                             // still appears once on the page.
                             if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(@Model.BaseJuris, "CT"))
                            {
            
            #line default
            #line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 579 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.VerificationofSecretaryofState.DocStatInd, Utility.Standard.Resources.AppResources.lblverificationofsecretary));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 582 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // VOSOS binds VerificationofSecretaryofState and appears only
                                   // for CT.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.VerificationofSecretaryofState.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "VOSOS", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 583 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.VerificationofSecretaryofState.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 584 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.VerificationofSecretaryofState.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 586 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, a VerificationofSecretaryofState reference
                                         // of 4418 gives view#4418.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.VerificationofSecretaryofState.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.VerificationofSecretaryofState.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 51222, "\"", 51280, 3);
WriteAttributeValue("", 51229, "javascript:getQueryStringForDMS(\'view#", 51229, 38, true);
WriteAttributeValue("", 51267, docNumber, 51267, 10, false);
WriteAttributeValue("", 51277, "\');", 51277, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 588 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 588 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.VerificationofSecretaryofState.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 589 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 595 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // PPUCR binds ProofofPaidUCR and is labelled with lblproofUCR.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.ProofofPaidUCR.DocStatInd, Utility.Standard.Resources.AppResources.lblproofUCR));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 598 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // The PPUCR select reports its type and takes its status from
                                   // ProofofPaidUCR.DocStatInd.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.ProofofPaidUCR.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "PPUCR", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 599 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.ProofofPaidUCR.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 600 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.ProofofPaidUCR.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 602 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The ProofofPaidUCR link follows the empty-or-0 rule.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.ProofofPaidUCR.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.ProofofPaidUCR.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 52679, "\"", 52737, 3);
WriteAttributeValue("", 52686, "javascript:getQueryStringForDMS(\'view#", 52686, 38, true);
WriteAttributeValue("", 52724, docNumber, 52724, 10, false);
WriteAttributeValue("", 52734, "\');", 52734, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 604 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 604 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.ProofofPaidUCR.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 605 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 611 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // IDOCP binds DriverlicenseofContactPerson and is labelled with
                                   // lbldriverlicense.
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.DriverlicenseofContactPerson.DocStatInd, Utility.Standard.Resources.AppResources.lbldriverlicense));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 614 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // The IDOCP select joins the fleet change handler through its
                                   // class.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.DriverlicenseofContactPerson.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "IDOCP", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 615 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.DriverlicenseofContactPerson.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 616 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.DriverlicenseofContactPerson.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 618 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, a DriverlicenseofContactPerson reference
                                         // of 3150 gives view#3150.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.DriverlicenseofContactPerson.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.DriverlicenseofContactPerson.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 54224, "\"", 54282, 3);
WriteAttributeValue("", 54231, "javascript:getQueryStringForDMS(\'view#", 54231, 38, true);
WriteAttributeValue("", 54269, docNumber, 54269, 10, false);
WriteAttributeValue("", 54279, "\');", 54279, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 620 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 620 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.DriverlicenseofContactPerson.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 621 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 627 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.InsuranceDocumentForFlt.DocStatInd, Utility.Standard.Resources.AppResources.lblInsuranceDocument));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 630 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // INSF here is the same select as in the DC block, with the
                                   // same name, type and class.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.InsuranceDocumentForFlt.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "INSF", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 631 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.InsuranceDocumentForFlt.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 632 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.InsuranceDocumentForFlt.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 634 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The InsuranceDocumentForFlt link follows the same rule
                                         // as in the DC block.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.InsuranceDocumentForFlt.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.InsuranceDocumentForFlt.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 55751, "\"", 55809, 3);
WriteAttributeValue("", 55758, "javascript:getQueryStringForDMS(\'view#", 55758, 38, true);
WriteAttributeValue("", 55796, docNumber, 55796, 10, false);
WriteAttributeValue("", 55806, "\');", 55806, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 636 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 636 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.InsuranceDocumentForFlt.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 637 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 643 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.IRPSchedule.DocStatInd, Utility.Standard.Resources.AppResources.lblIRPSchedule));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 646 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // S15 here is the same IRPSchedule select as in the WY block.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.IRPSchedule.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "S15", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 647 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRPSchedule.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 648 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRPSchedule.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 650 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The IRPSchedule link follows the empty-or-0 rule.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.IRPSchedule.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.IRPSchedule.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 57191, "\"", 57249, 3);
WriteAttributeValue("", 57198, "javascript:getQueryStringForDMS(\'view#", 57198, 38, true);
WriteAttributeValue("", 57236, docNumber, 57236, 10, false);
WriteAttributeValue("", 57246, "\');", 57246, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 652 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 652 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.IRPSchedule.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 653 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 660 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.PropertyTax.DocStatInd, Utility.Standard.Resources.AppResources.lblPropertyTax));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 663 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // POS here is the same PropertyTax select as in the WY block.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.PropertyTax.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "POS", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 664 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PropertyTax.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 665 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PropertyTax.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 667 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // The PropertyTax link follows the empty-or-0 rule.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.PropertyTax.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.PropertyTax.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 58619, "\"", 58677, 3);
WriteAttributeValue("", 58626, "javascript:getQueryStringForDMS(\'view#", 58626, 38, true);
WriteAttributeValue("", 58664, docNumber, 58664, 10, false);
WriteAttributeValue("", 58674, "\');", 58674, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 669 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 669 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PropertyTax.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 670 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
            
            #line 672 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }
            
            #line default
            #line hidden
WriteLiteral("\r\n");
            
            #line 675 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                             // MO also matched the chain's first branch. An MO page therefore
                             // shows IRF, SOU and ITA, then POA here, then POS when SupplementType
                             // is RWC.
                             if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(@Model.BaseJuris, "MO"))
                            {
            
            #line default
            #line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 m" +
"arginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n       " +
"                                 ");
            
            #line 678 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.PowerOfAttony.DocStatInd, Utility.Standard.Resources.AppResources.lblPowerOfAttony));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                    </div>\r\n                                   " +
" <div class=\"input-box\">\r\n                                        ");
            
            #line 681 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   // This is the same POA select as in the DC and CT branches,
                                   // which an MO page never reaches.
                                   Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.PowerOfAttony.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "POA", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 682 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PowerOfAttony.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        ");
            
            #line 683 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PowerOfAttony.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 685 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         // For example, a PowerOfAttony reference of 9120 gives
                                         // view#9120 here, just as it would in the DC branch.
                                         if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.PowerOfAttony.DocRefNbr.ToString(),new []{ "", "0" }))
                                        {
                                            string docNumber = Model.PowerOfAttony.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 60232, "\"", 60290, 3);
WriteAttributeValue("", 60239, "javascript:getQueryStringForDMS(\'view#", 60239, 38, true);
WriteAttributeValue("", 60277, docNumber, 60277, 10, false);
WriteAttributeValue("", 60287, "\');", 60287, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 687 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                    Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 687 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                    Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PowerOfAttony.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 688 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                        }
            
            #line default
            #line hidden
WriteLiteral("                                    </div>\r\n                                </di" +
"v>\r\n");
            
            #line 690 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
         // Only MO pages reach this check. A SupplementType of RWC writes SupplementType as a
         // hidden field and adds the POS select; any other supplement type gets neither.
         if(Utility.Standard.Util.StringUtil.equalsIgnoreCase(Model.SupplementType, "RWC")){
            
            #line default
            #line hidden
            
            #line 691 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
       // SupplementType posts as a hidden field only on this path, so for other supplement types
       // this page sends no SupplementType field.
       Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.SupplementType));

            
            #line default
            #line hidden
WriteLiteral("                                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-s" +
"m-6 marginBottom_12p\">\r\n                                        <div class=\"input-" +
"label\">\r\n                                            ");
            
            #line 694 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                       Write(CelticGenericHtmlHelper.cLabelFor(Html, m => m.PropertyTax.DocStatInd, Utility.Standard.Resources.AppResources.lblPropertyTax));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                        </div>\r\n                             " +
"           <div class=\"input-box\">\r\n                                          " +
"  ");
            
            #line 697 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                       // POS here is the PropertyTax select, nested one level
                                       // deeper than in the WY and CT blocks.
                                       Write(CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.PropertyTax.DocStatInd, Model.CdTblDocumentStatus, new { data_doc_type = "POS", @class = "documentStatusDdFleet" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            ");
            
            #line 698 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                       Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PropertyTax.DocRefNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n                                            ");
            
            #line 699 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                       Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PropertyTax.DocNbr));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");
            
            #line 701 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                             // The PropertyTax link follows the empty-or-0 rule.
                                             if(!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(Model.PropertyTax.DocRefNbr.ToString(),new []{ "", "0" }))
                                            {
                                                string docNumber = Model.PropertyTax.DocRefNbr.ToString();
            
            #line default
            #line hidden
WriteLiteral("                                                <a");
BeginWriteAttribute("href", " href=\"", 61933, "\"", 61991, 3);
WriteAttributeValue("", 61940, "javascript:getQueryStringForDMS(\'view#", 61940, 38, true);
WriteAttributeValue("", 61978, docNumber, 61978, 10, false);
WriteAttributeValue("", 61988, "\');", 61988, 3, true);
EndWriteAttribute();
WriteLiteral(">");
            
            #line 703 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                        Write(docNumber);

            
            #line default
            #line hidden
WriteLiteral("</a>");
            
            #line 703 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                        Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.PropertyTax.DocRefNbr));

            
            #line default
            #line hidden
            
            #line 704 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                            }
            
            #line default
            #line hidden
WriteLiteral("                                        </div>\r\n                            " +
"        </div>\r\n");
            
            #line 706 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
        }

            
            #line default
            #line hidden
            
            #line 708 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                            }

            
            #line default
            #line hidden
// Closes divFleetDocument and the fleet section's boxes.
WriteLiteral("                        </div>\r\n                    </div>\r\n                </di" +
"v>\r\n");
            
            #line 712 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
            }
            
            #line default
            #line hidden
// The bottom button list sits outside the content wrapper but still inside the form.
WriteLiteral("        </div>\r\n\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n       " +
"         <li>");
            
            #line 716 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
               // There are four buttons in fixed order: Proceed, Cancel, Back and Quit.
               Write(CelticHtmlHelper.cButton(Html, Buttons.btnProceed));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n                <li>");
            
            #line 717 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
               Write(CelticHtmlHelper.cButton(Html, Buttons.btnCancel));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n                <li>");
            
            #line 718 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
               Write(CelticHtmlHelper.cButton(Html, Buttons.btnBack));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n                <li>");
            
            #line 719 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
               // Quit runs a script that returns false, stopping the click, when
               // giveAlertMessageForQuit returns a falsy value.
               Write(CelticHtmlHelper.cButton(Html, Buttons.btnQuit, "if(!giveAlertMessageForQuit()) return false", false));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n        ");
            
            #line 721 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
   // BackData posts as the last hidden field inside the form. The using block closes right after
   // the outer div ends.
   Write(CelticGenericHtmlHelper.cHiddenFor(Html, m => m.BackData));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n");
            
            #line 722 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
            }

            
            #line default
            #line hidden
// The script is written after the form, so every element it looks up by id already exists when it
// runs.
WriteLiteral("<script type=\"text/javascript\">\r\n\r\n");
WriteLiteral("    var docs = [];\r\n");
            
            #line 726 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
     // docs is filled at render time with the text of every SupportingDocuments item, in the same
     // order. It is the master list that GetSupportingDocumentList filters.
     foreach (SelectListItem sl in Model.SupportingDocuments)
    {
            
            #line default
            #line hidden
WriteLiteral("        ");
WriteLiteral("docs.push(\"");
            
            #line 727 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                    Write(sl.Text);

            
            #line default
            #line hidden
WriteLiteral("\");\r\n");
            
            #line 728 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
    }

            
            #line default
            #line hidden
// btnAddRole_Click clears earlier errors, then uses the table's row count as the new row's index.
// For example, with rows tr0 and tr1 present, OrderSeq is 2, so the new row is named
// SupportingDocumentList[2] with id tr2. This index matches the posted names only because deletes
// renumber the rows through adjustIndex.
WriteLiteral("\r\n    function btnAddRole_Click()\r\n    {\r\n        var errors = \"\";\r\n        resetVal" +
"idationSummary();\r\n        var OrderSeq = $(\"#divSupportingDocument >tbody >tr\"" +
").length;\r\n        var SupportingDocument = $(\"#");
            
            #line 736 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                             // The dropdown's id comes from IdFor, so jQuery finds
                                             // it by the same id the helper wrote. The selected
                                             // option's text becomes SupportingDocument.
                                             Write(Html.IdFor(m => m.SupportingDocument));

            
            #line default
            #line hidden
// Statuslist is assembled as a string: a select tag named SupportingDocumentList[n].DocStatInd,
// then one option per status, then a closing tag.
WriteLiteral(" option:selected\").text();\r\n        var Statuslist = \"<select class=\'documentSta" +
"tusDdSupport\'  name=\'SupportingDocumentList[\" + OrderSeq + \"].DocStatInd\' >\";" +
"\r\n        var documentStatuses = ");
            
            #line 738 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                          // documentStatuses holds the status table as JSON, written through
                          // Html.Raw so that it is not HTML-encoded. The success handler passes it
                          // to CommonJsHelper.getDropDownListElementString to build the new row's
                          // status select.
                          Write(Html.Raw(Json.Serialize(Model.CdTblDocumentStatus)));

            
            #line default
            #line hidden
WriteLiteral(";\r\n");
            
            #line 739 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
         foreach (SelectListItem item in Model.CdTblDocumentStatus)
            {
                // Each status becomes one option. The value equal to DocumentStatus.OUTSTANDING is
                // marked selected='selected', and the others are plain options.
                if (item.Value == Utility.Standard.Util.Constants.DocumentStatus.OUTSTANDING)
                {
            
            #line default
            #line hidden
WriteLiteral("                ");
WriteLiteral("Statuslist += \"<option selected=\'selected\' value=\'");
            
            #line 742 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                         Write(item.Value);

            
            #line default
            #line hidden
WriteLiteral("\' >");
            
            #line 742 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                         Write(item.Text);

            
            #line default
            #line hidden
WriteLiteral("</option>\";\r\n");
            
            #line 743 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                }
                else
                {
            
            #line default
            #line hidden
WriteLiteral("                ");
WriteLiteral("Statuslist += \"<option value=\'");
            
            #line 746 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                       Write(item.Value);

            
            #line default
            #line hidden
WriteLiteral("\' >");
            
            #line 746 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                   Write(item.Text);

            
            #line default
            #line hidden
WriteLiteral("</option>\";\r\n");
            
            #line 747 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                }
            }
            
            #line default
            #line hidden
// The add posts only the selected description to btnAddSupportingDocument_Click, a URL relative to
// the current page. If the reply carries errors, they are shown and no row is added. Otherwise a
// docRefNo of the text "0" gives status O and no link, while any other value gives status C and a
// view#support#{docRefNo} link. For example, docRefNo "4512" yields status C and the link text
// 4512.
WriteLiteral("        Statuslist += \"</select>\";\r\n\r\n        $.ajax({\r\n            \"type\": \"POST" +
"\",\r\n            \"url\": \"../btnAddSupportingDocument_Click\",\r\n            \"data\"" +
": {SupportingDocument : SupportingDocument },\r\n            \"success\": function " +
"(data, success, json) {\r\n                if (data.errors && data.errors.length >" +
" 0) {\r\n                    displayAjaxErrorMessages(data.errors);\r\n              " +
"  }\r\n                else {\r\n                    $(\'#isAnyDoc\').val(\"true\");\r\n" +
"                    var classname=\'even\';\r\n                    if(OrderSeq%2==0)" +
"\r\n                    {\r\n                        classname = \'odd\';\r\n           " +
"         }\r\n                    var roleGridText = \"\";\r\n                    role" +
"GridText = \"<tr class=\'tr \"+classname+\"\' id=\'tr\" + OrderSeq + \"\'>\";\r\n      " +
"              roleGridText += \"<td><input type=\'hidden\' id=\'SupportingDocumentLis" +
"t_\" + OrderSeq + \"__DocumentDesc\' name=\'SupportingDocumentList[\" + OrderSeq + \"]." +
"DocumentDesc\' value=\'\" + SupportingDocument + \"\'/>\" + SupportingDocument + \"</td>" +
"\";\r\n                    var status= \"\";\r\n                    var docLink = \"\";" +
"\r\n                    if(data.docRefNo == \"0\")\r\n                    {\r\n           " +
"             status = \"O\";\r\n                    }\r\n                    else\r\n    " +
"                {\r\n                        status = \"C\";\r\n                        " +
"docLink = \"<a href=\'javascript:getQueryStringForDMS(\\\"view#support#\" + data.docRefNo" +
" + \"\\\");\'>\"+ data.docRefNo + \"</a>\";\r\n                    }\r\n\r\n                " +
"    roleGridText +=\"<td>\"+CommonJsHelper.getDropDownListElementString(\"Support" +
"ingDocumentList[\" + OrderSeq + \"].DocStatInd\", status,documentStatuses,\"title=" +
"\'");
            
            #line 776 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                       // The status label goes into the new select's title
                                                                       // attribute. After the row is appended,
                                                                       // GetSupportingDocumentList removes the added
                                                                       // description from the dropdown and sets isAnyDoc.
                                                                       // The change handler is then bound again to every
                                                                       // supporting status select, including older ones
                                                                       // that already have one; each copy only checks the Y
                                                                       // radio, so repeated copies have the same effect.
                                                                       Write(Utility.Standard.Resources.AppResources.lblStatus);

            
            #line default
            #line hidden
// The new row's ids and names follow SupportingDocumentList_{n}__Field and
// SupportingDocumentList[n].Field. These are the only forms changeidName rewrites, so other shapes
// would keep stale indices after a delete. data-doc-type comes from the reply's docType, which
// getQueryStringForDMS reads for this row.
WriteLiteral("\' data-doc-type=\'\" + data.docType + \"\' class=\'documentStatusDdSupport\'\")+\"<" +
"/td>\";\r\n                    roleGridText += \"<td>\"+docLink+\"<input type=\'hidden\'" +
" id=\'SupportingDocumentList_\" + OrderSeq + \"__DocRefNbr\' name=\'SupportingDocument" +
"List[\" + OrderSeq + \"].DocRefNbr\' Value=\'\" + data.docRefNo + \"\'>\" + \"<input type" +
"=\'hidden\' id=\'SupportingDocumentList_\" + OrderSeq + \"__DocType\' name=\'Supporting" +
"DocumentList[\" + OrderSeq + \"].DocType\' Value=\'\" + data.docType + \"\'>\" + \"</td>" +
"\";\r\n                    roleGridText += \"<td><a title=\'Delete\' class=\'btn btn-sm b" +
"tn-outline btn-success grid-icon\' href=\'javascript:deleteGridRow(\" + OrderSeq + " +
"\");\'><i class=\'fa fa-trash\'></i></a></td>\";\r\n                    roleGridText +=\" </" +
"tr>\";\r\n                    $(\"#divSupportingDocument > tbody\").append(roleGridTex" +
"t);\r\n                    GetSupportingDocumentList();\r\n\r\n                    $('" +
".documentStatusDdSupport').change(function () {\r\n                        var docSt" +
"atus = $(this).val();\r\n                        if (docStatus == \'O\' || docStatus =" +
"= \'C\') {\r\n                            $(\'[name=\"scanDocumentNowOrLaterForSupportin" +
"gDocs\"][value=\"Y\"]\').prop(\'checked\', true);\r\n                        }\r\n       " +
"             });\r\n\r\n                    //$(\"#");
            
            #line 806 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                         Write(Html.IdFor(m => m.SupportingDocument));

            
            #line default
            #line hidden
// If the request fails, an alert shows the error type and the request object. The setLinkOnAdd
// call after $.ajax runs before the reply arrives, so the scan element reflects a new row only
// once the success handler calls GetSupportingDocumentList. deleteGridRow removes row tr{n},
// renumbers the remaining rows, then rebuilds the dropdown so the removed description can be
// chosen again.
WriteLiteral(" option:selected\").remove();\r\n                }\r\n            },\r\n          " +
"  \"error\": function (errorDesc, ErrorType) {\r\n                alert(\"ErrorType :" +
" \" + ErrorType + \"\\n\" + \"ErrorDesc : \" + errorDesc);\r\n            }\r\n        " +
"});\r\n\r\n        //$(\'#isAnyDoc\').val(\"true\");\r\n        setLinkOnAdd();\r\n    }\r" +
"\n    function deleteGridRow(OrderSeq) {\r\n\r\n        $(\"#divSupportingDocument >" +
" tbody tr[id=\'tr\" + OrderSeq + \"\']\").remove();\r\n        adjustIndex();\r\n        G" +
"etSupportingDocumentList();\r\n    }\r\n    function GetSupportingDocumentList()\r\n " +
"   {\r\n        var SupportingDocumentOption = \"\";//\"<select id=\'");
            
            #line 825 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                     // The id and name written here fall inside a
                                                                     // JavaScript line comment, so
                                                                     // SupportingDocumentOption starts as an empty string
                                                                     // and collects only option tags.
                                                                     Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.SupportingDocument));

            
            #line default
            #line hidden
WriteLiteral("\' name=\'");
            
            #line 825 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                     Write(Utility.Core.Util.CelticGenericHtmlHelper.cNameFor(Html, m => m.SupportingDocument));

            
            #line default
            #line hidden
// For each name in docs, the value of every table input whose id ends in DocumentDesc is compared
// with it. A name with no match becomes an option. For example, docs A, B and C with one row
// described as B yield the options A and C.
WriteLiteral("\'>\";\r\n        var found = false;\r\n        for(var i=0;i<docs.length;i++)\r\n      " +
"  {\r\n            found = false;\r\n            $(\"#divSupportingDocument input[id" +
" $=\'DocumentDesc\']\").each(function (j)\r\n            {\r\n");
// isAnyDoc becomes true when at least one such input exists and false otherwise. setLinkOnAdd then
// applies that value, and the dropdown's options are replaced last.
WriteLiteral("                if (($(this).val() == docs[i]) )\r\n                {\r\n        " +
"            found = true;\r\n                }\r\n            });\r\n            if" +
" (!found) {\r\n                SupportingDocumentOption += \"<option>\" + docs[i] + \"" +
"</option>\";\r\n            }\r\n        }\r\n\r\n        if($(\"#divSupportingDocument" +
" input[id $=\'DocumentDesc\']\").length > 0)\r\n        {\r\n            $(\'#isAnyDoc\')." +
"val(\"true\");\r\n        }\r\n        else{\r\n            $(\'#isAnyDoc\').val(\"false" +
"\");\r\n        }\r\n\r\n        setLinkOnAdd();\r\n        $(\"#");
            
            #line 868 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                     // The dropdown, found by its For id, receives the rebuilt options, which
                     // replace all earlier options along with any selection.
                     Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.SupportingDocument));

            
            #line default
            #line hidden
// adjustIndex walks the rows in order, giving row k the id trk and passing k to changeidName for
// each input and select. changeidName replaces only the first bracketed number in a name and the
// first underscored number in an id. For example, after row 1 of three is deleted,
// SupportingDocumentList[2].DocType becomes SupportingDocumentList[1].DocType and
// SupportingDocumentList_2__DocType becomes SupportingDocumentList_1__DocType. An input whose name
// contains OrderSeq after its first character also gets k as its value.
WriteLiteral("\").html(SupportingDocumentOption);\r\n\r\n    }\r\n\r\n    function adjustIndex() {" +
"\r\n        $(\"#divSupportingDocument >tbody >tr\").each(function (index) {\r\n      " +
"      var row = $(this);\r\n            row[0].id = \"tr\" + index;\r\n            $" +
"(\"input,select\", row).each(function () {\r\n                changeidName(this, in" +
"dex);\r\n            });\r\n            $(\"a\", row).each(function () {\r\n             " +
"   if ($($(this)[0]).attr(\"href\") != undefined) {\r\n                    $($(this)" +
"[0]).attr(\"href\", $($(this)[0]).attr(\"href\").replace(/\\([0-9]+\\)/, \"(\" + index + \"" +
")\"));\r\n                }\r\n            });\r\n        });\r\n    }\r\n    function ch" +
"angeidName(control, index) {\r\n        var name = control.name;\r\n        var i" +
"d = control.id;\r\n\r\n        if (name != undefined) {\r\n            $(control).att" +
"r(\"name\", name.replace(/\\[[0-9]+\\]/, \"[\" + index + \"]\"));\r\n            if ($(c" +
"ontrol).attr(\"name\").indexOf(\"OrderSeq\") > 0) {\r\n                $(control).val(" +
"index);\r\n            }\r\n        }\r\n        if (id != undefined) {\r\n            " +
"$(control).attr(\"id\", id.replace(/_[0-9]+_/, \"_\" + index + \"_\"));\r\n        }\r\n " +
"   }\r\n    $(document).ready(function () {\r\n        GetSupportingDocumentList(" +
");\r\n\r\n        $(\'.documentStatusDdSupport\').change(function () {\r\n            var" +
" docStatus = $(this).val();\r\n            if (docStatus == \'O\' || docStatus == \'C" +
"\') {\r\n                $(\'[name=\"scanDocumentNowOrLaterForSupportingDocs\"][value=" +
"\"Y\"]\').prop(\'checked\', true);\r\n            }\r\n        });\r\n\r\n        $(\'.docu" +
"mentStatusDdFleet\').change(function () {\r\n            var docStatus = $(this)." +
"val();\r\n            if (docStatus == \'O\' || docStatus == \'C\') {\r\n               " +
" $(\'[name=\"scanDocumentNowOrLaterForFleetDocs\"][value=\"Y\"]\').prop(\'checked\', true" +
");\r\n            }\r\n        });\r\n\r\n        OnChange_Flttype();\r\n    });\r\n\r\n    f" +
"unction OnChange_Flttype() {\r\n        var flttype = $(\'#FleetType\').val().spli" +
"t(\"-\");\r\n        disableControlByElement(document.getElementById(\'permanentexp" +
"\'));\r\n        if ($.trim(flttype[0]) == \'");
            
            #line 940 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                             // On ready, the dropdown is rebuilt, both status handlers are bound
                             // and OnChange_Flttype runs once. OnChange_Flttype takes the
                             // FleetType text before the first hyphen, trims it and compares it
                             // with Permanent_Trailer_Fleet and Logo_Fleet_Type. For example, a
                             // value "X - Name" is compared as "X".
                             Write(Utility.Standard.Util.Constants.CMVFleetTypes.Permanent_Trailer_Fleet);

            
            #line default
            #line hidden
WriteLiteral("\' || $.trim(flttype[0]) == \'");
            
            #line 940 "..\..\Views\Document\SupplementDocumentsDetails.cshtml"
                                                                                                                                                       // The two constants are written as JavaScript string
                                                                                                                                                       // literals, so the comparison is exact text equality
                                                                                                                                                       // after trimming.
                                                                                                                                                       Write(Utility.Standard.Util.Constants.CMVFleetTypes.Logo_Fleet_Type);

            
            #line default
            #line hidden
// A match shows divpermanentexp and hides divother; any other fleet type does the reverse.
// $.when($.ready) runs setLinkOnAdd once the document is ready, after isAnyDoc and the scan
// elements exist.
WriteLiteral("\') {\r\n            $(\"#divpermanentexp\").show();\r\n            $(\"#divother\").hide();\r\n" +
"            $(\"#divregblank\").show();\r\n            $(\"#divregmonth\").hide();\r\n" +
"        }\r\n        else {\r\n\r\n            $(\"#divpermanentexp\").hide();\r\n" +
"            $(\"#divother\").show();\r\n            $(\"#divregblank\").hide();\r\n" +
"            $(\"#divregmonth\").show();\r\n        }\r\n    }\r\n\r\n    $.when($.ready).then(function() {\r\n");
// setLinkOnAdd shows the first element with id scanDocumentLink only when isAnyDoc holds exactly
// "true", and hides it otherwise. getQueryStringForDMS splits its argument on '#'. When the second
// part is "support" or "fleet", it appends one "type:status;" pair per select in that table,
// taking the type from data-doc-type. With fleet selects IRF at O and SOU at C, "scan#fleet"
// becomes "scan#fleet#IRF:O;SOU:C;". Any other second part, such as a reference number, appends
// nothing, so "view#4512" is sent as "view#4512#". An empty RedirectionUrl in the reply means the
// reply's Errors are shown instead. A 401 failure raises no alert.
WriteLiteral("        setLinkOnAdd();\r\n    });\r\n\r\n    function setLinkOnAdd() {\r\n        v" +
"ar scanLink = $(\'#scanDocumentLink\');\r\n        //scanLink.show();\r\n        //s" +
"canLink.visibility = true;\r\n        var isAntDoc = $(\'#isAnyDoc\').val();\r\n      " +
"  if (isAntDoc == \"true\") {\r\n            scanLink.show();\r\n        }\r\n        e" +
"lse {\r\n            scanLink.hide();\r\n        }\r\n    }\r\n\r\n    function getQueryS" +
"tringForDMS(requestData) {\r\n        var data = requestData.split(\'#\');\r\n       " +
" let $selectElements;\r\n        var documentDetails = \"\";\r\n\r\n        if (data[" +
"1] === \"support\")\r\n        {\r\n            $selectElements = $(\'#divSupporting" +
"Document\').find(\'select\');\r\n            //for (var i = 0; i < 5; i++) {\r\n    " +
"        //    var document = $(\'input:hidden[name=\"SupportingDocumentList[\' + i " +
"+ \'].DocumentDesc\"]\');\r\n            //    //var document = $(\'select[name=\"Suppo" +
"rtingDocumentList[\' + i + \'].DocumentDesc\"]\');\r\n            //    if (document" +
".length == 0) {\r\n            //        break;\r\n            //    }\r\n            " +
"//    else {\r\n            //        requestData += \"#\" + document[0].value;\r\n   " +
"         //    }\r\n            //}\r\n        }\r\n        else if (data[1] === \"fl" +
"eet\") {\r\n            $selectElements = $(\'#divFleetDocument\').find(\'select\');\r" +
"\n        }\r\n\r\n        if($selectElements){\r\n            for (let i = 0; i < $s" +
"electElements.length; i++) {\r\n                documentDetails += $($selectEleme" +
"nts[i]).attr(\'data-doc-type\') + \':\' + $($selectElements[i]).val() + \';\';\r\n     " +
"       }\r\n        }\r\n\r\n        requestData += \"#\" + documentDetails;\r\n\r\n       " +
" resetAjaxValidationSummary();\r\n        $.get(\"../DocumentTrackingFetchDmsLink\"" +
", { data: requestData })\r\n            .done(function (data) {\r\n                " +
"if (data.RedirectionUrl !== \'\') {\r\n                    eval(data.RedirectionUrl" +
");\r\n                } else {\r\n                    displayAjaxErrorMessages(data" +
".Errors);\r\n                }\r\n            })\r\n            .fail(function (data" +
") {\r\n                if (data.status != 401) {\r\n                    alert(\"A" +
"jax Get Failed. \" + data.responseText)\r\n                }\r\n            });" +
"\r\n    }\r\n\r\n</script>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Each RazorInject property is set through dependency injection when the page is
        /// activated, before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// Url is injected for URL building in the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        /// <summary>
        /// Component invokes the header view component by its ComponentName.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// Json serializes the status table written into documentStatuses in the script.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to SupplementDocumentsDetailsVM, so IdFor and the helper's For methods
        /// derive names from the same model paths the binder reads on the post.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Document.SupplementDocumentsDetailsVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
