/*
 * Renders a comments panel for a CommentsVM. It has a collapsible header, one row per non-deleted
 * comment with edit, history and delete links, an editor with access-level and delete-allowed
 * controls, and a script block that changes the list in the browser. Each row carries hidden
 * inputs named Name.CommentList[i].Field, so posting the enclosing form sends the whole list back,
 * including rows added, edited or marked deleted on the client. Model.Name is appended to element
 * ids and script function names, which keeps each panel's functions apart. Server and script share
 * one row numbering: indexes start at 0 in rendered order, and each row added in the browser takes
 * the next index. Editing works by switching the Add/Update button between addCommentToList and
 * UpdateComment, and timestamps come from a POST to PVComments/GetTimeStamp.
 */
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Shared_PartialView__CommentPV), @"mvc.1.0.view", @"/Views/Shared/PartialView/_CommentPV.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Runtime.CompilerServices;
    using System.Security.Claims;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.Configuration.UserSecrets;
    using Utility.Standard.Resources;

#nullable restore
#line 1 "/Views/Shared/PartialView/_CommentPV.cshtml"
using Utility.Core.Models.Comments;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "/Views/Shared/PartialView/_CommentPV.cshtml"
using Utility.Core.Util;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "/Views/Shared/PartialView/_CommentPV.cshtml"
using Utility.Core;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "/Views/Shared/PartialView/_CommentPV.cshtml"
using Utility.Core.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "/Views/Shared/PartialView/_CommentPV.cshtml"
using Utility.Standard;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "/Views/Shared/PartialView/_CommentPV.cshtml"
using Utility.Standard.Resources;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "/Views/Shared/PartialView/_CommentPV.cshtml"
using static Utility.Standard.Util.Constants;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// Razor page whose model is a CommentsVM. All of its output comes from ExecuteAsync. The
    /// properties marked RazorInject at the end are filled by the view engine before ExecuteAsync
    /// runs. The identifier attribute ties the class to the
    /// /Views/Shared/PartialView/_CommentPV.cshtml view path.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/PartialView/_CommentPV.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_PartialView__CommentPV : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Comments.CommentsVM>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the panel top to bottom in one pass with no awaits. Fixed markup goes out
        /// unencoded through WriteLiteral, while model and resource values go through Write and the
        /// attribute writers, which HTML-encode them. The C# locals visible, count and i decide
        /// which branches of markup and which ids are emitted.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n\r\n<!--~/Views/Shared/PartialView/_CommentView.cshtml -->\r\n");
#nullable restore
#line 14 "/Views/Shared/PartialView/_CommentPV.cshtml"
  
    // visible decides whether the collapse icons and the comment table start open. It is true when
    // the model asks for it or when the list holds any comment. For example, CommentDivVisible
    // false with two comments gives true, and false with an empty list gives false.
    bool visible = Model.CommentDivVisible;
    if (!visible)
    {
        // Count() here runs over the whole list, deleted comments included. A list whose only
        // entry has CmntDeleted set still opens the table, even though the row loop below skips
        // that entry.
        visible = Model.CommentList.Count() > 0;
    }

    WebSessionContext webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();


#line default
#line hidden
#nullable disable
            // Opens the outer container and the header strip, which holds the label chosen from
            // the route and the two collapse icons. showDen finds what it toggles by climbing
            // parent levels from these icons, so changing the nesting of these divs changes its
            // target.
            WriteLiteral("<div class=\"myTablecontent\">\r\n    <div class=\"HeaderBackgroundColor\" style=\"text-indent:0px\">\r\n        <div style=\"width:100%\" class=\"myTableSimple\">\r\n            <div>\r\n");
#nullable restore
#line 36 "/Views/Shared/PartialView/_CommentPV.cshtml"
                 // The label depends on the route's commentType value, not on the model. The route
                 // must carry that value: the route dictionary yields null for a missing key, and
                 // ToString would then throw. Matching is exact and case-sensitive, so "invma"
                 // falls through to the generic label.
                 if (ViewContext.RouteData.Values["commentType"].ToString() == "INVMA")
                {

#line default
#line hidden
#nullable disable
            // For "INVMA" the label cell takes 14% of the header width. The two other special
            // cases below use 15%, and the generic label uses 8%.
            WriteLiteral("                    <div align=\"left\" style=\"width:14%\">\r\n                        <label>");
#nullable restore
#line 39 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(AppResources.lblManualAdjReason);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                    </div>\r\n");
#nullable restore
#line 41 "/Views/Shared/PartialView/_CommentPV.cshtml"
                }
                else if (ViewContext.RouteData.Values["commentType"].ToString() == "INVFO")
                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <div align=\"left\" style=\"width:15%\">\r\n                        <label>");
#nullable restore
#line 44 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(AppResources.lblFeeOverrideReason);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                    </div>\r\n");
#nullable restore
#line 46 "/Views/Shared/PartialView/_CommentPV.cshtml"
                }
                else if (ViewContext.RouteData.Values["commentType"].ToString() == "INVCH")
                {

#line default
#line hidden
#nullable disable
            // "INVCH" also changes the editor further down, where the text area gets a length
            // limit.
            WriteLiteral("                    <div align=\"left\" style=\"width:15%\">\r\n                        <label>");
#nullable restore
#line 49 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(AppResources.lblClearingHouseComments);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                    </div>\r\n");
#nullable restore
#line 51 "/Views/Shared/PartialView/_CommentPV.cshtml"
                }
                else
                {


#line default
#line hidden
#nullable disable
            // Reached for every other commentType value, including an empty string, and shows the
            // generic comments label.
            WriteLiteral("                    <div align=\"left\" style=\"width:8%\">\r\n                        <label>");
#nullable restore
#line 54 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(AppResources.lblComments);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                    </div>\r\n");
#nullable restore
#line 56 "/Views/Shared/PartialView/_CommentPV.cshtml"
                }

#line default
#line hidden
#nullable disable
            // Two icon anchors share this slot: the minus icon collapses and the plus icon
            // expands. Both pass themselves to showDen, which finds the pair as children 0 and 1
            // of their common parent, so their order here matters.
            WriteLiteral("            </div>\r\n            <div align=\"left\" style=\"width:90%\">\r\n                <a id=\"imgDenClose\"");
            BeginWriteAttribute("title", " title=\"", 1781, "\"", 1824, 1);
#nullable restore
#line 59 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 1789, AppResources.lblCollapsExpImageTxt, 1789, 35, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The minus icon calls showDen with open true, which hides this icon and shows the
            // plus icon.
            WriteLiteral(" class=\"text-muted\" onclick=\"showDen(true, this);\"");
            BeginWriteAttribute("style", " style=\"", 1875, "\"", 1932, 1);
