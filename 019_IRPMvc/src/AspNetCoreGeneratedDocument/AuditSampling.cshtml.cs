/*
 * Renders the audit sampling screen as a single posted form whose content depends on
 * Model.SelectionPageNo. Stage 0 shows editable inputs for the sample's criteria. On any other
 * stage those values appear as labels, each backed by a hidden input so they still post, and
 * threshold fields and a results grid are added. Stage 1 makes the thresholds editable and adds
 * account entry, Clear and Return, while stage 2 adds Post and a confirmation on Save. The grid is
 * drawn by a DataTables script that asks '../getselectionDetails' for rows, sending SampleId and
 * the two thresholds taken from the SearchDataForInquiry hidden input.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_AuditSelection_AuditSampling), @"mvc.1.0.view", @"/Views/AuditSelection/AuditSampling.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Utility.Core.Util;
    using Utility.Core.Extensions;
    using Utility.Core.Models.Audit;
    using Utility.Core.Models;
    using Utility.Standard.Resources;
    using static Utility.Standard.Util.Constants;
    using static Utility.Standard.Util.ControllerConstants;
    using IRPMvc.Core.Components.IRPPVPageHeader;
    
    /// <summary>
    /// Razor page typed to AuditSelectionVM. ExecuteAsync writes the whole response in document
    /// order, mixing fixed markup with helper output, and the injected properties at the end of the
    /// class supply the helpers it calls.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/AuditSelection/AuditSampling.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute()]
    internal sealed class Views_AuditSelection_AuditSampling : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Audit.AuditSelectionVM>
    {
        #line hidden
        public Views_AuditSelection_AuditSampling()
        {
        }
        
        #pragma warning disable 1998
        /// <summary>
        /// Runs once per request, after the framework has set Model and the injected properties.
        /// Almost every branch tests Model.SelectionPageNo, so a null Model fails at the first
        /// header test. The same stage number is also written to a hidden input, so the browser
        /// script and the next post can both see which stage is shown.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
WriteLiteral("\r\n\r\n");
            
            #line 1 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
  
    // ViewBag values set here are shared with the layout named below, which renders after this
    // body has been written.
    ViewBag.Title = "Audit Sampling - " + Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
    // Setting Layout makes this output the body of _IRPPageLayout, so the form and the script
    // below appear wherever that layout renders its body.
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
    // ViewPath is only stored in ViewBag here, and nothing in this view reads it back.
    ViewBag.ViewPath = "~/views/AuditSelection/AuditSampling.cshtml";
    

#line default
#line hidden
WriteLiteral("\r\n");

            
            #line 12 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
 // Every stage posts through this single form to AuditSelection.ProcessRequest, with displayPage fixed to
 // AuditSampling. The form id is "btn" plus the Save button's key.
 using (Html.BeginForm("ProcessRequest", "AuditSelection", new{ displayPage = DisplayPage.AuditSampling }, FormMethod.Post, new { id = "btn"+Buttons.AuditSelection_Select_SAVE }))
{

            
            #line default
            #line hidden
            #line 14 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
// The validation summary is written at the top of the form on every stage, before any hidden
// fields or headers.
Write(Html.cValidationSummary(false)); 
            
            #line default
            #line hidden
            
            #line 14 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                      ;

            
            #line default
            #line hidden
            
            #line 15 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
// The shared hidden-field partial is rendered inside the form, so whatever inputs it writes are
// posted with every button on every stage.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml"); 
            
            #line default
            #line hidden
            
            #line 16 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
     // Stage 0 gets the plain audit header. Any other stage gets the selection header with EntFun
     // "Selection". Both branches pass DisplayPage.AuditSelection to the header component, while
     // the form itself posts displayPage AuditSampling.
     if (Model.SelectionPageNo == 0)
    {
        

#line default
#line hidden
            
            #line 18 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
   // The header is rendered by the view component named by
   // IRPPVPageHeaderViewComponent.ComponentName, with an anonymous object carrying the display
   // page and the header model.
   Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = DisplayPage.AuditSelection, model = new PageHeaderModel { PageDetail = AppResources.hdrAudit } }));

            
            #line default
            #line hidden
            
            #line 18 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                                                                ;

            
            #line default
            #line hidden
            
            #line 19 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
    }
    else
    {

        
            
            #line default
            #line hidden
            
            #line 21 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
   // Apart from the heading resource, EntFun is the only difference from the stage 0 header call.
   Write(await Component.InvokeAsync(IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = DisplayPage.AuditSelection, model = new PageHeaderModel { PageDetail = AppResources.hdrAuditSelection, EntFun = "Selection" } }));

            
            #line default
            #line hidden
            
            #line 21 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                                                                                                                ;

            
            #line default
            #line hidden
            
            #line 22 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
    }
    

#line default
#line hidden
// mainDiv stays open until just before the script, so the button bar and the results grid sit
// inside it. The inner wrapper and box-wrapper close after the field row.
WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n");
            
            #line 26 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
             // Only stage 0 shows the extra sampling heading, so on later stages the box starts
             // with the general audit heading.
             if (Model.SelectionPageNo == 0)
            {

#line default
#line hidden
WriteLiteral("                    <div class=\"box-title\"><h4>");
            
            #line 28 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                      Write(AppResources.hdrAuditSampling);

#line default
#line hidden
WriteLiteral("</h4></div>\r\n");
            
            #line 29 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
            }

#line default
#line hidden
// This heading is written on every stage, directly above the field row.
WriteLiteral("                <div class=\"box-title\">\r\n                    <h4>");
            
            #line 31 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
           Write(AppResources.hdrAudit);

#line default
#line hidden
// Each field sits in its own Bootstrap column, so the row shows four fields per line at xl, three
// at lg and two at md and sm widths.
WriteLiteral("</h4>\r\n                </div>\r\n\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
            #line 37 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       // These three hidden inputs are written on every stage, and the script
                       // looks them up by name. SampleId becomes the grid's Id parameter,
                       // SearchDataForInquiry is split at "#" into the two thresholds, and
                       // SelectionPageNo decides whether the delete column shows and whether Save
                       // asks for confirmation. Renaming any of these properties means changing
                       // the matching selectors in the script as well.
                       Write(Html.cHiddenFor(m => m.SampleId));

#line default
#line hidden
WriteLiteral("\r\n                                ");
            
            #line 38 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       // SearchDataForInquiry is expected to hold the thresholds as "small#large".
                       // For example, "500#2000" makes the grid request send SmallThreshold 500
                       // and LargeThreshold 2000.
                       Write(Html.cHiddenFor(m => m.SearchDataForInquiry));

#line default
#line hidden
WriteLiteral("\r\n                                ");
            
            #line 39 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       // Because it is inside the form, this input also carries the stage number
                       // back with whichever button is pressed.
                       Write(Html.cHiddenFor(m => m.SelectionPageNo));

#line default
#line hidden
WriteLiteral("\r\n                                ");
            
            #line 40 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       // Every criteria field uses the same pattern. A label comes first. On stage
                       // 0 an editable input follows. On other stages a label shows the current
                       // value, with a hidden input so the value still posts.
                       Write(Html.cLabelFor(m => m.AuditYear, AppResources.lblAuditYear));

#line default
#line hidden
WriteLiteral("\r\n                            </div>\r\n\r\n");
            
            #line 43 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            if (Model.SelectionPageNo == 0)
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-box\">\r\n                                        ");
            
            #line 46 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // The year list is rebuilt from the server's current date on
                                    // each render. For current year Y it offers Y+1, Y, Y-1, Y-2,
                                    // Y-3 and Y-4, which is six entries, newest first. Only Text
                                    // is set on each item, and none is marked Selected here.
                                    Write(Html.cDropDownListFor(m => m.AuditYear, new List<SelectListItem>
                                    {
                                        new SelectListItem(){Text = (DateTime.Today.Year + 1).ToString()},
                                        new SelectListItem(){Text = DateTime.Today.Year.ToString()},
                                        new SelectListItem(){Text = (DateTime.Today.Year - 1).ToString()},
                                        new SelectListItem(){Text = (DateTime.Today.Year - 2).ToString()},
                                        new SelectListItem(){Text = (DateTime.Today.Year - 3).ToString()},
                                        new SelectListItem(){Text = (DateTime.Today.Year - 4).ToString()}
                                    }));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 55 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }
                            else
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-label\">\r\n                                        ");
            
            #line 58 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // AuditYear is shown as label text, and HiddenFor posts the
                                    // same value again. Labels are not submitted by a form, so
                                    // without the hidden input the year would drop out of later
                                    // posts.
                                    Write(Html.cLabelFor(m => m.AuditYear, Model.AuditYear.ToString()));

#line default
#line hidden
WriteLiteral("\r\n                                        ");
            
            #line 59 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // The read-only branches use the plain HiddenFor, while the
                                    // three stage-independent hidden fields above use cHiddenFor.
                                    Write(Html.HiddenFor(m => m.AuditYear));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 61 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }

#line default
#line hidden
WriteLiteral("\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
            #line 66 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       Write(Html.cLabelFor(m => m.AuditYearDuration, AppResources.lblAnalysisDurationYr));

#line default
#line hidden
WriteLiteral("\r\n                            </div>\r\n\r\n");
            
            #line 69 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            // Duration follows the same stage rule. On stage 0 it is a free text
                            // box, with no length or range limit set in this view.
                            if (Model.SelectionPageNo == 0)
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-box\">\r\n                                        ");
            
            #line 72 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // AuditYearDuration is later shown with ToString(), so its
                                    // read-only form is the model value's default string form.
                                    Write(Html.cTextBoxFor(m => m.AuditYearDuration));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 74 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }
                            else
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-label\">\r\n                                        ");
            
            #line 77 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    Write(Html.cLabelFor(m => m.AuditYearDuration, Model.AuditYearDuration.ToString()));

#line default
#line hidden
WriteLiteral("\r\n                                        ");
            
            #line 78 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    Write(Html.HiddenFor(m => m.AuditYearDuration));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 80 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }

#line default
#line hidden
WriteLiteral("\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
            #line 85 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       Write(Html.cLabelFor(m => m.CountyCd, AppResources.lblCountyCode));

#line default
#line hidden
WriteLiteral("\r\n                            </div>\r\n\r\n");
            
            #line 88 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            if (Model.SelectionPageNo == 0)
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-box\">\r\n                                        ");
            
            #line 91 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // The county choices are taken as they are from
                                    // Model.CountycodeList. This view builds no fallback list for
                                    // it.
                                    Write(Html.cDropDownListFor(m => m.CountyCd, Model.CountycodeList));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 93 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }
                            else
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-label\">\r\n                                        ");
            
            #line 96 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // On later stages the raw CountyCd value is shown, with no
                                    // lookup into CountycodeList for display text.
                                    Write(Html.cLabelFor(m => m.CountyCd, Model.CountyCd));

#line default
#line hidden
WriteLiteral("\r\n                                        ");
            
            #line 97 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    Write(Html.HiddenFor(m => m.CountyCd));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 99 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }

#line default
#line hidden
WriteLiteral("\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
            #line 104 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       Write(Html.cLabelFor(m => m.Application, AppResources.lblApplication));

#line default
#line hidden
WriteLiteral("\r\n                            </div>\r\n\r\n");
            
            #line 107 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            if (Model.SelectionPageNo == 0)
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-box\">\r\n                                        ");
            
            #line 110 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // The Application dropdown has a single fixed entry, "IRP", so
                                    // on stage 0 this list offers no other value.
                                    Write(Html.cDropDownListFor(m => m.Application, new List<SelectListItem>{new SelectListItem(){Text = "IRP"}}));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 112 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }
                            else
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-label\">\r\n                                        ");
            
            #line 115 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // On later stages Application is shown and posted as whatever
                                    // value the model already holds.
                                    Write(Html.cLabelFor(m => m.Application, Model.Application));

#line default
#line hidden
WriteLiteral("\r\n                                        ");
            
            #line 116 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    Write(Html.HiddenFor(m => m.Application));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 118 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }

#line default
#line hidden
WriteLiteral("\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
            #line 123 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       Write(Html.cLabelFor(m => m.SampleName, AppResources.lblSampleName));

#line default
#line hidden
WriteLiteral("\r\n                            </div>\r\n\r\n");
            
            #line 126 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            if (Model.SelectionPageNo == 0)
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-box\">\r\n                                        ");
            
            #line 129 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // SampleName is free text on stage 0. This view sets no length
                                    // limit for it.
                                    Write(Html.cTextBoxFor(m => m.SampleName));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 131 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }
                            else
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-label\">\r\n                                        ");
            
            #line 134 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // The read-only sample name is shown as the raw model string.
                                    Write(Html.cLabelFor(m => m.SampleName, Model.SampleName));

#line default
#line hidden
WriteLiteral("\r\n                                        ");
            
            #line 135 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    Write(Html.HiddenFor(m => m.SampleName));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 137 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }

#line default
#line hidden
WriteLiteral("\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
            #line 142 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       Write(Html.cLabelFor(m => m.AuditorName, AppResources.lblAuditorName));

#line default
#line hidden
WriteLiteral("\r\n                            </div>\r\n\r\n");
            
            #line 145 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            if (Model.SelectionPageNo == 0)
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-box\">\r\n                                        ");
            
            #line 148 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // AuditorName is entered on stage 0 only. Afterwards it
                                    // travels through the hidden input below.
                                    Write(Html.cTextBoxFor(m => m.AuditorName));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 150 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }
                            else
                            {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-label\">\r\n                                        ");
            
            #line 153 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    Write(Html.cLabelFor(m => m.AuditorName, Model.AuditorName));

#line default
#line hidden
WriteLiteral("\r\n                                        ");
            
            #line 154 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    Write(Html.HiddenFor(m => m.AuditorName));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 156 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            }

#line default
#line hidden
WriteLiteral("                        </div>\r\n\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
            #line 162 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                           Write(Html.cLabelFor(m => m.SamplingType, AppResources.lblSamplingType));

#line default
#line hidden
WriteLiteral("\r\n                            </div>\r\n\r\n");
            
            #line 165 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                if (Model.SelectionPageNo == 0)
                                {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-box\">\r\n                                        ");
            
            #line 168 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // The sampling types come from Model.SamplingTypeList. The
                                    // type chosen here controls the percentage box's maxlength on
                                    // the next render, not straight away.
                                    Write(Html.cDropDownListFor(m => m.SamplingType, Model.SamplingTypeList));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 170 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                }
                                else
                                {

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-label\">\r\n                                        ");
            
            #line 173 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    Write(Html.cLabelFor(m => m.SamplingType, Model.SamplingType));

#line default
#line hidden
WriteLiteral("\r\n                                        ");
            
            #line 174 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    Write(Html.HiddenFor(m => m.SamplingType));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 176 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                }

#line default
#line hidden
WriteLiteral("\r\n                        </div>\r\n\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
            
            #line 181 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                           Write(Html.cLabelFor(m => m.SamplePercentage, AppResources.lblSamplePercentage));

#line default
#line hidden
WriteLiteral("\r\n\r\n                            </div>\r\n\r\n");
            
            #line 184 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                if (Model.SelectionPageNo == 0)
                                {
                                    // Model.SamplingType must not be null on stage 0, because
                                    // Equals is called on it. "N" gives a 10-character limit and
                                    // any other type gives 3, so a value such as "100" just fits.
                                    // The limit is fixed at render time, and no script here
                                    // changes it when the dropdown changes.
                                    string val = Model.SamplingType.Equals("N") ? "10" : "3";

#line default
#line hidden
WriteLiteral("                                    <div class=\"input-box\">\r\n                                        ");
            
            #line 187 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // The limit is passed as a maxlength HTML attribute, so the
                                    // browser limits only the number of characters, not the
                                    // numeric range.
                                    Write(Html.cTextBoxFor(m => m.SamplePercentage, new Dictionary<string, object> { { "maxlength", val } }));

#line default
#line hidden
WriteLiteral("\r\n                                        ");
            
            #line 188 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // Html.Label with "%" renders a label whose text is the
                                    // percent sign, placed next to the box.
                                    Write(Html.Label("%"));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 190 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                }
                                else
                                {

#line default
#line hidden
WriteLiteral(" <div class=\"input-label\">\r\n                                        ");
            
            #line 192 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    // On later stages the percentage is shown with ToString() and
                                    // posted back through the hidden copy below.
                                    Write(Html.cLabelFor(m => m.SamplePercentage, Model.SamplePercentage.ToString()));

#line default
#line hidden
WriteLiteral("\r\n                                        ");
            
            #line 193 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                    Write(Html.HiddenFor(m => m.SamplePercentage));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n");
            
            #line 195 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                }

#line default
#line hidden
WriteLiteral("                        </div>\r\n\r\n");
            
            #line 198 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                            // Threshold fields exist only after stage 0. Every nonzero stage shows
                            // them, but they are editable only on stage 1.
                            if (Model.SelectionPageNo != 0)
                            {

#line default
#line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n                                        ");
            
            #line 201 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                   // The label text depends on the AuditSelection_Mileage setting:
                                   // "N" picks the _unit variant of the resource and any other
                                   // value picks the plain one. The small threshold uses the same
                                   // test, so both labels switch together.
                                   Write(Html.cLabelFor(m => m.LargeThreshold, Utility.Standard.Util.Constants.UtilSettings.AuditSelection_Mileage.Equals("N") ? AppResources.lblLargeThreshold_unit : AppResources.lblLargeThreshold));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n\r\n");
            
            #line 204 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                        // Stage 1 is the only editable case. Stage 2, and any
                                        // other nonzero stage, shows the value as a label with a
                                        // hidden copy.
                                        if (Model.SelectionPageNo == 1)
                                        {

#line default
#line hidden
WriteLiteral("                                            <div class=\"input-box\">\r\n                                                ");
            
            #line 207 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                           // The inline style narrows the box to 120px through the
                                           // helper's attribute dictionary.
                                           Write(Html.cTextBoxFor(m => m.LargeThreshold, new Dictionary<string, object> { { "style", "width:120px; " } }));

#line default
#line hidden
WriteLiteral("\r\n                                            </div>\r\n");
            
            #line 209 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
WriteLiteral("                                            <div class=\"input-label\">\r\n                                                ");
            
            #line 212 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                           // The threshold is shown with ToString() and posted
                                           // back unchanged through the hidden input that follows.
                                           Write(Html.cLabelFor(m => m.LargeThreshold, Model.LargeThreshold.ToString()));

#line default
#line hidden
WriteLiteral("\r\n\r\n                                                ");
            
            #line 214 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                           Write(Html.HiddenFor(m => m.LargeThreshold));

#line default
#line hidden
WriteLiteral("\r\n                                            </div>\r\n");
            
            #line 216 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                        }

#line default
#line hidden
            
            #line 217 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                               // The account label comes after the input or value, inside the same
                               // column, on every nonzero stage.
                               Write(Html.Label(AppResources.lblLargeAcc));

#line default
#line hidden
WriteLiteral("                                </div>\r\n");
            
            #line 218 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                

#line default
#line hidden
WriteLiteral("                                <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                    <div class=\"input-label\">\r\n                                        ");
            
            #line 221 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                   Write(Html.cLabelFor(m => m.SmallThreshold, Utility.Standard.Util.Constants.UtilSettings.AuditSelection_Mileage.Equals("N") ? AppResources.lblSmallThreshold_unit : AppResources.lblSmallThreshold));

#line default
#line hidden
WriteLiteral("\r\n                                    </div>\r\n\r\n");
            
            #line 224 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                        if (Model.SelectionPageNo == 1)
                                        {

#line default
#line hidden
WriteLiteral("                                            <div class=\"input-box\">\r\n                                                ");
            
            #line 227 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                           // The small threshold box gets the same 120px width as
                                           // the large one, so the two line up.
                                           Write(Html.cTextBoxFor(m => m.SmallThreshold, new Dictionary<string, object> { { "style", "width:120px; " } }));

#line default
#line hidden
WriteLiteral("\r\n                                            </div>\r\n");
            
            #line 229 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                        }
                                        else
                                        {

#line default
#line hidden
WriteLiteral("                                            <div class=\"input-label\">\r\n                                                ");
            
            #line 232 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                           Write(Html.cLabelFor(m => m.SmallThreshold, Model.SmallThreshold.ToString()));

#line default
#line hidden
WriteLiteral("\r\n                                                ");
            
            #line 233 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                           Write(Html.HiddenFor(m => m.SmallThreshold));

#line default
#line hidden
WriteLiteral("\r\n                                            </div>\r\n");
            
            #line 235 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                        }

#line default
#line hidden
            
            #line 236 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                               // As with the large threshold, this trailing label is written on
                               // every nonzero stage.
                               Write(Html.Label(AppResources.lblSmallAcc));

#line default
#line hidden
WriteLiteral("                                </div>\r\n");
            
            #line 237 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                // AccountNo has an input only on stage 1 and no read-only copy, so
                                // nothing is posted for it from other stages.
                                if (Model.SelectionPageNo == 1)
                                {

#line default
#line hidden
WriteLiteral("                                    <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                        <div class=\"input-label\">");
            
            #line 239 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                                             Write(Html.cLabelFor(m => m.AccountNo, AppResources.lblAddAcc));

#line default
#line hidden
WriteLiteral("</div>\r\n                                        <div class=\"input-box\">");
            
            #line 240 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                                          Write(Html.cTextBoxFor(m => m.AccountNo));

#line default
#line hidden
WriteLiteral("</div>\r\n                                    </div>\r\n");
            
            #line 242 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                }
                            }

#line default
#line hidden
// These closing tags end the field row and the criteria box. The button bar follows, still inside
// mainDiv.
WriteLiteral("                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n        <div class=\"bottom-button middleButton\">\r\n\r\n            <ul>\r\n");
            
            #line 251 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                        // The buttons depend on the stage. Clear and Return appear only on stage
                        // 1, Post only on stage 2, and Preview and Help on every stage except 2.
                        // Save and Quit appear on all stages.
                        if (Model.SelectionPageNo == 1)
                        {

#line default
#line hidden
WriteLiteral("                    <li>");
            
            #line 253 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                   Write(Html.cButton(Buttons.CommonButton_CLEAR));

#line default
#line hidden
WriteLiteral("</li>");
            
            #line 253 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                                                 }

#line default
#line hidden
WriteLiteral("                <li>");
            
            #line 254 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
               // Save runs giveAlert first. When giveAlert returns false, the handler returns
               // false and the click goes no further.
               Write(Html.cButton(Buttons.AuditSelection_Select_SAVE,
                       "if(!giveAlert()) return false;", false));

#line default
#line hidden
WriteLiteral("</li>\r\n");
            
            #line 255 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                        if (Model.SelectionPageNo == 2)
                        {

#line default
#line hidden
WriteLiteral("                        <li>");
            
            #line 257 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       // Post is offered only on stage 2, which is also the stage on which Save
                       // asks for confirmation.
                       Write(Html.cButton(Buttons.CommonButton_POST));

#line default
#line hidden
WriteLiteral("</li>");
            
            #line 257 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                                                    }

#line default
#line hidden
            
            #line 258 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                         if (Model.SelectionPageNo != 2)
                        {

#line default
#line hidden
WriteLiteral("                        <li>");
            
            #line 260 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       // Preview is hidden on stage 2 and shown on stages 0 and 1.
                       Write(Html.cButton(Buttons.AuditSelection_Preview));

#line default
#line hidden
WriteLiteral("</li>");
            
            #line 260 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                                                    }

#line default
#line hidden
WriteLiteral("                <li>");
            
            #line 261 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
               // Quit goes ahead only when giveAlertMessageForQuit returns true. It is passed as
               // the named onClick argument, not by position as with Save.
               Write(Html.cButton(Buttons.CommonButton_QUIT,
                       onClick: "if(!giveAlertMessageForQuit()) return false"));

#line default
#line hidden
WriteLiteral("</li>\r\n");
            
            #line 262 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                        if (Model.SelectionPageNo == 1)
                        {

#line default
#line hidden
WriteLiteral("                        <li>");
            
            #line 264 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       // Return appears on stage 1 only, next to Clear.
                       Write(Html.cButton(Buttons.CommonButton_RETURN));

#line default
#line hidden
WriteLiteral("</li>");
            
            #line 264 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                                                      }

#line default
#line hidden
            
            #line 265 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                         if (Model.SelectionPageNo != 2)
                        {

#line default
#line hidden
WriteLiteral("                        <li>");
            
            #line 267 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       // Help is passed HelpModule.ManageInv as its module and is hidden on stage
                       // 2.
                       Write(Html.cButton(Buttons.General_Buttons_Help, HelpModule.ManageInv));

#line default
#line hidden
WriteLiteral("</li>");
            
            #line 267 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                                                          }

#line default
#line hidden
WriteLiteral("\r\n            </ul>\r\n\r\n        </div>\r\n\r\n\r\n");
            
            #line 272 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                // The results grid is written only for nonzero stages. Its table id is what the
                // script binds DataTables to.
                if (Model.SelectionPageNo != 0)
                {
                

#line default
#line hidden
// The table body is left empty because DataTables fills it from the server after the page loads.
// The seven header cells must stay in the same order as the column definitions in the script.
WriteLiteral("                <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n                    <div class=\"box-wrapper\">\r\n                        <div class=\"box-content\">\r\n                            <table id=\"AudSelTable\" width=\"100\" class=\"table dataTable table-bordered\">\r\n                                <thead>\r\n                                    <tr>\r\n                                        <th id=\"chkDel\">");
            
            #line 282 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                                  // The first header labels the delete-checkbox
                                                  // column, which the script hides unless the stage is
                                                  // 1.
                                                  Write(AppResources.btnDelete);

#line default
#line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
            #line 283 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                       // Columns 1 to 6 follow the same order as the sName entries
                                       // in the script, from account number through mileage.
                                       Write(AppResources.lblAccountNo);

#line default
#line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
            #line 284 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                       Write(AppResources.lblFleetNo);

#line default
#line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
            #line 285 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                       Write(AppResources.lblFleetExpMMYYYY);

#line default
#line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
            #line 286 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                       Write(AppResources.lblTypeofAccount);

#line default
#line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
            #line 287 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                       Write(AppResources.lblTotalUnit);

#line default
#line hidden
WriteLiteral("</th>\r\n                                        <th>");
            
            #line 288 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                       Write(AppResources.lblMileage);

#line default
#line hidden
WriteLiteral("</th>\r\n                                    </tr>\r\n                                </thead>\r\n                                <tbody></tbody>\r\n                            </table>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n");
            
            #line 296 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                }

#line default
#line hidden
// The table is set up with the legacy DataTables options: server-side processing, no search box,
// no page-size picker and full-number pagination. The call runs while the script is being parsed,
// which works because the table markup comes before it in the page.
WriteLiteral("\r\n\r\n    </div>\r\n    <script type=\"text/javascript\">\r\n                        $.when($.ready).then(function () {\r\n                        });\r\n        $(\"#AudSelTable\").dataTable({\r\n            \"bJQueryUI\": false,\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"bServerSide\": true,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"bPaginate\": true,\r\n            \"aLengthMenu\": [");
            
            #line 307 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                       // BLOCK_SIZE is written into the script as raw text, so it must render as a
                       // plain number, for example 20. It serves as both the single length option
                       // and the page size.
                       Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
            
            #line 308 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                               Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
// Each request is sent as a POST to a path relative to the current page URL. Its jqXHR is stored
// on the settings so that fnDrawCallback can read the JSON response. The error handler passes the
// jqXHR object to alert, which shows its string form rather than a message.
WriteLiteral("),\r\n            \"sAjaxSource\": '../getselectionDetails',\r\n            \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                oSettings.jqXHR = $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": sSource,\r\n                    \"data\": aoData,\r\n                    \"success\": function (data, success, json) {\r\n\r\n                        fnCallback(data);\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
            
            #line 318 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                                              // When the server sets isServerSide to false, the
                                                              // current page is recomputed from the start row. A
                                                              // start of 40 with BLOCK_SIZE "20" gives 40 / "20" =
                                                              // 2, because JavaScript turns the quoted text into a
                                                              // number for the division. page(2).draw(false) then
                                                              // redraws the third page and keeps the paging
                                                              // position.
                                                              Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
// fnServerParams adds three values to every grid request. If SearchDataForInquiry has no "#",
// split("#")[1] is undefined and LargeThreshold gets no real value. If it has more than one "#",
// only the first two parts are used.
WriteLiteral("\");\r\n                            $(\'#AudSelTable\').DataTable().page(pageno).draw(false);\r\n                        }\r\n                    },\r\n                    \"error\": function (data) {\r\n                        alert(data);\r\n                    }\r\n                });\r\n            },\r\n            \"fnServerParams\": function (aoData) {\r\n                var SampleId = $(\'input:hidden[name= SampleId ]\');\r\n                var Threshold = $(\'input:hidden[name= SearchDataForInquiry ]\');\r\n\r\n                //var LargeThreshold = $(\'input:hidden[name= LargeThreshold ]\');\r\n\r\n                aoData.push({ \"name\": \"");
            
            #line 330 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                                // Id, SmallThreshold and LargeThreshold are the parameter names
                                // sent to the server. They are written as plain text into a
                                // JavaScript string, so they must not contain quotes.
                                Write("Id");

#line default
#line hidden
WriteLiteral("\", \"value\": SampleId.val() },\r\n                    { \"name\": \"");
            
            #line 331 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                             Write("SmallThreshold");

#line default
#line hidden
WriteLiteral("\", \"value\": Threshold[0].value.split(\"#\")[0] },\r\n                    { \"name\": \"");
            
            #line 332 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                             Write("LargeThreshold");

#line default
#line hidden
// After each draw, bServerSide is replaced with the isServerSide flag from the latest response, so
// that flag decides whether later paging is fetched or taken from rows already loaded. Column 0 is
// visible only when the hidden SelectionPageNo equals 1, and == treats the string "1" as equal to
// the number 1. Each checkbox id is "chkDelete" plus the row's first cell, full[0], and that same
// value is passed to delChkChecked.
WriteLiteral("\", \"value\": Threshold[0].value.split(\"#\")[1] });\r\n            },\r\n            \"fnDrawCallback\": function (oSettings) {\r\n                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;\r\n            },\r\n            \"aoColumnDefs\": [\r\n                {\r\n                    \"aTargets\": [0],\r\n                    \"bSearchable\": false,\r\n                    \"bSortable\": false,\r\n                    \"bVisible\": $(\'input:hidden[name= SelectionPageNo ]\').val() == 1,\r\n                    \"sWidth\": \"3%\",\r\n                    \"mRender\": function (data, type, full) {\r\n\r\n                        var SelectionPageNo = $(\'input:hidden[name= SelectionPageNo ]\');\r\n                        return \'<input type=\"checkbox\" aria-label=\"Checkbox\" id=\"chkDelete\' + full[0] + \'\" onclick = \\\'javascript : delChkChecked(\"\' + full[0] + \'\",this)\\\' />\'\r\n                    }\r\n\r\n                },\r\n                { \"aTargets\": [1], \"sName\": \"");
            
            #line 355 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                         // sName gives each data column the field name DataTables reports to the
                         // server, so sort requests refer to ACCOUNT_NBR, FL_NBR and the rest.
                         // Columns 1 to 6 match the header cells in order, and their widths plus
                         // the 3% checkbox column add up to 98%.
                         Write("ACCOUNT_NBR");

#line default
#line hidden
WriteLiteral("\", \"sWidth\": \"8%\", \'sClass\': \'leftAlign\' },\r\n                { \"aTargets\": [2], \"sName\": \"");
            
            #line 356 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                         Write("FL_NBR");

#line default
#line hidden
WriteLiteral("\", \"sWidth\": \"15%\", \'sClass\': \'leftAlign\' },\r\n                { \"aTargets\": [3], \"sName\": \"");
            
            #line 357 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                         Write("FL_EXP_CCYY");

#line default
#line hidden
WriteLiteral("\", \"sWidth\": \"15%\", \'sClass\': \'leftAlign\' },\r\n                { \"aTargets\": [4], \"sName\": \"");
            
            #line 358 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                         Write("SIZE_F");

#line default
#line hidden
WriteLiteral("\", \"sWidth\": \"15%\", \'sClass\': \'leftAlign\' },\r\n                { \"aTargets\": [5], \"sName\": \"");
            
            #line 359 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                         Write("TOTAL_UNITS");

#line default
#line hidden
WriteLiteral("\", \"sWidth\": \"15%\", \'sClass\': \'leftAlign\' },\r\n                { \"aTargets\": [6], \"sName\": \"");
            
            #line 360 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"
                         // MLG_Q names the mileage column, the last of the seven. Adding a column
                         // needs a header cell, a definition here and a matching position in each
                         // row array the server returns.
                         Write("MLG_Q");

#line default
#line hidden
// delChkChecked keeps the ids of rows marked for deletion in the grid_argument hidden input as one
// string, each id prefixed by "#", for example "#A17#B22". Checking a box appends "#" plus the id
// when it is not already there. Unchecking cuts "#" plus the id out when it is there, so unchecking
// A17 leaves "#B22". Only this string reaches the server, because the checkboxes have no name and are
// not posted. Rows that are drawn again come back unchecked even though their ids stay in the
// string.
WriteLiteral("\", \"sWidth\": \"15%\", \'sClass\': \'leftAlign\' },\r\n\r\n\r\n            ]\r\n        });\r\n\r\n                        function delChkChecked(delId, event) {\r\n\r\n                            var value = $(\'input:hidden[name= grid_argument ]\').val();\r\n                            var index = (value + \"#\").indexOf(\"#\" + delId + \"#\");\r\n                            if (event.checked)\r\n                            { if (index == -1) value += \"#\" + delId; }\r\n                            else if (index != -1)\r\n                            {\r\n                                var val1 = value.substring(0, index)\r\n                                var val2 = value.substring(index + delId.length + 1, value.length)\r\n                                value = val1 + val2\r\n                            }\r\n                            $(\'input:hidden[name= grid_argument ]\').val(value);\r\n                        }\r\n                        function giveAlert()\r\n                        {\r\n                            var val  = true;\r\n                            if($(\'input:hidden[name= Sele");
// This literal continues the previous one in the middle of a word, so together they read
// SelectionPageNo. giveAlert asks for confirmation only on stage 2. If the user cancels, it calls
// ProgressBarUi.HideProgress and returns false, which stops Save. On every other stage it returns
// true.
WriteLiteral("ctionPageNo ]\').val() == 2)\r\n                                val= confirm(\'Are you sure you want to continue?\');\r\n                            if(!val)\r\n                                ProgressBarUi.HideProgress();\r\n                            return val;\r\n                        }\r\n    </script>\r\n");
            
            #line 397 "Areas/AuditSelection/Views/AuditSelection/AuditSampling.cshtml"

}

#line default
#line hidden
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are set from the request's services before ExecuteAsync
        /// runs. This class never assigns them itself, since their setters are private and only the
        /// framework fills them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        /// <summary>
        /// Component is the view-component helper that renders the page header in both header
        /// branches.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is typed to AuditSelectionVM, which is what lets the m =&gt; m.Property lambdas
        /// above resolve against the model's properties.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Audit.AuditSelectionVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
