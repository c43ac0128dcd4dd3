/*
 * Renders the admin audit upload page: a multipart form that posts to the Admin controller's
 * ProcessRequest action with formAction set to IRP_221, a file picker bound to AuditFilePath, two
 * rows of buttons, and a grid of report files. The grid is filled in the browser by DataTables,
 * which posts to fillAuditUploadGridView. It loads on page load only when the model's
 * form_button_Name equals the UTL070 button value; otherwise it stays hidden until fillGridView
 * runs. Each grid row posts back as AuditFileList[i].FullName plus an optional
 * AuditFileList[i].isSelect, so a later post binds to a list by row index. A row's view link posts
 * its file path to ViewTransmittalReport_View_Click.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Admin_AuditUpload), @"mvc.1.0.view", @"/Views/Admin/VIEW_AUDIT_UPLOAD_PAGE.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.Razor.TagHelpers;
    using Microsoft.AspNetCore.Html;
    using Utility.Core.Extensions;
    using Utility.Core.Models;
    using Utility.Core.Models.Admin;
    using Utility.Standard.Util;
    using Utility.Standard.Resources;
    using Utility.Core.Util;
    using static Utility.Standard.Util.Constants;
    
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Admin/VIEW_AUDIT_UPLOAD_PAGE.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Admin_AuditUpload : Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Admin.AuditUploadVM>
    {
        #line hidden
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; }
        
        #line default
        
        #line hidden
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }
        
        #line default
        
        #line hidden
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }
        
        #line default
        
        #line hidden
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        
        #line default
        
        #line hidden
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        
        #line default
        
        #line hidden
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        
        #line default
        
        #line hidden
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        
        #line default
        
        #line hidden
        /// <summary>
        /// Typed to AuditUploadVM, so expressions such as m =&gt; m.AuditFilePath in LabelFor and
        /// IdFor resolve against the page model and produce matching names.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Admin.AuditUploadVM> Html { get; private set; }
        
        #line default
        
        #line hidden
        #pragma warning restore 1998
        /// <summary>
        /// Writes the page in document order: literal HTML and computed values take turns, so
        /// moving a Write or WriteLiteral call moves that piece of markup in the response.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 18 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
  
    // Setting Layout makes the shared IRP layout wrap everything this body writes.
    Layout = "~/Views/Shared/_IRPPageLayout.cshtml";

    // The tab title is a fixed prefix plus the shared default IRP title resource, for example
    // "AuditUpload - " followed by that resource text.
    ViewBag.Title ="AuditUpload - " + AppResources.lblDefaultTitleIRP;
    ViewBag.ViewPath = "~/Views/Admin/AuditUpload.cshtml";

#line default
#line hidden
#nullable disable
#nullable restore
#line 50 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
 // The using block disposes the form at its closing brace, which writes the closing form tag, so
 // everything up to the bottom UTL070 button list is inside the form and the script after it is
 // outside. The multipart enctype is required for the file input to send the file's contents
 // rather than only its name.
 using (Html.BeginForm("ProcessRequest", "Admin", new { formAction = Utility.Standard.Util.ControllerConstants.DisplayPage.IRP_221 }, FormMethod.Post, htmlAttributes: new { @enctype = "multipart/form-data" }))
{

#line default
#line hidden
#nullable disable
#nullable restore
#line 51 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
// Placed first inside the form, so server messages appear above the page header and the upload
// box.
Write(Html.cValidationSummary(false));

#line default
#line hidden
#nullable disable
#nullable restore
#line 52 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
// Rendered inside the form, so any fields this partial writes are posted along with the upload.
await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");

#line default
#line hidden
#nullable disable
#nullable restore
#line 54 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
// The header component gets the DirectorPageHeader value cast to DisplayPage and a breadcrumb text
// of the Admin header resource, " > ", and the Audit header resource.
Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = (Utility.Standard.Util.ControllerConstants.DisplayPage)UIControllerConstants.DirectorPageHeader,
                                                           model = new PageHeaderModel
                                                           {
                                                               PageDetail = AppResources.hdrAdmin + " > " + AppResources.hdrAudit
                                                           }
                            }));

#line default
#line hidden
#nullable disable
            // The default-button attribute names btnProceed as the button tied to this block.
            WriteLiteral("    <div class=\"mainDiv\" default-button=\"btnProceed\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\"><h4>");
#nullable restore
#line 61 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
                                       Write(AppResources.hdrIRPAuditDetails);

#line default
#line hidden
#nullable disable
            WriteLiteral("</h4></div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-6 col-lg-6 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                               ");
#nullable restore
#line 66 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
                          // The label's for attribute comes from the same AuditFilePath expression
                          // that IdFor uses for the input below, so the label points at the file
                          // input.
                          Write(Html.LabelFor(m => m.AuditFilePath, AppResources.lblUploadAudit));

#line default
#line hidden
#nullable disable
            WriteLiteral(@" 
                            </div>
                            <div class=""input-box"">
                                <div class=""custom-file"">
                                    <input class=""custom-file-input""");
            // Both name and id come from Html.IdFor. For a top-level property such as
            // AuditFilePath the id form equals the property name, so the posted file arrives under
            // the key the model binder expects for AuditFilePath.
            BeginWriteAttribute("name", " name=\"", 1601, "\"", 1640, 1);
#nullable restore
#line 70 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
WriteAttributeValue("", 1608, Html.IdFor(m => m.AuditFilePath), 1608, 32, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 1641, "\"", 1678, 1);
#nullable restore
#line 70 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
WriteAttributeValue("", 1646, Html.IdFor(m => m.AuditFilePath), 1646, 32, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" type=\"file\">\r\n                                    <label");
            // Linking this label to the input id makes a click on the styled label open the hidden
            // native file picker.
            BeginWriteAttribute("for", " for=\"", 1736, "\"", 1774, 1);
#nullable restore
#line 71 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
WriteAttributeValue("", 1742, Html.IdFor(m => m.AuditFilePath), 1742, 32, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" class=\"custom-file-label\">");
#nullable restore
#line 71 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
                                                                                                 // The label starts with the "choose file" text; the
                                                                                                 // change handler at the end of the script replaces
                                                                                                 // it with the chosen file's name.
                                                                                                 Write(AppResources.lblChooseFile);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n            </div>\r\n        <div class=\"bottom-button middleButton\">\r\n            <ul>\r\n                <li>");
#nullable restore
#line 80 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
// Top button row. Each button comes from the cButton helper keyed by a Buttons value; which submit
// or script each one triggers is set by that helper.
Write(Html.cButton((Buttons)Buttons.BTN30));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 81 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
// The extra arguments hand the helper the script fillGridView(true) and a true flag. That script
// call clears the validation summary before loading the grid.
Write(Html.cButton((Buttons)Buttons.UTL068, "fillGridView(true)", true));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 82 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
Write(Html.cButton((Buttons)Buttons.UTL033));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 83 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
Write(Html.cButton((Buttons)Buttons.BTN36));

#line default
#line hidden
#nullable disable
            WriteLiteral("</li>\r\n                <li>");
#nullable restore
#line 84 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
// The help button is tied to HelpModule17.
Write(Html.cButton((Buttons)Buttons.UTL038, HelpModule.HelpModule17));

#line default
#line hidden
#nullable disable
            // The grid's tbody is empty on purpose; DataTables fills it from the AJAX response.
            // The wrapping div divAuditUploadGrid is what the script hides and shows.
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\" id=\"divAuditUploadGrid\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-content\">\r\n                    <table class=\"table dataTable table-bordered\" id=\"AuditUploadGrid\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th>");
#nullable restore
#line 92 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
                               Write(AppResources.hdrReportFiles);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 93 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
                               Write(AppResources.hdrLinkToView);

#line default
#line hidden
#nullable disable
            WriteLiteral("</th>\r\n                                <th>");
#nullable restore
#line 94 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
                               Write(AppResources.lblCheckToDelete);

#line default
#line hidden
#nullable disable
            // The header checkbox chkAll toggles every row checkbox through the click handler near
            // the end of the script.
            WriteLiteral("<input type=\"checkbox\" aria-label= \"Checkbox\"  name=\"chkAll\" id=\"chkAll\"></th>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody></tbody>\r\n                    </table>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n                <li>");
#nullable restore
#line 103 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
// Below the grid sits the UTL070 button. Its value is what the page-load check compares against
// the posted button name.
Write(Html.cButton((Buttons)Buttons.UTL070));

#line default
#line hidden
#nullable disable
            // Closes mainDiv; the brace that follows ends the using block, and that writes the
            // closing form tag.
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n    </div>\r\n");
#nullable restore
#line 106 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
}

#line default
#line hidden
#nullable disable
            // On page load, the UTL070 value and the model's form_button_Name are written as two
            // string literals and compared in JavaScript. For example, after a post made with
            // UTL070 the two match, so the grid loads without clearing messages and the server's
            // messages stay visible; any other button name leaves the grid hidden.
            WriteLiteral("<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        if (\"");
#nullable restore
#line 109 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
           Write(Buttons.UTL070);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" == \"");
#nullable restore
#line 109 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
                         Write(Model.form_button_Name);

#line default
#line hidden
#nullable disable
            // fillGridView shows the grid div and builds the DataTable. bDestroy lets each call
            // replace an existing table instead of failing on a second setup. BLOCK_SIZE serves as
            // both the only page-length option and the rows shown per page.
            WriteLiteral("\") {\r\n            fillGridView(false);\r\n        }\r\n        else {\r\n            $(\"#divAuditUploadGrid\").addClass(\"hidden\");\r\n        }\r\n\r\n    });\r\n    function fillGridView(isClearMessages) {\r\n        if (isClearMessages) {\r\n            resetValidationSummary();\r\n        }\r\n        $(\"#divAuditUploadGrid\").removeClass(\"hidden\");\r\n        $(\"#AuditUploadGrid\").dataTable({\r\n            \"bJQueryUI\": false,\r\n            \"bFilter\": false,\r\n            \"bLengthChange\": false,\r\n            \"bServerSide\": true,\r\n            \"sPaginationType\": \"full_numbers\",\r\n            \"aLengthMenu\": [");
#nullable restore
#line 125 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
                       Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral("],\r\n            \"iDisplayLength\": Number(");
#nullable restore
#line 126 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
                                  Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            // fnServerData posts DataTables' request data to fillAuditUploadGridView and passes
            // the response to fnCallback. When the response says isServerSide is false, the page
            // index is _iDisplayStart divided by BLOCK_SIZE (JavaScript turns the quoted size into
            // a number). For example, start 20 with a block size of 10 gives page 2, the third
            // page, and draw(false) redraws it without resetting paging.
            WriteLiteral("),\r\n            \"bAutoWidth\": false,\r\n            \"bRetrive\": true,\r\n            \"bDestroy\": true,\r\n            \"sAjaxSource\": \'../fillAuditUploadGridView\',\r\n            \"fnServerData\": function (sSource, aoData, fnCallback, oSettings) {\r\n                oSettings.jqXHR = $.ajax({\r\n                    \"type\": \"POST\",\r\n                    \"url\": sSource,\r\n                    \"data\": aoData,\r\n                    \"success\": function (data, success, json) {\r\n                        fnCallback(data);\r\n                        if (data.isServerSide == false) {\r\n                            var pageno = (oSettings._iDisplayStart / \"");
#nullable restore
#line 136 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
                                                                 Write(Constants.UtilSettings.BLOCK_SIZE);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                            $('#AuditUploadGrid').DataTable().page(pageno).draw(false);
                        }
                    },
                    ""error"": function (error1, error2) {
                        alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                    }
                });
            },
            ""fnServerParams"": function (aoData) {
");
            // After each draw, bServerSide is copied from the last response's isServerSide flag,
            // so the server decides whether later paging goes back over AJAX or is handled in the
            // browser.
            WriteLiteral(@"            },
            ""fnDrawCallback"": function (oSettings) {
                oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
            },
            ""aoColumns"": [
            { ""sName"": """);
#nullable restore
#line 146 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
     // The first column is the file name, taken from the first element of each row array, and it
     // gets 80% of the width.
     Write(UtilConstants.GridView.NAME);

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"sWidth\": \"80%\" },\r\n            {\r\n                \"sName\": \"");
#nullable restore
#line 148 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
     Write(UtilConstants.GridView.FULLNAME);

#line default
#line hidden
#nullable disable
            // The second column reads the full path from full[1]. It writes a view link whose
            // data-file-path holds the encoded path, plus a hidden AuditFileList[row].FullName
            // input. Both use meta.row, so this input and the checkbox in the next column share
            // one index and bind to the same list element.
            WriteLiteral("\",\r\n                \"bSearchable\": false,\r\n                \"bSortable\": false,\r\n                \"sWidth\": \"10%\",\r\n                \"render\": function (data, type, full, meta) {\r\n                    var hidden = \'<input type=\"hidden\" name=\"AuditFileList[\' + meta.row + \'].FullName\" value=\"\' + htmlEncode(full[1]) + \'\" />\';\r\n                    return \'<a href=\"javascript:void(0);\" data-file-path=\"\' + htmlEncode(full[1]) + \'\">");
#nullable restore
#line 154 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
                                                                                                                          Write(AppResources.lblView);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\' + hidden;\r\n                }\r\n            },\r\n            {\r\n                \"sName\": \"");
#nullable restore
#line 157 "C:\VALREREL_DEV\Outfiles\9814 - IRP_14 Databasing Enhancements\VALREREL_IRP\IRPMvc.Core\Views\Admin\AuditUpload.cshtml"
     Write("CHECK TO DELETE");

#line default
#line hidden
#nullable disable
            // An unchecked checkbox posts nothing, so isSelect is only sent, as True, for rows the
            // user ticked. popUpReportFile posts the path to ViewTransmittalReport_View_Click.
            // htmlEncode escapes & first so the entities added afterwards are not escaped twice.
            // The click handler is attached to the table and filtered on a[data-file-path], so
            // links in rows added by later redraws still respond.
            WriteLiteral(@""",
                ""bSearchable"": false,
                ""bSortable"": false,
                ""sWidth"": ""10%"",
                ""render"": function (data, type, full, meta) {
                    return '<input type=""checkbox"" aria-label=""Checkbox""  name=""AuditFileList[' + meta.row + '].isSelect"" value=""True"" />';
                }
            }
            ]
        });
    }
    function popUpReportFile(filePath) {
        var url = '../ViewTransmittalReport_View_Click';
        $.ajax({
            ""type"": ""POST"",
            ""url"": url,
            ""data"": { filePath: filePath },
            ""success"": function (data, success, json) {
                eval(data);
            },
            ""error"": function (error1, error2) {
                alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
            }
        });
    }
    function htmlEncode(value) {
        return String(value).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;').replace(/'/g, '&#39;');
    }
    $('#AuditUploadGrid').on('click', 'a[data-file-path]', function (e) {
        e.preventDefault();
        popUpReportFile($(this).attr('data-file-path'));
    });

    $('#chkAll').click(function (e) {
        var chk = $(this).prop('checked');
        oTable = $(""#AuditUploadGrid"").data");
            // chkAll copies its checked state to the inputs in the rows DataTables currently
            // holds. The file-input handler keeps only the part after the last backslash, because
            // browsers report Windows-style paths such as C:\fakepath\name; it then shows that
            // name in the sibling label.
            WriteLiteral(@"Table();
        $('input', oTable.fnGetNodes()).prop('checked', chk);
    });

    $('.custom-file-input').on('change', function () {
        let fileName = $(this).val().split('\\').pop();
        $(this).next('.custom-file-label').addClass(""selected"").text(fileName);
    });
</script>");
        }
    }
}
#pragma warning restore 1591