#nullable restore
#line 59 "/Views/Shared/PartialView/_CommentPV.cshtml"
// The inline style shows the collapse icon only while the panel starts open. The expand icon below
// uses the inverse, so only one of the two is displayed at first.
WriteAttributeValue("", 1883, visible?"display:normal;":"display: none;", 1883, 49, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("><i class=\"fa fa-minus-circle fa-2x\"></i></a>\r\n                <a id=\"imgDenOpen\"");
            BeginWriteAttribute("title", " title=\"", 2014, "\"", 2057, 1);
#nullable restore
#line 60 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 2022, AppResources.lblCollapsExpImageTxt, 2022, 35, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" class=\"text-muted\" onclick=\"showDen(false, this);\"");
            BeginWriteAttribute("style", " style=\"", 2109, "\"", 2166, 1);
#nullable restore
#line 60 "/Views/Shared/PartialView/_CommentPV.cshtml"
// Inverse of the collapse icon's style: with visible false this anchor gets display:normal and the
// minus icon gets display: none.
WriteAttributeValue("", 2117, visible?"display: none;":"display:normal;", 2117, 49, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("><i class=\"fa fa-plus-circle fa-2x\"></i></a>\r\n");
#nullable restore
#line 65 "/Views/Shared/PartialView/_CommentPV.cshtml"
                

#line default
#line hidden
#nullable disable
            WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n    <fieldset>\r\n        <legend></legend>\r\n        <div>\r\n            <div");
            // The table id is CommentTable followed by Name, for example CommentTableInv.
            // addCommentToList counts this element's direct div children and appends new rows to
            // it, so the id must keep this form.
            BeginWriteAttribute("id", " id=\"", 2917, "\"", 2948, 2);
            WriteAttributeValue("", 2922, "CommentTable", 2922, 12, true);
#nullable restore
#line 71 "/Views/Shared/PartialView/_CommentPV.cshtml"
// Name is appended with no separator; the literal "CommentTable" and the value together make one
// id.
WriteAttributeValue("", 2934, Model.Name, 2934, 14, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" class=\"myTableSimple\"");
            BeginWriteAttribute("style", " style=\"", 2971, "\"", 3029, 1);
#nullable restore
#line 71 "/Views/Shared/PartialView/_CommentPV.cshtml"
// Uses the same visible test as the icons, so the table starts hidden exactly when the plus icon
// is the one shown.
WriteAttributeValue("", 2979, visible?"display: normal;":"display: none;", 2979, 50, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                ");
#nullable restore
#line 72 "/Views/Shared/PartialView/_CommentPV.cshtml"
           // The AddUpdateflag field (name plus Name) starts at "0". onEdit sets it to "1" while a
           // row is being edited, and UpdateComment and clearComment set it back to 0. As a form
           // field, it travels with any enclosing form.
           Write(Html.Hidden("AddUpdateflag" + Model.Name, "0"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                ");
#nullable restore
#line 73 "/Views/Shared/PartialView/_CommentPV.cshtml"
           // Holds the current user's id from ViewData["userid"]. Rows added or edited in the
           // browser copy their last-updated-by value from this field. Its id is the fixed string
           // UserId, not suffixed with Name.
           Write(Html.Hidden("UserId", ViewData["userid"]));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 75 "/Views/Shared/PartialView/_CommentPV.cshtml"
                 

                

                // count also includes deleted comments and only decides whether the header row is
                // written. i numbers the rows that are actually rendered.
                int count = Model.CommentList.Count();
                int i = 0;
                // The header row is itself a div child of the table. That is why addCommentToList
                // subtracts one from its div count whenever the table is not empty.
                if (count > 0)
                {


#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div>\r\n                            <div><strong><span></span></strong></div>\r\n                            <div><strong><span>");
#nullable restore
#line 85 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                          Write(AppResources.hdrCommentText);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span></strong></div>\r\n                            <div><strong><span>");
#nullable restore
#line 86 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                          Write(AppResources.hdrTimeStamp);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span></strong></div>\r\n                            <div><strong><span>");
#nullable restore
#line 87 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                          Write(AppResources.lblUserId);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span></strong></div>\r\n                            <div><strong><span></span></strong></div>\r\n                        </div>\r\n");
#nullable restore
#line 90 "/Views/Shared/PartialView/_CommentPV.cshtml"
                }

                // Deleted comments are skipped entirely: they get no row, no index and no hidden
                // inputs, so they are not posted back. The remaining rows get i = 0, 1, 2 with no
                // gaps. ASP.NET Core's default list binding reads Name.CommentList[i] only up to
                // the first missing index, so the numbering must stay contiguous.
                foreach (var CommentList in Model.CommentList.Where(m => !m.CmntDeleted))
                {
                    

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div");
            // The row id is R_, then the index, then Name; for example, R_2Inv is the third
            // rendered row of panel Inv. onDelete hides the row through this id.
            BeginWriteAttribute("id", " id=\"", 4002, "\"", 4022, 3);
            WriteAttributeValue("", 4007, "R_", 4007, 2, true);
#nullable restore
#line 94 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4009, i, 4009, 2, false);

#line default
#line hidden
#nullable disable
#nullable restore
#line 94 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4011, Model.Name, 4011, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                            <div><a");
            // The edit link calls onEdit plus Name with the row index, for example
            // javascript:onEditInv(2). That function loads the row's hidden values into the editor
            // below.
            BeginWriteAttribute("href", " href=\"", 4061, "\"", 4103, 5);
            WriteAttributeValue("", 4068, "javascript:onEdit", 4068, 17, true);
#nullable restore
#line 96 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4085, Model.Name, 4085, 14, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 4099, "(", 4099, 1, true);
#nullable restore
#line 96 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4100, i, 4100, 2, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 4102, ")", 4102, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 96 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                         Write(AppResources.btnEdit);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a></div>\r\n                            <div");
            // Display cells get ids made of TD_, the editor field's id, an underscore, the index
            // and Name. With no field prefix this gives, for example,
            // TD_editComment_CommentTxt_2Inv. UpdateComment and the timestamp callbacks rewrite
            // these cells by that exact pattern.
            BeginWriteAttribute("id", " id=\"", 4170, "\"", 4234, 5);
            WriteAttributeValue("", 4175, "TD_", 4175, 3, true);
#nullable restore
#line 97 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4178, Html.IdFor(m => m.editComment.CommentTxt), 4178, 42, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 4220, "_", 4220, 1, true);
#nullable restore
#line 97 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4221, i, 4221, 2, false);

#line default
#line hidden
#nullable disable
#nullable restore
#line 97 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4223, Model.Name, 4223, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                                ");
#nullable restore
#line 98 "/Views/Shared/PartialView/_CommentPV.cshtml"
                           // Write HTML-encodes the comment text, so markup typed into a comment
                           // shows as plain text. The script gives browser-added and edited rows
                           // the same result through encodeHtml or textContent.
                           Write(CommentList.CommentTxt);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n                            </div>\r\n                            <div");
            BeginWriteAttribute("id", " id=\"", 4365, "\"", 4428, 5);
            WriteAttributeValue("", 4370, "TD_", 4370, 3, true);
#nullable restore
#line 100 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4373, Html.IdFor(m => m.editComment.LastUpdTs), 4373, 41, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 4414, "_", 4414, 1, true);
#nullable restore
#line 100 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4415, i, 4415, 2, false);

#line default
#line hidden
#nullable disable
#nullable restore
#line 100 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4417, Model.Name, 4417, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                                ");
#nullable restore
#line 101 "/Views/Shared/PartialView/_CommentPV.cshtml"
                           Write(CommentList.LastUpdTs);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n                            </div>\r\n                            <div");
            BeginWriteAttribute("id", " id=\"", 4558, "\"", 4625, 5);
            WriteAttributeValue("", 4563, "TD_", 4563, 3, true);
#nullable restore
#line 103 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4566, Html.IdFor(m => m.editComment.LastUpdUserid), 4566, 45, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 4611, "_", 4611, 1, true);
#nullable restore
#line 103 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4612, i, 4612, 2, false);

#line default
#line hidden
#nullable disable
#nullable restore
#line 103 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4614, Model.Name, 4614, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                                ");
#nullable restore
#line 104 "/Views/Shared/PartialView/_CommentPV.cshtml"
                           Write(CommentList.LastUpdUserid);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n                            </div>\r\n                            <div>\r\n");
#nullable restore
#line 107 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                 // Comments with history get a clickable link whose onclick runs
                                 // the row's Popupscript. Others get a plain anchor with the same
                                 // caption and no action. Rows added in the browser always use the
                                 // plain form.
                                 if (CommentList.IsHistory)
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                    <a href=\"javascript:void(0);\"");
            BeginWriteAttribute("onclick", " onclick=\"", 4923, "\"", 4968, 2);
            WriteAttributeValue("", 4933, "javascript:", 4933, 11, true);
#nullable restore
#line 109 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 4944, CommentList.Popupscript, 4944, 24, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 109 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                              Write(AppResources.btnViewHistory);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n");
#nullable restore
#line 110 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                }
                                else
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                    <a>");
#nullable restore
#line 113 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                  Write(AppResources.btnViewHistory);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n");
#nullable restore
#line 114 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                &nbsp;|&nbsp;\r\n                            </div>\r\n                            <div>\r\n                                <a");
            // The delete link passes the index and the row's DelAllowed flag as a script literal.
            // ToLower is needed because bool.ToString gives True or False, which are not
            // JavaScript literals. Lowered they become true and false, for example
            // javascript:onDeleteInv(2,false).
            BeginWriteAttribute("href", " href=\"", 5372, "\"", 5464, 7);
            WriteAttributeValue("", 5379, "javascript:onDelete", 5379, 19, true);
#nullable restore
#line 118 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 5398, Model.Name, 5398, 14, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 5412, "(", 5412, 1, true);
#nullable restore
#line 118 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 5413, i, 5413, 2, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 5415, ",", 5415, 1, true);
#nullable restore
#line 118 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 5416, CommentList.DelAllowed.ToString().ToLower(), 5416, 47, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 5463, ")", 5463, 1, true);
            EndWriteAttribute();
            // The delete anchor's id is Delete_ plus index plus Name. UpdateComment uses it to
            // rebuild the href after the delete-allowed box changes.
            BeginWriteAttribute("id", " id=\"", 5465, "\"", 5490, 3);
            WriteAttributeValue("", 5470, "Delete_", 5470, 7, true);
#nullable restore
#line 118 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 5477, i, 5477, 2, false);

#line default
#line hidden
#nullable disable
#nullable restore
#line 118 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 5479, Model.Name, 5479, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 118 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                              Write(AppResources.btnDelete);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n                                ");
#nullable restore
#line 119 "/Views/Shared/PartialView/_CommentPV.cshtml"
                           // Eight hidden inputs carry the row's data from here on. Their names
                           // follow Name.CommentList[i].Field so the posted form binds back to the
                           // list. Their ids are the editor field's id plus index plus Name, for
                           // example editComment_CommentTxt2Inv, and the script reads and writes
                           // them through these ids.
                           Write(Html.Hidden(Model.Name+ ".CommentList[" + i.ToString() +"].lastUpdUserid", 
                           CommentList.LastUpdUserid, new { id = @Html.IdFor(m => m.editComment.LastUpdUserid) + i.ToString() + Model.Name}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                ");
#nullable restore
#line 121 "/Views/Shared/PartialView/_CommentPV.cshtml"
                           Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() +"].lastUpdTs", 
                           CommentList.LastUpdTs, new { id = @Html.IdFor(m => m.editComment.LastUpdTs) + i.ToString() +Model.Name}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                ");
#nullable restore
#line 123 "/Views/Shared/PartialView/_CommentPV.cshtml"
                           Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].CommentTxt",
                           CommentList.CommentTxt, new { id = @Html.IdFor(m => m.editComment.CommentTxt) + i.ToString()+Model.Name}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                ");
#nullable restore
#line 125 "/Views/Shared/PartialView/_CommentPV.cshtml"
                           // CommentNbr is carried unchanged for rows rendered here. Rows added in
                           // the browser post -1 in this field instead.
                           Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].CommentNbr",
                           CommentList.CommentNbr, new { id = @Html.IdFor(m => m.editComment.CommentNbr) + i.ToString()+Model.Name}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                ");
#nullable restore
#line 127 "/Views/Shared/PartialView/_CommentPV.cshtml"
                           // DelAllowed is written through bool.ToString, so this field holds True
                           // or False. onEdit lowers the text before comparing it with 'true',
                           // which also covers the lowercase values that browser-added rows store.
                           Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].DelAllowed", 
                           CommentList.DelAllowed.ToString(),new { id = @Html.IdFor(m => m.editComment.DelAllowed) + i.ToString()+Model.Name}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                ");
#nullable restore
#line 129 "/Views/Shared/PartialView/_CommentPV.cshtml"
                           // The AccessLevel input's id is built from DefaultAccessLevel's id
                           // rather than from an editComment property. The editor's access-level
                           // control is the dropdown bound to DefaultAccessLevel, and onEdit and
                           // UpdateComment pair the dropdown with each row through this shared id
                           // stem.
                           Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].AccessLevel", 
                           CommentList.AccessLevel, new { id = @Html.IdFor(m => m.DefaultAccessLevel) + i.ToString()+Model.Name}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                ");
#nullable restore
#line 131 "/Views/Shared/PartialView/_CommentPV.cshtml"
                           // Every rendered row posts CmntDeleted false at first, since deleted
                           // comments were filtered out above. onDelete changes this field to true
                           // and hides the row instead of removing it.
                           Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].CmntDeleted", 
                           false, new { id = @Html.IdFor(m => m.editComment.CmntDeleted) + i.ToString()+Model.Name}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                ");
#nullable restore
#line 133 "/Views/Shared/PartialView/_CommentPV.cshtml"
                           // Each rendered row posts back the commentType stored on the comment
                           // itself, whatever the route says.
                           Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].commentType",
                           CommentList.commentType, new { id = @Html.IdFor(m => m.editComment.commentType) + i.ToString()+Model.Name}));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
