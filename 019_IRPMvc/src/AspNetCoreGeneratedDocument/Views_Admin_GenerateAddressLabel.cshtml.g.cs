#pragma warning disable 1591

using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Razor.Internal;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Core.Models.Admin;

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Admin_GenerateAddressLabel), @"mvc.1.0.view", @"/Views/Admin/GenerateAddressLabel.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadata("Identifier", "/Views/Admin/GenerateAddressLabel.cshtml")]
    internal sealed class Views_Admin_GenerateAddressLabel : RazorPage<GenerateAddressLabelVM>
    {
        [RazorInject]
        public IHttpContextAccessor httpContextAccessor { get; private set; }

        [RazorInject]
        public Utility.Standard.Interface.IUtilSettings utilSettings { get; private set; }

        [RazorInject]
        public GenServiceLayer.Standard.Interface.IServiceUtil _serviceUtil { get; private set; }

        [RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }

        [RazorInject]
        public IUrlHelper Url { get; private set; }

        [RazorInject]
        public IViewComponentHelper Component { get; private set; }

        [RazorInject]
        public IJsonHelper Json { get; private set; }

        [RazorInject]
        public IHtmlHelper<GenerateAddressLabelVM> Html { get; private set; }

        public override async Task ExecuteAsync()
        {
            ViewBag.Title = "Generate Address Label- " + Utility.Standard.Resources.AppResources.lblDefaultTitleIRP;
            Layout = "~/Views/Shared/_IRPPageLayout.cshtml";
            ViewBag.ViewPath = @"~/Views/Admin/GenerateAddressLabel.cshtml";
            WriteLiteral("\r\n");

            using (Html.BeginForm("ProcessRequest", IRPMvc.Core.Controllers.AdminController.ControllerName, new { buttonName = Utility.Standard.Util.ControllerConstants.DisplayPage.SelectedCarrier }))
            {
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cValidationSummary(Html, false));
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                Write(await Component.InvokeAsync(IRPMvc.Core.Components.IRPPVPageHeader.IRPPVPageHeaderViewComponent.ComponentName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.Others, model = new Utility.Core.Models.PageHeaderModel { PageDetail = Utility.Standard.Resources.AppResources.lblothers } }));
                Write(Html.HiddenFor(m => m.IsDisplayGrid));
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => m.currentPageNbr));

                WriteLiteral("    <div id=\"divAllSelectValue\" style=\"display:none;\">\r\n        ");
                Write(Html.Hidden("hdfAccountNo", Model.AccountNo));
                WriteLiteral("\r\n        ");
                Write(Html.Hidden("hdfFltExpYearFleetPnl", Model.FltExpYearFleetPnl));
                WriteLiteral("\r\n        ");
                Write(Html.Hidden("hdfFleetNbr", Model.FleetNbr));
                WriteLiteral("\r\n        ");
                Write(Html.Hidden("hdfTinNbr", Model.TinNbr));
                WriteLiteral("\r\n        ");
                Write(Html.Hidden("hdfLegalName", Model.LegalName));
                WriteLiteral("\r\n        ");
                Write(Html.Hidden("hdfDBAName", Model.DBAName));
                WriteLiteral("\r\n\r\n");

                if (Model.generateAddressLabelVM != null && Model.generateAddressLabelVM.Count > 0)
                {
                    for (int i = 0; i < Model.generateAddressLabelVM.Count; i++)
                    {
                        Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => m.generateAddressLabelVM[i].isSelected, new { PrimaryKey = Model.generateAddressLabelVM[i].AccountNo + "#" + Model.generateAddressLabelVM[i].FleetNbr + "#" + Model.generateAddressLabelVM[i].FltExpYearFleetPnl }));
                        Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => m.generateAddressLabelVM[i].AccountNo));
                        Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => m.generateAddressLabelVM[i].FleetNbr));
                        Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => m.generateAddressLabelVM[i].FltExpYearFleetPnl));
                        Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => m.generateAddressLabelVM[i].TinNbr));
                        Write(Utility.Core.Util.CelticGenericHtmlHelper.cHiddenFor(Html, m => m.generateAddressLabelVM[i].LegalName));
                    }
                }
                WriteLiteral("    </div>\r\n");

                WriteLiteral("""
                    <div class="wrapper wrapper-content animated fadeInUp" default-button="btnSearch">
                        <div class="box-wrapper" id="pnlReportContainer">
                            <div class="box-title">
                                <h4>
                """);
                Write(Utility.Standard.Resources.AppResources.hdrAdmin);
                WriteLiteral("""
                </h4>
                            </div>
                            <div class="box-content">
                                <div class="row">
                                    <div class="col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p">
                                        <div class="input-label">
                """);
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.SelectedReportType, Utility.Standard.Resources.AppResources.lblReportType));
                WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.SelectedReportType, Model.ReportTypes));
                WriteLiteral("""
                </div>
                                    </div>
                                    <div id="AllCarriersPnl" class="col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p">
                                        <div class="input-label">
                """);
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FltExpYear, Utility.Standard.Resources.AppResources.lblFleetExpirationYear));
                WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FltExpYear));
                WriteLiteral("""
                </div>
                                    </div>

                                    <div id="AllCarriersPnl" class="col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p">
                                        <div class="input-label">
                """);
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FltExpMm, Utility.Standard.Resources.AppResources.lblFleetExpirationMonth));
                WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FltExpMm));
                WriteLiteral("""
                </div>
                                    </div>
                                    <div id="SelectedCarrierPnl" class="col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p">
                                            <div class="input-label">
                """);
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.AccountNo, Utility.Standard.Resources.AppResources.lblAccountNo));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.AccountNo));
                WriteLiteral("""
                </div>
                                    </div>
                                    <div id="SelectedCarrierPnl" class="col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p">
                                            <div class="input-label">
                """);
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FltExpYearFleetPnl, Utility.Standard.Resources.AppResources.lblFleetExpirationYear));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FltExpYearFleetPnl));
                WriteLiteral("""
                </div>
                                    </div>
                                    <div id="SelectedCarrierPnl" class="col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p">
                                            <div class="input-label">
                """);
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.FleetNbr, Utility.Standard.Resources.AppResources.lblFleetNo));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.FleetNbr));
                WriteLiteral("""
                </div>
                                    </div>
                                    <div id="SelectedCarrierPnl" class="col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p">
                                            <div class="input-label">
                """);
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.TinNbr, Utility.Standard.Resources.AppResources.lblBN));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.TinNbr));
                WriteLiteral("""
                </div>
                                    </div>
                                    <div id="SelectedCarrierPnl" class="col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p">
                                            <div class="input-label">
                """);
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.LegalName, Utility.Standard.Resources.AppResources.lblLegalName));
                WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cTextBoxFor(Html, m => m.LegalName));
                WriteLiteral("""
                </div>
                                    </div>
                                    <div class="col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p">
                                        <div class="input-label">
                """);
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cLabelFor(Html, m => m.SelectedElectronicDelieveryType, Utility.Standard.Resources.AppResources.lblElectronicDeliveryType));
                WriteLiteral("</div>\r\n                        <div class=\"input-box\">");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cDropDownListFor(Html, m => m.SelectedElectronicDelieveryType, Model.ElectronicDelieveryTypes));
                WriteLiteral("""
                </div>
                                    </div>
                                </div>
                            </div>
                        </div>

                        <div class="bottom-button">
                            <ul>
                                <li>
                """);
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.PreVglSrch));
                WriteLiteral("</li>\r\n                <li>");
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Search, "createHiddenFieldForCurrentPage();", false));
                WriteLiteral("</li>\r\n                <li>");
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.Clear));
                WriteLiteral("</li>\r\n                <li>");
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.AddIBTRate));
                WriteLiteral("</li>\r\n                <li>");
                Write(Utility.Core.Util.CelticHtmlHelper.cButton(Html, Utility.Core.Util.Buttons.LuSubmitFeedback, Utility.Core.Util.HelpModule.Admin));
                WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n");

                if (Model.IsDisplayGrid)
                {
                    WriteLiteral("""
                                <div class="box-wrapper">
                                    <div class="box-content">
                                        <table width="100%" class="table dataTable table-bordered" id="FleetGrid">
                                            <thead>
                                                <tr>
                                                    <th><span class="visually-hidden">Blank Heading</span></th>
                                                    <th>
                    """);
                    Write(Utility.Standard.Resources.AppResources.lblAccountNo);
                    WriteLiteral("</th>\r\n                                <th>");
                    Write(Utility.Standard.Resources.AppResources.lblFleetNo);
                    WriteLiteral("</th>\r\n                                <th>");
                    Write(Utility.Standard.Resources.AppResources.lblLegalName);
                    WriteLiteral("</th>\r\n                                <th>");
                    Write(Utility.Standard.Resources.AppResources.lblFleetExpirationYear);
                    WriteLiteral("</th>\r\n                                <th>");
                    Write(Utility.Standard.Resources.AppResources.lblFleetExpirationMonth);
                    WriteLiteral("""
                    </th>
                                                </tr>
                                            </thead>
                                            <tbody></tbody>
                                        </table>
                                    </div>
                                </div>

                    """);
                }
                WriteLiteral("\r\n    </div>\r\n");

                if (ViewBag.JavaScript != null)
                {
                    Write(Html.Raw(ViewBag.JavaScript));
                }

                WriteLiteral("""
                <script type="text/javascript" charset="utf-8">
                        $.when($.ready).then(function () {
                        });
                            $("#FleetGrid").dataTable({
                                "bJQueryUI": false,
                                "bFilter": false,
                                "bLengthChange": false,
                                "bServerSide": true,
                                "sPaginationType": "full_numbers",
                                "aLengthMenu": [
                """);
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                WriteLiteral("],\r\n                \"iDisplayLength\": Number(");
                Write(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE);
                WriteLiteral("""
                ),
                                "bAutoWidth": false,
                                "sAjaxSource": '../FillFleetGrid',
                                "fnServerData": function (sSource, aoData, fnCallback, oSettings) {

                                    for (var i = 0; i < oSettings.aoData.length; i++) {
                                        var length = $("input[name*='.isSelected'][type='hidden']").length;
                                        var chk = $("input[name='addressLabelChk[" + i + "].isSelected'][type='checkbox']").prop("checked");
                                        var temp = $("input[name*='.isSelected'][type='hidden'][PrimaryKey='" + oSettings.aoData[i]._aData[1] + "#" + oSettings.aoData[i]._aData[2] + "#" + oSettings.aoData[i]._aData[4] + "']");
                                        if (temp.length == 0) {

                                            var input = addInputElement("hidden", "generateAddressLabelVM[" + length + "].isSelected", chk);
                                            input.setAttribute("PrimaryKey", oSettings.aoData[i]._aData[1] + "#" + oSettings.aoData[i]._aData[2] + "#" + oSettings.aoData[i]._aData[4]);
                                            document.getElementById("divAllSelectValue").appendChild(input);

                                            input = addInputElement("hidden", "generateAddressLabelVM[" + length + "].AccountNo", oSettings.aoData[i]._aData[1]);
                                            document.getElementById("divAllSelectValue").appendChild(input);

                                            input = addInputElement("hidden", "generateAddressLabelVM[" + length + "].FleetNbr", oSettings.aoData[i]._aData[2]);
                                            document.getElementById("divAllSelectValue").appendChild(input);

                                            input = addInputElement("hidden", "generateAddressLabelVM[" + length + "].FltExpYearFleetPnl", oSettings.aoData[i]._aData[4]);
                                            document.getElementById("divAllSelectValue").appendChild(input);

                                        }
                                        else {
                                            temp.val(chk);
                                        }
                                    }
                                    oSettings.jqXHR = $.ajax({
                                        "type": "POST",
                                        "url": sSource,
                                        "data": aoData,
                                        "success": function (data, success, json) {
                                            for (var i = 0; i < data.aaData.length; i++) {
                                                var selectedValue = $("input[name*='.isSelected'][type='hidden'][PrimaryKey='" + data.aaData[i][1] + "#" + data.aaData[i][2] + "#" + data.aaData[i][4] + "']").val();
                                                if (selectedValue != null) {
                                                    data.aaData[i][0] = selectedValue;
                                                }
                                            }
                                            if (data.currentPageNbr && data.currentPageNbr != -1) {
                                                $('input:hidden[name="currentPageNbr"]').val(data.currentPageNbr);
                                            }

                                            if (data.isServerSide) {
                                                oSettings.oFeatures.iDisplayStart = (($('input:hidden[name="currentPageNbr"]').val() - 1) * "
                """);
                Write(Utility.Standard.Util.StringUtil.ConvertToInt(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE));
                WriteLiteral("\");\r\n                                oSettings._iDisplayStart = (($('input:hidden[name=\"currentPageNbr\"]').val() - 1) * \"");
                Write(Utility.Standard.Util.StringUtil.ConvertToInt(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE));
                WriteLiteral("""
                ");
                                            }

                                            fnCallback(data);

                                            if ($('input:hidden[name="form_button_Name"]').val() != "") {
                                                $('input:hidden[name="form_button_Name"]').val("");
                                            }

                                            if (data.isServerSide == false) {
                                                $('#FleetGrid').DataTable().page($('input:hidden[name="currentPageNbr"]').val() - 1).draw();
                                            }
                                        },
                                        "error": function (error1, error2) {
                                            alert("Error Type:" + error1.toString() + "\n" + "Error Details:" + error2.toString());
                                        }
                                    });
                                },
                                "fnServerParams": function (aoData) {
                                    var StartRecordNo = $("#FleetGrid").dataTable().dataTableSettings[0]._iDisplayStart;
                                    if ($('input:hidden[name="form_button_Name"]').val() != "") {
                                        StartRecordNo = (($('input:hidden[name="currentPageNbr"]').val() - 1) * "
                """);
                Write(Utility.Standard.Util.StringUtil.ConvertToInt(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE));
                WriteLiteral("""
                ");
                                    }
                                    aoData.push({ "name": "accountNbr", "value": $("input[name='hdfAccountNo'][type='hidden']").val() },
                                      { "name": "fleetNbr", "value": $("input[name='hdfFleetNbr'][type='hidden']").val() },
                                        { "name": "fltExpYearFleetPnl", "value": $("input[name='hdfFltExpYearFleetPnl'][type='hidden']").val() },
                                        { "name": "tinNbr", "value": $("input[name='hdfTinNbr'][type='hidden']").val() },
                                        { "name": "legalName", "value": $("input[name='hdfLegalName'][type='hidden']").val() },
                                        { "name": "DBAName", "value": $("input[name='hdfDBAName'][type='hidden']").val() },
                                        { "name": "StartRecordNo", "value": StartRecordNo }
                                        );
                                },
                                "fnDrawCallback": function (oSettings) {
                                    oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
                                },
                                "aoColumns": [
                                    {
                                        "sName": "",
                                        "bSearchable": false,
                                        "bSortable": false,
                                        "render": function (data, type, full, meta) {
                                            return '<input type="checkbox" aria-label="Checkbox"  name="addressLabelChk[' + meta.row + '].isSelected" value="true" ' + (full[meta.col] == "True" || full[meta.col] == "true" ? "checked=checked" : "") + '">';
                                        },
                                        "sWidth": "5%"
                                    },
                                    { "sName": "AccountNbr" },
                                    { "sName": "fleetNbr" },
                                    { "sName": "RegistrantName" },
                                    { "sName": "FltExpYear" },
                                    { "sName": "FltExpMonth" }
                                ]
                            });

                        $('#chkAll').click(function (e) {

                            var chk = $(this).prop('checked');
                            oTable = $("#CabcardGrid").dataTable();
                            $('input', oTable.fnGetNodes()).prop('checked', chk);
                        });

                        function createHiddenFieldForCurrentPage() {
                            var oTable = $('#FleetGrid').dataTable();
                            if ($(oTable).length > 0) {
                                $('input:hidden[name="currentPageNbr"]').val(($(oTable).dataTableSettings[0]._iDisplayStart / "
                """);
                Write(Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE));
                WriteLiteral("""
                ") + 1);
                                $(oTable.fnGetNodes()).each(function (i) {

                                    var count = $("input[name*='.isSelected'][type='hidden']").length;
                                    var temp = $("input[name*='.isSelected'][type='hidden'][PrimaryKey='" + $(oTable.fnGetNodes())[i].cells[1].innerHTML + "#" + $(oTable.fnGetNodes())[i].cells[2].innerHTML + "#" + $(oTable.fnGetNodes())[i].cells[4].innerHTML + "']");
                                    if (temp.length == 0) {

                                        var input = addInputElement("hidden", "generateAddressLabelVM[" + count + "].isSelected", $('input', $(oTable.fnGetNodes())[i].cells[0]).prop('checked'));
                                        input.setAttribute("PrimaryKey", $(oTable.fnGetNodes())[i].cells[1].innerHTML + "#" + $(oTable.fnGetNodes())[i].cells[2].innerHTML + "#" + $(oTable.fnGetNodes())[i].cells[4].innerHTML);
                                        document.getElementById("divAllSelectValue").appendChild(input);

                                        input = addInputElement("hidden", "generateAddressLabelVM[" + count + "].AccountNo", $(oTable.fnGetNodes())[i].cells[1].innerHTML);
                                        document.getElementById("divAllSelectValue").appendChild(input);

                                        input = addInputElement("hidden", "generateAddressLabelVM[" + count + "].FleetNbr", $(oTable.fnGetNodes())[i].cells[2].innerHTML);
                                        document.getElementById("divAllSelectValue").appendChild(input);

                                        input = addInputElement("hidden", "generateAddressLabelVM[" + count + "].FltExpYearFleetPnl", $(oTable.fnGetNodes())[i].cells[4].innerHTML);
                                        document.getElementById("divAllSelectValue").appendChild(input);
                                    }
                                    else {
                                        temp.val($('input', $(oTable.fnGetNodes())[i].cells[0]).prop('checked'));
                                    }
                                    i++;
                                });
                            }
                        };

                        function addInputElement(type, name, value) {
                            var input = document.createElement("input");
                            input.setAttribute("type", type);
                            input.setAttribute("name", name);
                            input.setAttribute("value", value);
                            return input;
                        }
                </script>
                    <script type="text/javascript">
                        $(document).ready(function () {
                            hidepanels();
                        });

                        var SelectedReportTypeId = "#
                """);
                Write(Html.IdFor(m => m.SelectedReportType));
                WriteLiteral("""
                ";
                        $(SelectedReportTypeId).on("change", null, null, function (event) {
                            resetValidationSummary();
                            hidepanels();
                            emptyAllCarriersPnlCntrl();
                        });

                        function hidepanels() {
                            var displayGrid = $("input[name='IsDisplayGrid'][type='hidden']");
                            var SelectedReportTypeVal = $('#
                """);
                Write(Html.IdFor(m => m.SelectedReportType));
                WriteLiteral("""
                ').val();

                            if (SelectedReportTypeVal == "") {
                                $("#pnlReportContainer").addClass("searchPage");
                                $("#pnlReportContainer").removeClass("serchPage3Col");
                                emptySelectedCarrierPnlCntrl();
                                jQuery("[id=SelectedCarrierPnl]").addClass("hidden");
                                jQuery("[id=AllCarriersPnl]").addClass("hidden");
                                $("#btn" + "
                """);
                Write(Utility.Core.Util.Buttons.PreVglSrch.ToString());
                WriteLiteral("\").addClass(\"hidden\");\r\n                $(\"#btn\" + \"");
                Write(Utility.Core.Util.Buttons.Search.ToString());
                WriteLiteral("""
                ")[0].disabled = false;
                                displayGrid.val("False");
                                $("#FleetGrid_wrapper").empty();
                            }
                            else if (SelectedReportTypeVal == "
                """);
                Write(Utility.Standard.Resources.AppResources.lblSelectedCarriers);
                WriteLiteral("""
                ") {
                                $("#pnlReportContainer").addClass("serchPage3Col");
                                $("#pnlReportContainer").removeClass("searchPage");
                                jQuery("[id=SelectedCarrierPnl]").removeClass("hidden");
                                jQuery("[id=AllCarriersPnl]").addClass("hidden");
                                $("#btn" + "
                """);
                Write(Utility.Core.Util.Buttons.PreVglSrch.ToString());
                WriteLiteral("\").removeClass(\"hidden\");\r\n                if (displayGrid.val() == \"True\") {\r\n                    $(\"#btn\" + \"");
                Write(Utility.Core.Util.Buttons.Search.ToString());
                WriteLiteral("\")[0].disabled = false;\r\n                }\r\n                else {\r\n                    $(\"#btn\" + \"");
                Write(Utility.Core.Util.Buttons.Search.ToString());
                WriteLiteral("\")[0].disabled = true;\r\n                }\r\n\r\n                setRequiredFieldValidation(\"#");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.AccountNo));
                WriteLiteral("\");\r\n                setRequiredFieldValidation(\"#");
                Write(Utility.Core.Util.CelticGenericHtmlHelper.cIdFor(Html, m => m.FltExpYearFleetPnl));
                WriteLiteral("""
                ");
                            }
                            else {
                                displayGrid.val("False");
                                $("#pnlReportContainer").addClass("searchPage");
                                $("#pnlReportContainer").removeClass("serchPage3Col");
                                jQuery("[id=AllCarriersPnl]").removeClass("hidden");
                                emptySelectedCarrierPnlCntrl();
                                jQuery("[id=SelectedCarrierPnl]").addClass("hidden");
                                $("#btn" + "
                """);
                Write(Utility.Core.Util.Buttons.PreVglSrch.ToString());
                WriteLiteral("\").addClass(\"hidden\");\r\n                $(\"#btn\" + \"");
                Write(Utility.Core.Util.Buttons.Search.ToString());
                WriteLiteral("""
                ")[0].disabled = false;
                                $("#FleetGrid_wrapper").empty();
                            }
                        };

                        function emptySelectedCarrierPnlCntrl() {
                            $("#
                """);
                Write(Html.IdFor(m => m.AccountNo));
                WriteLiteral("\").val(\"\");\r\n            $(\"#SelectedCarrierPnl #");
                Write(Html.IdFor(m => m.FltExpYearFleetPnl));
                WriteLiteral("\").val(\"\");\r\n            $(\"#");
                Write(Html.IdFor(m => m.FleetNbr));
                WriteLiteral("\").val(\"\");\r\n            $(\"#");
                Write(Html.IdFor(m => m.TinNbr));
                WriteLiteral("\").val(\"\");\r\n            $(\"#");
                Write(Html.IdFor(m => m.LegalName));
                WriteLiteral("\").val(\"\");\r\n            $(\"#");
                Write(Html.IdFor(m => m.DBAName));
                WriteLiteral("\").val(\"\");\r\n        }\r\n        function emptyAllCarriersPnlCntrl() {\r\n            $(\"#AllCarriersPnl #");
                Write(Html.IdFor(m => m.FltExpYear));
                WriteLiteral("\").val(\"\");\r\n            $(\"#");
                Write(Html.IdFor(m => m.FltExpMm));
                WriteLiteral("\").val(\"\");\r\n        }\r\n    </script>\r\n");
            }
        }
    }
}
#pragma warning restore 1591
