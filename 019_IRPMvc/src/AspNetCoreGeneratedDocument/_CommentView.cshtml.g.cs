#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Shared_PartialView__CommentView), @"mvc.1.0.view", @"/Views/Shared/PartialView/_CommentView.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Utility.Core;
    using global::Utility.Core.Models.Comments;
using GenServiceLayer.Standard.Service.IQuery;
using System.Data;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using GenServiceLayer.Standard.Interface;
using static Utility.Standard.Util.Constants;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/PartialView/_CommentView.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_PartialView__CommentView : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<Utility.Core.Models.Comments.CommentsVM>
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
WebSessionContext webContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
                string collapseIndex = "collapse" + Model.index;
            WriteLiteral("\r\n<!--~/Views/Shared/PartialView/_CommentView.cshtml -->\r\n\r\n<div class=\"wrapper wrapper-content \">\r\n\r\n    <div class=\"bottom-comments\">\r\n");
             bool visible = this.ViewContext.RouteData.Values["CommentDivVisible"] != null ? (bool)this.ViewContext.RouteData.Values["CommentDivVisible"] : false;
            if (!visible)
            {
                visible = Model.CommentList.Count() > 0;
            }

            if ((Model.commentType == "MLG") && Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO"))
            {
                visible = true;
            }
            WriteLiteral("        <div class=\"panel-group\" id=\"accordion\" role=\"tablist\" aria-multiselectable=\"true\">\r\n            <div class=\"panel panel-default\">\r\n                <div class=\"panel-heading\" role=\"tab\" id=\"headingOne\"  aria-label=\"heading\">\r\n                    <h4 class=\"panel-title\">\r\n                        <a role=\"button\" data-bs-toggle=\"collapse\" data-parent=\"#accordion\"");
            BeginWriteAttribute("href", " href=\"", 1247, "\"", 1269, 2);
            WriteAttributeValue("", 1254, "#", 1254, 1, true);
WriteAttributeValue("", 1255, collapseIndex, 1255, 14, false);
            EndWriteAttribute();
            BeginWriteAttribute("aria-expanded", " aria-expanded=\"", 1270, "\"", 1315, 1);
WriteAttributeValue("", 1286, visible ? "true" : "false", 1286, 29, false);
            EndWriteAttribute();
            BeginWriteAttribute("aria-controls", " aria-controls=\"", 1316, "\"", 1346, 1);
WriteAttributeValue("", 1332, collapseIndex, 1332, 14, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n");
                            if (Model.commentType == "INVMA")
                            {
                              Write(AppResources.lblManualAdjReason);
                            }
                            else if (Model.commentType == "INVFO")
                            {
                              Write(AppResources.lblFeeOverrideReason);
                            }
                            else if (Model.commentType == "INVCH")
                            {
                              Write(AppResources.lblClearingHouseComments);
                            }
                            else
                            {
                              Write(AppResources.lblComments);
                            }
            WriteLiteral("                        </a>\r\n                    </h4>\r\n                </div>\r\n                <div");
            BeginWriteAttribute("id", " id=\"", 2323, "\"", 2342, 1);
WriteAttributeValue("", 2328, collapseIndex, 2328, 14, false);
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 2343, "\"", 2402, 4);
            WriteAttributeValue("", 2351, "panel-collapse", 2351, 14, true);
            WriteAttributeValue(" ", 2365, "collapse", 2366, 9, true);
            WriteAttributeValue(" ", 2374, "in", 2375, 3, true);
WriteAttributeValue(" ", 2377, visible ? "show" : "", 2378, 24, false);
            EndWriteAttribute();
            WriteLiteral(" role=\"tabpanel\" aria-label=\"collapseIndex\">\r\n\r\n                    <div class=\"panel-body\">\r\n                        ");
                   Write(Html.Hidden("AddUpdateflag" + Model.Name, "0"));
            WriteLiteral("\r\n                        ");
                   Write(Html.Hidden("UserId", ViewData["userid"]));
            WriteLiteral("\r\n                        ");
                   Write(Html.HiddenFor(m => m.DefaultAccessLevel));
            WriteLiteral("\r\n                        <div class=\"row \">\r\n                            <div class=\"col-12 marginBottom_12p\">\r\n                                <div class=\"scroll-table-container\">\r\n                                    <table class=\"table dataTable table-bordered Active\"");
            BeginWriteAttribute("id", " id=\"", 2976, "\"", 3007, 2);
            WriteAttributeValue("", 2981, "CommentTable", 2981, 12, true);
WriteAttributeValue("", 2993, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async (__razor_attribute_value_writer) => {
    PushWriter(__razor_attribute_value_writer);
    Write(Model.Name);
                    PopWriter();
                }
            ), 2993, 14, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n");
                                         var count = Model.CommentList.Where(m => m.CmntDeleted == false).Count();
                                    int i = 0;
                                    if (count > 0)
                                    {
            WriteLiteral("                                                <thead>\r\n                                                    <tr");
            BeginWriteAttribute("id", " id=\"", 3451, "\"", 3469, 2);
            WriteAttributeValue("", 3456, "H_", 3456, 2, true);
WriteAttributeValue("", 3458, Model.Name, 3458, 11, false);
            EndWriteAttribute();
            WriteLiteral(" class=\"myCommentTableHeader\">\r\n                                                        <th style=\"width:10%;\">");
                                                                           Write(AppResources.hdrEditDelete);
            WriteLiteral("</th>\r\n                                                        <th style=\"width:40%;\">");
                                                                          Write(AppResources.hdrCommentText);
            WriteLiteral("</th>\r\n                                                        <th style=\"width:20%;\">");
                                                                          Write(AppResources.hdrTimeStamp);
            WriteLiteral("</th>\r\n                                                        <th style=\"width:20%;\">");
                                                                          Write(AppResources.lblUserId);
            WriteLiteral("</th>\r\n                                                        <th style=\"width:10%;\"><span class=\"visually-hidden\">Blank Heading</span></th>\r\n\r\n                                                    </tr>\r\n                                                </thead>\r\n");
                                    }
            WriteLiteral("                                            <tbody>\r\n");
                                                 foreach (CommentsModel CommentList in Model.CommentList.Where(m => m.CmntDeleted == false))
                                                {
            WriteLiteral("                                                    <tr class=\"Active\"");
            BeginWriteAttribute("id", " id=\"", 4560, "\"", 4580, 3);
            WriteAttributeValue("", 4565, "R_", 4565, 2, true);
WriteAttributeValue("", 4567, i, 4567, 2, false);
            WriteAttributeValue("", 4569, Model.Name, 4569, 11, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                                                        <td>\r\n");
                                                             if (webContext.IsInternal)
                                                            {
            WriteLiteral("                                                                <a");
            BeginWriteAttribute("title", " title=", 4864, "", 4892, 1);
WriteAttributeValue("", 4871, AppResources.btnEdit, 4871, 21, false);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-sm btn-outline btn-success grid-icon\"");
            BeginWriteAttribute("href", " href=\"", 4945, "\"", 4987, 5);
            WriteAttributeValue("", 4952, "javascript:onEdit", 4952, 17, true);
WriteAttributeValue("", 4969, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async (__razor_attribute_value_writer) => {
    PushWriter(__razor_attribute_value_writer);
    Write(Model.Name);
                    PopWriter();
                }
            ), 4969, 14, false);
            WriteAttributeValue("", 4983, "(", 4983, 1, true);
WriteAttributeValue("", 4984, i, 4984, 2, false);
            WriteAttributeValue("", 4986, ")", 4986, 1, true);
            EndWriteAttribute();
            WriteLiteral("><i class=\"fa fa-edit\"><span class=\"hide\">edit</span></i></a>\r\n");
                                                            }
            WriteLiteral("\r\n\r\n");
                                                             if (CommentList.DelAllowed && webContext.IsInternal)
                                                            {
            WriteLiteral("                                                                <a");
            BeginWriteAttribute("title", " title=", 5366, "", 5396, 1);
WriteAttributeValue("", 5373, AppResources.lblDelete, 5373, 23, false);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-sm btn-outline btn-success grid-icon\"");
            BeginWriteAttribute("href", " href=\"", 5449, "\"", 5541, 7);
            WriteAttributeValue("", 5456, "javascript:onDelete", 5456, 19, true);
WriteAttributeValue("", 5475, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async (__razor_attribute_value_writer) => {
    PushWriter(__razor_attribute_value_writer);
    Write(Model.Name);
                    PopWriter();
                }
            ), 5475, 14, false);
            WriteAttributeValue("", 5489, "(", 5489, 1, true);