#nullable restore
#line 136 "/Views/Shared/PartialView/_CommentPV.cshtml"
                        // i advances only after all of a row's ids and names are written, so every
                        // element of one row shares the same index. After the loop, i equals the
                        // number of rendered rows.
                        i++;
                    }
                

#line default
#line hidden
#nullable disable
            // The editor section holds one text area, an access-level dropdown, a delete-allowed
            // checkbox and the Add/Update and Clear buttons. Every one of their ids ends in Name,
            // and the script reads them to build or update rows.
            WriteLiteral("            </div>\r\n        </div>\r\n    </fieldset>\r\n    <div class=\"myTableSimple\">\r\n\r\n        <div>\r\n            <div>\r\n                ");
#nullable restore
#line 146 "/Views/Shared/PartialView/_CommentPV.cshtml"
           Write(AppResources.lblComment);

#line default
#line hidden
#nullable disable
            // The required marker starts with the hidden class, and no script in this view removes
            // that class.
            WriteLiteral("\r\n                <span id=\"CommentAstLbl\" class=\"elreria-label__flag hidden\"> ");
#nullable restore
#line 147 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                      Write(AppResources.lblrequired);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span>\r\n            </div>\r\n            <div>\r\n                <span id=\"colComment\">:</span>\r\n            </div>\r\n            <div>\r\n");
#nullable restore
#line 152 "/Views/Shared/PartialView/_CommentPV.cshtml"
                

                // Same route test as the header: for "INVCH" the text area gets a maxlength of 60,
                // and otherwise no length limit is set here. Both branches give it the id of
                // editComment.CommentTxt plus Name. validate, addCommentToList, onEdit,
                // UpdateComment and clearComment all look it up by that id.
                if (ViewContext.RouteData.Values["commentType"].ToString() == "INVCH")
                {

#line default
#line hidden
#nullable disable
#nullable restore
#line 154 "/Views/Shared/PartialView/_CommentPV.cshtml"
               Write(Html.cTextAreaFor(m => m.editComment.CommentTxt,
                  new { id = @Html.IdFor(m => m.editComment.CommentTxt) + Model.Name, @class = "MultiLine", @style = "width:700px;",
                         ariaLabel = AppResources.lblComment, ariaRequired = @"3",maxlength=@"60" }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 156 "/Views/Shared/PartialView/_CommentPV.cshtml"
                }
                else
                {

#line default
#line hidden
#nullable disable
#nullable restore
#line 158 "/Views/Shared/PartialView/_CommentPV.cshtml"
               // All other comment types get the same id, class and width, without maxlength.
               Write(Html.cTextAreaFor(m => m.editComment.CommentTxt,
                  new { id = @Html.IdFor(m => m.editComment.CommentTxt) + Model.Name, @class = "MultiLine", @style = "width:700px; ",
                         ariaLabel = AppResources.lblComment, ariaRequired = @"3"}));

#line default
#line hidden
#nullable disable
#nullable restore
#line 160 "/Views/Shared/PartialView/_CommentPV.cshtml"
                }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <div class=\"myTableSimple\">\r\n        <div>\r\n            <div>\r\n                ");
#nullable restore
#line 167 "/Views/Shared/PartialView/_CommentPV.cshtml"
           Write(AppResources.lblAccessLevel);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n            </div>\r\n            <div>\r\n                <span id=\"colAccessLevel\">:</span>\r\n            </div>\r\n            <div>\r\n");
#nullable restore
#line 172 "/Views/Shared/PartialView/_CommentPV.cshtml"
                

                List<SelectListItem> listItems = new List<SelectListItem>();
                listItems.Add(new SelectListItem()
                {
                    Text = "Restricted",
                    Value = "R"
                });
                listItems.Add(new SelectListItem()
                {
                    Text = "Public",
                    Value = "P"
                });
                listItems.Add(new SelectListItem()
                {
                    Text = "Internal",
                    Value = "I"
                });

#line default
#line hidden
#nullable disable
            WriteLiteral("                ");
#nullable restore
#line 191 "/Views/Shared/PartialView/_CommentPV.cshtml"
           // The dropdown is bound to DefaultAccessLevel, so its first selection follows that
           // property, and its options come from editComment.ListAccessLevel. addCommentToList
           // reads the selected option's value, and clearComment resets the selection to index 0,
           // the first option.
           Write(Html.DropDownListFor(m => m.DefaultAccessLevel, Model.editComment.ListAccessLevel, new { id = Html.IdFor(m => m.DefaultAccessLevel) + Model.Name }));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                &nbsp;&nbsp;&nbsp; ");
#nullable restore
#line 192 "/Views/Shared/PartialView/_CommentPV.cshtml"
           // CheckBoxFor also writes a hidden input with value false under the same name, so an
           // unchecked box still posts a value. The script reads only the checkbox's checked
           // state, through its Name-suffixed id.
           Write(Html.CheckBoxFor(m => m.editComment.DelAllowed, new { id = @Html.IdFor(m => m.editComment.DelAllowed) + Model.Name }));

#line default
#line hidden
#nullable disable
            WriteLiteral(" ");
#nullable restore
#line 192 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                                                             Write(AppResources.lblDeleteAllowed);

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n            </div>\r\n            <div></div>\r\n            <div style=\"padding-left:25px; padding-top:8px;\">\r\n                <div class=\"myTableButton\">\r\n                    <div class=\"myTablecontent\">\r\n                        <div>\r\n                            <div>\r\n                                <input type=\"button\"");
            // The Add/Update button's id ends in Name. clearComment, onEdit and UpdateComment use
            // it to switch its onclick between adding a new row and updating the row being edited.
            BeginWriteAttribute("id", " id=\"", 9916, "\"", 9954, 2);
            WriteAttributeValue("", 9921, "addUpdateCommentBtn", 9921, 19, true);
#nullable restore
#line 198 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 9940, Model.Name, 9940, 14, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onclick", " onclick=\"", 9955, "\"", 10011, 3);
            WriteAttributeValue("", 9965, "addCommentToList", 9965, 16, true);
#nullable restore
#line 198 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 9981, Model.Name, 9981, 14, false);

#line default
#line hidden
#nullable disable
            // The four spaces before (this.form) stay in the attribute, giving addCommentToListInv
            // (this.form);, which JavaScript still parses as a call.
            WriteAttributeValue("    ", 9995, "(this.form);", 9999, 16, true);
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 10012, "\"", 10046, 1);
#nullable restore
#line 198 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 10020, AppResources.btnAddUpdate, 10020, 26, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n                            </div>\r\n                            <div>\r\n                                <input type=\"button\"");
            // The Clear button has no inline handler. Its click handler is bound with jQuery in
            // the script below and calls clearComment.
            BeginWriteAttribute("id", " id=\"", 10175, "\"", 10211, 2);
            WriteAttributeValue("", 10180, "refreshCommentBtn", 10180, 17, true);
#nullable restore
#line 201 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 10197, Model.Name, 10197, 14, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 10212, "\"", 10249, 1);
#nullable restore
#line 201 "/Views/Shared/PartialView/_CommentPV.cshtml"
WriteAttributeValue("", 10220, AppResources.btnClearComment, 10220, 29, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Each script function below whose name ends in Name needs Model.Name to contain only
            // characters valid in a JavaScript identifier and in an id. Two panels with the same
            // Name on one page would define the same functions. The first statement runs on DOM
            // ready and makes the element with id commentAccordian plus Name a collapsible jQuery
            // UI accordion with no panel open (active: -1).
            WriteLiteral(" />\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n<script type=\"text/javascript\">\r\n\r\n    $(function () {\r\n        $(\"#commentAccordian");
#nullable restore
#line 215 "/Views/Shared/PartialView/_CommentPV.cshtml"
                       Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").accordion({ autoHeight: false, collapsible: true, active: -1 });\r\n    });\r\n\r\n    //Add comment\r\n    function addCommentToList");
#nullable restore
#line 219 "/Views/Shared/PartialView/_CommentPV.cshtml"
                       // addCommentToList validates the editor, reads its values, and appends a
                       // new row with display cells and hidden inputs under the next index. It
                       // then clears the editor. A POST for the server timestamp runs alongside
                       // and fills the row's timestamp when it answers.
                       Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("(myForm) {\r\n        $counter = $('#CommentTable");
#nullable restore
#line 220 "/Views/Shared/PartialView/_CommentPV.cshtml"
                               // $counter becomes the new row's index. The selector counts only
                               // direct div children, so the AddUpdateflag and UserId inputs are
                               // ignored, but rows hidden by onDelete still count. Example: a
                               // header plus three rows gives 4, which is decremented below to 3,
                               // the index after 0 to 2. An empty table gives 0: the header is
                               // appended and the index stays 0. $counter is declared without var,
                               // so it is a page-wide global.
                               Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(" > div').length;\r\n        if ($counter == 0) {\r\n            var Header = '<div>'\r\n                        + \"<div><strong><span></span></strong></div>\"\r\n                        + \"<div><strong><span>");
#nullable restore
#line 223 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                          Write(AppResources.hdrCommentText);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span></strong></div>\"\r\n                        + \"<div><strong><span>");
#nullable restore
#line 224 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                          Write(AppResources.hdrTimeStamp);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span></strong></div>\"\r\n                        + \"<div><strong><span>");
#nullable restore
#line 225 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                          Write(AppResources.lblUserId);

#line default
#line hidden
#nullable disable
            // The header is built only for an empty table, where it becomes the first div. Later
            // calls find it and subtract it from the count.
            WriteLiteral("</span></strong></div>\" +\r\n                        \"<div><strong><span>Action</span></strong></div>\" +\r\n                        \'</div>\';\r\n            $(\'#CommentTable");