WriteAttributeValue("", 5490, i, 5490, 2, false);
            WriteAttributeValue("", 5492, ",", 5492, 1, true);
            WriteAttributeValue("", 5493, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async (__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
                Write(CommentList.DelAllowed.ToString().ToLower());
                    PopWriter();
                }
            ), 5493, 47, false);
            WriteAttributeValue("", 5540, ")", 5540, 1, true);
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 5542, "\"", 5567, 3);
            WriteAttributeValue("", 5547, "Delete_", 5547, 7, true);
WriteAttributeValue("", 5554, i, 5554, 2, false);
            WriteAttributeValue("", 5556, Model.Name, 5556, 11, false);
            EndWriteAttribute();
            WriteLiteral("><i class=\"fa fa-trash\"><span class=\"hide\">trash</span></i></a>\r\n");
                                                            }
                                                            else
                                                            {
            WriteLiteral("                                                                <a");
            BeginWriteAttribute("title", " title=", 5891, "", 5921, 1);
WriteAttributeValue("", 5898, AppResources.lblDelete, 5898, 23, false);
            EndWriteAttribute();
            WriteLiteral("  href=\"javascript:void(0)\" style=\" cursor: default;\"");
            BeginWriteAttribute("id", " id=\"", 5974, "\"", 5999, 3);
            WriteAttributeValue("", 5979, "Delete_", 5979, 7, true);
WriteAttributeValue("", 5986, i, 5986, 2, false);
            WriteAttributeValue("", 5988, Model.Name, 5988, 11, false);
            EndWriteAttribute();
            WriteLiteral("><span class=\"hide\">default</span></a>\r\n");
                                                            }
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].lastUpdUserid", CommentList.LastUpdUserid, new { @id = Html.IdFor(m => m.editComment.LastUpdUserid) + i.ToString() + Model.Name }));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].lastUpdTs", CommentList.LastUpdTs, new { @id = Html.IdFor(m => m.editComment.LastUpdTs) + i.ToString() + Model.Name }));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].CommentTxt", CommentList.CommentTxt, new { @id = Html.IdFor(m => m.editComment.CommentTxt) + i.ToString() + Model.Name }));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].CommentNbr", CommentList.CommentNbr, new { @id = Html.IdFor(m => m.editComment.CommentNbr) + i.ToString() + Model.Name }));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].DelAllowed", CommentList.DelAllowed.ToString(), new { @id = Html.IdFor(m => m.editComment.DelAllowed) + i.ToString() + Model.Name }));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].AccessLevel", CommentList.AccessLevel, new { @id = Html.IdFor(m => m.DefaultAccessLevel) + i.ToString() + Model.Name }));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].CmntDeleted", false, new { @id = Html.IdFor(m => m.editComment.CmntDeleted) + i.ToString() + Model.Name }));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].commentType", CommentList.commentType, new { @id = Html.IdFor(m => m.editComment.commentType) + i.ToString() + Model.Name }));
            WriteLiteral("\r\n                                                            ");
                                                       Write(Html.Hidden(Model.Name + ".CommentList[" + i.ToString() + "].officeId", CommentList.OfficeId, new { @id = Html.IdFor(m => m.editComment.OfficeId) + i.ToString() + Model.Name }));
            WriteLiteral(@"


                                                        </td>
                                                        <td");
            BeginWriteAttribute("id", " id=\"", 8354, "\"", 8418, 5);
            WriteAttributeValue("", 8359, "TD_", 8359, 3, true);
WriteAttributeValue("", 8362, Html.IdFor(m => m.editComment.CommentTxt), 8362, 42, false);
            WriteAttributeValue("", 8404, "_", 8404, 1, true);
WriteAttributeValue("", 8405, i, 8405, 2, false);
            WriteAttributeValue("", 8407, Model.Name, 8407, 11, false);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                         Write(CommentList.CommentTxt);
            WriteLiteral("</td>\r\n                                                        <td");
            BeginWriteAttribute("id", " id=\"", 8509, "\"", 8572, 5);
            WriteAttributeValue("", 8514, "TD_", 8514, 3, true);
WriteAttributeValue("", 8517, Html.IdFor(m => m.editComment.LastUpdTs), 8517, 41, false);
            WriteAttributeValue("", 8558, "_", 8558, 1, true);
WriteAttributeValue("", 8559, i, 8559, 2, false);
            WriteAttributeValue("", 8561, Model.Name, 8561, 11, false);
            EndWriteAttribute();
            WriteLiteral(">  ");
                                                                                                           Write(CommentList.LastUpdTs);
            WriteLiteral("</td>\r\n                                                        <td");
            BeginWriteAttribute("id", " id=\"", 8664, "\"", 8731, 5);
            WriteAttributeValue("", 8669, "TD_", 8669, 3, true);
WriteAttributeValue("", 8672, Html.IdFor(m => m.editComment.LastUpdUserid), 8672, 45, false);
            WriteAttributeValue("", 8717, "_", 8717, 1, true);
WriteAttributeValue("", 8718, i, 8718, 2, false);
            WriteAttributeValue("", 8720, Model.Name, 8720, 11, false);
            EndWriteAttribute();
            WriteLiteral("> ");
                                                                                                              Write(CommentList.LastUpdUserid);
            WriteLiteral("</td>\r\n                                                        <td class=\"text-nowrap\">\r\n");
                                                             if (CommentList.IsHistory)
                                                            {
            WriteLiteral("                                                                <a class=\"underline\" href=\"javascript:void(0);\"");
            BeginWriteAttribute("onclick", " onclick=\"", 9112, "\"", 9157, 2);
            WriteAttributeValue("", 9122, "javascript:", 9122, 11, true);
WriteAttributeValue("", 9133, CommentList.Popupscript, 9133, 24, false);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                     Write(AppResources.btnViewHistory);
            WriteLiteral("</a>\r\n");
                                                            }
                                                            else
                                                            {
                                                             Write(AppResources.btnViewHistory);
                                                            }
            WriteLiteral("                                                        </td>\r\n                                                    </tr>\r\n");
                                                    i++;
                                                }
            WriteLiteral("                                            </tbody>\r\n");
            WriteLiteral("                                    </table>\r\n                                </div>\r\n                            </div>\r\n                            <div class=\"col-xl-6 col-lg-10 col-md-12 col-sm-12 col-12 marginBottom_12p\">\r\n                                <div class=\"comments-label\">\r\n                                    <label");
            BeginWriteAttribute("for", " for=\"", 10204, "\"", 10267, 1);
            WriteAttributeValue("", 10210, 
                                       Html.IdFor(m => m.editComment.CommentTxt) + Model.Name
            , 10210, 57, false);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                                            Write(AppResources.lblComment);
            WriteLiteral("</label>\r\n                                </div>\r\n                                <div class=\"comments-textarea\">\r\n");
                                     if (this.ViewContext.RouteData.Values["commentType"] != null && this.ViewContext.RouteData.Values["commentType"].ToString() == "INVCH")
                                    {
                                       Write(Html.cTextAreaFor(m => m.editComment.CommentTxt, new
                                       {
                                           @id = Html.IdFor(m => m.editComment.CommentTxt) + Model.Name,
                                           TextMode = "MultiLine",
                                           AriaLabel = AppResources.lblComment,
                                           Row = "3"
                                       }));
                                    }
                                    else
                                    {
                                       Write(Html.cTextAreaFor(m => m.editComment.CommentTxt, new
                                       {
                                           @id = Html.IdFor(m => m.editComment.CommentTxt) + Model.Name,
                                           TextMode = "MultiLine",
                                           AriaLabel = AppResources.lblComment,
                                           Row = "3"
                                       }));
                                    }
            WriteLiteral("                                </div>\r\n                            </div>\r\n                            <div class=\"col-12 marginBottom_12p\">\r\n                                <div id=\"labelAccessLevel\" class=\"access-level\">\r\n                                    <label");
            BeginWriteAttribute("for", " for=\"", 11535, "\"", 11594, 1);
            WriteAttributeValue("", 11541, 
                                       Html.IdFor(m => m.DefaultAccessLevel) + Model.Name
            , 11541, 53, false);
            EndWriteAttribute();
            WriteLiteral(">");
                                                                                                                                             Write(AppResources.lblAccessLevel);
            WriteLiteral("</label>\r\n\r\n                                </div>\r\n                                <div class=\"dropdownAccessLevel\">\r\n                                    <div id=\"dropdownAccessLevel\">\r\n");
                                         var cdTableDtolist = _iCodeTableQueryService.getAllCodeTable("ACSLVL", webContext.UserLanguagePref);
            WriteLiteral("<selectlistitem>\r\n                                            <string, string>\r\n                                                ");
                                           Write(Html.cDropDownListFor(m => m.DefaultAccessLevel, Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(cdTableDtolist, false, "I").ToSelectListItems(), new
                                       {

                                           @id = Html.IdFor(m => m.DefaultAccessLevel) + Model.Name,
                                           AriaLabel = AppResources.lblAccessLevel
                                       }));
            WriteLiteral("\r\n\r\n                                    </div>\r\n                                    <div class=\"delete-comments\">\r\n                                        <div class=\"elreria-checkboxes__item\">\r\n                                            ");
                                       Write(Html.CheckBoxFor(m => m.editComment.DelAllowed, new
                                   {
                                       @id = Html.IdFor(m => m.editComment.DelAllowed) + Model.Name,
                                       AriaLabel = AppResources.lblDeleteAllowed,
                                       @class = "elreria-checkboxes__input"
                                   }));
            WriteLiteral("\r\n                                            ");
                                       Write(Html.cLabelFor(m => m.editComment.DelAllowed, AppResources.lblDeleteAllowed, new
                                       {
                                           @class = "elreria-checkboxes__label",
                                           @id = Html.IdFor(m => m.editComment.DelAllowed) + Model.Name
                                       }));
            WriteLiteral("\r\n");
            WriteLiteral("                                        </div>\r\n                                    </div>\r\n                                    <div class=\"comment-btn\">\r\n                                        ");
                                   Write(Html.cButton(Buttons.Add, "addCommentToList" + Model.Name + " (this.form);", isButton: true, new { @id = "addUpdateCommentBtn" + Model.Name }));
            WriteLiteral("\r\n\r\n                                        &nbsp;&nbsp;&nbsp;\r\n                                        ");
                                   Write(Html.cButton(Buttons.Clear, "clearComment" + Model.Name + "();", isButton: true, new { @id = "refreshCommentBtn" + Model.Name }));
            WriteLiteral("\r\n\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n\r\n</div>\r\n\r\n\r\n\r\n\r\n\r\n<script type=\"text/javascript\">\r\n\r\n    $(function () {\r\n        $(\"#commentAccordian");
                        Write(Model.Name);
            WriteLiteral("\").accordion({ autoHeight: false, collapsible: true, active: -1 });\r\n    });\r\n\r\n    //Add comment\r\n    function addCommentToList");
                        Write(Model.Name);
            WriteLiteral("(myForm) {\r\n        resetValidationSummary();\r\n        if (validate");
                   Write(Model.Name);
            WriteLiteral("() == false) {\r\n            return;\r\n        }\r\n        $counter = $(\'#CommentTable");
                                Write(Model.Name);
            WriteLiteral(" > tbody > tr\').length;\r\n        if ($(\'#CommentTable");
                            Write(Model.Name);
            WriteLiteral(" > tbody .Active\').length == 0) {\r\n            var Header = \'<thead><tr id=\"H_");
                            Write(Model.Name);
            WriteLiteral(@""" class=""myCommentTableHeader"">'
                         + ""<th style='width:10%'>Edit / Delete</th>""
                + ""<th style='width:40%'>");
                                  Write(AppResources.hdrCommentText);
            WriteLiteral("</th>\"\r\n                + \"<th style=\'width:20%\'>");
                                  Write(AppResources.hdrTimeStamp);
            WriteLiteral("</th>\"\r\n                + \"<th style=\'width:20%\'>");
                                  Write(AppResources.lblUserId);
            WriteLiteral("</th>\"\r\n                + \"<th style=\'width:10%\'></th>\"\r\n                        + \"</tr></thead>\";\r\n            if (document.getElementById(\'H_");
                                                      Write(Model.Name);
            WriteLiteral("\') != undefined) {\r\n                $(\'#H_");
                              Write(Model.Name);
            WriteLiteral("\').show();\r\n            }\r\n            else {\r\n                $(\'#CommentTable");
                                   Write(Model.Name);
            WriteLiteral("\').append(Header);\r\n            }\r\n\r\n            //if ($counter > 0) {\r\n            //    $counter--;\r\n            //}\r\n        }\r\n        else {\r\n         //   $counter--;\r\n        }\r\n        var cols = \"\";\r\n\r\n        var commentTxt1;\r\n        var lastUpdTs;\r\n        var delAllowed;\r\n        var accessLevelindex;\r\n        var commentNbr;\r\n        var accessLevel;\r\n        var lastUpdUserId;\r\n\r\n        //set server timestamp\r\n        $.ajax({\r\n            url: \'../../PVComments/GetTimeStamp\',\r\n            type: \'POST\',\r\n            dataType: \'json\',\r\n            success: function (data) {\r\n                //Add columns\r\n                //if (myForm.elements[\'AddUpdateflag\'].value == \"0\") {\r\n                commentTxt1 = document.getElementById(\'");
                                                    Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("\' + \'");
                                                                                         Write(Model.Name);
            WriteLiteral(@"').value;
                var commentTxt = encodeHtml(commentTxt1);
                accessLevelindex = document.getElementById('");
                                              Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\' + \'");
                                                                                    Write(Model.Name);
            WriteLiteral(@"').selectedIndex;
                accessLevel = document.getElementById('");
                                              Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\' + \'");
                                                                                    Write(Model.Name);
            WriteLiteral("\').options[accessLevelindex].value;\r\n                commentNbr = \"-1\";//myForm.elements[\'");
                                                     Write(Html.IdFor(m => m.editComment.CommentNbr));
            WriteLiteral("\'].value;\r\n                lastUpdTs = data;//myForm.elements[\'");
                                               Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("\'].value;\r\n                lastUpdUserId = document.getElementById(\"UserId\").value;// myForm.elements[\'");
                                                                                                    Write(Html.IdFor(m => m.editComment.LastUpdUserid));
            WriteLiteral("\'].value != undefined ? myForm.elements[\'");
                                                                                                                                                                       Write(Html.IdFor(m => m.editComment.LastUpdUserid));
            WriteLiteral("\'].value : \" \";\r\n                delAllowed = (document.getElementById(\'");
                                     Write(Html.IdFor(m => m.editComment.DelAllowed));
            WriteLiteral("\' + \'");
                                                                                        Write(Model.Name);
            WriteLiteral("\').checked ? true : false);\r\n\r\n                cols += \"<td><a title=\\\'");
                                     Write(AppResources.btnEdit);
            WriteLiteral("\\\' class=\'btn btn-sm btn-outline btn-success grid-icon\' href=javascript:onEdit");
                                                                                                    Write(Model.Name);
            WriteLiteral("(\" + $counter + \")><i class=\'fa fa-edit\'></i></a>\";\r\n                if (delAllowed) {\r\n                    cols += \"<a title=\\\'");
                                     Write(AppResources.lblDelete);
            WriteLiteral("\\\' class=\'btn btn-sm btn-outline btn-success grid-icon\' id=Delete_\" + $counter + \"");
                                                                                                                                                                  Write(Model.Name);
            WriteLiteral(" href=javascript:onDelete");
                                                                                                                                                                                                                   Write(Model.Name);
            WriteLiteral("(\" + $counter + \",\" + delAllowed + \") style=\'text-decoration:underline;cursor:pointer;\'><i class=\'fa fa-trash\'></i></a></td>\";\r\n                }\r\n                else {\r\n                    cols += \"<a title=\\\'");
                                     Write(AppResources.lblDelete);
            WriteLiteral("\\\' id=Delete_\" + $counter + \"");
                                                                                                           Write(Model.Name);
            WriteLiteral(" href=javascript:void(0) style=\'text-decoration:none;cursor:default;\'></a></td>\";\r\n                    //cols += \"<div></div>\"\r\n                }\r\n                cols += \"<td id=TD_");
                              Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("_\" + $counter + \"");
                                                                                       Write(Model.Name);
            WriteLiteral(">\" + commentTxt + \"</td>\";\r\n                cols += \"<td id=TD_");
                              Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("_\" + $counter + \"");
                                                                                     Write(Model.Name);
            WriteLiteral(">\" + lastUpdTs + \"</td>\";\r\n                cols += \"<td id=TD_");
                              Write(Html.IdFor(m => m.editComment.LastUpdUserid));
            WriteLiteral("_\" + $counter + \"");
                                                                                           Write(Model.Name);
            WriteLiteral(">\" + lastUpdUserId + \"</td>\";\r\n                cols += \"<td class=\'text-nowrap\'>");
                                                 Write(AppResources.btnViewHistory);
            WriteLiteral("</td>\";\r\n\r\n                cols += \"<input name=");
                                   Write(Model.Name);
            WriteLiteral("\\.CommentList[\" + $counter + \"].LastUpdUserid\" + \" id=\" + \"");
                                                                                                                               Write(Html.IdFor(m => m.editComment.LastUpdUserid));
            WriteLiteral("\" + $counter + \"");
                                                                                                                                                                                             Write(Model.Name);
            WriteLiteral(" type=hidden value=\\\"\" + lastUpdUserId + \"\\\"/>\";\r\n                cols += \"<input name=");
                                   Write(Model.Name);
            WriteLiteral("\\.CommentList[\" + $counter + \"].lastUpdTs\" + \" id=\" + \"");
                                                                                                                    Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("\" + $counter + \"");
                                                                                                                                                                          Write(Model.Name);
            WriteLiteral(" type=hidden value=\\\"\" + lastUpdTs + \"\\\"/>\";\r\n                cols += \"<input name=");
                                   Write(Model.Name);
            WriteLiteral("\\.CommentList[\" + $counter + \"].CommentTxt\" + \" id=\" + \"");
                                                                                                                    Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("\" + $counter + \"");
                                                                                                                                                                               Write(Model.Name);
            WriteLiteral(" type=hidden value=\\\"\" + commentTxt + \"\\\"/>\";\r\n                cols += \"<input name=");
                                   Write(Model.Name);
            WriteLiteral("\\.CommentList[\" + $counter + \"].CommentNbr\" + \" id=\" + \"");
                                                                                                                    Write(Html.IdFor(m => m.editComment.CommentNbr));
            WriteLiteral("\" + $counter + \"");
                                                                                                                                                                              Write(Model.Name);
            WriteLiteral(" type=hidden value=\\\"\" + commentNbr + \"\\\"/>\";\r\n                cols += \"<input name=");
                                   Write(Model.Name);
            WriteLiteral("\\.CommentList[\" + $counter + \"].DelAllowed\" + \" id=\" + \"");
                                                                                                                    Write(Html.IdFor(m => m.editComment.DelAllowed));
            WriteLiteral("\" + $counter + \"");
                                                                                                                                                                            Write(Model.Name);
            WriteLiteral(" type=hidden value=\\\"\" + delAllowed + \"\\\"/>\";\r\n                cols += \"<input name=");
                                   Write(Model.Name);
            WriteLiteral("\\.CommentList[\" + $counter + \"].AccessLevel\" + \" id=\" + \"");
                                                                                                                     Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\" + $counter + \"");
                                                                                                                                                                                Write(Model.Name);
            WriteLiteral(" type=hidden value=\\\"\" + accessLevel + \"\\\"/>\";\r\n                cols += \"<input name=");
                                   Write(Model.Name);
            WriteLiteral("\\.CommentList[\" + $counter + \"].CmntDeleted\" + \" id=\" + \"");
                                                                                                                     Write(Html.IdFor(m => m.editComment.CmntDeleted));
            WriteLiteral("\" + $counter + \"");
                                                                                                                                                                                 Write(Model.Name);
            WriteLiteral(" type=hidden value=\\\"\" + false + \"\\\"/>\";\r\n                cols += \"<input name=");
                                   Write(Model.Name);
            WriteLiteral("\\.CommentList[\" + $counter + \"].commentType\" + \" id=\" + \"");
                                                                                                                      Write(Html.IdFor(m => m.editComment.commentType));
            WriteLiteral("\" + $counter + \"");
                                                                                                                                                                                   Write(Model.Name);
            WriteLiteral(" type=hidden value=");
                                                                                                                                                                                                             Write(Model.editComment.commentType);
            WriteLiteral(" />\";\r\n                cols += \"<input name=");
                                   Write(Model.Name);
            WriteLiteral("\\.CommentList[\" + $counter + \"].officeId\" + \" id=\" + \"");
                                                                                                                  Write(Html.IdFor(m => m.editComment.OfficeId));
            WriteLiteral("\" + $counter + \"");
                                                                                                                                                                                Write(Model.Name);
            WriteLiteral(" type=hidden value=");
                                                                                                                                                                                                       Write(webContext.OfficeId);
            WriteLiteral(" /></div>\";\r\n\r\n                $(\'#CommentTable");
                                   Write(Model.Name);
            WriteLiteral("\').append(\"<tr id=R_\" + $counter + \"");
                                                                                         Write(Model.Name);
            WriteLiteral(" class=\'Active\'>\" + cols + \"</tr>\");\r\n                clearComment");
                        Write(Model.Name);
            WriteLiteral("();\r\n\r\n                $(\".Active > #TD_");
                                    Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("_\" + $counter + \"");
                                                                                       Write(Model.Name);
            WriteLiteral("\").html(data);\r\n             //   document.getElementById(\'");
                                      Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("\' + $counter + \'");
                                                                                       Write(Model.Name);
            WriteLiteral("\').value = data;\r\n              //  document.getElementById(\"TD_");
                              Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("_\" + $counter + \'");
                                                                                                   Write(Model.Name);
            WriteLiteral("\').innerHTML = data;\r\n");
            WriteLiteral("\r\n                //Add header first time\r\n            },\r\n            error: function () {\r\n                alert(\"Error in GetTimeStamp\");\r\n            },\r\n            cache: false\r\n        });\r\n    }\r\n    //Clear commment\r\n");
            WriteLiteral("    function clearComment");
                        Write(Model.Name);
            WriteLiteral("() {\r\n        document.getElementById(\'");
                            Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("\' + \'");
                                                              Write(Model.Name);
            WriteLiteral("\').value = \"\";\r\n        document.getElementById(\'");
                            Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\' + \'");
                                                            Write(Model.Name);
            WriteLiteral("\').value = document.getElementById(\"");
                                                                                                                      Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\").value;\r\n        document.getElementById(\'");
                            Write(Html.IdFor(m => m.editComment.DelAllowed));
            WriteLiteral("\' + \'");
                                                             Write(Model.Name);
            WriteLiteral("\').checked = false;\r\n        document.getElementById(\'");
                            Write(Html.IdFor(m => m.editComment.DelAllowed));
            WriteLiteral("\' + \'");
                                                             Write(Model.Name);
            WriteLiteral("\').disabled = false;\r\n        document.getElementById(\'addUpdateCommentBtn");
                                                                 Write(Model.Name);
            WriteLiteral("\').onclick = function () { addCommentToList");
                                                                                                                                                    Write(Model.Name);
            WriteLiteral("(this.form) };\r\n        document.getElementById(\'AddUpdateflag\' + \'");
                                                  Write(Model.Name);
            WriteLiteral("\').value = 0;\r\n        resetValidationSummary();\r\n    }\r\n    function onEdit");
                     Write(Model.Name);
            WriteLiteral("(index) {\r\n        // document.getElementById(\'");
                                Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\' + \'");
                                                          Write(Model.Name);
            WriteLiteral("\').selectedIndex = 2;\r\n        //document.getElementById(\"");
                             Write(Html.IdFor(m => m.editComment.CommentNbr));
            WriteLiteral("\").value = document.getElementById(\"");
                                                                                                              Write(Html.IdFor(m => m.editComment.CommentNbr));
            WriteLiteral("\" + index).value;\r\n        //document.getElementById(\"");
                             Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("\").value = document.getElementById(\"");
                                                                                                         Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("\" + index).value;\r\n        //document.getElementById(\"");
                             Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\").value =\r\n        //var accessLevelindex = document.getElementById(\"");
                                                    Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\" + index).selectedIndex;\r\n        document.getElementById(\"");
                             Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("\" + \'");
                                                          Write(Model.Name);
            WriteLiteral("\').value = document.getElementById(\"");
                                                                                                                              Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("\" + index + \'");
                                                                                                                                                Write(Model.Name);
            WriteLiteral(@"').value;
        var deleteAllowed = (document.getElementById(""");
                                               Write(Html.IdFor(m => m.editComment.DelAllowed));
            WriteLiteral("\" + index + \'");
                                                                                                              Write(Model.Name);
            WriteLiteral("\').value).toLowerCase() == \'true\' ? true : false;\r\n        document.getElementById(" +
                    "\"");
                             Write(Html.IdFor(m => m.editComment.DelAllowed));
            WriteLiteral("\" + \'");
                                               Write(Model.Name);
            WriteLiteral("\').checked = deleteAllowed;\r\n        //document.getElementById(\"");
                             Write(Html.IdFor(m => m.editComment.DelAllowed));
            WriteLiteral("\" + \'");
                                               Write(Model.Name);
            WriteLiteral("\').disabled = !deleteAllowed;\r\n        document.getElementById(\'");
                            Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\' + \'");
                                                          Write(Model.Name);
            WriteLiteral("\').value = document.getElementById(\"");
                                                                                                                  Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\" + index + \'");
                                                                                                                                   Write(Model.Name);
            WriteLiteral("\').value;\r\n        document.getElementById(\'AddUpdateflag\' + \'");
                                                  Write(Model.Name);
            WriteLiteral("\').value = \"1\";\r\n        document.getElementById(\'addUpdateCommentBtn");
                                                                 Write(Model.Name);
            WriteLiteral("\').onclick = function () { UpdateComment");
                                                                                                                                           Write(Model.Name);
            WriteLiteral("(index) };\r\n    }\r\n    function UpdateComment");
                          Write(Model.Name);
            WriteLiteral("(index) {\r\n        document.getElementById(\'AddUpdateflag\' + \'");
                                                  Write(Model.Name);
            WriteLiteral("\').value = \"0\";\r\n        var delAllowed;\r\n        resetValidationSummary();\r\n        if (validate");
                   Write(Model.Name);
            WriteLiteral("() == false) {\r\n            return;\r\n        }\r\n        //set server timestamp\r\n        $.ajax({\r\n            url: \'../../PVComments/GetTimeStamp\',\r\n            type: \'POST\',\r\n            dataType: \'json\',\r\n            success: function (data) {\r\n                document.getElementById(\'");
                                    Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("\' + index + \'");
                                                                           Write(Model.Name);
            WriteLiteral("\').value = data;\r\n                document.getElementById(\"TD_");
                              Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("_\" + index + \'");
                                                                                            Write(Model.Name);
            WriteLiteral("\').innerHTML = data;\r\n\r\n                //document.getElementById(\"Delete_\" + index).setAttribute(\"onclick\", \"javascript:onDelete(\" + index + \", \" + delAllowed + \");\");\r\n                //var accessLevelindex = document.getElementById(\'");
                                                          Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\').selectedIndex;\r\n                //document.getElementById(\'");
                                      Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("\'+index).value = document.getElementById(\'");
                                                                                                                  Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("\'+index).value;\r\n                //document.getElementById(\"TD_");
                              Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("_\" + index).innerHTML = document.getElementById(\'");
                                                                                                                  Write(Html.IdFor(m => m.editComment.LastUpdTs));
            WriteLiteral("\' + index).value;\r\n                //set td value\r\n                document.getElementById(\"TD_");
                              Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("_\" + index + \'");
                                                                                              Write(Model.Name);
            WriteLiteral("\').innerHTML = document.getElementById(\'");
                                                                                                                                     Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("\' + \'");
                                                                                                                                                             Write(Model.Name);
            WriteLiteral("\').value;\r\n                document.getElementById(\"TD_");
                              Write(Html.IdFor(m => m.editComment.LastUpdUserid));
            WriteLiteral("_\" + index + \'");
                                                                                                 Write(Model.Name);
            WriteLiteral("\').innerHTML = document.getElementById(\'");
                                                                                                                                           Write(Html.IdFor(m => m.editComment.LastUpdUserid));
            WriteLiteral("\' + index + \'");
                                                                                                                                                                                Write(Model.Name);
            WriteLiteral("\').value;\r\n                //set hidden field value\r\n                document.getElementById(\"");
                             Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("\" + index + \'");
                                                                                             Write(Model.Name);
            WriteLiteral("\').value = document.getElementById(\'");
                                                                                                                                    Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("\' + \'");
                                                                                                                                                            Write(Model.Name);
            WriteLiteral("\').value;\r\n                document.getElementById(\'");
                            Write(Html.IdFor(m => m.editComment.LastUpdUserid));
            WriteLiteral("\' + index + \'");
                                                                                                     Write(Model.Name);
            WriteLiteral("\').value = document.getElementById(\"UserId\").value;\r\n                document.getEle" +
                    "mentById(\"");
                             Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\" + index + \'");
                                                                                        Write(Model.Name);
            WriteLiteral("\').value = document.getElementById(\'");
                                                                                                                                     Write(Html.IdFor(m => m.DefaultAccessLevel));
            WriteLiteral("\' + \'");
                                                                                                                                                                Write(Model.Name);
            WriteLiteral("\').value;\r\n                document.getElementById(\"");
                             Write(Html.IdFor(m => m.editComment.DelAllowed));
            WriteLiteral("\" + index + \'");
                                                                                            Write(Model.Name);
            WriteLiteral("\').value = (document.getElementById(\'");
                                                                                                                                Write(Html.IdFor(m => m.editComment.DelAllowed));
            WriteLiteral("\' + \'");
                                                                                                                                                        Write(Model.Name);
            WriteLiteral("\').checked ? true : false);\r\n                delAllowed = (document.getElementById(\'" +
                    "");
                                     Write(Html.IdFor(m => m.editComment.DelAllowed));
            WriteLiteral("\' + \'");
                                                                                        Write(Model.Name);
            WriteLiteral("\').checked ? true : false);\r\n                if (delAllowed) {\r\n                    $(document.ge" +
                    "tElementById(\"Delete_\" + index + \"");
                                                                          Write(Model.Name);
            WriteLiteral("\")).attr(\'data-href\', \"javascript:onDelete");
                                                                                                                                                                   Write(Model.Name);
            WriteLiteral(@"("" + index + "","" + delAllowed + "");"");
                    $(document.getElementById(""Delete_"" + index + """);
                                                                   Write(Model.Name);
            WriteLiteral("\")).attr(\'href\', \"javascript:onDelete");
                                                                                                                                                               Write(Model.Name);
            WriteLiteral(@"("" + index + "","" + delAllowed + "");"");
                    //document.getElementById(""Delete_"" + index + """);
                                                                          Write(Model.Name);
            WriteLiteral("\").href = \"javascript:onDelete");
                                                                                                                                                                              Write(Model.Name);
            WriteLiteral("(\" + index + \",\" + delAllowed + \");\";\r\n                     $(document.getElementById(\"" +
                    "Delete_\" + index + \"");
                                                               Write(Model.Name);
            WriteLiteral("\")).addClass(\"btn btn-sm btn-outline btn-success grid-icon\");\r\n                    document.g" +
                    "etElementById(\"Delete_\" + index + \"");
                                                             Write(Model.Name);
            WriteLiteral("\").innerHTML = \"<i class=\'fa fa-trash\'></i>\";\r\n                    document.getElementByI" +
                    "d(\"Delete_\" + index + \"");
                                                            Write(Model.Name);
            WriteLiteral("\").setAttribute(\'style\', \'cursor:pointer;\');\r\n                } else {\r\n              " +
                    "      $(document.getElementById(\"Delete_\" + index + \"");
                                                                          Write(Model.Name);
            WriteLiteral("\")).attr(\'data-href\', \"javascript:void(0);\");\r\n                    $(document.ge" +
                    "tElementById(\"Delete_\" + index + \"");
                                                                          Write(Model.Name);
            WriteLiteral("\")).attr(\'href\', \"javascript:void(0);\");\r\n                    //document.getElementBy" +
                    "Id(\"Delete_\" + index + \"");
                                                          Write(Model.Name);
            WriteLiteral("\").href = \"javascript:void(0);\";\r\n                    $(document.getElementById(\"Delete_" +
                    "\" + index + \"");
                                                                Write(Model.Name);
            WriteLiteral("\")).removeClass(\"btn btn-sm btn-outline btn-success grid-icon\");\r\n                    docu" +
                    "ment.getElementById(\"Delete_\" + index + \"");
                                                               Write(Model.Name);
            WriteLiteral("\").innerHTML = \"\";\r\n                   // document.getElementById(\"separator_\" + ind" +
                    "ex).style.display = \"none\";\r\n                    document.getElementById(\"Delete" +
                    "_\" + index + \"");
                                                              Write(Model.Name);
            WriteLiteral("\").setAttribute(\'style\', \'text-decoration: none; cursor:default;\');\r\n                " +
                    "}\r\n                document.getElementById(\'addUpdateCommentBtn");
                                                                 Write(Model.Name);
            WriteLiteral("\').onclick = function () { addCommentToList");
                                                                                                                                                    Write(Model.Name);
            WriteLiteral("(this.form) };\r\n                clearComment");
                          Write(Model.Name);
            WriteLiteral("();\r\n            },\r\n            error: function () {\r\n                alert(\"Error in GetTimeStamp\");\r\n            },\r\n            cache: false\r\n        });\r\n    }\r\n    function onDelete");
                     Write(Model.Name);
            WriteLiteral("(index, DelAllowed) {\r\n        resetValidationSummary();\r\n        if (DelAllowed) {\r\n  " +
                    "          document.getElementById(\"");
                                Write(Html.IdFor(m => m.editComment.CmntDeleted));
            WriteLiteral("\" + index + \'");
                                                                        Write(Model.Name);
            WriteLiteral("\').value = true;\r\n            $counter = $(\'#CommentTable");
                                    Write(Model.Name);
            WriteLiteral(" > tbody > .Active\').length;\r\n            $(\"#R_\" + index + \'");
                            Write(Model.Name);
            WriteLiteral("\').hide();\r\n            $(\"#R_\" + index + \'");
                            Write(Model.Name);
            WriteLiteral("\').removeClass(\"Active\");\r\n            if ($counter == 1) {\r\n                $(\"#H" +
                    "_\" + \'");
                                Write(Model.Name);
            WriteLiteral("\').hide();\r\n            }\r\n        }\r\n        else {\r\n            //alert(\'");
                Write(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPACC56).getMessage());
            WriteLiteral("\');\r\n            displayAjaxErrorMessages(\'");
                                 Write(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPACC56).getMessage());
            WriteLiteral("\');\r\n        }\r\n    }\r\n    function validate");
                   Write(Model.Name);
            WriteLiteral("() {\r\n        if (document.getElementById(\'");
                                    Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("\' + \'");
                                                                         Write(Model.Name);
            WriteLiteral("\').value.trim() == \'\') {\r\n            //alert(\'");
                Write(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPACC24).getMessage());
            WriteLiteral("\');\r\n            displayAjaxErrorMessages(\'");
                                 Write(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPACC24).getMessage());
            WriteLiteral(@"');
            return false;
        }
        else if (document.getElementById('");
                                    Write(Html.IdFor(m => m.editComment.CommentTxt));
            WriteLiteral("\' + \'");
                                                                         Write(Model.Name);
            WriteLiteral("\').value.trim().length > 1000) {\r\n            //alert(\'");
                Write(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1311).getMessage());
            WriteLiteral("\');\r\n            displayAjaxErrorMessages(\'");
                                 Write(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1311).getMessage());
            WriteLiteral(@"');
            return false;
        }
    }
    function onHistory() {
        alert('ok');
    }
    function showDen(open, currentObject) {

        var commentDiv = currentObject.parentNode.parentNode.parentNode.parentNode.parentNode.parentNode.children[1];
        var imgDenClose = currentObject.parentNode.children[0];
        var imgDenOpen = currentObject.parentNode.children[1];

        $(commentDiv).slideToggle(""normal"");
        if (open == true) {
            $(imgDenClose).hide();
            $(imgDenOpen).show().focus();
        }
        else {
            $(imgDenClose).show().focus();
            $(imgDenOpen).hide();
        }
    }
    function closeDen() {
        $(""#");
             Write(Html.Id("denominationDiv"));
            WriteLiteral("\").slideUp();\r\n        $(\"#");
             Write(Html.Id("imgDenClose"));
            WriteLiteral("\").show();\r\n        $(\"#");
             Write(Html.Id("imgDenOpen"));
            WriteLiteral("\").hide();\r\n    }\r\n");
    if (!webContext.IsInternal)
    {
            WriteLiteral("\r\n    $(document).ready(disableControlsForExternalUsers());\r\n    function disableControlsForExte" +
                    "rnalUsers() {\r\n        $(\'select[name=\"");
                                                     Write(Html.NameFor(a => a.DefaultAccessLevel));
            WriteLiteral("\"]\').parent().hide();\r\n        $(\':checkbox[name=\"");
                                            Write(Html.NameFor(a => a.editComment.DelAllowed));
            WriteLiteral("\"]\').parent().hide();\r\n        //$(\'select[name=\"");
                                        Write(Html.NameFor(a => a.DefaultAccessLevel));
            WriteLiteral("\"]\').parent().parent().hide();\r\n\r\n        $(\'#labelAccessLevel\').hide();\r\n        $(\'#colAcces" +
                    "sLevel\').hide();\r\n        $(\'#dropdownAccessLevel\').show();\r\n        $(\'#labelAccessLe" +
                    "vel\').hide();\r\n    }\r\n    ");
     }
            WriteLiteral("</script>\r\n");
        }
        #pragma warning restore 1998
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public ICodeTableQueryService _iCodeTableQueryService { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUtilSettings utilSettings { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IServiceUtil _serviceUtil { get; private set; } = default!;
        #nullable disable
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<Utility.Core.Models.Comments.CommentsVM> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