#nullable restore
#line 228 "/Views/Shared/PartialView/_CommentPV.cshtml"
                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            // Escapes the five characters &, <, >, " and ' so a value can sit inside element
            // content or a double-quoted attribute. For example, a<b becomes a&lt;b.
            WriteLiteral("\').append(Header);\r\n        }\r\n        else {\r\n            $counter--;\r\n        }\r\n        var cols = \"\";\r\n\r\n        var commentTxt;\r\n        var lastUpdTs;\r\n        var delAllowed;\r\n        var accessLevelindex;\r\n        var commentNbr;\r\n        var accessLevel;\r\n        var lastUpdUserId;\r\n        function encodeHtml(value) {\r\n            return String(value).replace(/&/g, \'&amp;\').replace(/</g, \'&lt;\').replace(/>/g, \'&gt;\').replace(/\"/g, \'&quot;\').replace(/\'/g, \'&#39;\');\r\n        }\r\n        if (validate");
#nullable restore
#line 243 "/Views/Shared/PartialView/_CommentPV.cshtml"
                     Write(Model.Name);

#line default
#line hidden
#nullable disable
            // validate returns false only for an empty text area and otherwise returns undefined.
            // This == false test lets undefined through, so the row is added.
            WriteLiteral("() == false) {\r\n            return;\r\n        }\r\n        //set server timestamp\r\n        $.ajax({\r\n            url: \'../../PVComments/GetTimeStamp\',\r\n            type: \'POST\',\r\n            dataType: \'json\',\r\n            success: function (data) {\r\n                document.getElementById(\'");
#nullable restore
#line 252 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                     // $.ajax is asynchronous, so the success callback runs after
                                     // this function has appended the row, and by then the hidden
                                     // timestamp input and TD cell with index $counter exist. The
                                     // callback reads the global $counter when it fires. Until the
                                     // response arrives, the row shows and holds the empty
                                     // timestamp set below. cache: false keeps the browser from
                                     // reusing an earlier response.
                                     Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + $counter + \'");
#nullable restore
#line 252 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                               Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value = data;\r\n                document.getElementById(\"TD_");
#nullable restore
#line 253 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                    Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("_\" + $counter + \'");
#nullable restore
#line 253 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                              Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').innerHTML = data;\r\n            },\r\n            error: function () {\r\n                alert(\"Error\");\r\n            },\r\n            cache: false\r\n        });\r\n\r\n        //Add columns\r\n        //if (myForm.elements[\'AddUpdateflag\'].value == \"0\") {\r\n        commentTxt = document.getElementById(\'");
#nullable restore
#line 262 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                         // commentTxt takes the editor's raw text. It is
                                         // HTML-escaped only where it is placed into markup
                                         // strings.
                                         Write(Html.IdFor(m => m.editComment.CommentTxt));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 262 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                              Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value;\r\n        accessLevelindex = document.getElementById(\'");
#nullable restore
#line 263 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                               // selectedIndex is read first and then used to pick
                                               // that option's value. With the options in
                                               // ListAccessLevel order, index 0 is whichever option
                                               // comes first.
                                               Write(Html.IdFor(m => m.DefaultAccessLevel));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 263 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                               Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').selectedIndex;\r\n        accessLevel = document.getElementById(\'");
#nullable restore
#line 264 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                           Write(Html.IdFor(m => m.DefaultAccessLevel));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 264 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                            Write(Model.Name);

#line default
#line hidden
#nullable disable
            // Every row added in the browser gets the comment number "-1". The text after // up to
            // the end of the line is a script comment, so the form element it names is never read.
            WriteLiteral("\').options[accessLevelindex].value;\r\n        commentNbr = \"-1\";//myForm.elements[\'");
#nullable restore
#line 265 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                  Write(Html.IdFor(m => m.editComment.CommentNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\'].value;\r\n        lastUpdTs = \"\";//myForm.elements[\'");
#nullable restore
#line 266 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            // lastUpdUserId comes only from the UserId hidden field. The conditional after // sits
            // inside a script comment and has no effect.
            WriteLiteral("\'].value;\r\n        lastUpdUserId = document.getElementById(\"UserId\").value;// myForm.elements[\'");
#nullable restore
#line 267 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                         Write(Html.IdFor(m => m.editComment.LastUpdUserid));

#line default
#line hidden
#nullable disable
            WriteLiteral("\'].value != undefined ? myForm.elements[\'");
#nullable restore
#line 267 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                                         Write(Html.IdFor(m => m.editComment.LastUpdUserid));

#line default
#line hidden
#nullable disable
            WriteLiteral("\'].value : \" \";\r\n        delAllowed = (document.getElementById(\'");
#nullable restore
#line 268 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                          // delAllowed is a JavaScript boolean. When concatenated
                                          // into the strings below it becomes "true" or "false".
                                          Write(Html.IdFor(m => m.editComment.DelAllowed));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 268 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                               Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').checked ? true : false);\r\n\r\n        cols += \"<div><a href=javascript:onEdit");
#nullable restore
#line 270 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                         // cols collects the row's inner markup as one string. The
                                         // edit link mirrors the server-rendered one, for example
                                         // javascript:onEditInv(3). Attribute values are left
                                         // unquoted here, as they contain no spaces.
                                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("(\" + $counter + \")>");
#nullable restore
#line 270 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                            Write(AppResources.btnEdit);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a></div>\";\r\n        cols += \"<div id=TD_");
#nullable restore
#line 271 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(Html.IdFor(m => m.editComment.CommentTxt));

#line default
#line hidden
#nullable disable
            WriteLiteral("_\" + $counter + \"");
#nullable restore
#line 271 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                        Write(Model.Name);

#line default
#line hidden
#nullable disable
            // The comment text goes through encodeHtml because append parses cols as HTML.
            // Escaping keeps characters such as < and & as text, matching the encoded rows the
            // server rendered.
            WriteLiteral(">\" + encodeHtml(commentTxt) + \"</div>\";\r\n        cols += \"<div id=TD_");
#nullable restore
#line 272 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("_\" + $counter + \"");
#nullable restore
#line 272 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                        Write(Model.Name);

#line default
#line hidden
#nullable disable
            // lastUpdTs is still the empty string at this point. The timestamp callback fills this
            // cell by its id when the server answers.
            WriteLiteral(">\" + lastUpdTs + \"</div>\";\r\n        cols += \"<div id=TD_");
#nullable restore
#line 273 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(Html.IdFor(m => m.editComment.LastUpdUserid));

#line default
#line hidden
#nullable disable
            WriteLiteral("_\" + $counter + \"");
#nullable restore
#line 273 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                             Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(">\" + encodeHtml(lastUpdUserId) + \"</div>\";\r\n        cols += \"<div><a>");
#nullable restore
#line 274 "/Views/Shared/PartialView/_CommentPV.cshtml"
                     Write(AppResources.btnViewHistory);

#line default
#line hidden
#nullable disable
            // Browser-added rows get a history caption with no action, like server rows whose
            // IsHistory is false.
            WriteLiteral("</a>&nbsp;|&nbsp;</div>\";\r\n        cols += \"<div><a id=Delete_\" + $counter + \"");
#nullable restore
#line 275 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                             Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(" href=javascript:onDelete");
#nullable restore
#line 275 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                  Write(Model.Name);

#line default
#line hidden
#nullable disable
            // The delete href embeds the index and delAllowed, for example
            // javascript:onDeleteInv(3,true). UpdateComment rewrites it if the checkbox changes
            // later.
            WriteLiteral("(\" + $counter + \",\" + delAllowed + \")>");
#nullable restore
#line 275 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                       Write(AppResources.btnDelete);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\";\r\n        cols += \"<input name=");
#nullable restore
#line 276 "/Views/Shared/PartialView/_CommentPV.cshtml"
                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            // Inside the script string, a backslash before a dot is read as a plain dot, so the
            // posted name reads, for example, Inv.CommentList[3].LastUpdUserid, which continues
            // the server rows' numbering. The input ids follow the same
            // field-id-plus-index-plus-Name pattern as server rows, so onEdit and UpdateComment
            // find both kinds.
            WriteLiteral("\\.CommentList[\" + $counter + \"].LastUpdUserid\" + \" id=\" + \"");
#nullable restore
#line 276 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                              Write(Html.IdFor(m => m.editComment.LastUpdUserid));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + $counter + \"");
#nullable restore
#line 276 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                            Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(" type=hidden value=\\\"\" + encodeHtml(lastUpdUserId) + \"\\\"/>\";\r\n        cols += \"<input name=");
#nullable restore
#line 277 "/Views/Shared/PartialView/_CommentPV.cshtml"
                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\\.CommentList[\" + $counter + \"].lastUpdTs\" + \" id=\" + \"");
#nullable restore
#line 277 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                     Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + $counter + \"");
#nullable restore
#line 277 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                   Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(" type=hidden value=\\\"\" + lastUpdTs + \"\\\"/>\";\r\n        cols += \"<input name=");
#nullable restore
#line 278 "/Views/Shared/PartialView/_CommentPV.cshtml"
                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\\.CommentList[\" + $counter + \"].CommentTxt\" + \" id=\" + \"");
#nullable restore
#line 278 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                      Write(Html.IdFor(m => m.editComment.CommentTxt));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + $counter + \"");
#nullable restore
#line 278 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                     Write(Model.Name);

#line default
#line hidden
#nullable disable
            // encodeHtml also escapes double quotes, which matters here because the value sits
            // inside a double-quoted attribute.
            WriteLiteral(" type=hidden value=\\\"\" + encodeHtml(commentTxt) + \"\\\"/>\";\r\n        cols += \"<input name=");
#nullable restore
#line 279 "/Views/Shared/PartialView/_CommentPV.cshtml"
                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\\.CommentList[\" + $counter + \"].CommentNbr\" + \" id=\" + \"");
#nullable restore
#line 279 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                      Write(Html.IdFor(m => m.editComment.CommentNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + $counter + \"");
#nullable restore
#line 279 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                     Write(Model.Name);

#line default
#line hidden
#nullable disable
            // CommentNbr posts the "-1" assigned above for every new row.
            WriteLiteral(" type=hidden value=\\\"\" + commentNbr + \"\\\"/>\";\r\n        cols += \"<input name=");
#nullable restore
#line 280 "/Views/Shared/PartialView/_CommentPV.cshtml"
                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\\.CommentList[\" + $counter + \"].DelAllowed\" + \" id=\" + \"");
#nullable restore
#line 280 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                   Write(Html.IdFor(m => m.editComment.DelAllowed));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + $counter + \"");
#nullable restore
#line 280 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                  Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(" type=hidden value=\\\"\" + delAllowed + \"\\\"/>\";\r\n        cols += \"<input name=");
#nullable restore
#line 281 "/Views/Shared/PartialView/_CommentPV.cshtml"
                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\\.CommentList[\" + $counter + \"].AccessLevel\" + \" id=\" + \"");
#nullable restore
#line 281 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                     Write(Html.IdFor(m => m.DefaultAccessLevel));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + $counter + \"");
#nullable restore
#line 281 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                 Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(" type=hidden value=\\\"\" + accessLevel + \"\\\"/>\";\r\n        cols += \"<input name=");
#nullable restore
#line 282 "/Views/Shared/PartialView/_CommentPV.cshtml"
                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\\.CommentList[\" + $counter + \"].CmntDeleted\" + \" id=\" + \"");
#nullable restore
#line 282 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                      Write(Html.IdFor(m => m.editComment.CmntDeleted));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + $counter + \"");
#nullable restore
#line 282 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                   Write(Model.Name);

#line default
#line hidden
#nullable disable
            // CmntDeleted starts as false for a new row; in JavaScript, false concatenates to
            // "false".
            WriteLiteral(" type=hidden value=\\\"\" + false + \"\\\"/>\";\r\n        cols += \"<input name=");
#nullable restore
#line 283 "/Views/Shared/PartialView/_CommentPV.cshtml"
                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\\.CommentList[\" + $counter + \"].commentType\" + \" id=\" + \"");
#nullable restore
#line 283 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                   Write(Html.IdFor(m => m.editComment.commentType));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + $counter + \"");
#nullable restore
#line 283 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                Write(Model.Name);

#line default
#line hidden
#nullable disable
            // A new row's commentType is written from the model's editComment.commentType when the
            // page renders, so every row added in one panel gets the same type.
            WriteLiteral(" type=hidden value=");
#nullable restore
#line 283 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                                 Write(Model.editComment.commentType);

#line default
#line hidden
#nullable disable
            WriteLiteral(" /></div>\";\r\n\r\n        $(\'#CommentTable");
#nullable restore
#line 285 "/Views/Shared/PartialView/_CommentPV.cshtml"
                         Write(Model.Name);

#line default
#line hidden
#nullable disable
            // The row is wrapped in a div with id R_ plus index plus Name, the same form as server
            // rows, so onDelete can hide it.
            WriteLiteral("\').append(\"<div id=R_\" + $counter + \"");
#nullable restore
#line 285 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                     Write(Model.Name);

#line default
#line hidden
#nullable disable
            // The editor is cleared only after the row holds copies of its values.
            WriteLiteral(">\" + cols + \"</div>\");\r\n        clearComment");
#nullable restore
#line 286 "/Views/Shared/PartialView/_CommentPV.cshtml"
                       Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n");
            WriteLiteral("\r\n        //Add header first time\r\n\r\n\r\n    }\r\n    //Clear commment\r\n    $(\"#refreshCommentBtn");
#nullable restore
#line 294 "/Views/Shared/PartialView/_CommentPV.cshtml"
                        Write(Model.Name);

#line default
#line hidden
#nullable disable
            // Binds the Clear button as soon as the script runs. The button comes earlier in the
            // markup, so it already exists at that point.
            WriteLiteral("\").click(function () {\r\n        clearComment");
#nullable restore
#line 295 "/Views/Shared/PartialView/_CommentPV.cshtml"
                       Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n    });\r\n    function clearComment");
#nullable restore
#line 297 "/Views/Shared/PartialView/_CommentPV.cshtml"
                      Write(Model.Name);

#line default
#line hidden
#nullable disable
            // clearComment empties the text area, selects the first access level and unchecks
            // delete-allowed. It also points the Add/Update button back at addCommentToList and
            // sets AddUpdateflag to 0. Because it restores the button, clicking Clear during an
            // edit abandons that edit and leaves the row untouched.
            WriteLiteral("() {\r\n        document.getElementById(\'");
#nullable restore
#line 298 "/Views/Shared/PartialView/_CommentPV.cshtml"
                            Write(Html.IdFor(m => m.editComment.CommentTxt));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 298 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                  Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value = \"\";\r\n        document.getElementById(\'");
#nullable restore
#line 299 "/Views/Shared/PartialView/_CommentPV.cshtml"
                            Write(Html.IdFor(m => m.DefaultAccessLevel));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 299 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                              Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').selectedIndex = 0;\r\n        document.getElementById(\'");
#nullable restore
#line 300 "/Views/Shared/PartialView/_CommentPV.cshtml"
                            Write(Html.IdFor(m => m.editComment.DelAllowed));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 300 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                              Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').checked = false;\r\n        document.getElementById(\'addUpdateCommentBtn");
#nullable restore
#line 301 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').onclick = function () { addCommentToList");
#nullable restore
#line 301 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                     Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("(this.form) };\r\n        document.getElementById(\'AddUpdateflag\' + \'");
#nullable restore
#line 302 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                  Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value = 0;\r\n    }\r\n    function onEdit");
#nullable restore
#line 304 "/Views/Shared/PartialView/_CommentPV.cshtml"
               Write(Model.Name);

#line default
#line hidden
#nullable disable
            // onEdit copies row index's stored text, delete-allowed flag and access level from its
            // hidden inputs into the editor. It then marks edit mode with AddUpdateflag "1" and
            // rewires the Add/Update button, so the next click calls UpdateComment with the same
            // index.
            WriteLiteral("(index) {\r\n\r\n        document.getElementById(\"");
#nullable restore
#line 306 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(Html.IdFor(m => m.editComment.CommentTxt));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \'");
#nullable restore
#line 306 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                        Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value = document.getElementById(\"");
#nullable restore
#line 306 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                            Write(Html.IdFor(m => m.editComment.CommentTxt));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + index + \'");
#nullable restore
#line 306 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                                            Write(Model.Name);

#line default
#line hidden
#nullable disable
            // Lines starting with // inside the script are comments, so the comment number and
            // timestamp are not copied into the editor.
            WriteLiteral("\').value;\r\n        //document.getElementById(\"");
#nullable restore
#line 307 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                Write(Html.IdFor(m => m.editComment.CommentNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\").value = document.getElementById(\"");
#nullable restore
#line 307 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                        Write(Html.IdFor(m => m.editComment.CommentNbr));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + index).value;\r\n        //document.getElementById(\"");
#nullable restore
#line 308 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("\").value = document.getElementById(\"");
#nullable restore
#line 308 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                     Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + index).value;\r\n        document.getElementById(\"");
#nullable restore
#line 309 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(Html.IdFor(m => m.editComment.DelAllowed));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \'");
#nullable restore
#line 309 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                              Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').checked = (document.getElementById(\"");
#nullable restore
#line 309 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                           Write(Html.IdFor(m => m.editComment.DelAllowed));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + index + \'");
#nullable restore
#line 309 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                                          Write(Model.Name);

#line default
#line hidden
#nullable disable
            // Lowering the text lets server rows (True/False) and browser rows (true/false) both
            // set the checkbox. Any other text leaves it unchecked.
            WriteLiteral("\').value).toLowerCase() == \'true\' ? true : false;\r\n        //document.getElementById(\"");
#nullable restore
#line 310 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                Write(Html.IdFor(m => m.DefaultAccessLevel));

#line default
#line hidden
#nullable disable
            WriteLiteral("\").value =\r\n        //var accessLevelindex = document.getElementById(\"");
#nullable restore
#line 311 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                Write(Html.IdFor(m => m.DefaultAccessLevel));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + index).selectedIndex;\r\n        document.getElementById(\'");
#nullable restore
#line 312 "/Views/Shared/PartialView/_CommentPV.cshtml"
                            Write(Html.IdFor(m => m.DefaultAccessLevel));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 312 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                              Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value = document.getElementById(\"");
#nullable restore
#line 312 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                      Write(Html.IdFor(m => m.DefaultAccessLevel));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + index + \'");
#nullable restore
#line 312 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                                           Write(Model.Name);

#line default
#line hidden
#nullable disable
            // Setting the select's value picks the option whose value equals the row's stored
            // access level. A value that matches no option leaves nothing selected.
            WriteLiteral("\').value;\r\n        document.getElementById(\'AddUpdateflag\' + \'");
#nullable restore
#line 313 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                  Write(Model.Name);

#line default
#line hidden
#nullable disable
            // "1" marks edit mode. No function in this script reads the flag back.
            WriteLiteral("\').value = \"1\";\r\n        document.getElementById(\'addUpdateCommentBtn");
#nullable restore
#line 314 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                Write(Model.Name);

#line default
#line hidden
#nullable disable
            // The new handler captures index, so the row being edited stays fixed until
            // UpdateComment or clearComment restores addCommentToList.
            WriteLiteral("\').onclick = function () { UpdateComment");
#nullable restore
#line 314 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                   Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("(index) };\r\n    }\r\n    function UpdateComment");
#nullable restore
#line 316 "/Views/Shared/PartialView/_CommentPV.cshtml"
                      Write(Model.Name);

#line default
#line hidden
#nullable disable
            // UpdateComment writes the editor's values back into row index: display cells, hidden
            // inputs and the delete link. It then restores add mode and clears the editor.
            WriteLiteral("(index) {\r\n        document.getElementById(\'AddUpdateflag\' + \'");
#nullable restore
#line 317 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                  Write(Model.Name);

#line default
#line hidden
#nullable disable
            // The flag returns to "0" before validation. An empty text area therefore stops the
            // update with the flag already at 0, while the button still calls UpdateComment for
            // this row.
            WriteLiteral("\').value = \"0\";\r\n        var delAllowed;\r\n        if (validate");
#nullable restore
#line 319 "/Views/Shared/PartialView/_CommentPV.cshtml"
                     Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("() == false) {\r\n            return;\r\n        }\r\n        //set server timestamp\r\n        $.ajax({\r\n            url: \'../../PVComments/GetTimeStamp\',\r\n            type: \'POST\',\r\n            dataType: \'json\',\r\n            success: function (data) {\r\n                document.getElementById(\'");
#nullable restore
#line 328 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                     Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + index + \'");
#nullable restore
#line 328 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                   // The timestamp again arrives asynchronously. This
                                                                   // callback uses the index argument, so it updates
                                                                   // the edited row regardless of the global $counter.
                                                                   Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value = data;\r\n                document.getElementById(\"TD_");
#nullable restore
#line 329 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                    Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("_\" + index + \'");
#nullable restore
#line 329 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                           Write(Model.Name);

#line default
#line hidden
#nullable disable
            // textContent sets the cell's text without parsing it as HTML, giving the same
            // text-only display as the encoded server rows.
            WriteLiteral("\').innerHTML = data;\r\n            },\r\n            error: function () {\r\n                alert(\"Error\");\r\n            },\r\n            cache: false\r\n        });\r\n        //set td value\r\n        document.getElementById(\"TD_");
#nullable restore
#line 336 "/Views/Shared/PartialView/_CommentPV.cshtml"
                              Write(Html.IdFor(m => m.editComment.CommentTxt));

#line default
#line hidden
#nullable disable
            WriteLiteral("_\" + index + \'");
#nullable restore
#line 336 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                     Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').textContent = document.getElementById(\'");
#nullable restore
#line 336 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                    Write(Html.IdFor(m => m.editComment.CommentTxt));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 336 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                                           Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value;\r\n        //document.getElementById(\"TD_");
#nullable restore
#line 337 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("_\" + index).innerHTML = document.getElementById(\'");
#nullable restore
#line 337 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                         Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + index).value;\r\n        document.getElementById(\"TD_");
#nullable restore
#line 338 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(Html.IdFor(m => m.editComment.LastUpdUserid));

#line default
#line hidden
#nullable disable
            WriteLiteral("_\" + index + \'");
#nullable restore
#line 338 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                 Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').textContent = (document.getElementById(\'");
#nullable restore
#line 338 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                           Write(Html.IdFor(m => m.editComment.LastUpdUserid));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + index + \'");
#nullable restore
#line 338 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                               Write(Model.Name);

#line default
#line hidden
#nullable disable
            // The assignment inside the parentheses stores the UserId value in the row's hidden
            // last-updater input and passes that same value on to the cell's textContent.
            WriteLiteral("\').value = document.getElementById(\"UserId\").value);\r\n\r\n        //set hidden field value\r\n        document.getElementById(\"");
#nullable restore
#line 341 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(Html.IdFor(m => m.editComment.CommentTxt));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + index + \'");
#nullable restore
#line 341 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                       Write(Model.Name);

#line default
#line hidden
#nullable disable
            // Hidden inputs are updated after the visible cells, and they are what the form posts.
            WriteLiteral("\').value = document.getElementById(\'");
#nullable restore
#line 341 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                   Write(Html.IdFor(m => m.editComment.CommentTxt));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 341 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                          Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value;\r\n        //document.getElementById(\'");
#nullable restore
#line 342 "/Views/Shared/PartialView/_CommentPV.cshtml"
                            Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("\'+index).value = document.getElementById(\'");
#nullable restore
#line 342 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                 Write(Html.IdFor(m => m.editComment.LastUpdTs));

#line default
#line hidden
#nullable disable
            WriteLiteral("\'+index).value;\r\n        document.getElementById(\'");
#nullable restore
#line 343 "/Views/Shared/PartialView/_CommentPV.cshtml"
                            Write(Html.IdFor(m => m.editComment.LastUpdUserid));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + index + \'");
#nullable restore
#line 343 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                   Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value = document.getElementById(\"UserId\").value;\r\n        //var accessLevelindex = document.getElementById(\'");
#nullable restore
#line 344 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                             Write(Html.IdFor(m => m.DefaultAccessLevel));

#line default
#line hidden
#nullable disable
            WriteLiteral("\').selectedIndex;\r\n        document.getElementById(\"");
#nullable restore
#line 345 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(Html.IdFor(m => m.DefaultAccessLevel));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + index + \'");
#nullable restore
#line 345 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                          Write(Model.Name);

#line default
#line hidden
#nullable disable
            // The row's AccessLevel input takes the dropdown's current value.
            WriteLiteral("\').value = document.getElementById(\'");
#nullable restore
#line 345 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                      Write(Html.IdFor(m => m.DefaultAccessLevel));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 345 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                    Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value;\r\n        document.getElementById(\"");
#nullable restore
#line 346 "/Views/Shared/PartialView/_CommentPV.cshtml"
                          Write(Html.IdFor(m => m.editComment.DelAllowed));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + index + \'");
#nullable restore
#line 346 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                       Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value = (document.getElementById(\'");
#nullable restore
#line 346 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                  Write(Html.IdFor(m => m.editComment.DelAllowed));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 346 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                                                           Write(Model.Name);

#line default
#line hidden
#nullable disable
            // Stores the checkbox state as "true" or "false" in the row's DelAllowed input. The
            // same boolean is kept in delAllowed for the delete link.
            WriteLiteral("\').checked ? true : false);\r\n        delAllowed = (document.getElementById(\'");
#nullable restore
#line 347 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                          Write(Html.IdFor(m => m.editComment.DelAllowed));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 347 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                              Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').checked ? true : false);\r\n        //document.getElementById(\"Delete_\" + index).setAttribute(\"onclick\", \"javascript:onDelete(\" + index + \", \" + delAllowed + \");\");\r\n        document.getElementById(\"Delete_\" + index + \'");
#nullable restore
#line 349 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                   Write(Model.Name);

#line default
#line hidden
#nullable disable
            // Rebuilds the delete link with the new flag, for example
            // javascript:onDeleteInv(2,false). onDelete takes the flag from the href, not from the
            // hidden input, so the link must be rebuilt.
            WriteLiteral("\').href = \"javascript:onDelete");
#nullable restore
#line 349 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                              Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("(\" + index + \",\" + delAllowed + \");\";\r\n        document.getElementById(\'addUpdateCommentBtn");
#nullable restore
#line 350 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').onclick = function () { addCommentToList");
#nullable restore
#line 350 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                                                     Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("(this.form) };\r\n        clearComment");
#nullable restore
#line 351 "/Views/Shared/PartialView/_CommentPV.cshtml"
                       Write(Model.Name);

#line default
#line hidden
#nullable disable
            // clearComment restores add mode again and empties the editor. The edited row keeps
            // the values just copied into it.
            WriteLiteral("();\r\n    }\r\n    function onDelete");
#nullable restore
#line 353 "/Views/Shared/PartialView/_CommentPV.cshtml"
                      Write(Model.Name);

#line default
#line hidden
#nullable disable
            // onDelete relies on the DelAllowed argument written into the link. When it is true,
            // the row's CmntDeleted input becomes true and the row is hidden but kept in the form.
            // The deletion is then posted, and the table's div count, and with it later indexes,
            // does not change. When it is false, only a message is shown.
            WriteLiteral("(index, DelAllowed) {\r\n        if (DelAllowed) {\r\n            document.getElementById(\"");
#nullable restore
#line 355 "/Views/Shared/PartialView/_CommentPV.cshtml"
                              Write(Html.IdFor(m => m.editComment.CmntDeleted));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + index + \'");
#nullable restore
#line 355 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                           Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value = true;\r\n            $(\"#R_\" + index + \'");
#nullable restore
#line 356 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                 Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').hide();\r\n        }\r\n        else {\r\n            alert(\'");
#nullable restore
#line 358 "/Views/Shared/PartialView/_CommentPV.cshtml"
              // The message text is looked up when the page renders, from the application messages
              // for ErrorMessages.IRPACC56, and embedded in the script.
              Write(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC56).getMessage());

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n        }\r\n    }\r\n    function validate");
#nullable restore
#line 361 "/Views/Shared/PartialView/_CommentPV.cshtml"
                     Write(Model.Name);

#line default
#line hidden
#nullable disable
            // validate rejects only an exactly empty text area; text made only of spaces passes.
            WriteLiteral("() {\r\n        if (document.getElementById(\'");
#nullable restore
#line 362 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                Write(Html.IdFor(m => m.editComment.CommentTxt));

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 362 "/Views/Shared/PartialView/_CommentPV.cshtml"
                                                                      Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').value == \'\') {\r\n            alert(\'");
#nullable restore
#line 363 "/Views/Shared/PartialView/_CommentPV.cshtml"
              // Same render-time lookup, for ErrorMessages.IRPACC24, shown when the text area is
              // empty.
              Write(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC24).getMessage());

#line default
#line hidden
#nullable disable
            // After validate's failure branch come helpers without the Name suffix, so each
            // rendered panel redefines them under the same names. onHistory shows a fixed alert.
            // showDen climbs five parent levels from the clicked icon and slides that ancestor's
            // second child, so it depends on the nesting around this panel. With open true it
            // hides the minus icon and shows the plus icon, and the reverse with open false.
            WriteLiteral("\');\r\n            return false;\r\n        }\r\n    }\r\n    function onHistory() {\r\n        alert(\'ok\');\r\n    }\r\n    function showDen(open, currentObject) {\r\n        var commentDiv = currentObject.parentNode.parentNode.parentNode.parentNode.parentNode.children[1];\r\n        var imgDenClose = currentObject.parentNode.children[0];\r\n        var imgDenOpen = currentObject.parentNode.children[1];\r\n\r\n        $(commentDiv).slideToggle(\"normal\");\r\n        if (open == true) {\r\n            $(imgDenClose).hide();\r\n            $(imgDenOpen).show();\r\n        }\r\n        else {\r\n            $(imgDenClose).show();\r\n            $(imgDenOpen).hide();\r\n        }\r\n    }\r\n    function closeDen() {\r\n        $(\"#");
#nullable restore
#line 384 "/Views/Shared/PartialView/_CommentPV.cshtml"
            // closeDen slides up the element whose id Html.Id gives for denominationDiv. It then
            // shows the minus icon and hides the plus icon.
            Write(Html.Id("denominationDiv"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\").slideUp();\r\n        $(\"#");
#nullable restore
#line 385 "/Views/Shared/PartialView/_CommentPV.cshtml"
            Write(Html.Id("imgDenClose"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n        $(\"#");
#nullable restore
#line 386 "/Views/Shared/PartialView/_CommentPV.cshtml"
            Write(Html.Id("imgDenOpen"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n    }\r\n</script>\r\n\r\n\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Set by the view engine when the page is activated, before ExecuteAsync runs.
        /// ExecuteAsync reads the current request's session through it.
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
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Typed to CommentsVM so IdFor and the For helpers can take lambdas over the model. With
        /// no field prefix, IdFor turns m.editComment.CommentTxt into editComment_CommentTxt, the
        /// stem of most ids the script builds.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Comments.CommentsVM> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
