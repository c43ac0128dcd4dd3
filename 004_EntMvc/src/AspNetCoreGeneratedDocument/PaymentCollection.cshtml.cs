/*
 * Renders the payment collection page and its inline script, which keeps each currency's payment
 * grid, totals and buttons in step in the browser. One form posts to ProcessRequest. It holds the
 * payer fields, a read-only invoice grid whose three sums are also written into hidden fields, an
 * optional CAD payment grid, a USD grid, per-currency total, change and overpayment boxes, and the
 * receipt delivery choices. The script finds these elements through ids taken from Html.IdFor, and
 * reads hidden fields for due amounts, cash codes and the card status in IsCCOrECheckClicked. On
 * load it builds the grids, recalculates both currencies and locks any section that holds a card
 * payment.
 */
using Utility.Core.MVC.Components.PVPageHeader;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using EntMvc.Core.Controllers;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Buttons = Utility.Core.Util.Buttons;
using Constants = Utility.Standard.Util.Constants;
using CustomRoles = Utility.Standard.Util.CustomRoles;
using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;
using HelpModule = Utility.Core.Util.HelpModule;
using StringUtil = Utility.Standard.Util.StringUtil;
using UrlResolutionTagHelper = Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper;

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_PaymentCollection_PaymentCollection), @"mvc.1.0.view", @"/Views/PaymentCollection/PaymentCollection.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    internal sealed partial class Views_PaymentCollection_PaymentCollection : RazorPage<PaymentCollectionModel>
    {
        /// <summary>
        /// Writes the page from top to bottom: inline styles, then the form with every field, grid
        /// and hidden value, then two script includes, then the inline script and a closing style
        /// block. Code in the script that runs when the document is ready depends on the form
        /// elements written earlier having the ids produced here. Renaming a model property or
        /// moving an element out of the form therefore changes what the script finds.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // The session context drives role-dependent output throughout. IsInternal decides the
            // Delete, change, overpayment and e-payment parts, Role feeds the escrow test, and
            // ScriptToOpenActiveXForCredential feeds the card socket script. Booleans such as
            // IsInternal are written into the script as their .NET text, True or False, and
            // compared there as strings.
            WebSessionContext context = Utility.Core.SessionExtensions.GetSessionContext(httpContextAccessor.HttpContext.Session);
            ViewBag.Title = "Payment Collection - " + AppResources.lblDefaultTitleEnterprise;
            ViewBag.ViewPath = "~/views/PaymentCollection/PaymentCollection";
            Layout = "~/Views/Shared/_EnterprisePageLayout.cshtml";
            // Captured once at render time for shouldShowContinueTooltip in the script, which
            // compares it with V or B. With no model it stays empty, so that check is false. The
            // hidden field written near the end of the form can change in the browser later, but
            // this copy keeps the value the page was rendered with.
            string isCCOrECheckClicked = "";
            if (Model != null)
            {
                isCCOrECheckClicked = Model.IsCCOrECheckClicked;
            }
            WriteLiteral(@"<style>
    .textOnBtnOuterDiv {
        width: 200px;
        z-index: 2;
        display: none;
        position: absolute;
        margin-top: -80px;
    }

    .textOnBtnInnerDiv {
        background-color: #06c !important;
        padding: 5px;
        color: #fff !important;
    }
</style>
");
            // The form posts to ProcessRequest on the payment collection controller, with the
            // PAYMENTCOLLECTION display page as the id route value. The using block closes the
            // form only after the trailing hidden fields, so every grid row, total box and hidden
            // state field below is submitted together. The script tags and the inline script are
            // written after the form has closed.
            using (Html.BeginForm("ProcessRequest", PaymentCollectionController.ControllerName, new { id = DisplayPage.PAYMENTCOLLECTION }))
            {
                // Validation errors from the last post are listed first, above the page header and
                // the payment fields.
                Write(WelvidexGenericHtmlHelper.cValidationSummary(Html, false));
                // Page header view component. It is passed the PAYMENT display page and the
                // payment heading text in an anonymous object, whose property names must match the
                // component's parameter names.
                Write(await Component.InvokeAsync(PVPageHeaderViewComponent.ComponentName, new
                {
                    displayPage = DisplayPage.PAYMENT,
                    model = new PageHeaderModel { PageDetail = AppResources.hdrPayment }
                }));
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                // State carried between posts and read by the script. isNegativeEscrow is sent
                // with each stored-value lookup. CreditCardPaymentCurrencyType receives CAD or USD
                // from setCreditCardCurrencyType. The four hf fields below are filled by
                // updatePaymentPageForWebUser from a card result string split on #.
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.isNegativeEscrow));
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.fleetFaxNo));
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.CreditCardPaymentCurrencyType));
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.CartId));
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.hfAuthCode));
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.hfCreditCardNo));
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.hfCardType));
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.hfTrnCardType));
                WriteLiteral(@"    <div class=""mainDiv"" default-button=""btnProceed"">
");
                // When the override authenticator is requested, its partial always receives a
                // model: the one on the page model, or a blank user name and password with
                // application message ENTCASH26 as the error text. The partial's path is built
                // from the OVERRIDEAUTHENTICATOR display-page name, so renaming that enum member
                // changes the view file that is looked for.
                if (Model.ShowOverrideAuthenticator)
                {
                    string overrideAuthenticatorView = "~/Views/Shared/PartialView/" + DisplayPage.OVERRIDEAUTHENTICATOR.ToString() + ".cshtml";
                    OverrideAuthenticatorVM overrideAuthenticator = Model.overrideAuthenticatorVM ?? new OverrideAuthenticatorVM
                    {
                        OUserName = "",
                        Password = "",
                        ErrorMsg = Constants.UtilSettings.ApplicationMessages("ENTCASH26").getMessage()
                    };
                    // The override partial is awaited and written in place, inside mainDiv and
                    // before the payment boxes, so its inputs are posted with the form.
                    Write(await Html.PartialAsync(overrideAuthenticatorView, overrideAuthenticator));
                }
                WriteLiteral(@"
        <div class=""wrapper wrapper-content animated fadeInUp"">
            <div class=""box-wrapper"">
                <div class=""box-title"">
                    <h4>
                        ");
                Write(AppResources.lblPayment);
                WriteLiteral(@"
                    </h4>
                </div>
                <div class=""box-content"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
                Write(Html.LabelFor(m => m.payerCustAccountNo, AppResources.lblPayerCustomer));
                WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
                // Payer account number and legal name are editable bold text boxes. The account
                // box's current value is what PrePopulateStoredCreditAndPrePaid sends with each
                // stored-value lookup, so an edited number is used at once without a round trip.
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.payerCustAccountNo, new { @class = "textStyleBold" }));
                WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
                Write(Html.LabelFor(m => m.legalName, AppResources.lblPayerName));
                WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.legalName, new { @class = "textStyleBold widhForPayCollectionLegalNameTextBox" }));
                WriteLiteral(@"
                            </div>
                        </div>
");
                // DBA name is shown unless the base jurisdiction equals ON, compared
                // case-insensitively. The CAD enterprise escrow box sits inside the same test and
                // also needs a Canadian jurisdiction. A base jurisdiction of ON therefore shows
                // neither box even when Canadian, while any other Canadian base jurisdiction shows
                // both.
                if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ON" }))
                {
                    WriteLiteral(@"                            <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">
                                    ");
                    Write(Html.LabelFor(m => m.DBAName, AppResources.lblDbaName));
                    WriteLiteral(@"
                                </div>
                                <div class=""input-box"">
                                    ");
                    Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.DBAName, new { @class = "textStyleBold widhForPayCollectionDBANameTextBox " }));
                    WriteLiteral(@"
                                </div>
                            </div>
");
                    if (Constants.IsCanadianJurisdiction)
                    {
                        WriteLiteral(@"                                <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                    <div class=""input-label"">
                                        ");
                        Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.EntEscCad, AppResources.lblEnterpriseEscrowCAD));
                        WriteLiteral(@"
                                    </div>
                                    <div class=""input-box"">
                                        ");
                        // Escrow balances are display-only. A readonly input is still posted with
                        // the form, unlike a disabled one, so these values return on every submit.
                        Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.EntEscCad, new { @readonly = "readonly" }));
                        WriteLiteral(@"
                                    </div>
                                </div>
");
                    }
                }
                // Stored credit and prepaid amounts for both currencies are always shown,
                // read-only and right aligned, whatever the jurisdiction.
                WriteLiteral(@"                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
                Write(Html.LabelFor(m => m.CadStoredCredit, AppResources.lblCadStoredCredit));
                WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
                // These four boxes are readonly rather than disabled, so their values post back
                // with the form on every submit and reach the controller unchanged.
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.CadStoredCredit, new { @readonly = "readonly", @class = "AlignRight" }));
                WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
                Write(Html.LabelFor(m => m.UsdStoredCredit, AppResources.lblUsdStoredCredit));
                WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.UsdStoredCredit, new { @readonly = "readonly", @class = "AlignRight" }));
                WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
                Write(Html.LabelFor(m => m.UsdPrePaidAmount, AppResources.lblUsdPrepaidAmount));
                WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.UsdPrePaidAmount, new { @readonly = "readonly", @class = "AlignRight" }));
                WriteLiteral(@"
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">
                                ");
                Write(Html.LabelFor(m => m.CadPrePaidAmount, AppResources.lblPrepaidAmountCad));
                WriteLiteral(@"
                            </div>
                            <div class=""input-box"">
                                ");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.CadPrePaidAmount, new { @readonly = "readonly", @class = "AlignRight" }));
                WriteLiteral(@"
                            </div>
                        </div>

");
                // Escrow boxes appear when escrow is enabled and either the user is not a service
                // provider (role compared case-insensitively) or service providers may use their
                // own or account escrow. Within that, IRP escrow also needs the IRP application,
                // and IFTA and OPA escrow each need their own application. If the outer test
                // fails, an IFTA application alone still shows the enterprise escrow box. Example:
                // escrow on, role ServiceProvider, own-escrow setting off, IFTA present: the else
                // branch shows one box.
                if (Constants.IsApplicationEscrow && (!StringUtil.equalsIgnoreCase(context.Role, CustomRoles.ServiceProvider) || Constants.AllowServiceProviderToUseOwnOrAccountEscrow))
                {
                    WriteLiteral(@"                            <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">
                                    ");
                    Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.EntEsc, AppResources.lblEnterpriseEscrow));
                    WriteLiteral(@"
                                </div>
                                <div class=""input-box"">
                                    ");
                    Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.EntEsc, new { @readonly = "readonly" }));
                    WriteLiteral(@"
                                </div>
                            </div>
");
                    // IRP escrow is left out for a base jurisdiction of ID, even when the IRP
                    // application is present.
                    if (Constants.IsIRPAppPresent && !StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID" }))
                    {
                        WriteLiteral(@"                                <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                    <div class=""input-label"">
                                        ");
                        Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.IrpEsc, AppResources.lblIRPEscrow));
                        WriteLiteral(@"
                                    </div>
                                    <div class=""input-box"">
                                        ");
                        Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.IrpEsc, new { @readonly = "readonly" }));
                        WriteLiteral(@"
                                    </div>
                                </div>
");
                    }
                    if (Constants.IsIFTAAppPresent)
                    {
                        WriteLiteral(@"                                <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                    <div class=""input-label"">
                                        ");
                        Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.IftaEsc, AppResources.lblIftaEscrow));
                        WriteLiteral(@"
                                    </div>
                                    <div class=""input-box"">
                                        ");
                        Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.IftaEsc, new { @readonly = "readonly" }));
                        WriteLiteral(@"
                                    </div>
                                </div>
");
                    }
                    if (Constants.IsLicenseAppPresent)
                    {
                        WriteLiteral(@"                                <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                    <div class=""input-label"">
                                        ");
                        Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.OPAEsc, AppResources.lblOPAEscrow));
                        WriteLiteral(@"
                                    </div>
                                    <div class=""input-box"">
                                        ");
                        Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.OPAEsc, new { @readonly = "readonly" }));
                        WriteLiteral(@"
                                    </div>
                                </div>
");
                    }
                }
                else if (Constants.IsIFTAAppPresent)
                {
                    WriteLiteral(@"                            <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                                <div class=""input-label"">
                                    ");
                    Write(WelvidexGenericHtmlHelper.cLabelFor(Html, m => m.EntEsc, AppResources.lblEnterpriseEscrow));
                    WriteLiteral(@"
                                </div>
                                <div class=""input-box"">
                                    ");
                    Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.EntEsc, new { @readonly = "readonly" }));
                    WriteLiteral(@"
                                </div>
                            </div>
");
                }
                // The invoice grid has seven columns. The dataTable setup in the script hides the
                // CAD amount-due column unless the jurisdiction is Canadian, and turns off paging,
                // sorting and search, so every invoice stays visible in server order.
                WriteLiteral(@"                    </div>
                </div>
            </div>


            <div class=""box-wrapper"" id=""divGVTransactionDetail"">
                <div class=""box-content"">
                    <table class=""table dataTable table-bordered"" id=""gvTransactionDetail"">
                        <thead>
                            <tr>
                                <th>");
                // Header texts come from resources. The two USD columns are the plain amount and
                // the cash-only rounded amount, each summed separately in the footer.
                Write(AppResources.lblInvoiceNo);
                WriteLiteral(@"</th>
                                <th>");
                Write(AppResources.lblInvoiceDate);
                WriteLiteral(@"</th>
                                <th>");
                Write(AppResources.lblCustomerName);
                WriteLiteral(@"</th>
                                <th>");
                Write(AppResources.lblTransactionType);
                WriteLiteral(@"</th>
                                <th>");
                Write(AppResources.lblAmountDue);
                WriteLiteral(@"</th>
                                <th>");
                Write(AppResources.lblUSDAmountDue);
                WriteLiteral(@"</th>
                                <th>");
                Write(AppResources.lblUSDAmountDueCashOnly);
                WriteLiteral(@"</th>
                            </tr>
                        </thead>
                        <tbody>
");
                // Invoice rows and the footer are written only when invoiceVOs is set. With a null
                // list there is no footer and no hidden totals, so
                // disableButtonsIfAmountDueLessThanZero reads NaN (NaN <= 0 is false) and leaves
                // the buttons enabled. An empty list still writes a footer with three zero totals,
                // which does trigger the disabling.
                if (Model.invoiceVOs != null)
                {
                    // Totals use decimal so that summed cents stay exact. Example with two
                    // invoices: SrvcFeeAmt 10.00 and 5.50, SrvcFeeAmtUs 7.40 and 4.07, and
                    // SrvcFeeAmtUsRound 7.40 and 4.05 give a CAD total of 15.50, a USD total of
                    // 11.47 and a cash-only USD total of 11.45.
                    decimal totalInvoiceAmountUSD = 0.00m;
                    decimal totalInvoiceRoundAmountUSD = 0.00m;
                    decimal totalInvoiceAmountCAD = 0.00m;
                    // Each cell is written through an indexed expression, invoiceVOs[i], so every
                    // value stays tied to its list position. Each row's amounts are added to the
                    // totals before the row is written, so the totals already include every row by
                    // the time the footer is reached.
                    for (int i = 0; i < Model.invoiceVOs.Count(); i++)
                    {
                        totalInvoiceRoundAmountUSD += Model.invoiceVOs[i].SrvcFeeAmtUsRound;
                        totalInvoiceAmountUSD += Model.invoiceVOs[i].SrvcFeeAmtUs;
                        totalInvoiceAmountCAD += Model.invoiceVOs[i].SrvcFeeAmt;
                        WriteLiteral(@"                                    <tr>
                                        <td>
                                            ");
                        Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.invoiceVOs[i].InvId, null, false));
                        WriteLiteral(@"
                                        </td>
                                        <td>
                                            ");
                        Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.invoiceVOs[i].PayDt, null, false));
                        WriteLiteral(@"
                                        </td>
                                        <td>
");
                        // The name column falls back to IndividualName when CustomerName is blank,
                        // so each row shows exactly one of the two names.
                        if (!StringUtil.isBlank(Model.invoiceVOs[i].CustomerName))
                        {
                            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.invoiceVOs[i].CustomerName, null, false));
                        }
                        else
                        {
                            Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.invoiceVOs[i].IndividualName, null, false));
                        }
                        WriteLiteral(@"                                        </td>
                                        <td>
                                            ");
                        Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.invoiceVOs[i].PgmArea, null, false));
                        WriteLiteral(@"
                                        </td>
                                        <td>
                                            ");
                        Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.invoiceVOs[i].SrvcFeeAmt, null, false));
                        WriteLiteral(@"
                                        </td>
                                        <td>
                                            ");
                        Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.invoiceVOs[i].SrvcFeeAmtUs, null, false));
                        WriteLiteral(@"
                                        </td>
                                        <td>
                                            ");
                        Write(WelvidexHtmlHelper.cDisplayForView(Html, m => m.invoiceVOs[i].SrvcFeeAmtUsRound, null, false));
                        WriteLiteral(@"
                                        </td>
                                    </tr>
");
                    }
                    WriteLiteral(@"                                <tr>
                                    <td>
                                        ");
                    // The three sums go into hidden fields named by string, whose ids equal their
                    // names. The script reads totalRoundAmountInFirstGridUSD as the USD amount due
                    // when the USD grid has no non-cash pay type.
                    // disableButtonsIfAmountDueLessThanZero reads totalAmountInFirstGridCAD.
                    Write(Html.Hidden("totalAmountInFirstGridCAD", totalInvoiceAmountCAD));
                    WriteLiteral(@"
                                        ");
                    Write(Html.Hidden("totalAmountInFirstGridUSD", totalInvoiceAmountUSD));
                    WriteLiteral(@"
                                        ");
                    Write(Html.Hidden("totalRoundAmountInFirstGridUSD", totalInvoiceRoundAmountUSD));
                    WriteLiteral(@"
                                    </td>
                                    <td></td>
                                    <td></td>
                                    <td class=""AlignRight""><b>");
                    Write(AppResources.lblTotalAmountDue);
                    WriteLiteral(@"</b></td>
                                    <td>
                                        <input type=""text"" aria-label=""Search"" name=""totalInvoiceAmountCAD""");
                    // The footer boxes below get title and value attributes built from resource
                    // text and the decimal totals. They are disabled, so a browser never submits
                    // them, and the hidden fields above are what the script and the form rely on.
                    // The USD box is still found by its name, totalInvoiceAmountUSD, when the page
                    // checks whether any amount is due.
                    BeginWriteAttribute("title", " title=\"", 15506, "\"", 15547, 1);
                    WriteAttributeValue("", 15514, AppResources.lblTotalCanadianAmt, 15514, 33, false);
                    EndWriteAttribute();
                    WriteLiteral(@" class=""AlignRight w-150p"" style=""font-weight: bold; margin-right: 0;""");
                    BeginWriteAttribute("value", " value=\"", 15618, "\"", 15648, 1);
                    WriteAttributeValue("", 15626, totalInvoiceAmountCAD, 15626, 22, false);
                    EndWriteAttribute();
                    WriteLiteral(@" disabled />
                                    </td>

                                    <td>
                                        <input type=""text"" aria-label=""Search"" name=""totalInvoiceAmountUSD""");
                    BeginWriteAttribute("title", " title=\"", 15857, "\"", 15896, 1);
                    WriteAttributeValue("", 15865, AppResources.lblTotalAmountDue, 15865, 31, false);
                    EndWriteAttribute();
                    WriteLiteral(@" class=""AlignRight w-150p"" style=""font-weight: bold; margin-right: 0;""");
                    BeginWriteAttribute("value", " value=\"", 15967, "\"", 15997, 1);
                    WriteAttributeValue("", 15975, totalInvoiceAmountUSD, 15975, 22, false);
                    EndWriteAttribute();
                    WriteLiteral(@" disabled />
                                    </td>
                                    <td>
                                        <input type=""text"" aria-label=""Search"" name=""totalInvoiceRoundAmountUSD""");
                    BeginWriteAttribute("title", " title=\"", 16209, "\"", 16254, 1);
                    WriteAttributeValue("", 16217, AppResources.lblUSDAmountDueCashOnly, 16217, 37, false);
                    EndWriteAttribute();
                    WriteLiteral(@" class=""AlignRight w-150p"" style=""font-weight: bold; margin-right: 0;""");
                    BeginWriteAttribute("value", " value=\"", 16325, "\"", 16360, 1);
                    WriteAttributeValue("", 16333, totalInvoiceRoundAmountUSD, 16333, 27, false);
                    EndWriteAttribute();
                    WriteLiteral(@" disabled />
                                    </td>
                                </tr>
");
                }
                WriteLiteral(@"                        </tbody>
                    </table>
                </div>
            </div>


");
                // The CAD payment section, its buttons and its amount table exist only for a
                // Canadian jurisdiction. The script uses the same test: it builds gvPaymentTypeCA
                // and registers the CAD change, pay-type and amount handlers only then. Lookups
                // into the CAD grid elsewhere simply find nothing in other jurisdictions.
                if (Constants.IsCanadianJurisdiction)
                {
                    WriteLiteral(@"                <div class=""box-wrapper"" id=""divGVPaymentTypeCA"">
                    <div class=""box-title"">
                        <h4>
                            ");
                    Write(AppResources.lblPaymentDetailCad);
                    WriteLiteral(@"
                        </h4>
                    </div>
                    <div class=""box-content"">
                        <table id=""gvPaymentTypeCA"" class=""table dataTable table-bordered"">
                            <thead>
                                <tr>
                                    <th class=""myTablecontent"">");
                    Write(AppResources.btnSelect);
                    WriteLiteral(@"</th>
                                    <th>");
                    Write(AppResources.lblPaymentType);
                    WriteLiteral(@"</th>
                                    <th>");
                    Write(AppResources.lblPaymentNo);
                    WriteLiteral(@"</th>
                                    <th>");
                    Write(AppResources.lblPaymentAmt);
                    WriteLiteral(@" </th>
                                </tr>
                            </thead>
                            <tbody>
");
                    // Decides whether the whole CAD grid renders locked. cardpaymentDone is true
                    // when any CAD row has pay type CICRD, CIDEC or CIECH (case-insensitive) with
                    // a non-blank PaymentNo. A card payment is in progress when
                    // IsCCOrECheckClicked is P, V or B and the card currency is CAD. Example: one
                    // row of CICRD with PaymentNo A1 locks every CAD row for this render,
                    // including a cash row.
                    if (Model.paymentVosCAD != null)
                    {
                        bool cardpaymentDone = false;
                        bool isCardPaymentInProgressState = StringUtil.equalsIgnoreCaseOr(Model.IsCCOrECheckClicked, new string[] { "P", "V", "B" });
                        bool isCADCardPaymentInProgress = isCardPaymentInProgressState && StringUtil.equalsIgnoreCase(Model.CreditCardPaymentCurrencyType, "CAD");
                        if (Model.paymentVosCAD != null && Model.paymentVosCAD.Count() > 0)
                            cardpaymentDone = Model.paymentVosCAD.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, new string[] { "CICRD", "CIDEC", "CIECH" }) && StringUtil.isNotBlank(a.PaymentNo)).Count() > 0;
                        for (int i = 0; i < Model.paymentVosCAD.Count(); i++)
                        {
                            // Locked rows disable the checkbox, pay-type list, number and amount,
                            // and grey the two inputs. Browsers do not submit disabled controls,
                            // so locked rows send nothing back on the next post.
                            if (cardpaymentDone || isCADCardPaymentInProgress)
                            {
                                WriteLiteral(@"                                            <tr>
                                                <td>
                                                    ");
                                Write(WelvidexGenericHtmlHelper.cCheckBoxFor(Html, m => m.paymentVosCAD[i].DeleteChk, new Dictionary<string, object> { { "title", AppResources.btnDelete }, { "disabled", "true" }, { "aria-label", "Checkbox" } }));
                                WriteLiteral(@"
                                                </td>
                                                <td>
                                                    ");
                                // Each row's list is a new SelectList over AllPayTypesCAD with the
                                // row's own PayType as the selected value, so every row shows its
                                // current choice even though the source list is shared.
                                Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.paymentVosCAD[i].PayType, new SelectList(Model.AllPayTypesCAD, "Value", "Text", Model.paymentVosCAD[i].PayType), new Dictionary<string, object> { { "title", AppResources.lblPaymentType }, { "class", "w-200p" }, { "disabled", "true" }, { "aria-label", "Search" } }));
                                WriteLiteral(@"
                                                </td>
                                                <td>
                                                    ");
                                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.paymentVosCAD[i].PaymentNo, new Dictionary<string, object> { { "title", AppResources.lblPaymentNo }, { "style", "direction:LTR;text-align:right;background-color:#d3d7d9" }, { "readonly", "true" }, { "disabled", "true" }, { "aria-label", "Search" } }));
                                WriteLiteral(@"
                                                </td>
                                                <td>
                                                    ");
                                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.paymentVosCAD[i].PaymentAmount, new Dictionary<string, object> { { "title", AppResources.lblPaymentAmt }, { "style", "direction:LTR;text-align:right;width: 169px; margin-right: 0;background-color:#d3d7d9" }, { "disabled", "true" }, { "aria-label", "Search" } }));
                                WriteLiteral(@"
                                                </td>
                                            </tr>
");
                            }
                            else
                            {
                                WriteLiteral(@"                                            <tr>
                                                <td>
                                                    ");
                                // Editable CAD rows still keep PaymentNo readonly. Readonly inputs
                                // are submitted, so the number makes the round trip but cannot be
                                // typed by the user.
                                Write(WelvidexGenericHtmlHelper.cCheckBoxFor(Html, m => m.paymentVosCAD[i].DeleteChk, new Dictionary<string, object> { { "title", AppResources.btnDelete }, { "aria-label", "Checkbox" } }));
                                WriteLiteral(@"
                                                </td>
                                                <td>
                                                    ");
                                Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.paymentVosCAD[i].PayType, new SelectList(Model.AllPayTypesCAD, "Value", "Text", Model.paymentVosCAD[i].PayType), new Dictionary<string, object> { { "title", AppResources.lblPaymentType }, { "style", "width:200px;" }, { "aria-label", "Search" } }));
                                WriteLiteral(@"
                                                </td>
                                                <td>
                                                    ");
                                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.paymentVosCAD[i].PaymentNo, new Dictionary<string, object> { { "title", AppResources.lblPaymentNo }, { "style", "direction:LTR;text-align:right" }, { "readonly", "true" }, { "aria-label", "Search" } }));
                                WriteLiteral(@"
                                                </td>
                                                <td>
                                                    ");
                                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.paymentVosCAD[i].PaymentAmount, new Dictionary<string, object> { { "title", AppResources.lblPaymentAmt }, { "style", "direction:LTR;text-align:right;width: 169px; margin-right: 0;" }, { "aria-label", "Search" } }));
                                WriteLiteral(@"
                                                </td>
                                            </tr>
");
                            }
                        }
                    }
                    WriteLiteral(@"                            </tbody>
                        </table>
                        <div class=""bottom-button middleButton"">
                            <ul>
");
                    // Delete is written for internal users only. Add is always written, but for
                    // external users disableEnableforExternalUser in the script disables it at
                    // load.
                    if (context.IsInternal)
                    {
                        WriteLiteral(@"                                    <li>
                                        ");
                        // The CAD Delete button calls deleteSelectedRow with the CAD currency, so
                        // only checked rows in the CAD grid are removed.
                        Write(WelvidexHtmlHelper.cButton(Html, Buttons.Delete, new { title = AppResources.btnDelete, onclick = "deleteSelectedRow(CurrencyTypes.CAD, event);", id = Buttons.Delete, name = Buttons.Delete }));
                        WriteLiteral(@"
                                    </li>
");
                    }
                    WriteLiteral(@"                                <li>
                                    ");
                    // Add calls addNewRow with the CAD currency and the click event; the event
                    // drives the progress bar while the new row is fetched.
                    Write(WelvidexHtmlHelper.cButton(Html, Buttons.Add, new { title = AppResources.btnAdd, onclick = "addNewRow(CurrencyTypes.CAD, event);", id = Buttons.Add, name = Buttons.Add }));
                    WriteLiteral(@"
                                </li>
");
                    // Internal users get an e-payment button only when the internal web pay client
                    // type is configured, and external users only when the external one is. The
                    // button first runs setCreditCardCurrencyType('CAD'), storing the currency so
                    // the status poll and card checks know which grid holds the payment. Each
                    // branch also writes a hidden CreditCardInterfaceType, and the USD section
                    // writes another with the same name when both sections render.
                    if (context.IsInternal && StringUtil.isNotBlank(Constants.UtilSettings.WebPayClientTypeForInternalUsers))
                    {
                        WriteLiteral(@"                                    <li>
                                        ");
                        Write(WelvidexHtmlHelper.cButton(Html, Buttons.InternalEPayment, "setCreditCardCurrencyType('CAD');", false, new { id = "btnInternalEPaymentCAD" }, HelpModule.None));
                        WriteLiteral(@"
                                        ");
                        Write(WelvidexGenericHtmlHelper.cHidden(Html, "CreditCardInterfaceType", Constants.UtilSettings.WebPayClientTypeForInternalUsers));
                        WriteLiteral(@"
                                    </li>
");
                    }
                    if (!context.IsInternal && StringUtil.isNotBlank(Constants.UtilSettings.WebPayClientTypeForExternalUsers))
                    {
                        WriteLiteral(@"                                    <li>
                                        ");
                        Write(WelvidexHtmlHelper.cButton(Html, Buttons.ExternalEPayment, "setCreditCardCurrencyType('CAD');", false, new { id = "btnExternalEPaymentCAD" }, HelpModule.None));
                        WriteLiteral(@"
                                        ");
                        Write(WelvidexGenericHtmlHelper.cHidden(Html, "CreditCardInterfaceType", Constants.UtilSettings.WebPayClientTypeForExternalUsers));
                        WriteLiteral(@"
                                    </li>
");
                    }
                    WriteLiteral(@"                            </ul>
                        </div>
                    </div>
                </div>
                <div class=""box-wrapper"" id=""divCADAmountField"">
                    <div class=""box-content"">
                        <table width=""100%"" class=""table dataTable"">
                            <thead>
                                <tr>
                                    <th colspan=""2"">
");
                    // The stored-credit-or-refund choice for an overpayment appears only when the
                    // over_payment_check setting is Y and the user is internal. Both radio buttons
                    // bind forOverPaymentCAD, with the localized labels passed as their values.
                    // The refund radio gets the id refundCAD.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.over_payment_check, "Y") && context.IsInternal)
                    {
                        WriteLiteral(@"                                            <div class=""AlignCenter"">
                                                <label>
                                                    ");
                        Write(AppResources.forOverPayment);
                        WriteLiteral(@":
                                                </label>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;
                                                <div class=""display-inline"">
                                                    ");
                        Write(WelvidexGenericHtmlHelper.cRadioButtonFor(Html, m => m.forOverPaymentCAD, AppResources.lblStoredCredit, new Dictionary<string, object> { { "title", AppResources.lblStoredCredit }, { "aria-label", "Radio" } }));
                        Write(AppResources.lblStoredCredit);
                        WriteLiteral(@"
                                                </div>
                                                <div class=""display-inline"">
                                                    ");
                        Write(WelvidexGenericHtmlHelper.cRadioButtonFor(Html, m => m.forOverPaymentCAD, AppResources.lblRefund, new Dictionary<string, object> { { "title", AppResources.lblRefund }, { "aria-label", "Radio" }, { "id", "refundCAD" } }));
                        Write(AppResources.lblRefund);
                        WriteLiteral(@"
                                                </div>
                                            </div>
");
                    }
                    WriteLiteral(@"                                    </th>
                                </tr>
                            </thead>
                            <tbody>
                                <tr>
                                    <td width=""90%"" class=""text-rightAlignment""><strong>");
                    // CAD total, remaining balance, change, overpayment and net paid boxes, which
                    // calculateTotals and Calculatechange write into. Remaining balance is left
                    // out for base jurisdiction ON, and change and overpayment are left out for
                    // external users. This is why the script checks $overPaymentAmount.length
                    // before several writes.
                    Write(Html.LabelFor(m => m.totalAmountCAD, AppResources.lblTotal));
                    WriteLiteral(@"</strong></td>
                                    <td width=""10%"" class=""text-rightAlignment"">");
                    Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.totalAmountCAD, new Dictionary<string, object> { { "class", "w-150p textStyleBold textStyleLTR widhForPayCollectionAmonutTextBox" }, { "aria-label", "Search" } }));
                    WriteLiteral(@"</td>
                                </tr>
");
                    if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ON" }))
                    {
                        WriteLiteral(@"                                    <tr>
                                        <td class=""text-rightAlignment"">");
                        Write(Html.LabelFor(m => m.remainingBalanceCAD, AppResources.lblRemainingBalance));
                        WriteLiteral(@"</td>
                                        <td class=""text-rightAlignment""> ");
                        Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.remainingBalanceCAD, new Dictionary<string, object> { { "class", "w-150p textStyleBold textStyleLTR widhForPayCollectionAmonutTextBox" }, { "aria-label", "Search" } }));
                        WriteLiteral(@"</td>
                                    </tr>
");
                    }
                    // Change and overpayment exist only for internal users. For external users
                    // calculateTotals still runs, but its writes to those two boxes find no
                    // element and change nothing.
                    if (context.IsInternal)
                    {
                        WriteLiteral(@"                                    <tr>
                                        <td class=""text-rightAlignment"">");
                        Write(Html.LabelFor(m => m.changeAmountCAD, AppResources.lblChange));
                        WriteLiteral(@"</td>
                                        <td class=""text-rightAlignment"">");
                        Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.changeAmountCAD, new Dictionary<string, object> { { "class", "w-150p textStyleLTR widhForPayCollectionAmonutTextBox" }, { "data_val_number", "Test" }, { "aria-label", "Search" } }));
                        WriteLiteral(@"</td>
                                    </tr>
                                    <tr>
                                        <td class=""text-rightAlignment"">");
                        Write(Html.LabelFor(m => m.overPaymentCAD, AppResources.lblOverPayment));
                        WriteLiteral(@"</td>
                                        <td class=""text-rightAlignment""> ");
                        Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.overPaymentCAD, new Dictionary<string, object> { { "class", "w-150p textStyleBold textStyleLTR widhForPayCollectionAmonutTextBox" }, { "aria-label", "Search" } }));
                        WriteLiteral(@"</td>
                                    </tr>
");
                    }
                    WriteLiteral(@"                                <tr>
                                    <td class=""text-rightAlignment"">");
                    Write(Html.LabelFor(m => m.netAmountPaidCAD, AppResources.lblNetAmountPaid));
                    WriteLiteral(@"</td>
                                    <td class=""text-rightAlignment"">");
                    Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.netAmountPaidCAD, new Dictionary<string, object> { { "class", "w-150p textStyleBold textStyleLTR widhForPayCollectionAmonutTextBox" }, { "aria-label", "Search" } }));
                    WriteLiteral(@"</td>
                                </tr>
                            </tbody>
                        </table>
                    </div>
                </div>
");
                }
                // The USD section is always written, in every jurisdiction, whether or not the CAD
                // section above exists.
                WriteLiteral(@"
            <div class=""box-wrapper"">
                <div class=""box-title"">
                    <h4>
                        ");
                Write(AppResources.lblPaymentDetailUsd);
                WriteLiteral(@"
                    </h4>
                </div>
                <div class=""bottom-button middleButton"">
                    <ul>
                        <li>
                            ");
                // Hidden Proceed button with id btnProceedForCreditCard. visible(true), called
                // from disableButtonsIfCreditCardPaymentMade after a successful card status poll,
                // shows it; visible(false) hides it again.
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Proceed, new { value = Buttons.Proceed, id = "btnProceedForCreditCard", name = Buttons.Proceed, style = "display:none;" }));
                WriteLiteral(@"
                        </li>
                    </ul>
                </div>
                <div class=""box-content"" id=""divGVPaymentTypeUS"">
                    <div class=""HeaderBackgroundColor"">
                        <div style=""width: 65px;margin: 0 auto;"">
                            <span class=""hide"">HiddenHeader</span>
                        </div>
                    </div>
                    <table class=""table dataTable table-bordered"" id=""gvPaymentTypeUS"">
                        <thead>
                            <tr>
                                <th class=""myTablecontent"">");
                Write(AppResources.btnSelect);
                WriteLiteral(@"</th>
                                <th>");
                Write(AppResources.lblPaymentType);
                WriteLiteral(@"</th>
                                <th style=""text-align:right"">");
                Write(AppResources.lblPaymentNo);
                WriteLiteral(@"</th>
                                <th>");
                Write(AppResources.lblPaymentAmt);
                WriteLiteral(@" </th>
                            </tr>
                        </thead>
                        <tbody>
");
                // Same locking test as the CAD grid, using the USD card codes UICRD, UIDEC and
                // UIECH and a card currency of USD. Example: status V with card currency CAD locks
                // the CAD grid but leaves the USD grid editable.
                if (Model.paymentVos != null)
                {
                    bool cardpaymentDone = false;
                    bool isCardPaymentInProgressState = StringUtil.equalsIgnoreCaseOr(Model.IsCCOrECheckClicked, new string[] { "P", "V", "B" });
                    bool isUSDCardPaymentInProgress = isCardPaymentInProgressState && StringUtil.equalsIgnoreCase(Model.CreditCardPaymentCurrencyType, "USD");
                    if (Model.paymentVos != null && Model.paymentVos.Count() > 0)
                        cardpaymentDone = Model.paymentVos.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, new string[] { "UICRD", "UIDEC", "UIECH" }) && StringUtil.isNotBlank(a.PaymentNo)).Count() > 0;
                    for (int i = 0; i < Model.paymentVos.Count(); i++)
                    {
                        if (cardpaymentDone || isUSDCardPaymentInProgress)
                        {
                            WriteLiteral(@"                                        <tr>
                                            <td>
                                                ");
                            Write(WelvidexGenericHtmlHelper.cCheckBoxFor(Html, m => m.paymentVos[i].DeleteChk, new Dictionary<string, object> { { "title", AppResources.btnDelete }, { "disabled", "true" }, { "aria-label", "Checkbox" } }));
                            WriteLiteral(@"
                                            </td>
                                            <td>
                                                ");
                            Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.paymentVos[i].PayType, new SelectList(Model.AllPayTypes, "Value", "Text", Model.paymentVos[i].PayType), new Dictionary<string, object> { { "title", AppResources.lblPaymentType }, { "class", "w-200p" }, { "disabled", "true" }, { "aria-label", "Search" } }));
                            WriteLiteral(@"
                                            </td>
                                            <td>
                                                ");
                            Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.paymentVos[i].PaymentNo, new Dictionary<string, object> { { "title", AppResources.lblPaymentNo }, { "style", "direction:LTR;text-align:right;background-color:#d3d7d9" }, { "readonly", "true" }, { "disabled", "true" }, { "aria-label", "Search" } }));
                            WriteLiteral(@"
                                            </td>
                                            <td>
                                                ");
                            Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.paymentVos[i].PaymentAmount, new Dictionary<string, object> { { "title", AppResources.lblPaymentAmt }, { "style", "direction:LTR;text-align:right;width: 169px; margin-right: 0;background-color:#d3d7d9" }, { "disabled", "true" }, { "aria-label", "Search" } }));
                            WriteLiteral(@"
                                            </td>
                                        </tr>
");
                        }
                        else
                        {
                            WriteLiteral(@"                                        <tr>
");
                            // When hdfProgramArea contains O/O, the checkbox and pay-type list of
                            // editable USD rows are disabled while the number and amount stay
                            // editable. Unlike the CAD grid, unlocked USD rows leave PaymentNo
                            // writable.
                            if (Model.hdfProgramArea.Contains("O/O"))
                            {
                                WriteLiteral(@"                                                <td>
                                                    ");
                                Write(WelvidexGenericHtmlHelper.cCheckBoxFor(Html, m => m.paymentVos[i].DeleteChk, new Dictionary<string, object> { { "title", AppResources.btnDelete }, { "aria-label", "Checkbox" }, { "disabled", "true" } }));
                                WriteLiteral(@"
                                                </td>
                                                <td>
                                                    ");
                                Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.paymentVos[i].PayType, new SelectList(Model.AllPayTypes, "Value", "Text", Model.paymentVos[i].PayType), new Dictionary<string, object> { { "title", AppResources.lblPaymentType }, { "class", "w-200p" }, { "aria-label", "Search" }, { "disabled", "true" } }));
                                WriteLiteral(@"
                                                </td>
");
                            }
                            else
                            {
                                WriteLiteral(@"                                                <td>
                                                    ");
                                Write(WelvidexGenericHtmlHelper.cCheckBoxFor(Html, m => m.paymentVos[i].DeleteChk, new Dictionary<string, object> { { "title", AppResources.btnDelete }, { "aria-label", "Checkbox" } }));
                                WriteLiteral(@"
                                                </td>
                                                <td>
                                                    ");
                                Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.paymentVos[i].PayType, new SelectList(Model.AllPayTypes, "Value", "Text", Model.paymentVos[i].PayType), new Dictionary<string, object> { { "title", AppResources.lblPaymentType }, { "class", "w-200p" }, { "aria-label", "Search" } }));
                                WriteLiteral(@"
                                                </td>
");
                            }
                            WriteLiteral(@"                                            <td>
                                                ");
                            Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.paymentVos[i].PaymentNo, new Dictionary<string, object> { { "title", AppResources.lblPaymentNo }, { "style", "direction:LTR;text-align:right" }, { "aria-label", "Search" } }));
                            WriteLiteral(@"
                                            </td>
                                            <td>
                                                ");
                            Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.paymentVos[i].PaymentAmount, new Dictionary<string, object> { { "title", AppResources.lblPaymentAmt }, { "style", "direction:LTR;text-align:right;width: 169px; margin-right: 0;" }, { "aria-label", "Search" } }));
                            WriteLiteral(@"
                                            </td>
                                        </tr>
");
                        }
                    }
                }
                WriteLiteral(@"                        </tbody>
                    </table>
                </div>
            </div>
            <div class=""bottom-button middleButton"">
                <ul>
");
                // The USD buttons use the separate ids Delete1 and Add1, so the script can lock
                // the CAD and USD buttons independently. Each passes CurrencyTypes.USD to the
                // shared row functions.
                if (context.IsInternal)
                {
                    WriteLiteral(@"                        <li>
                            ");
                    Write(WelvidexHtmlHelper.cButton(Html, Buttons.Delete, new { title = AppResources.btnDelete, onclick = "deleteSelectedRow(CurrencyTypes.USD, event);", id = Buttons.Delete1, name = Buttons.Delete }));
                    WriteLiteral(@"
                        </li>
");
                }
                WriteLiteral(@"                    <li>
                        ");
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Add, new { title = AppResources.btnAdd, onclick = "addNewRow(CurrencyTypes.USD, event);", id = Buttons.Add1, name = Buttons.Add }));
                WriteLiteral(@"
                    </li>
");
                // Same e-payment rule as for CAD, with the ids btnInternalEPaymentUSD and
                // btnExternalEPaymentUSD that the script enables and disables by name.
                if (context.IsInternal && StringUtil.isNotBlank(Constants.UtilSettings.WebPayClientTypeForInternalUsers))
                {
                    WriteLiteral(@"                            <li>
                                ");
                    Write(WelvidexHtmlHelper.cButton(Html, Buttons.InternalEPayment, "setCreditCardCurrencyType('USD');", false, new { id = "btnInternalEPaymentUSD" }, HelpModule.None));
                    WriteLiteral(@"
                                ");
                    Write(WelvidexGenericHtmlHelper.cHidden(Html, "CreditCardInterfaceType", Constants.UtilSettings.WebPayClientTypeForInternalUsers));
                    WriteLiteral(@"
                            </li>
");
                }
                if (!context.IsInternal && StringUtil.isNotBlank(Constants.UtilSettings.WebPayClientTypeForExternalUsers))
                {
                    WriteLiteral(@"                            <li>
                                ");
                    Write(WelvidexHtmlHelper.cButton(Html, Buttons.ExternalEPayment, "setCreditCardCurrencyType('USD');", false, new { id = "btnExternalEPaymentUSD" }, HelpModule.None));
                    WriteLiteral(@"
                                ");
                    Write(WelvidexGenericHtmlHelper.cHidden(Html, "CreditCardInterfaceType", Constants.UtilSettings.WebPayClientTypeForExternalUsers));
                    WriteLiteral(@"
                            </li>
");
                }
                WriteLiteral(@"                </ul>
            </div>
");
                // The payment information notice is shown only outside Canadian jurisdictions.
                if (!Constants.IsCanadianJurisdiction)
                {
                    WriteLiteral(@"                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <div class=""row"">
                            <div class=""col-12 red marginBottom_12p strong panel AlignCenter"">
                                ");
                    Write(AppResources.lblPaymentInformation);
                    WriteLiteral(@"
                            </div>
                        </div>
                    </div>
                </div>
");
                }
                WriteLiteral(@"            <div class=""box-wrapper"" id=""divAmountField"">
                <div class=""box-content"">
                    <table class=""table dataTable"">
                        <thead>
                            <tr>
                                <th colspan=""2"">
");
                // Same stored-credit-or-refund choice for USD, bound to forOverPayment. The refund
                // radio gets the id refundUSD, which keeps it apart from refundCAD.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.over_payment_check, "Y") && context.IsInternal)
                {
                    WriteLiteral(@"                                        <div class=""AlignCenter"">
                                            <label>
                                                ");
                    Write(AppResources.forOverPayment);
                    WriteLiteral(@":
                                            </label>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;
                                            <div class=""display-inline"">
                                                ");
                    Write(WelvidexGenericHtmlHelper.cRadioButtonFor(Html, m => m.forOverPayment, AppResources.lblStoredCredit, new Dictionary<string, object> { { "title", AppResources.lblStoredCredit }, { "aria-label", "Radio" } }));
                    Write(AppResources.lblStoredCredit);
                    WriteLiteral(@"
                                            </div>
                                            <div class=""display-inline"">
                                                ");
                    Write(WelvidexGenericHtmlHelper.cRadioButtonFor(Html, m => m.forOverPayment, AppResources.lblRefund, new Dictionary<string, object> { { "title", AppResources.lblRefund }, { "aria-label", "Radio" }, { "id", "refundUSD" } }));
                    Write(AppResources.lblRefund);
                    WriteLiteral(@"
                                            </div>
                                        </div>
");
                }
                WriteLiteral(@"                                </th>
                            </tr>
                        </thead>
                        <tbody>
                            <tr>
                                <td width=""90%"" class=""text-rightAlignment""><strong>");
                // The USD totals mirror the CAD table, with the same omissions: remaining balance
                // for ON, and change and overpayment for external users.
                Write(Html.LabelFor(m => m.totalAmount, AppResources.lblTotal));
                WriteLiteral(@"</strong></td>
                                <td width=""10%"" class=""text-rightAlignment"">");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.totalAmount, new Dictionary<string, object> { { "class", "w-150p textStyleBold textStyleLTR widhForPayCollectionAmonutTextBox" }, { "aria-label", "Search" } }));
                WriteLiteral(@"</td>
                            </tr>
");
                if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ON" }))
                {
                    WriteLiteral(@"                                <tr>
                                    <td class=""text-rightAlignment"">");
                    Write(Html.LabelFor(m => m.remainingBalance, AppResources.lblRemainingBalance));
                    WriteLiteral(@"</td>
                                    <td class=""text-rightAlignment"">");
                    Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.remainingBalance, new Dictionary<string, object> { { "class", "w-150p textStyleBold textStyleLTR widhForPayCollectionAmonutTextBox" }, { "aria-label", "Search" } }));
                    WriteLiteral(@"</td>
                                </tr>
");
                }
                if (context.IsInternal)
                {
                    WriteLiteral(@"                                <tr>
                                    <td class=""text-rightAlignment"">");
                    Write(Html.LabelFor(m => m.changeAmount, AppResources.lblChange));
                    WriteLiteral(@"</td>
                                    <td class=""text-rightAlignment"">");
                    Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.changeAmount, new Dictionary<string, object> { { "class", "w-150p textStyleLTR widhForPayCollectionAmonutTextBox" }, { "data_val_number", "Test" }, { "aria-label", "Search" } }));
                    WriteLiteral(@"</td>
                                </tr>
                                <tr>
                                    <td class=""text-rightAlignment"">");
                    Write(Html.LabelFor(m => m.overPaymentAmount, AppResources.lblOverPayment));
                    WriteLiteral(@"</td>
                                    <td class=""text-rightAlignment"">");
                    Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.overPaymentAmount, new Dictionary<string, object> { { "class", "w-150p textStyleBold textStyleLTR widhForPayCollectionAmonutTextBox" }, { "aria-label", "Search" } }));
                    WriteLiteral(@"</td>
                                </tr>
");
                }
                WriteLiteral(@"                            <tr>
                                <td class=""text-rightAlignment"">");
                Write(Html.LabelFor(m => m.netAmountPaid, AppResources.lblNetAmountPaid));
                WriteLiteral(@"</td>
                                <td class=""text-rightAlignment"">");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.netAmountPaid, new Dictionary<string, object> { { "class", "w-150p textStyleBold textStyleLTR widhForPayCollectionAmonutTextBox" }, { "aria-label", "Search" } }));
                WriteLiteral(@"</td>
                            </tr>
                        </tbody>
                    </table>
                </div>
            </div>

            <div class=""box-wrapper"" id=""divPayRcptDlvryType"">
                <div class=""box-title"">
                    <h4> ");
                // Receipt delivery section. The outPutModelSelect list drives selectDlvryOption,
                // which shows the fax box for F, the e-mail box for E or M, the printer list for P
                // and nothing for D. All three containers start hidden, and selectDlvryOption runs
                // once at load so that a saved choice shows its box.
                Write(AppResources.lblElectronicDeliveryChannel);
                WriteLiteral(@" </h4>
                </div>
                <div class=""box-content"" id=""tblDlvryType"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label"">");
                // The delivery list's selected value posts as outPutModelSelect. It also forms the
                // first part of the Detail string that the card status poll sends.
                Write(Html.LabelFor(m => m.outPutModelSelect, AppResources.lblDlvryTypePayRec));
                WriteLiteral(@"</div>
                            <div class=""input-box"">");
                Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.outPutModelSelect, Model.OutputModeddl));
                WriteLiteral(@"</div>
                            <div class=""input-box btn-top-pad"" id=""outPutModelTbl"">
                                <div id=""divPrintDdl"" style=""display:none""> ");
                // The printer list, fax box and e-mail box post with the form even while hidden,
                // because display:none does not stop a control from being submitted.
                Write(WelvidexGenericHtmlHelper.cDropDownListFor(Html, m => m.printSelectedValue, Model.printddl, new Dictionary<string, object> { { "title", AppResources.lblPrinter }, { "aria-label", "Search" } }));
                WriteLiteral(@" </div>
                                <div id=""faxDiv"" style=""display:none""> ");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.TAFaxNo, new Dictionary<string, object> { { "class", "w-170p" }, { "title", AppResources.lblFaxNo }, { "aria-label", "Search" }, { "placeholder", AppResources.lblFax } }));
                WriteLiteral(@" </div>
                                <div id=""tdEmailId"" style=""display:none"">");
                Write(WelvidexGenericHtmlHelper.cTextBoxFor(Html, m => m.emailId, new Dictionary<string, object> { { "title", AppResources.lblEmail }, { "aria-label", "Search" }, { "placeholder", AppResources.lblEmailHintText } }));
                WriteLiteral(@"</div>
                            </div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">

                        </div>
                    </div>
                </div>
            </div>



        </div>

");
                // The card swipe partial receives the whole page model and is placed inside the
                // form, so its fields post with it. The matching hidden SwipeCard button is
                // written further down under the same flag.
                if (Model.OpenCardSwipStringModal)
                {
                    WriteLiteral(@"            <div id=""divCreditCardSwipe"">
");
                    // RenderPartialAsync writes straight to the page output, so the partial lands
                    // between the two literal div tags around it.
                    await Html.RenderPartialAsync("~/Views/PaymentCollection/_SwipeCardPV.cshtml", Model);
                    WriteLiteral(@"            </div>
");
                }
                WriteLiteral(@"        <div class=""bottom-button"">
            <ul>
                <li>
                    <div id=""ToolTipsTransactionDescription"" class=""textOnBtnOuterDiv"">
                        <div class=""textOnBtnInnerDiv navy-bg"">
                            <center>
                                <b>Click the “Continue” button to complete your payment process</b>
                            </center>
                        </div>
                    </div>
                    ");
                // The main Proceed button runs displayConfirmDialog; when the user declines the
                // overpayment confirmation, the false return stops the click. The hover tooltip
                // appears only when shouldShowContinueTooltip is true, that is, after a card flow
                // with card rows in both currencies.
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Proceed, "if(!displayConfirmDialog()) return false", false, new { onmouseover = "ShowTooltip(event, 'ToolTipsTransactionDescription', 0, 0);", onmouseout = "HideTooltip(event, 'ToolTipsTransactionDescription');" }, HelpModule.None));
                WriteLiteral(@"
                </li>

");
                // Internal users get the Transaction Section button. External users get a hidden
                // btnUpdateWebUserPayment, which updatePaymentPageForWebUser clicks after filling
                // in the card result fields.
                if (context.IsInternal)
                {
                    WriteLiteral(@"                    <li>
                        ");
                    Write(WelvidexHtmlHelper.cButton(Html, Buttons.TransactionSection));
                    WriteLiteral(@"
                    </li>
");
                }
                else
                {
                    WriteLiteral(@"                    <li class=""hidden"">
                        ");
                    // The hidden list item keeps btnUpdateWebUserPayment out of sight while
                    // leaving it clickable from script.
                    Write(WelvidexHtmlHelper.cButton(Html, Buttons.UpdateWebUserPayment, new { id = "btnUpdateWebUserPayment" }));
                    WriteLiteral(@"
                    </li>
");
                }
                if (Model.OpenCardSwipStringModal)
                {
                    WriteLiteral(@"                    <li class=""hidden"">
                        ");
                    Write(WelvidexHtmlHelper.cButton(Html, Buttons.SwipeCard));
                    WriteLiteral(@"
                    </li>
");
                }
                WriteLiteral(@"                <li>
                    ");
                // Refresh is disabled by disableButtonsIfCreditCardPaymentMade while a card
                // payment is recorded, together with Quit and the e-payment buttons.
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Refresh));
                WriteLiteral(@"
                </li>
                <li>");
                // Quit runs giveAlertMessageForQuit first, and a false result stops the click.
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Quit, "if(!giveAlertMessageForQuit()) return false", false));
                WriteLiteral(@"</li>
                <li>
                    ");
                Write(WelvidexHtmlHelper.cButton(Html, Buttons.Help, HelpModule.Payment));
                WriteLiteral(@"
                </li>
            </ul>
        </div>
    </div>
");
                // Hidden state written after the grids. The script reads hftxtTotalAmtDueUsFooter
                // and its CA twin as each currency's amount due, and hfUSpayTypeCash and
                // hfCApayTypeCash as the cash pay-type codes. maxoverpayment is the change limit,
                // and without it calculateTotals does nothing. getPayTypeRowsCount and
                // getPayTypeGridRows hold the row count and the serialized rows sent when a row is
                // added.
                Write(Html.HiddenFor(m => m.hftxtTotalAmountDueFooter));
                Write(Html.HiddenFor(m => m.hftxtTotalAmountDueFooterCA));
                Write(Html.HiddenFor(m => m.hftxtTotalAmtDueUsRound));
                // hdfProgramArea is posted back with the form so the O/O test on USD rows can see
                // the same value on the next render.
                Write(Html.HiddenFor(m => m.hdfProgramArea));
                Write(Html.HiddenFor(m => m.hftxtTotalAmtDueUsFooter));
                Write(Html.HiddenFor(m => m.hftxtTotalAmtDueUsFooterCA));
                Write(Html.HiddenFor(m => m.maxoverpayment));
                Write(Html.HiddenFor(m => m.hdnChangeUS));
                Write(Html.HiddenFor(m => m.hfUSpayTypeCash));
                Write(Html.HiddenFor(m => m.hfCApayTypeCash));
                Write(Html.HiddenFor(m => m.hdnTAFaxVisisble));
                // getPayTypeGridRows is rewritten by getPayTypedRows just before proceed submits.
                // getPayTypeRowsCount is kept in step by addRow, addNewRow and deleteSelectedRow.
                Write(Html.HiddenFor(m => m.getPayTypeGridRows));
                Write(Html.HiddenFor(m => m.getPayTypeRowsCount));
                Write(Html.Hidden("deleteSelctedRow", ""));
                // JQMessage is the text returned by the leave-page prompt that
                // GiveMessageWhileClosingBrowser installs while the card overlay is up.
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.openPopUpString));
                // IsCCOrECheckClicked holds the card flow state that the script reads and writes.
                // Y lays an overlay over the page. P, V, B and Done lock the sections that hold a
                // card payment. N follows a failed poll and Done a successful one, and
                // ProcessIRPWebPaymentProcess sets V. MIWebPayStaus becomes F when the poll
                // reports a failure.
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.IsCCOrECheckClicked));
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.MIWebPayStaus));
                Write(WelvidexGenericHtmlHelper.cHiddenFor(Html, m => m.JQMessage));
            }

            // Each script include goes through the URL resolution tag helper, so its ~ path
            // becomes an app-relative URL. The steps are fixed: begin a scope, create and add the
            // helper, add the src attribute, run, write default content only if no helper changed
            // it, write the output, then end the scope so the next tag starts clean.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", TagMode.StartTagAndEndTag, "cbe2de55127ebf7fa603bfa98ff03c827b1f5074d1f2c00f1187b82848533fbd127017", () => Task.CompletedTask);
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");

            // Second include, handled the same way with the other src attribute.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", TagMode.StartTagAndEndTag, "cbe2de55127ebf7fa603bfa98ff03c827b1f5074d1f2c00f1187b82848533fbd128082", () => Task.CompletedTask);
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_1);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();

            // Start of the inline script. wsUri holds the socket address that callWebSocket
            // connects to, and reqData holds the decoded credential request sent once the socket
            // opens.
            WriteLiteral(@"
<script type=""text/javascript"">

    //--------------------------------------------- Added code for Credit card Popup start -------------------------------------------------------
    var wsUri = '';
        if (window.location.protocol == ""https:"") {
            wsUri = """);
            Write(Constants.WebSocket.WebSocketHTTPSURL);
            WriteLiteral(@""";
        }
        else {
            wsUri = """);
            Write(Constants.WebSocket.WebSocketHTTPSURL);
            WriteLiteral(@""";
    }

    var reqData = null;

    if ('");
            // The credential script value is written four times into quoted JavaScript strings to
            // test that it is not empty. Write HTML-encodes it, which keeps quotes in the value
            // from ending those strings early. When the value is present, its encoded form is
            // decoded and sent through callWebSocket, and a GET to setWebContextForCreditCard
            // follows; that GET alerts only when the call fails.
            Write(context.ScriptToOpenActiveXForCredential);
            WriteLiteral("' != null && '");
            Write(context.ScriptToOpenActiveXForCredential);
            WriteLiteral("' != '') {  //  && '");
            Write(context.ScriptToOpenActiveXForCredential);
            WriteLiteral("' != \"\" && '");
            Write(context.ScriptToOpenActiveXForCredential);
            WriteLiteral(@"' != undefined
        var encodeData = ('");
            // The value is URL-encoded and then HTML-encoded by Write, so decodeURIComponent alone
            // does not restore spaces. For example, "a b" becomes "a+b", is written as "a&#x2B;b",
            // and the replace turns it back into "a b". A real '+' survives because UrlEncode
            // writes it as %2B.
            Write(WebUtility.UrlEncode(context.ScriptToOpenActiveXForCredential));
            // The literal below also defines the socket helpers. callWebSocket opens the socket,
            // wires onOpen, onMessage and onError, and at once calls clearSessionObject, which
            // GETs ClearSessionForPopup. onMessage treats any parsable non-null JSON as success
            // and clicks the hidden btnReload, which submits a Refresh. An empty message alerts
            // Close and then reloads. Unparsable text reloads only when it is exactly Close. The
            // socket is closed in every case.
            WriteLiteral(@"');
        var decod = decodeURIComponent(encodeData);
        decod = decod.replace(/&#x2B;/g, "" "");
        reqData = decod;

        callWebSocket(reqData);
        $.ajax({
            url: ""../../PaymentCollection/setWebContextForCreditCard"",
                type: 'GET',
                contentType: ""application/json; charset=utf-8"",
                dataType: 'json',
                success: function (data) {
                    if (data != null && (data.isSet == true))
                    { }
                },
                error: function (result) {
                    alert('setWebContextForCreditCard call failed: ' + result.isSet);
                },
                cache: false
            });
        //context.ScriptToOpenActiveXForCredential = null;
    }


    function callWebSocket(reqData) {
        try {
            var request = reqData;  //JSON.stringify(reqData);
            websocket = new WebSocket(wsUri);
            websocket.onopen = function (evt) { onOpen(request) };
            websocket.onmessage = function (evt) { onMessage(evt) };
            websocket.onerror = function (evt) { onError(evt) };
            clearSessionObject();
        }
        catch (err) {
            alert(""websocket protocol is not supported on this browser"");
        }
    }

    function onMessage(evt) {
        var message = '';
        var isCatch = false;
        if (evt.data != """") {
            try {
                var resultdata = JSON.parse(evt.data);
                if (resultdata != null) {
                    //document.getElementById('<%=hfAuthCode.ClientID %>').value = resultdata.ApprovalCode;
                    //document.getElementById('<%=hfCreditCardNo.ClientID %>').value = resultdata.CreditCardNumber;
                    //document.getElementById('<%=hfCardType.ClientID %>').value = resultdata.CardType;
                    //var lbtnUpdateWebPay = document.getElementById(""<%=lbtnUpdateWebPay.ClientID%>"");
                    //lbtnUpdateWebPay.click();
                    message = ""Success"";
                    $(""#btnReload"").click();
                }
                else {
                    message = evt.data;
                }

            }
            catch (err) {
                isCatch = true;
                message = evt.data;
            }
        }
        else {
            message = evt.data;
        }
        if (message == """") {
            if (isCatch == false) {
                alert(""Close"");
            }
            $(""#btnReload"").click();
        }
        websocket.close();
        // POPM-2739 - Reload on Return Without Charging.
        if (message == ""Close"" && isCatch == true) {
            $(""#btnReload"").click();
        }
    }

    function clearSessionObject() {
        $.ajax({
            type: 'GET',
            url: '../../General/ClearSessionForPopup',
            success: function (data) {
                if (data != ""Success"") {
                    console.log('Error in ClearSessionForPopup Method');
                }
            }
        });
    }
    //---------------------------------------------- Added code for Credit card Popup end ----------------------------------------------------


    var isCAJur = '");
            // isCAJur compares the written boolean text with True. The ready handler uses it to
            // build the CAD grid only in Canadian jurisdictions.
            Write(Constants.IsCanadianJurisdiction);
            WriteLiteral(@"' === 'True' ? true : false;

    var setTimer = null;
    var creditCardWindow;

    function setCreditCardCurrencyType(currencyType) {
        var $CreditCardPaymentCurrencyType = getJqueryElementById('");
            // setCreditCardCurrencyType writes CAD or USD into the hidden card currency field,
            // whose id is produced here. isCreditCardPayment and myTimer read the field back to
            // pick the grid and the currency sent to the status poll.
            Write(WelvidexGenericHtmlHelper.cIdFor(Html, m => m.CreditCardPaymentCurrencyType));
            WriteLiteral(@"');
        $CreditCardPaymentCurrencyType.val(currencyType);
    }

    function shouldShowContinueTooltip() {
        var isCardFlowStatus = ('");
            // shouldShowContinueTooltip uses the status rendered from the model, not the live
            // hidden field. It is true only when that status was V or B and both grids hold a card
            // row with a payment number. Example: status V, a CAD row of CICRD with number A1 and
            // a USD row of UICRD with number B2 give true. The ready handler then scrolls to
            // btnProceed over 1000 ms, focuses it and fires mouseover to show the tooltip.
            Write(isCCOrECheckClicked);
            WriteLiteral("' == \"V\" || '");
            Write(isCCOrECheckClicked);
            WriteLiteral(@"' == ""B"");
        if (!isCardFlowStatus) {
            return false;
        }

        var hasCADCardPayment = checkIfCurrencySectionHasCardPayment('paymentVosCAD');
        var hasUSDCardPayment = checkIfCurrencySectionHasCardPayment('paymentVos');
        return hasCADCardPayment && hasUSDCardPayment;
    }

    $(document).ready(function () {
        $(document).bind(""contextmenu"", function (e) {
            alert(""Right Click functionality is Disabled!"");
            return false;
        });

        document.onkeydown = function () {
            if (event.keyCode == 82 && event.ctrlKey || event.keyCode == 116) {
                alert(""Reload functionality is Disabled by using F5 or Ctrl + R"");
                return false;
            }
        }

        disableEnableforExternalUser();
        disableEnableforExternalUserUSD();

        $('#gvTransactionDetail').dataTable(
           {
               ""bJQueryUI"": false,
               ""sPaginationType"": ""full_numbers"",
               ""bFilter"": false,
               ""bLengthChange"": false,
               ""bAutoWidth"": false,
               ""bFilter"": false,
               ""bServerSide"": false,
               ""sPaginationType"": ""full_numbers"",
               ""bPaginate"": false,
               ""bInfo"": false,
               ""bSort"": false,
               ""aoColumns"": [
               {
                   ""sWidth"": ""10%"", 'sClass': 'text-leftAlignment'
               },
               {
                   ""sWidth"": ""15%"", 'sClass': 'text-leftAlignment'
               },
               {
                   ""sWidth"": ""30%"", 'sClass': 'text-leftAlignment'
               },
               {
                   ""sWidth"": ""35%"", 'sClass': 'text-leftAlignment'
               },
               {
                   ""sWidth"": ""10%"", 'sClass': 'text-rightAlignment', ""bVisible"": '");
            // The ready handler also blocks the context menu and the F5 and Ctrl+R reloads with an
            // alert, and applies the external-user button rules before building the grids. The
            // fifth invoice column's bVisible comes from the Canadian flag, so the CAD amount-due
            // column is in the markup in every jurisdiction but shown only in Canadian ones.
            Write(Constants.IsCanadianJurisdiction);
            WriteLiteral(@"' == 'True' ? true : false
               },
               {
                   ""sWidth"": ""10%"", 'sClass': 'text-rightAlignment'
               },
               {
                   ""sWidth"": ""10%"", 'sClass': 'text-rightAlignment'
               }
               ]
           });
        initPaymentGrid(getJqueryElementById('gvPaymentTypeUS'));
        if (isCAJur === true) {
            initPaymentGrid(getJqueryElementById('gvPaymentTypeCA'));
        }

        if (shouldShowContinueTooltip()) {
            $(""html, body"").animate({
                scrollTop: $($(""#btnProceed"")).offset().top
            }, 1000, function (){
                $(""#btnProceed"").trigger(""focus"");
                $(""#btnProceed"").mouseover();
            });
            
        }
    });

    function ShowTooltip(e, id, offsetX, offsetY) {
        if (shouldShowContinueTooltip()) {
            e = e || window.event;
            x = e.clientX + offsetX;
            y = e.clientY + offsetY;
            var ToolTips = $(""#"" + id);
            if (x + ToolTips.width() + $('#includeSidebar').width() > window.screen.availWidth) {
                x = e.clientX - ToolTips.width() - 4;
            }
            if (y + ToolTips.height() + $('#header-wrapper').outerHeight() > window.screen.availHeight) {
                y = e.clientY - ToolTips.height() - 4;
            }
            if (x < 0) {
                x = 0;
            }
            if (y < 0) {
                y = 0;
            }
            ToolTips.css({ 'display': ""block"" });
        }
    }

    function HideTooltip(e, id) {
        if (shouldShowContinueTooltip()) {
            var ToolTips = $(""#"" + id);
            ToolTips.css({ 'display': ""none"" });
        }
    } 

    
    function disableEnableforExternalUser() {      
        var PayType = $('select[name=""paymentVosCAD[' + 0 + '].PayType""]').val();
        var chk =  $('input:checkbox[name=""paymentVosCAD[' + 0 + '].DeleteChk""]').val() ==""true"" ?""Y"" :""N"";
        if ('");
            // disableEnableforExternalUser does nothing for internal users. For external users it
            // disables both Add buttons and enables the external CAD e-payment button only when
            // the first CAD row's pay type is CICRD and that row's checkbox value reads true.
            // Every other case leaves that button disabled.
            Write(context.IsInternal);
            WriteLiteral(@"' != 'True') {
            $('#Add').prop('disabled', true);
            $('#Add1').prop('disabled', true);            
                if (PayType == 'CICRD' && chk == ""Y"")
                {
                     $('#btnExternalEPaymentCAD').prop('disabled', false);
                }
                else
                {
                   $('#btnExternalEPaymentCAD').prop('disabled', true);
                }            
            }
        }

    //enable or diable credit/debit card payment button for USD
    function disableEnableforExternalUserUSD() {
        var PayType = $('select[name=""paymentVos[' + 0 + '].PayType""]').val();
        var chk = $('input:checkbox[name=""paymentVos[' + 0 + '].DeleteChk""]').val() == ""true"" ? ""Y"" : ""N"";
        if ('");
            // USD counterpart: the same rule applied to the first USD row, with pay type UICRD,
            // controls the external USD e-payment button.
            Write(context.IsInternal);
            WriteLiteral(@"' != 'True') {
            $('#Add').prop('disabled', true);
            $('#Add1').prop('disabled', true);
            if (PayType == 'UICRD' && chk == ""Y"") {
                $('#btnExternalEPaymentUSD').prop('disabled', false);
            }
            else {
                $('#btnExternalEPaymentUSD').prop('disabled', true);
            }
        }
    }

    //$(document).ready(function () {
    //    setTimeout(function () {
    //        $(document).unbind('ajaxStart');
    //        $(document).unbind('ajaxStop');
    //    }, 500);
    //});

    function initPaymentGrid($gvPaymentType) {
        $gvPaymentType.dataTable(
                    {
                        ""bDestroy"": true,
                        ""bJQueryUI"": false,
                        ""sPaginationType"": ""full_numbers"",
                        ""bFilter"": false,
                        ""bLengthChange"": false,
                        ""bAutoWidth"": false,
                        ""bFilter"": false,
                        ""bServerSide"": false,
                        ""sPaginationType"": ""full_numbers"",
                        ""bPaginate"": false,
                        ""bInfo"": false,
                        ""bSort"": false,
                        ""aoColumns"": [
                        {
                                ""sName"": ""<i class='fa fa-trash'></i>"", ""sWidth"": ""7%"", 'sClass': 'text-leftAlignment',
                        },
                        {
                            ""sName"": ""+");
            // initPaymentGrid sets bDestroy so a grid can be rebuilt over an existing instance.
            // The four column names come from resource text, and the widths of 7, 30, 35 and 25
            // percent fit the checkbox, type, number and amount columns.
            Write(AppResources.lblPaymentType);
            WriteLiteral(@"+"", ""sWidth"": ""30%"", 'sClass': 'text-leftAlignment',
                        },
                        {
                            ""sName"": ""+");
            Write(AppResources.lblPaymentNo);
            WriteLiteral(@"+"", ""sWidth"": ""35%"", 'sClass': 'text-rightAlignment',
                        },
                        {
                            ""sName"": ""+");
            Write(AppResources.lblPaymentAmt);
            WriteLiteral(@"+"", ""sWidth"": ""25%"", 'sClass': 'text-rightAlignment',
                        },
                        ]
                    });
    }

    //--when amout entered at that time for every digit system will call this funtion --//
    function calculateTotals(currencyType, changeEvent) {
        if ($(""#");
            // calculateTotals does nothing when the maxoverpayment hidden field is absent.
            // Otherwise it takes its numbers from enableDisableChange, which also sets which row
            // controls are editable, and picks the CAD or USD boxes. With a non-negative amount
            // due and cash rows present, change is capped at the limit. Example: due 100, total
            // 150 all in cash, limit 20: change of 50 is capped to 20 and overpayment is 150 - 20
            // - 100 = 30. With the allow setting Y, the boxes show change 20.00, overpayment
            // 30.00, net paid 100.00 and remaining 0.00.
            Write(Html.IdFor(m => m.maxoverpayment));
            WriteLiteral(@""").length != 0) {
            var result = enableDisableChange(currencyType, changeEvent);
            var change = result.Change;
            var max = result.MaxChange;
            var remainingBal = result.RemainingBal;
            var txtTotalAmountDue = result.TotalAmountDue;
            var total = result.Total;
            var cashPaymentCount = result.CashPaymentCount;
            var nonCashPaymentCount = result.NonCashPaymentCount;
            var IsChangeOverPaymentAllow = '");
            // IsChangeOverPaymentAllow is written as the setting's text, and only Y lets change
            // and overpayment values through. Example without cash: due 100 and a card total of
            // 120 give change 0.00. With Y, overpayment shows 20.00 and net paid 100.00. With any
            // other setting, overpayment is left as it was and net paid shows 120.00.
            Write(Constants.UtilSettings.IsChangeOverPaymentAllow);
            WriteLiteral(@"';

            var $overPaymentAmount, $changeAmount, $hdnChange, $netAmountPaid, $remainingBalance, $totalAmount, $gvPaymentType;
            if (currencyType == CurrencyTypes.CAD) {
                $overPaymentAmount = getJqueryElementById('");
            // The CAD branch also uses the hdnChangeUS hidden field, so both currencies write one
            // shared hidden change value, and the currency recalculated last holds it.
            Write(Html.IdFor(m => m.overPaymentCAD));
            WriteLiteral(@"');
                $changeAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.changeAmountCAD));
            WriteLiteral(@"');
                $hdnChange = getJqueryElementById('");
            Write(Html.IdFor(m => m.hdnChangeUS));
            WriteLiteral(@"');
                $netAmountPaid = getJqueryElementById('");
            Write(Html.IdFor(m => m.netAmountPaidCAD));
            WriteLiteral(@"');
                $remainingBalance = getJqueryElementById('");
            Write(Html.IdFor(m => m.remainingBalanceCAD));
            WriteLiteral(@"');
                $totalAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.totalAmountCAD));
            WriteLiteral(@"');
                $gvPaymentType = getJqueryElementById('gvPaymentTypeCA');
            } else {
                $overPaymentAmount = getJqueryElementById('");
            // When the amount due is negative, a separate path adds every grid row's amount onto
            // the total, writes overpayment values derived from the total and the due amount, and
            // always ends by setting net paid to the due amount itself.
            Write(Html.IdFor(m => m.overPaymentAmount));
            WriteLiteral(@"');
                $changeAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.changeAmount));
            WriteLiteral(@"');
                $hdnChange = getJqueryElementById('");
            Write(Html.IdFor(m => m.hdnChangeUS));
            WriteLiteral(@"');
                $netAmountPaid = getJqueryElementById('");
            Write(Html.IdFor(m => m.netAmountPaid));
            WriteLiteral(@"');
                $remainingBalance = getJqueryElementById('");
            Write(Html.IdFor(m => m.remainingBalance));
            WriteLiteral(@"');
                $totalAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.totalAmount));
            WriteLiteral(@"');
                $gvPaymentType = getJqueryElementById('gvPaymentTypeUS');
            }

            var overpaymentUs = 0.00;
            var defUs = 0.00;

            if (txtTotalAmountDue >= 0) {
                if (cashPaymentCount > 0) {
                    if (change > max) {
                        change = max;
                        overpaymentUs = total - max - txtTotalAmountDue;
                        if ($overPaymentAmount.length != 0 && IsChangeOverPaymentAllow == 'Y') {
                            $overPaymentAmount.val(overpaymentUs.toFixed(2));
                        }
                        if (IsChangeOverPaymentAllow == 'Y') {
                            $changeAmount.val(change.toFixed(2));
                            $hdnChange.val(change.toFixed(2));
                        }
                        else {
                            $changeAmount.val(defUs.toFixed(2));
                            $hdnChange.val(defUs.toFixed(2));
                        }

                    }
                    else {
                        if (overpaymentUs < 0) {
                            if ($overPaymentAmount.length != 0) {
                                $overPaymentAmount.val(defUs.toFixed(2));
                            }
                        }
                        else {
                            if ($overPaymentAmount.length != 0 && IsChangeOverPaymentAllow == 'Y') {
                                $overPaymentAmount.val(overpaymentUs.toFixed(2));
                            }
                            else {
                                $overPaymentAmount.val(defUs.toFixed(2));
                            }
                        }
                        if (change < 0) {
                            $changeAmount.val(defUs.toFixed(2));
                            $hdnChange.val(defUs.toFixed(2));
                        }
                        else {
                            if (IsChangeOverPaymentAllow == 'Y') {
                                $changeAmount.val(change.toFixed(2));
                                $hdnChange.val(change.toFixed(2));
                            }
                            else {
                                $changeAmount.val(defUs.toFixed(2));
                                $hdnChange.val(defUs.toFixed(2));
                            }
                        }

                    }
                    if (total >= txtTotalAmountDue) {
                        if (change < max) {
                            change = total - txtTotalAmountDue;
                            if (IsChangeOverPaymentAllow == 'Y') {
                                $changeAmount.val(change.toFixed(2));
                                $hdnChange.val(change.toFixed(2));
                            }
                            else {
                                $changeAmount.val(defUs.toFixed(2));
                                $hdnChange.val(defUs.toFixed(2));
                            }

                        }
                        if (IsChangeOverPaymentAllow == 'Y') {
                            $netAmountPaid.val(txtTotalAmountDue.toFixed(2));
                        }
                        else {
                            $netAmountPaid.val(total.toFixed(2));
                        }
                        $remainingBalance.val(remainingBal.toFixed(2));
                    }
                    else if (total < txtTotalAmountDue) {

                        $netAmountPaid.val(total.toFixed(2));
                        $remainingBalance.val(remainingBal.toFixed(2));
                    }
                    $totalAmount.val(total.toFixed(2));
                }
                else {
                    if (total >= txtTotalAmountDue) {
                        change = total - txtTotalAmountDue;
                        $changeAmount.val(""0.00"");
                        $hdnChange.val(""0.00"");
                        if ($overPaymentAmount.length != 0 && IsChangeOverPaymentAllow == 'Y') {
                            $overPaymentAmount.val(change.toFixed(2));
                        }
                        if (IsChangeOverPaymentAllow == 'Y') {
                            $netAmountPaid.val(txtTotalAmountDue.toFixed(2));
                        }
                        else {
                            $netAmountPaid.val(total.toFixed(2));
                        }

                        $remainingBalance.val(remainingBal.toFixed(2));
                    }
                    else if (total < txtTotalAmountDue) {
                        $changeAmount.val(""0.00"");
                        $hdnChange.val(""0.00"");
                        $remainingBalance.val(remainingBal.toFixed(2));
                        $netAmountPaid.val(total.toFixed(2));
                        if ($overPaymentAmount.length != 0) {
                            $overPaymentAmount.val(""0.00"");
                        }
                    }
                    $totalAmount.val(total.toFixed(2));
                }
            } else {
                var datatableGridView = $gvPaymentType.dataTable();
                if (datatableGridView != null) {
                    $('tr', datatableGridView).each(function () {
                            var payAmountId = $(this)[0].childNodes[3].childNodes[0].name;
                            if (payAmountId != null && payAmountId != 'undefine') {
                                var amt = $('input:text[name=""' + payAmountId + '""]').val();
                                amt = amt.replace(',', '');
                                amt = amt * 1.0;
                                if (!isNaN(amt) && amt != """") {
                                    total += parseFloat(amt);
                                }
                            }
                    });
                }
                else {
                    total = 0;
                }

                change = (total + txtTotalAmountDue);

                if (change > max) {
                    if ($overPaymentAmount.length != 0) {
                        $overPaymentAmount.val(change.toFixed(2));
                    }
                }
                else {
                    if (overpaymentUs < 0) {
                    }
                    else {
                    }
                    if (change < 0) {
                        if ($overPaymentAmount.length != 0) {
                            $overPaymentAmount.val(defUs.toFixed(2));
                        }
                    }
                    else {
                        if ($overPaymentAmount.length != 0) {
                            $overPaymentAmount.val(change.toFixed(2));
                        }
                    }

                }
                if (total >= txtTotalAmountDue) {
                    if (change < max) {
                        change = total - txtTotalAmountDue;
                        if ($overPaymentAmount.length != 0) {
                            $overPaymentAmount.val(change.toFixed(2));
                        }
                    }
                    $netAmountPaid.val(txtTotalAmountDue.toFixed(2));
                }
                else if (total < txtTotalAmountDue) {

                    $netAmountPaid.val(total.toFixed(2));
                }

                $totalAmount.val(total.toFixed(2));
                $netAmountPaid.val((txtTotalAmountDue).toFixed(2));
            }
        }
    }

    $(""#changeAmount"").on('keyup', function () { Calculatechange(CurrencyTypes.USD); });
    $(""#changeAmount"").on('blur',  function () { finalcheckvalue(CurrencyTypes.USD); });

    if ('");
            // The change box handlers are bound directly by id when the script runs: keyup
            // recalculates with Calculatechange and blur runs finalcheckvalue. The CAD pair is
            // bound only in Canadian jurisdictions, the only case where changeAmountCAD can exist.
            Write(Constants.IsCanadianJurisdiction);
            WriteLiteral(@"' == 'True') {
        $(""#changeAmountCAD"").on('keyup', function () { Calculatechange(CurrencyTypes.CAD); });
        $(""#changeAmountCAD"").on('blur', function () { finalcheckvalue(CurrencyTypes.CAD); });
    }

    function Calculatechange(currencyType) {
        var $changeAmount, $totalAmount, $gvPaymentType, $hfTotalAmountDue, $hfPayTypeCash, $hdnChange, $overPaymentAmount, $netAmountPaid, idGvPaymentTypeUS, prefixPaymentVosElements;
        if (currencyType == CurrencyTypes.CAD) {
            $changeAmount = getJqueryElementById('");
            // Calculatechange acts only when the change box is not readonly. A negative entry is
            // alerted and replaced by its absolute value, with no further work. Otherwise the
            // function looks for a non-cash pay type among rows found by name prefix. For the USD
            // grid with none found, the cash-only rounded total becomes the amount due. Example:
            // total 150, due 100 and typed change 20 give 150 - 20 - 100 = 30, written as
            // overpayment 30.00. Typing 60 gives -10, so overpayment shows 0.00.
            Write(Html.IdFor(m => m.changeAmountCAD));
            WriteLiteral(@"');
            $totalAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.totalAmountCAD));
            WriteLiteral(@"');
            $gvPaymentType = getJqueryElementById('gvPaymentTypeUS');
            $hfTotalAmountDue = getJqueryElementById('");
            // The two branches also differ in the due field they read, hftxtTotalAmtDueUsFooterCA
            // or hftxtTotalAmtDueUsFooter, and in the cash code they compare each pay type
            // against.
            Write(Html.IdFor(m => m.hftxtTotalAmtDueUsFooterCA));
            WriteLiteral(@"');
            $hfPayTypeCash = getJqueryElementById('");
            Write(Html.IdFor(m => m.hfCApayTypeCash));
            WriteLiteral(@"');
            $hdnChange = getJqueryElementById('");
            Write(Html.IdFor(m => m.hdnChangeUS));
            WriteLiteral(@"');
            $overPaymentAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.overPaymentCAD));
            WriteLiteral(@"');
            $netAmountPaid = getJqueryElementById('");
            Write(Html.IdFor(m => m.netAmountPaidCAD));
            WriteLiteral(@"');
            idGvPaymentTypeUS = false;
            prefixPaymentVosElements = 'paymentVosCAD';
        } else {
            $changeAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.changeAmount));
            WriteLiteral(@"');
            $totalAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.totalAmount));
            WriteLiteral(@"');
            $gvPaymentType = getJqueryElementById('gvPaymentTypeCA');
            $hfTotalAmountDue = getJqueryElementById('");
            // When the typed change reaches or passes the total, the change box and hidden change
            // are set back to the total. The change box stays enabled only when the total covers
            // the amount due. The function returns false after writing overpayment.
            Write(Html.IdFor(m => m.hftxtTotalAmtDueUsFooter));
            WriteLiteral(@"');
            $hfPayTypeCash = getJqueryElementById('");
            Write(Html.IdFor(m => m.hfUSpayTypeCash));
            WriteLiteral(@"');
            $hdnChange = getJqueryElementById('");
            Write(Html.IdFor(m => m.hdnChangeUS));
            WriteLiteral(@"');
            $overPaymentAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.overPaymentAmount));
            WriteLiteral(@"');
            $netAmountPaid = getJqueryElementById('");
            Write(Html.IdFor(m => m.netAmountPaid));
            WriteLiteral(@"');
            idGvPaymentTypeUS = true;
            prefixPaymentVosElements = 'paymentVos';
        }

        if (!$changeAmount.prop(""readonly"")) {
            var txtChange = ($changeAmount.val());
            txtChange = ($changeAmount.val()) * 1.0;
            //var txtTotal = ($totalAmount.val()) * 1.0;
            if (txtChange < 0) {
                alert('value cannot be nagative');
                txtChange = txtChange * (-1);
                $changeAmount.val(txtChange);
            }
            else {
                if (isNaN(txtChange)) {
                    txtChange = 0.00
                }
                var finalValue = 0.00;
                var total = 0.00;
                var change = txtChange * 1.0;


                var datatableGvPaymentType = $gvPaymentType.dataTable();
                var TotalAmountDue = $hfTotalAmountDue.val();
                var payTypeCash = $hfPayTypeCash.val();
                var regex = new RegExp(',', '');

                var nonCashPayTypeFound = false;
                var PayType;
                if (datatableGvPaymentType.length != 0) {
                    for (var i = 0; i <= datatableGvPaymentType.length; i++) {
                        nonCashPayTypeFound = false;
                        PayType = $('select[name=""' + prefixPaymentVosElements + '[' + i + '].PayType""]').val();
                        if (PayType != undefined && PayType != payTypeCash) {
                            nonCashPayTypeFound = true;
                            break;
                        }
                    }
                }
                else {
                    TotalAmountDue = TotalAmountDue.replace(regex, '');
                }

                if (idGvPaymentTypeUS && !nonCashPayTypeFound) {
                    var TotalAmountDueRoundUs = getJqueryElementById('totalRoundAmountInFirstGridUSD').val();
                    TotalAmountDue = TotalAmountDueRoundUs;
                }

                var txtTotalAmountDue = TotalAmountDue * 1.0;
                var total = $totalAmount.val() * 1.0;

                if (txtTotalAmountDue >= 0) {
                    if (change >= total) {
                        finalValue = total - change - txtTotalAmountDue;

                        if (total >= txtTotalAmountDue) {
                            change = total - txtTotalAmountDue;
                            $changeAmount.val(""0.00"");
                            $hdnChange.val(""0.00"");
                            enableControlByElement($changeAmount);
                            if ($overPaymentAmount.length != 0) {
                                $overPaymentAmount.val(change.toFixed(2));
                            }
                            $netAmountPaid.val(txtTotalAmountDue.toFixed(2));
                        }
                        else if (total < txtTotalAmountDue) {
                            disableControlByElement($changeAmount);
                            $changeAmount.val(""0.00"");
                            $hdnChange.val(""0.00"");
                            $netAmountPaid.val(total.toFixed(2));
                            if ($overPaymentAmount.length != 0) {
                                $overPaymentAmount.val(""0.00"");
                            }
                        }
                        $totalAmount.val(total.toFixed(2));

                        $changeAmount.val(total);
                        $hdnChange.val(total);

                        if (total == finalValue) {

                            if ($overPaymentAmount.length != 0) {
                                $overPaymentAmount.val(""0.00"");
                            }
                            return false;
                        }
                        else {
                            finalValue = finalValue - txtTotalAmountDue;
                            if ($overPaymentAmount.length != 0) {
                                $overPaymentAmount.val(finalValue.toFixed(2));
                            }
                            return false;
                        }
                    }

                    finalValue = total - change - txtTotalAmountDue;
                    if (finalValue > 0) {
                        $overPaymentAmount.val(finalValue.toFixed(2));
                    }
                    else {
                        if ($overPaymentAmount.length != 0) {
                            $overPaymentAmount.val(""0.00"");
                        }
                    }
                }
            }
        }
    }

    //-- will be called when pay types will be changed --//
    var CurrencyTypes = { USD: 'USD', CAD: 'CAD' };
    var paymentNoTemp;
    var paymentAmtTemp;
    function getJqueryElementById(id) {
        return $('#' + id);
    }

    function PrePopulateStoredCreditAndPrePaid(currencyType, me, paymentNo, PaymentAmt, flag, namePrefix) {
        var idForPayTypeCash, idHftxtTotalAmtDueFooter, idGvPaymentTypes;
        if (currencyType === CurrencyTypes.CAD) {
            idForPayTypeCash = '");
            // PrePopulateStoredCreditAndPrePaid fills a row after its pay type changes. It sums
            // the amounts of every other row in the grid, skipping the row whose select changed,
            // and sends the remaining due: the due minus that sum, or the whole due when the sum
            // is 0. Example: due 100 with another row of 30 sends 70. A true flag skips the sum
            // and sends 0.
            Write(Html.IdFor(m => m.hfCApayTypeCash));
            WriteLiteral(@"';
            idHftxtTotalAmtDueFooter = '");
            Write(Html.IdFor(m => m.hftxtTotalAmtDueUsFooterCA));
            WriteLiteral(@"';
            idGvPaymentTypes = 'gvPaymentTypeCA';
        } else {
            idForPayTypeCash = '");
            Write(Html.IdFor(m => m.hfUSpayTypeCash));
            WriteLiteral(@"';
            idHftxtTotalAmtDueFooter = '");
            Write(Html.IdFor(m => m.hftxtTotalAmtDueUsFooter));
            WriteLiteral(@"';
            idGvPaymentTypes = 'gvPaymentTypeUS';
        }

        paymentNoTemp = paymentNo;
        paymentAmtTemp = PaymentAmt;
        var isNegativeEscrow = $(""#");
            // For pay types in the long list, one GET sends payType, account number, remaining
            // due, isNegativeEscrow, currency and row prefix as a single comma-joined value. The
            // reply array holds the number at 0, the amount at 1, the currency at 3 and the row
            // prefix at 4; the prefix locates the row's inputs, and an empty reply clears them.
            // Any other type just clears the row's number and amount. Both paths end in
            // calculateTotals with changeEvent true.
            Write(Html.IdFor(m => m.isNegativeEscrow));
            WriteLiteral(@""").val();
        var countOfRows = $('#");
            Write(Html.IdFor(m => m.getPayTypeRowsCount));
            WriteLiteral(@"').val();
        var payType = me.val();
        var payTypeCash = getJqueryElementById(idForPayTypeCash).val();
        var totalAmountDue = getJqueryElementById(idHftxtTotalAmtDueFooter).val();
        var gridViewDatatable = getJqueryElementById(idGvPaymentTypes).dataTable();
        if (gridViewDatatable.length != 0) {
            //$('input[type=""checkbox""]', gridViewDatatable.fnGetNodes()).each(function (i) {
            //    var PayType = $(this).val();
            //    //var PayType = gridviewUs.fnGetNodes()[i].childNodes[1].all.item().value;
            //});
        }
        else {
            totalAmountDue = totalAmountDue.replace(regex, '');
        }
        var txtTotalAmountDue = totalAmountDue * 1.0;

        var accountNo = $(""#");
            Write(Html.IdFor(m => m.payerCustAccountNo));
            WriteLiteral(@""").val();
        var total = 0.00;
        var totalPayTypes = 0;
        if (flag == true) {
        } else {
            if (gridViewDatatable.length != 0) {
                $('tr', gridViewDatatable).each(function () {
                        if ($(this).children().length > 3
                            && $(this).children()[3].children.length > 0
                            && me[0].name != $(this).children()[1].children[0].name) {
                            var payAmountId = $(this).children()[3].children[0].name;
                            if (payAmountId != null && payAmountId != 'undefine') {
                                var amt = $('input:text[name=""' + payAmountId + '""]').val();
                                amt = amt.replace(',', '');
                                amt = amt * 1.0;
                                if (!isNaN(amt) && amt != """") {
                                    total += parseFloat(amt);
                                }
                            }
                        }
                });

                if (total > 0) {
                    total = txtTotalAmountDue - total;
                }
                else {
                    total = txtTotalAmountDue;
                }
            }
            else {
                total = 0;
            }
        }

        if (payType == 'UIESCENT' || payType == 'UIESCIRP' || payType == 'UIESCIFT'
            || payType == 'UIESCLPG' || payType == 'UIESCCNG' || payType == 'UIESCPMT' || payType == 'UIESCOPA'
            || payType == 'UIIPR' || payType == 'UIBNDIFT' || payType == 'UIBNDLPG'
            || payType == 'UIBNDCNG' || payType == 'UIBNDPMT'
            || payType == 'CIESCENT' || payType == 'CIESCIRP' || payType == 'CIESCIFT'
            || payType == 'CIESCCNG' || payType == 'CIESCLPG' || payType == 'CIESCPMT'
            || payType == 'CIIPR' || payType == 'CIBNDIFT' || payType == 'CIBNDLPG'
            || payType == 'CIBNDCNG' || payType == 'CIBNDPMT' || payType == 'CIOPR'
            || payType == 'CIISC' || payType == 'CIOSC' || payType == 'UIOSC' || payType == 'UIISC') {

            var url = '../PrePopulateStoredCreditAndPrePaid/';
            var payType_Can_Total = payType + ',' + accountNo + ',' + total + ',' + isNegativeEscrow + ',' + currencyType + ',' + namePrefix;
            var data = """";

            $.getJSON(url + ""?payType_Can_Total="" + payType_Can_Total, function (data) {
                var paymentNo = $('input:text[name=""' + data[4] + '.PaymentNo""]');
                var paymentAmt = $('input:text[name=""' + data[4] + '.PaymentAmount""]');
                if (data != """") {
                    paymentNo.val(data[0].toString().trim());
                    paymentAmt.val(data[1].toString().trim());
                } else {
                    paymentNo.val("""");
                    paymentAmt.val("""");
                }
                var currencyType = data[3];
                calculateTotals(currencyType, true);
            }).fail(function () { console.log('Error in PrePopulateStoredCreditAndPrePaid'); }).always();
        } else {
            paymentNoTemp.val("""");
            paymentAmtTemp.val("""");
            calculateTotals(currencyType, true);
        }
    }
    function callPrePopulateStoredCreditAndPrePaid(currencyType, element) {
        var namePrefix = $(element).prop('name').substring(0, $(element).prop('name').indexOf('.'));
        var paymentType = $(element);
        var paymentNo = $('input:text[name=""' + namePrefix + '.PaymentNo""]');
        var paymentAmt = $('input:text[name=""' + namePrefix + '.PaymentAmount""]');
        PrePopulateStoredCreditAndPrePaid(currencyType, $(element), paymentNo, paymentAmt, false, namePrefix);
    }

    function enableDisableChange(currencyType, changeEvent) {
        var total = 0.00;
        var totalCash = 0.00;
        var maxChange = 0.00;
        var change = 0.00;
        var remainingBal = 0.00;
        var txtTotalAmountDue = 0.00;
        var cashPaymentCount = 0;
        var nonCashPaymentCount = 0;
        var countOfRows = $('#");
            // enableDisableChange is the per-row pass that both reads amounts and sets which
            // controls are editable; it returns zeros when maxoverpayment is absent. Rows with a
            // non-zero amount are counted as cash or non-cash by comparing the pay type with the
            // hidden cash code. For USD, the change limit drops to 0 once a non-cash row is seen.
            // The limit is then capped at the summed UICSH and CICSH amounts. Example: a limit of
            // 50 with 30 in cash gives a limit of 30.
            Write(Html.IdFor(m => m.getPayTypeRowsCount));
            WriteLiteral(@"').val();
        var IsChangeOverPaymentAllow = '");
            Write(Constants.UtilSettings.IsChangeOverPaymentAllow);
            WriteLiteral(@"';


        var idGvPaymentType, idHfTxtTotalAmountDueFooter, idHfPayTypeCash, idTotalAmount, idChangeAmount, idOverPaymentAmount, prefixPaymentVosElements;
        if (currencyType == CurrencyTypes.CAD) {
            idGvPaymentType = 'gvPaymentTypeCA';
            idHfTxtTotalAmountDueFooter = '");
            // The due amount comes from the currency's footer field. Commas are removed from it
            // only when the grid lookup finds nothing. For the USD grid with no non-cash pay type,
            // the cash-only rounded total replaces it.
            Write(Html.IdFor(m => m.hftxtTotalAmtDueUsFooterCA));
            WriteLiteral(@"';
            idHfPayTypeCash = '");
            Write(Html.IdFor(m => m.hfCApayTypeCash));
            WriteLiteral(@"';
            idTotalAmount = '");
            Write(Html.IdFor(m => m.totalAmountCAD));
            WriteLiteral(@"';
            idChangeAmount = '");
            Write(Html.IdFor(m => m.changeAmountCAD));
            WriteLiteral(@"';
            idOverPaymentAmount = '");
            Write(Html.IdFor(m => m.overPaymentCAD));
            WriteLiteral(@"';
            prefixPaymentVosElements = 'paymentVosCAD';
        } else {
            idGvPaymentType = 'gvPaymentTypeUS';
            idHfTxtTotalAmountDueFooter = '");
            Write(Html.IdFor(m => m.hftxtTotalAmtDueUsFooter));
            WriteLiteral(@"';
            idHfPayTypeCash = '");
            Write(Html.IdFor(m => m.hfUSpayTypeCash));
            WriteLiteral(@"';
            idTotalAmount = '");
            Write(Html.IdFor(m => m.totalAmount));
            WriteLiteral(@"';
            idChangeAmount = '");
            Write(Html.IdFor(m => m.changeAmount));
            WriteLiteral(@"';
            idOverPaymentAmount = '");
            Write(Html.IdFor(m => m.overPaymentAmount));
            WriteLiteral(@"';
            prefixPaymentVosElements = 'paymentVos';
        }

        if ($(""#");
            Write(Html.IdFor(m => m.maxoverpayment));
            WriteLiteral(@""").length != 0) {
            maxChange = ($(""#");
            // maxoverpayment is converted with * 1.0, so an empty value becomes 0. The change box
            // then stays locked, because a limit of 0 fails the test for enabling it.
            Write(Html.IdFor(m => m.maxoverpayment));
            WriteLiteral(@""").val()) * 1.0;

            var datatableGridView = getJqueryElementById(idGvPaymentType).dataTable();
            var totalAmountDue = getJqueryElementById(idHfTxtTotalAmountDueFooter).val();
            var payTypeCash = getJqueryElementById(idHfPayTypeCash).val();
            var regex = new RegExp(',', '');
            var nonCashPayTypeFound = false;
            var PayType;
            var CADCreditPayType;
            var USDCreditPayType;
            var isCADCardPaymentCompleted = false;
            var isUSDCardPaymentCompleted = false;
            if (datatableGridView.length != 0) {
                for (var i = 0; i <= datatableGridView.length; i++) {
                    nonCashPayTypeFound = false;
                    PayType = $('select[name=""' + prefixPaymentVosElements + '[' + i + '].PayType""]').val();
                    CADCreditPayType = $('select[name=""paymentVosCAD[' + 0 + '].PayType""]').val();
                    USDCreditPayType = $('select[name=""paymentVos[' + 0 + '].PayType""]').val();
                    if (PayType != undefined && PayType != payTypeCash) {
                        nonCashPayTypeFound = true;
                        break;
                    }
                }

                if (idGvPaymentType == 'gvPaymentTypeUS' && !nonCashPayTypeFound) {
                    var TotalAmountDueRoundUs = getJqueryElementById('totalRoundAmountInFirstGridUSD').val();
                    totalAmountDue = TotalAmountDueRoundUs;
                }

                //$('input[type=""checkbox""]', dataTableGridview.fnGetNodes()).each(function (i) {
                //    var PayType = $(this).val();
                //    var nonCashPayTypeFound = false;
                //    //var PayType = dataTableGridview.fnGetNodes()[i].childNodes[1].all.item().value;
                //    if (PayType != payTypeCash) {
                //        nonCashPayTypeFound = true;
                //    }
                //});
            } else {
                totalAmountDue = totalAmountDue.replace(regex, '');
            }

            txtTotalAmountDue = totalAmountDue * 1.0;
            //var txtTotal = (getJqueryElementById(idTotalAmount).val()) * 1.0;
            //var txtChange = (getJqueryElementById(idChangeAmount).val()) * 1.0;

            if (txtTotalAmountDue >= 0) {
                if (datatableGridView.length != 0) {

                    $('tr', datatableGridView).each(function () {
                        if ($(this).children.length > 1 && $(this).children(1).children(0).length > 0) {
                            var payTypeId = $(this).children(1).children(0)[1].name;
                            if (payTypeId != null && payTypeId != 'undefined') {
                                var paymentChecked = $(this).children(0).children(0)[0].name;
                                var paymentNoId = $(this).children(2).children(0)[2].name;
                                var payAmountId = $(this).children(3).children(0)[3].name;

                                var amt = $('input:text[name=""' + payAmountId + '""]').val();
                                var PayType = $('select[name=""' + payTypeId + '""]').val();

                                if (PayType == payTypeCash && amt != 0) {
                                    cashPaymentCount++;
                                }
                                if (PayType != payTypeCash && amt != 0) {
                                    nonCashPaymentCount++;
                                }
                                if (nonCashPaymentCount > 0 && currencyType == CurrencyTypes.USD) {
                                    maxChange = 0.00;
                                }
                                var isChecked = $('input[name=""' + paymentChecked + '""]').prop(""checked"");
                                var paymentNo = $('input:text[name=""' + paymentNoId + '""]');
                                var paymentAmt = $('input:text[name=""' + payAmountId + '""]');

                                if (PayType == 'UICRD' || PayType == 'UIECH' || PayType == 'UIESCENT'
                                    || PayType == 'UIESCIRP' || PayType == 'UIESCIFT' || PayType == 'UIESCLPG' || PayType == 'UIESCCNG' ||PayType == 'UIESCOPA'
                                    || PayType == 'UIESCPMT' || PayType == 'UIIPR' || PayType == 'UIBNDIFT' || PayType == 'UIBNDLPG'
                                    || PayType == 'UIBNDCNG' || PayType == 'UIBNDPMT'
                                    || PayType == 'CICRD' || PayType == 'CIECH' || PayType == 'CIESCENT'
                                    || PayType == 'CIESCIRP' || PayType == 'CIESCIFT' || PayType == 'CIESCCNG' || PayType == 'CIESCLPG'
                                    || PayType == 'CIESCPMT' || PayType == 'CIIPR' || PayType == 'CIBNDIFT' || PayType == 'CIBNDLPG'
                                    || PayType == 'CIBNDCNG' || PayType == 'CIBNDPMT' || PayType == 'CIDEC'
                                    || PayType == 'UIISC' || PayType == 'CIISC' || PayType == 'UIOSC' || PayType == 'CIOSC'
                                    ) {
                                    disableControlByElement(paymentNo);
                                }
                                else {
                                    enableControlByElement(paymentNo);
                                }

                                if (PayType == 'UICRD' || PayType == 'UIECH' || PayType == 'CICRD' || PayType == 'CIECH' || PayType == 'CIDEC') {
                                    if ('");
            // Card types UICRD, UIECH, CICRD, CIECH and CIDEC keep number and amount editable only
            // when AllowCardPaymentManually is Y and the user is internal; otherwise their amount
            // is locked. For other types, internal users can always edit the amount, while
            // external users lose it on rows whose checkbox is unchecked.
            Write(Constants.UtilSettings.AllowCardPaymentManually);
            WriteLiteral("' == 'Y' && '");
            Write(context.IsInternal);
            WriteLiteral(@"' == 'True') {
                                        enableControlByElement(paymentNo);
                                        enableControlByElement(paymentAmt);
                                    } else {
                                        disableControlByElement(paymentAmt);
                                    }
                                } else {
                                    if ('");
            Write(context.IsInternal);
            WriteLiteral(@"' == 'True') {
                                        enableControlByElement(paymentAmt);
                                    }
                                    else {
                                        if (!isChecked) {
                                            disableControlByElement(paymentAmt);
                                        }
                                    }
                                }

                                if ('");
            // External users cannot change rows with the four listed pay types at all: the amount,
            // the delete checkbox and the pay-type list are all disabled.
            Write(context.IsInternal);
            WriteLiteral(@"' == 'False' && (PayType == 'UIESCENT' || PayType == 'UIESCIRP' ||
                                    PayType == 'UIESCIFT' || PayType == 'UIESCOPA')) {
                                    var deleteChkBoxId = $(this).children(0).children(0)[0].id;
                                    var paymentTypeId = $(this).children(1).children(0)[1].id;
                                    disableControlByElement(paymentAmt);
                                    $('#' +deleteChkBoxId).attr(""disabled"", true);
                                    $('#' +paymentTypeId).prop(""disabled"", true);
                                }

                                ///0050555: Payment Type : PREPAY not present
                                if (changeEvent == true) {
                                    if (('");
            // On a pay-type change event, a PREPAY row in demo mode or under one of the listed
            // base jurisdictions resets the validation summary and shows application message
            // ENTPAY178.
            Write(Constants.IsDemo);
            WriteLiteral("' == 'True' || '");
            Write(Constants.UtilSettings.BaseJuris);
            WriteLiteral("' == 'ID' || '");
            Write(Constants.UtilSettings.BaseJuris);
            WriteLiteral(@"' == 'DC'
                                        || '");
            Write(Constants.UtilSettings.BaseJuris);
            WriteLiteral("' == 'CT' || '");
            Write(Constants.UtilSettings.BaseJuris);
            WriteLiteral("' == 'AB' || '");
            Write(Constants.UtilSettings.BaseJuris);
            WriteLiteral(@"' == 'BC') && PayType == 'PREPAY') {
                                        resetValidationSummary();
                                        displayAjaxErrorMessages('");
            Write(Constants.UtilSettings.ApplicationMessages("ENTPAY178").getMessage());
            WriteLiteral(@"');
                                    }
                                }

                                var ccClicked = $(""#");
            // A status of Done or P locks the number and amount on every row, and blank or missing
            // pay types lock them as well. Cash rows are added to the cash sum. Every amount then
            // has its first comma removed before it is added to the total.
            Write(Html.IdFor(m => m.IsCCOrECheckClicked));
            WriteLiteral(@""").val();
                                if (ccClicked == ""Done"" || ccClicked == ""P"") {
                                    disableControlByElement(paymentNo);
                                    disableControlByElement(paymentAmt);

                                    // if (PayType == 'UICRD' || PayType == 'UIDEC'
                                    //     || PayType == 'UIECH' || PayType == 'CICRD'
                                    //     || PayType == 'CIDEC' || PayType == 'CIECH') {
                                    //     disableControlByElement($('input[name=""' + paymentChecked + '""]'));
                                    //     disableControlByElement($('select[name=""' + payTypeId + '""]'));
                                    // }
                                }

                                /*--Getting all cash payment--*/
                                if (PayType == 'UICSH' || PayType == 'CICSH') {
                                    if (!isNaN(amt) && amt != """") {
                                        totalCash += parseFloat(amt);
                                    }
                                }

                                amt = amt.replace(regex, '');
                                amt = amt * 1.0;
                                if (!isNaN(amt) && amt != """") {
                                    total += parseFloat(amt);
                                }

                                if ((PayType != undefined && PayType.trim() == '') || PayType == undefined) {
                                    disableControlByElement(paymentNo);
                                    disableControlByElement(paymentAmt);
                                }

                                //Logic to enable Credit Card Button
                                if ('");
            // For internal users, each currency's internal e-payment button is disabled once a
            // card row (CICRD or CIDEC, UICRD or UIDEC) has a payment number, and enabled for a
            // card row without one. Rows of other types disable it, unless a completed card row
            // was seen earlier in the pass or the currency's first row is a card type.
            Write(context.IsInternal);
            WriteLiteral(@"' == 'True') {
                                    if (PayType == 'CICRD' || PayType == 'CIDEC') {
                                        if ($.trim(paymentNo.val()) != '') {
                                            isCADCardPaymentCompleted = true;
                                            $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"CAD').prop('disabled', true);
                                        }
                                        else if (!isCADCardPaymentCompleted) {
                                        $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"CAD').prop('disabled', false);
                                    }
                                    }
                                    else {
                                        if (!isCADCardPaymentCompleted && CADCreditPayType != 'CICRD' && CADCreditPayType != 'CIDEC') {
                                            $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"CAD').prop('disabled', true);
                                        }
                                    }

                                    if (PayType == 'UICRD' || PayType == 'UIDEC') {
                                        if ($.trim(paymentNo.val()) != '') {
                                            isUSDCardPaymentCompleted = true;
                                            $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"USD').prop('disabled', true);
                                }
                                        else if (!isUSDCardPaymentCompleted) {
                                            $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"USD').prop('disabled', false);
                                        }
                                    }
                                    else {
                                        if (!isUSDCardPaymentCompleted && USDCreditPayType != 'UICRD' && USDCreditPayType != 'UIDEC') {
                                            $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"USD').prop('disabled', true);
                                        }
                                    }
                                }
                                if ('");
            // External users also get every pay-type list disabled in this pass, so the type of
            // each existing row is fixed for them.
            Write(context.IsInternal);
            // After the row pass, change is total minus due, and remaining balance is due minus
            // total, floored at 0. The change box is editable only with cash rows, a non-zero
            // limit, a total above the due and the allow setting Y. Example: due 100 and total 90
            // give change -10 and remaining 10. countRow, defined next, counts the rows whose
            // pay-type cell holds a named element.
            WriteLiteral(@"' != 'True') {
                                    disableControlByElement($('select[name=""' + payTypeId + '""]'));
                                }
                            }
                        }
                    });
                }

                change = (total - txtTotalAmountDue);
                remainingBal = (txtTotalAmountDue - total);
                if (remainingBal < 0) {
                    remainingBal = 0.00;
                }
                /*--Change should not be allowed more than entered cash, e.g., if cash paid 80$ then maximum change should be only 80$ not 100$--*/
                if (totalCash < maxChange) {
                    maxChange = totalCash;
                }

                if (cashPaymentCount > 0 && maxChange != 0.00) {
                    if (total > txtTotalAmountDue && IsChangeOverPaymentAllow == 'Y') {
                        enableControlByElement(getJqueryElementById(idChangeAmount));
                    } else {
                        disableControlByElement(getJqueryElementById(idChangeAmount));
                    }
                } else {
                    //if (total >= txtTotalAmountDue) {
                    //    disableControlByElement(getJqueryElementById(idChangeAmount));
                    //} else if (total < txtTotalAmountDue) {
                    //    disableControlByElement(getJqueryElementById(idChangeAmount));
                    //}
                    disableControlByElement(getJqueryElementById(idChangeAmount));
                }
            }
        }

        return result = {
            Change: change,
            MaxChange: maxChange,
            RemainingBal: remainingBal,
            TotalAmountDue: txtTotalAmountDue,
            Total: total,
            CashPaymentCount: cashPaymentCount,
            NonCashPaymentCount: nonCashPaymentCount
        };
    }
    function countRow(currencyType) {
        var countOFRow = 0;
        var dataTableGvPaymentType;
        if (currencyType == CurrencyTypes.CAD) {
            dataTableGvPaymentType = getJqueryElementById('gvPaymentTypeCA').dataTable();
        } else {
            dataTableGvPaymentType = getJqueryElementById('gvPaymentTypeUS').dataTable();
        }
        $('tr', dataTableGvPaymentType).each(function () {
            //if ($(this).children(1) != null && $(this).children(1).children(0))
            //    var payTypeId = $(this).children(1).children(0).name;
            if ($(this).children.length > 1 && $(this).children(1).children(0).length > 0)
                var payTypeId = $(this).children(1).children(0)[2].name;
            if (payTypeId != null && payTypeId != 'undefined') {
                countOFRow++;
            }
        });
        return countOFRow;
    }

    function isCreditCardPayment() {
        var countOFRow = 0;
        var $gridview;
        var creditCardCurrencyType = getJqueryElementById('");
            // isCreditCardPayment looks at the grid of the currency stored by
            // setCreditCardCurrencyType. It counts rows whose pay type is one of the six card
            // codes, with a non-empty number and an amount other than 0.00, so a non-zero count
            // means a card payment is already recorded there.
            Write(WelvidexGenericHtmlHelper.cIdFor(Html, m => m.CreditCardPaymentCurrencyType));
            WriteLiteral(@"').val();
        if (creditCardCurrencyType == CurrencyTypes.CAD) {
            $gridview = getJqueryElementById('gvPaymentTypeCA');
        } else {
            $gridview = getJqueryElementById('gvPaymentTypeUS');
        }
        var gridview = $gridview.dataTable();
        $('tr', gridview).each(function () {
            if ($(this).children.length > 1 && $(this).children(1).children(0).length > 0)
                var payTypeId = $(this).children(1).children(0)[1].name;
            if (payTypeId != null && payTypeId != 'undefined') {
                if (($(this).children(1).children(0)[1].value == ""UICRD"" || $(this).children(1).children(0)[1].value == ""UIDEC"" || $(this).children(1).children(0)[1].value == ""UIECH"" ||
                    $(this).children(1).children(0)[1].value == ""CICRD"" || $(this).children(1).children(0)[1].value == ""CIDEC"" || $(this).children(1).children(0)[1].value == ""CIECH"")
                    && $(this).children(2).children(0)[2].value != """"
                    && $(this).children(3).children(0)[3].value != ""0.00"") {
                    countOFRow++;
                }
            }
        });
        return countOFRow;
    }


    function addNewRow(currencyType, event) {
        ProgressBarUi.ShowProgress(event);

        var url = '../AddNewRowInGVPaymentType/';
        var countOFRow = countRow(currencyType);

        $('#");
            // addNewRow stores the current row count in getPayTypeRowsCount, then GETs
            // AddNewRowInGVPaymentType with count^serialized rows and the currency. The reply's
            // aaData[0] holds the type labels at 1 and the type values at 4 as comma lists, the
            // number at 2, the amount at 3, the selected type at 5 and the currency at 6. When the
            // label list is empty, no row is added. Rows added here pass N, so they stay editable.
            Write(Html.IdFor(m => m.getPayTypeRowsCount));
            WriteLiteral(@"').val(countOFRow);
        var details = $('#");
            Write(Html.IdFor(m => m.getPayTypeGridRows));
            // getPayTypeGridRows is sent as currently stored. getPayTypedRows, run by proceed
            // before submitting, fills it with check*type*number*amount entries joined by %.
            // Example: two rows give c1*t1*n1*a1%c2*t2*n2*a2.
            WriteLiteral(@"').val();
        var serverData = countOFRow + ""^"" + details;
        $.getJSON(url + ""?getPayTypeGridRows="" + serverData + '&currencyType=' + currencyType, function (data) {
            if (data.aaData[0][1] != """") {

                var payTypes = data.aaData[0][1].toString().split("","");
                var payTypesValues = data.aaData[0][4].toString().split("","");
                var paymentNo = data.aaData[0][2];
                var paidAmount = data.aaData[0][3];
                var payType = data.aaData[0][5];
                var currencyType = data.aaData[0][6];

                addRow(currencyType, payTypes, payTypesValues, paymentNo, paidAmount, payType, ""N"");
            }

            ProgressBarUi.HideProgress(event);
        }).fail(function () { console.log('Error in AddNewRowInGVPaymentType'); }).always();
    }
    function getPayTypedRows() {
        var $gvPaymentType;
        if (currencyType == CurrencyTypes.CAD) {
            $gvPaymentType = getJqueryElementById('gvPaymentTypeCA');
        } else {
            $gvPaymentType = getJqueryElementById('gvPaymentTypeUS');
        }

        var payTypeArrayDetail = """";
        var gridviewUs = $gvPaymentType.dataTable();
        if (gridviewUs.length != 0) {

            var deletePayType, payType, PayNo, PayAmount;

            $('tr', gridviewUs).each(function () {
                if ($(this).childNodes[1] != null && $(this).childNodes[1] != 'undefined') {
                    var payTypeId = $(this).childNodes[1].childNodes[0].name;
                    if (payTypeId != null && payTypeId != 'undefined') {
                        var deleteChkBoxId = $(this).childNodes[0].childNodes[0].name;
                        var paymentNoId = $(this).childNodes[2].childNodes[0].name;
                        var payAmountId = $(this).childNodes[3].childNodes[0].name;

                        deletePayType = $('input:checkbox[name=""' + deleteChkBoxId + '""]').val();
                        payType = $('select[name=""' + payTypeId + '""]').val();
                        PayNo = $('input:text[name=""' + paymentNoId + '""]').val();
                        PayAmount = $('input:text[name=""' + payAmountId + '""]').val();

                        if (payTypeArrayDetail == """") {
                            payTypeArrayDetail = deletePayType + ""*"" + payType + ""*"" + PayNo + ""*"" + PayAmount;
                        }
                        else {
                            payTypeArrayDetail = payTypeArrayDetail + ""%"" + deletePayType + ""*"" + payType + ""*"" + PayNo + ""*"" + PayAmount;
                        }
                    }
                }
            });

            $('#");
            Write(Html.IdFor(m => m.getPayTypeGridRows));
            WriteLiteral(@"').val(payTypeArrayDetail);
        }
    }
    function deleteSelectedRow(currencyType) {
        var $gvPaymentType;
        if (currencyType == CurrencyTypes.CAD) {
            $gvPaymentType = getJqueryElementById('gvPaymentTypeCA');
        } else {
            $gvPaymentType = getJqueryElementById('gvPaymentTypeUS');
        }

        resetValidationSummary();
        var countOfRows = $('#");
            // deleteSelectedRow removes every checked row from the grid body and lowers the stored
            // row count by one for each removed row. If any row went, it recalculates the totals
            // and renumbers the rows. Example: four rows with the second checked leave three,
            // renamed to indexes 0 to 2. With nothing checked, application message ENTPAY18 is
            // shown instead.
            Write(Html.IdFor(m => m.getPayTypeRowsCount));
            WriteLiteral(@"').val();
        var gridView = $('tbody', $gvPaymentType);
        var count = 0;

        $('input:checkbox', gridView).each(function () {
            if ($(this).prop('checked')) {
                $(this).closest('tr').remove();
                $('#");
            Write(Html.IdFor(m => m.getPayTypeRowsCount));
            WriteLiteral(@"').val(countOfRows - 1);
                count++;
                countOfRows--;
            }
        });
        $('#");
            Write(Html.IdFor(m => m.getPayTypeRowsCount));
            // The count written last is the starting count minus the rows removed, whatever the
            // loop stored while it ran.
            WriteLiteral(@"').val(countOfRows);
        if (count > 0) {
            calculateTotals(currencyType, true);
            adjustIndex(currencyType);
        }
        if (count == 0) {
            displayAjaxErrorMessages('");
            Write(Constants.UtilSettings.ApplicationMessages("ENTPAY18").getMessage());
            // adjustIndex restripes the rows odd and even. It rewrites the [n] in each input and
            // select name, the _n_ in each id and the (n) in any link to the row's position. The
            // posted indexes then run 0, 1, 2 without gaps, which ASP.NET Core's default binding
            // of indexed lists needs in order to read every row.
            WriteLiteral(@"');
        }
    }
    function adjustIndex(currencyType) {
        var selectorForGridRows;

        if (currencyType == CurrencyTypes.CAD) {
            selectorForGridRows = '#gvPaymentTypeCA >tbody >tr';
        } else {
            selectorForGridRows = '#gvPaymentTypeUS >tbody >tr';
        }

        $(selectorForGridRows).each(function (index) {
            var cssClass = ""even"";
            if (parseInt(index % 2) == 0) {
                cssClass = ""odd"";
            }
            var row = $(this);
            row.attr(""class"", cssClass);
            $(""input,select"", row).each(function () {
                changeidName(this, index);
            });
            $(""a"", row).each(function () {
                if ($($(this)[0]).attr(""href"") != undefined) {
                    $($(this)[0]).attr(""href"", $($(this)[0]).attr(""href"").replace(/\([0-9]+\)/, ""("" + index + "")""));
                }
            });
        });
    }
    function changeidName(control, index) {
        var name = control.name;
        var id = control.id;

        if (name != undefined) {
            $(control).attr(""name"", name.replace(/\[[0-9]+\]/, ""["" + index + ""]""));

        }
        if (id != undefined) {
            $(control).attr(""id"", id.replace(/_[0-9]+_/, ""_"" + index + ""_""));
        }
    }

    function selectDlvryOption() {
        var selectedOption = $('select[name=""outPutModelSelect""]').val();
        var faxNo = $('#");
            // selectDlvryOption shows one container per choice: F the fax box, E and M the e-mail
            // box, P the printer list, D none. Any other value leaves the display unchanged.
            Write(WelvidexGenericHtmlHelper.cIdFor(Html, m => m.fleetFaxNo));
            WriteLiteral(@"').val();

        var faxTextBox = $(""#");
            Write(Html.IdFor(m => m.TAFaxNo));
            WriteLiteral(@""");
        if (selectedOption == ""F"") {
            //if (faxTextBox.val().trim() == '') {
            //    setDataInKendoMaskedTextbox(faxTextBox, faxNo);
            //}
            //emailTextBox.val('');

            $('#faxDiv').css('display', 'block');
            $('#divPrintDdl').css('display', 'none');
            $('#tdEmailId').css('display', 'none');
        }
        else if (selectedOption == ""E"") {
            //if (emailTextBox.val().trim() == '') {
            //    $(emailTextBox).val(emailId);
            //}
            //setDataInKendoMaskedTextbox(faxTextBox, '');

            $('#tdEmailId').css('display', 'block');
            $('#divPrintDdl').css('display', 'none');
            $('#faxDiv').css('display', 'none');
        }
        else if (selectedOption == ""D"") {
            //emailTextBox.val('');
            //setDataInKendoMaskedTextbox(faxTextBox, '');

            $('#divPrintDdl').css('display', 'none');
            $('#faxDiv').css('display', 'none');
            $('#tdEmailId').css('display', 'none');
        }
        else if (selectedOption == ""P"") {
            //emailTextBox.val('');
            //setDataInKendoMaskedTextbox(faxTextBox, '');

            $('#divPrintDdl').css('display', 'block');
            $('#faxDiv').css('display', 'none');
            $('#tdEmailId').css('display', 'none');
        }
        else if (selectedOption == ""M"") {
            //setDataInKendoMaskedTextbox(faxTextBox, '');

            $('#tdEmailId').css('display', 'block');
            $('#divPrintDdl').css('display', 'none');
            $('#faxDiv').css('display', 'none');
        }
    }

    function proceed(event, btn, form) {
        getPayTypedRows();
        formSubmit(event, btn, form)
    }

    $.when($.ready).then(function () {
        $(document).on('change', 'select[name*=""outPutModelSelect""]', selectDlvryOption);

        $(document).on('change', 'select[name^=""paymentVos[""][name*="".PayType""]', function () { callPrePopulateStoredCreditAndPrePaid(CurrencyTypes.USD, this); });
        $(document).on('blur', 'input:text[name^=""paymentVos[""][name*="".PaymentAmount""]', function () { calculateTotals(CurrencyTypes.USD, false); });
        $(document).on('keyup', 'input:text[name^=""paymentVos[""][name*=""changeAmount""]', function () { Calculatechange(CurrencyTypes.USD); });
        $(document).on('blur', 'input:text[name^=""paymentVos[""][name*=""changeAmount""]', function () { finalcheckvalue(CurrencyTypes.USD); });

        if ('");
            // Handlers are delegated from document, so rows added later by addRow get pay-type
            // change and amount blur handling without rebinding. The [ in each name prefix keeps
            // paymentVos[ from matching paymentVosCAD[. After binding, both currencies are
            // recalculated, USD first, and the buttons are disabled when nothing is due.
            Write(Constants.IsCanadianJurisdiction);
            WriteLiteral(@"' == 'True') {
            $(document).on('change', 'select[name^=""paymentVosCAD[""][name*="".PayType""]', function () { callPrePopulateStoredCreditAndPrePaid(CurrencyTypes.CAD, this); });
            $(document).on('blur', 'input:text[name^=""paymentVosCAD[""][name*="".PaymentAmount""]', function () { calculateTotals(CurrencyTypes.CAD, false); });
            $(document).on('keyup', 'input:text[name^=""paymentVosCAD[""][name*=""changeAmountCAD""]', function () { Calculatechange(CurrencyTypes.CAD); });
            $(document).on('blur', 'input:text[name^=""paymentVosCAD[""][name*=""changeAmountCAD""]', function () { finalcheckvalue(CurrencyTypes.CAD); });
        }

        calculateTotals(CurrencyTypes.USD, false);
        calculateTotals(CurrencyTypes.CAD, false);
        disableButtonsIfAmountDueLessThanZero();
    });

    $(document).ready(function () {
        $(""#btnReload"").hide();
        //$('#gvTransactionDetail').dataTable();
        //$('gvPaymentTypeUS').dataTable();
        selectDlvryOption();
        //------------------------------ MPG Payment popup code start -----------------------------------------------
        if (('");
            // When TempData holds a payment URL, external users get the external CAD e-payment
            // button enabled. The URL is then opened in a popup window, and the reload button is
            // shown so the page can be refreshed after paying.
            Write(TempData["BeanStreamURL"]);
            WriteLiteral(@"') != '') {

            var MPGBeanstreamURLdata = ('");
            Write(TempData["BeanStreamURL"]);
            WriteLiteral(@"');
            if (MPGBeanstreamURLdata != null && MPGBeanstreamURLdata != """") {
                if ('");
            // Write HTML-encodes '&' as "&amp;", so stripping "amp;" turns the query back into
            // plain '&' separators. For example, "a=1&amp;b=2" becomes "a=1&b=2".
            Write(context.IsInternal);
            WriteLiteral(@"' != 'True') {
                    $('#btnExternalEPaymentCAD').prop('disabled', false);
                }
                var url = MPGBeanstreamURLdata.replace(/amp;/g, """");
                window.open(url, 'MPGPayment', 'height=630,width=865,status=yes,left=100,top=20,toolbar=no,menubar=no,scrollbars=yes,location=center,resizable=yes').focus();
                $(""#btnReload"").show();
                // ");
            // TempData.Remove runs during rendering, so this render consumes the URL. Its True or
            // False result lands after a JavaScript line-comment marker and has no effect on the
            // script.
            Write(TempData.Remove("BeanStreamURL"));
            WriteLiteral(@";
            }
        }
        //------------------------------ MPG Payment popup code start -----------------------------------------------

        /*--Credit Card Payment Code--*/
        disableEnableWholePage($(""#");
            // Load-time state: the page is locked or unlocked from the current status, and the
            // external-user rules run again. btnReload submits a Refresh only when no card popup
            // window is open. Both internal e-payment buttons are then set disabled.
            Write(Html.IdFor(m => m.IsCCOrECheckClicked));
            WriteLiteral(@""").val());
        disableEnableforExternalUser();
        disableEnableforExternalUserUSD();

        $(""#btnReload"").click(function (event) {
            $(window).unbind('beforeunload');
            if (creditCardWindow == undefined || creditCardWindow.closed) {
                formSubmit(event, 'Refresh', $(""form"")[0]);
            }
            else {
                alert('The pop up window for Electronic Payment needs to be closed before Click to reload.');
            }
        });

        $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"CAD').prop('disabled', true);
        $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"USD').prop('disabled', true);

    });

    function updatePaymentPageForWebUser(resultData) {
        if (resultData != null) {
            var result = resultData.split(""#"");
            $('#");
            // updatePaymentPageForWebUser splits the result on # into auth code, card number, card
            // type and transaction card type, in that order. Example: a#b#c#d fills the four
            // hidden fields with a, b, c and d. It then removes the leave-page prompt and clicks
            // the hidden btnUpdateWebUserPayment.
            Write(Html.IdFor(m => m.hfAuthCode));
            WriteLiteral(@"').val(result[0]);
            $('#");
            Write(Html.IdFor(m => m.hfCreditCardNo));
            WriteLiteral(@"').val(result[1]);
            $('#");
            Write(Html.IdFor(m => m.hfCardType));
            WriteLiteral(@"').val(result[2]);
            $('#");
            Write(Html.IdFor(m => m.hfTrnCardType));
            WriteLiteral(@"').val(result[3]);
        }
        $(window).off('beforeunload');
        window.onbeforeunload = null;
        //var lbtnUpdateWebPay = document.getElementById(""<%=lbtnUpdateWebUserPayment.ClientID%>"");
        //lbtnUpdateWebPay.click();
        $(""#btnUpdateWebUserPayment"").click();
    }

    function GiveMessageWhileClosingBrowser() {
        $(window).bind('beforeunload', function () {
            var message = $('#");
            // GiveMessageWhileClosingBrowser makes leaving the page prompt with the JQMessage
            // text; reload and finished card polls unbind it again.
            // checkIfCurrencySectionHasCardPayment, defined next, treats a type that starts with
            // CI or UI and contains CRD, DEC, DEB or DBT as a card type. It returns true at the
            // first such row with a non-blank number.
            Write(Html.IdFor(m => m.JQMessage));
            WriteLiteral(@"').val();
            return message;
        });
    }
    function checkIfCurrencySectionHasCardPayment(currencyPrefix) {
        // currencyPrefix: 'paymentVosCAD' for CAD, 'paymentVos' for USD
        var hasCardPayment = false;

        $('select[name^=""' + currencyPrefix + '[""][name*="".PayType""]').each(function () {
            var payType = $(this).val();

            // Card types in this app:
            // CAD: CICRD/CIDEC, USD: UICRD/UIDEC
            var isCardType = payType &&
                ((payType.indexOf('CI') === 0 || payType.indexOf('UI') === 0) &&
                    (payType.indexOf('CRD') > -1 || payType.indexOf('DEC') > -1 || payType.indexOf('DEB') > -1 || payType.indexOf('DBT') > -1));

            if (isCardType) {
                var row = $(this).closest('tr');
                var paymentNo = row.find('input[name^=""' + currencyPrefix + '[""][name*="".PaymentNo""]').val();
                if (paymentNo && paymentNo.trim() !== '') {
                    hasCardPayment = true;
                    return false; // break each
                }
            }
        });

        return hasCardPayment;
    }

    function disableEnableWholePage(IsCCOrECheckClicked) {
        var openSwipeModal = '");
            // disableEnableWholePage reads the swipe flag rendered from the model. Status Y lays
            // the overlay over the page and dims the body, unless the swipe modal is open.
            // Statuses P, Done, B and V first enable every Add, Delete and e-payment button of
            // both currencies, then relock only the currency that holds a card row. They also
            // disable Transaction Section and Quit when either currency does, and clear any
            // overlay. Example: a card row in USD only locks Add1, Delete1 and the USD e-payment
            // buttons.
            Write(Model.OpenCardSwipStringModal);
            WriteLiteral(@"';

        if (IsCCOrECheckClicked == ""Y"") {
            if (openSwipeModal != 'True') {
                $(""#pnlRestrict"").addClass(""overlay"");
                $("".overlay"").css({
                    ""position"": ""absolute"",
                    ""width"": $(window).width(), // $(document).width(),
                    ""height"": $(document).height(), //$(document).height(),
                    ""z-index"": 999998,
                }).fadeTo(1000, 1);
                $(""body"").fadeTo(1000, 0.6);

                GiveMessageWhileClosingBrowser();
            }
        }
        else if (IsCCOrECheckClicked == ""P"" || IsCCOrECheckClicked == ""Done"" || IsCCOrECheckClicked == ""B"" || IsCCOrECheckClicked == ""V"") {
            // Detect which section actually contains card payment rows.
            var hasCADCardPayment = checkIfCurrencySectionHasCardPayment('paymentVosCAD');
            var hasUSDCardPayment = checkIfCurrencySectionHasCardPayment('paymentVos');

            // Reset both sections first so stale state does not carry over after reload.
            $('#");
            // Button ids come from the Buttons names: the CAD section uses Add and Delete and the
            // USD section uses Add1 and Delete1, which lets the two sections be locked separately.
            Write(Buttons.Add.ToString());
            WriteLiteral(@"').prop('disabled', false);
            $('#");
            Write(Buttons.Delete.ToString());
            WriteLiteral(@"').prop('disabled', false);
            $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"CAD').prop('disabled', false);
            $('#btn");
            Write(Buttons.ExternalEPayment.ToString());
            WriteLiteral(@"CAD').prop('disabled', false);

            $('#");
            Write(Buttons.Add1.ToString());
            WriteLiteral(@"').prop('disabled', false);
            $('#");
            Write(Buttons.Delete1.ToString());
            WriteLiteral(@"').prop('disabled', false);
            $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"USD').prop('disabled', false);
            $('#btn");
            Write(Buttons.ExternalEPayment.ToString());
            WriteLiteral(@"USD').prop('disabled', false);

            // Lock only CAD if CAD card payment exists.
            if (hasCADCardPayment) {
                $('#");
            Write(Buttons.Add.ToString());
            WriteLiteral(@"').prop('disabled', true);
                $('#");
            Write(Buttons.Delete.ToString());
            WriteLiteral(@"').prop('disabled', true);
                $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"CAD').prop('disabled', true);
                $('#btn");
            Write(Buttons.ExternalEPayment.ToString());
            WriteLiteral(@"CAD').prop('disabled', true);
                    }

            // Lock only USD if USD card payment exists.
            if (hasUSDCardPayment) {
                $('#");
            Write(Buttons.Add1.ToString());
            WriteLiteral(@"').prop('disabled', true);
                $('#");
            Write(Buttons.Delete1.ToString());
            WriteLiteral(@"').prop('disabled', true);
                $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"USD').prop('disabled', true);
                $('#btn");
            Write(Buttons.ExternalEPayment.ToString());
            WriteLiteral(@"USD').prop('disabled', true);
                }

            // Keep old behavior requested by you: disable global buttons when any card payment exists.
            var hasAnyCardPayment = hasCADCardPayment || hasUSDCardPayment;
            $('#btn");
            Write(Buttons.TransactionSection.ToString());
            WriteLiteral(@"').prop('disabled', hasAnyCardPayment);
            $('#btnQuit').prop('disabled', hasAnyCardPayment);

            if (openSwipeModal != 'True') {
                var pnlRestrictElement = $(""#pnlRestrict"");
                if (pnlRestrictElement.attr('class') && pnlRestrictElement.attr('class').indexOf('overlay') != -1) {
                    $(""#pnlRestrict"").removeClass(""overlay"");
                    $(""#pnlRestrict"").removeAttr(""style"");
                    $(""body"").fadeTo(1000, 100);
                }
            }
        }
        else {
            if (openSwipeModal != 'True') {
                var pnlRestrictElement = $(""#pnlRestrict"");
                if (pnlRestrictElement.attr('class') && pnlRestrictElement.attr('class').indexOf('overlay') != -1) {
                    $(""#pnlRestrict"").removeClass(""overlay"");
                    $(""#pnlRestrict"").removeAttr(""style"");
                    $(""body"").fadeTo(1000, 100);
                }
            }
        }
    }

    $(window).resize(function () {
        var pnlRestrictElement = $(""#pnlRestrict"");
        if (pnlRestrictElement.attr('class') && pnlRestrictElement.attr('class').indexOf('overlay') != -1) {
            $(""#pnlRestrict"").removeAttr(""style"");
            $(""#pnlRestrict"").addClass(""overlay"");
            $("".overlay"").css({
                ""position"": ""absolute"",
                ""width"": $(window).width(), // $(document).width(),
                ""height"": $(window).height(), //$(document).height(),
                ""z-index"": 999998,
            }).fadeTo(1000, 1);
        }
    });




    function getElectronicDlvryTypes() {
        var data = $('#");
            // getElectronicDlvryTypes builds mode^value, then appends the card status and the web
            // pay status, each after a ^. Example: printer choice P with printer PR1, status Done
            // and web pay status F give P^PR1^Done^F; choice D gives D^^Done^F.
            Write(Html.IdFor(m => m.outPutModelSelect));
            WriteLiteral(@"').val();
        if (data == ""D"") {
            data = $('#");
            Write(Html.IdFor(m => m.outPutModelSelect));
            WriteLiteral(@"').val() + ""^"" + """";
        }
        else if (data == ""P"") {
            data = $('#");
            Write(Html.IdFor(m => m.outPutModelSelect));
            WriteLiteral("').val() + \"^\" + $('#");
            Write(Html.IdFor(m => m.printSelectedValue));
            WriteLiteral(@"').val();
        }
        else if (data == ""E"") {
            data = $('#");
            Write(Html.IdFor(m => m.outPutModelSelect));
            WriteLiteral("').val() + \"^\" + $('#");
            Write(Html.IdFor(m => m.emailId));
            WriteLiteral(@"').val();
        }
        else if (data == ""F"") {
            data = $('#");
            Write(Html.IdFor(m => m.outPutModelSelect));
            WriteLiteral("').val() + \"^\" + $('#");
            Write(Html.IdFor(m => m.TAFaxNo));
            WriteLiteral(@"').val();
        }
        return data + ""^"" + $(""#");
            Write(Html.IdFor(m => m.IsCCOrECheckClicked));
            WriteLiteral("\").val() + \"^\" + $(\"#");
            Write(Html.IdFor(m => m.MIWebPayStaus));
            WriteLiteral(@""").val();
        return data;
    }


    function myTimer() {
        var msg = """";
        var creditCardCurrencyType = getJqueryElementById('");
            // myTimer polls creditCardPaymentPassOrFail with that string and the card currency. A
            // failed value of Y sets the web pay status to F. Status V or P stops the polling,
            // sets Done, adds a locked card row, disables the payment buttons, recalculates that
            // currency and locks the sections. Status D stops the polling, sets N, unlocks the
            // page, shows any errors and re-enables the buttons. Status W only shows errors, and
            // polling continues.
            Write(WelvidexGenericHtmlHelper.cIdFor(Html, m => m.CreditCardPaymentCurrencyType));
            WriteLiteral(@"').val();

        var url = '../creditCardPaymentPassOrFail/?Detail=' + getElectronicDlvryTypes() + '&currencyType=' + creditCardCurrencyType;
        var data = """";
        $.getJSON(url, function (data) {

            if (data != """") {
                if (data.failed == 'Y') {
                    $(""#");
            Write(Html.IdFor(m => m.MIWebPayStaus));
            WriteLiteral(@""").val('F');
                }
                if (data.status == 'V' || data.status == 'P') {
                    /*--If Paid SuccessFully--*/
                    clearInterval(setTimer);
                    setTimer = 0;
                    $(""#");
            Write(Html.IdFor(m => m.IsCCOrECheckClicked));
            WriteLiteral(@""").val('Done');
                    $(window).unbind('beforeunload');
                    var payTypes = data.allPayTypes.toString().split("","");
                    var payTypesValues = data.allPayTypesValues.toString().split("","");
                    var paymentNo = data.paymentNo.toString();
                    var paidAmount = data.paidAmount;
                    var payType = data.payType;

                    /*--Display Error--*/
                    if (data.errors != ""undefined"" && data.errors != null && data.errors != """") {
                        resetValidationSummary();
                        displayAjaxErrorMessages(data.errors);
                    }

                    addRow(data.currencyType, payTypes, payTypesValues, paymentNo, paidAmount, payType, ""Y"");
                    disableButtonsIfCreditCardPaymentMade(true);
                    calculateTotals(data.currencyType, true);
                    disableEnableWholePage(""P"");
                }
                else if (data.status == ""D"") {
                    /*--If Failed--*/
                    clearInterval(setTimer);
                    setTimer = 0;
                    $(""#");
            Write(Html.IdFor(m => m.IsCCOrECheckClicked));
            WriteLiteral(@""").val('N');

                    disableEnableWholePage($(""#");
            Write(Html.IdFor(m => m.IsCCOrECheckClicked));
            WriteLiteral(@""").val());
                    /*--Display Error--*/
                    if (data.errors != ""undefined"" && data.errors != null && data.errors != """") {
                        resetValidationSummary();
                        displayAjaxErrorMessages(data.errors);
                    }

                    disableButtonsIfCreditCardPaymentMade(false);
                    $(window).unbind('beforeunload');
                }
                else if (data.status == ""W"") {
                    /*--Display Error--*/
                    if (data.errors != ""undefined"" && data.errors != null && data.errors != """") {
                        resetValidationSummary();
                        displayAjaxErrorMessages(data.errors);
                    }
                }
            }
        }).fail(function () { console.log('Error in creditCardPaymentPassOrFail'); }).always();
    }
    function visible(isDisabled) {
        var btnEPayment = $('#btnProceedForCreditCard');
        if (btnEPayment != 'undefined') {
            if (isDisabled) {
                btnEPayment.css('display', 'block');
            }
            else {
                btnEPayment.css('display', 'none');
            }
        }
    }

    function disableButtonsIfCreditCardPaymentMade(isDisabled) {
        //var btnCreditCard = $('#btnCashDrawerCC');
        //btnCreditCard.prop('disabled', isDisabled);
        //var btnECheck = $('#btnCashDrawerECheck');
        //btnECheck.prop('disabled', isDisabled);
        $('#btn");
            // disableButtonsIfCreditCardPaymentMade gives the four e-payment buttons, Transaction
            // Section, Refresh, Quit and the Add and Delete ids the same disabled state. It then
            // shows the hidden card Proceed button when disabling, and hides it when enabling.
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"USD').prop('disabled', isDisabled);
        $('#btn");
            Write(Buttons.ExternalEPayment.ToString());
            WriteLiteral(@"USD').prop('disabled', isDisabled);
        $('#btn");
            Write(Buttons.InternalEPayment.ToString());
            WriteLiteral(@"CAD').prop('disabled', isDisabled);
        $('#btn");
            Write(Buttons.ExternalEPayment.ToString());
            WriteLiteral(@"CAD').prop('disabled', isDisabled);
        var btnTransSection = $('#btn");
            Write(Buttons.TransactionSection.ToString());
            WriteLiteral(@"');
        btnTransSection.prop('disabled', isDisabled);
        //var btnCreditCard = $('#btnbtnTransactionSection');
        //btnCreditCard.prop('disabled', isDisabled);
        var btnRefresh = $('#btnRefresh');
        btnRefresh.prop('disabled', isDisabled);
        var btnRefresh = $('#btnQuit');
        btnRefresh.prop('disabled', isDisabled);
        $('#");
            Write(Buttons.Add);
            WriteLiteral(@"').attr('disabled', isDisabled);
        $('#");
            Write(Buttons.Delete);
            WriteLiteral(@"').attr('disabled', isDisabled);
        visible(isDisabled);
    }

    var isRemoved = false;
    var removedRowCount = 0;
    function addRow(currencyType, payTypes, payTypesValues, paymentNo, paidAmount, payType, isDisable) {
        var idGvPaymentType, prefixPaymentGridElements;
        if (currencyType == CurrencyTypes.CAD) {
            idGvPaymentType = 'gvPaymentTypeCA';
            prefixPaymentGridElements = 'paymentVosCAD';
        } else {
            idGvPaymentType = 'gvPaymentTypeUS';
            prefixPaymentGridElements = 'paymentVos';
        }

        var $gvPaymentType = getJqueryElementById(idGvPaymentType);
        var countOFRow = countRow(currencyType);
        var cssClass = ""even"";
        if (parseInt(countOFRow % 2) == 0) {
            cssClass = ""odd"";
        }

        var index = parseInt(countOFRow);
        $('#");
            // addRow numbers the new row from countRow and stores that count plus one. A card type
            // with isDisable Y marks the row disabled and first tries to fill an existing row of
            // that type; a row is appended only when none matches. The index drops by
            // removedRowCount after earlier removals. Names follow prefix[index].Field and ids
            // prefix_index__Field. Example: three USD rows and no removals give
            // paymentVos[3].PayType, id paymentVos_3__PayType and a stored count of 4.
            Write(Html.IdFor(m => m.getPayTypeRowsCount));
            WriteLiteral(@"').val(index + 1);

        var isValueSet = false;
        var disabled = """";
        if ((payType == ""UICRD"" || payType == ""UIDEC"" || payType == ""UIECH""
            || payType == ""CICRD"" || payType == ""CIDEC"" || payType == ""CIECH"")
            && isDisable == ""Y"") {
            disabled = ""disabled"";
            isValueSet = setAmountInExistingCreditCardRow(currencyType, paymentNo, paidAmount, payType);
        }
        if (!isValueSet) {
            if (isRemoved) {
                index = index - removedRowCount;
            }

            var drpdown = '<select name=""' + prefixPaymentGridElements + '[' + index + '].PayType"" ' + disabled + ' id=""' + prefixPaymentGridElements + '_' + index + '__PayType"" class=""w-200p"">';
            drpdown += '';

            for (var j = 0; j < payTypes.length; j++) {
                var selected = """";

                if (payType === payTypesValues[j]) {
                    selected = "" selected='selected' "";
                }

                drpdown += '<option value=""' + payTypesValues[j] + '"" ' + selected + ' >' + payTypes[j] + '</option> ';
            }
            drpdown + '</select>';
            $('#' + idGvPaymentType + ' tbody .dataTables_empty').parent().remove();
            $('#' + idGvPaymentType + ' tbody').append(
                        '<tr class=' + cssClass + '>' +
                            '<td class=""text-leftAlignment""><input type=""checkbox"" aria-label=""Checkbox"" name=""' + prefixPaymentGridElements + '[' + index + '].DeleteChk"" ' + disabled + '  id=""' + prefixPaymentGridElements + '_' + index + '__DeleteChk"" value=""True"" ></td>' +
                            '<td class=""text-leftAlignment"">' + drpdown + '</td>' +
                            '<td class=""text-rightAlignment""><input type=""text"" name=""' + prefixPaymentGridElements + '[' + index + '].PaymentNo""  ' + ""readonly=true"" + '   id=""' + prefixPaymentGridElements + '_' + index + '__PaymentNo"" style=""direction:LTR;text-align:right"" value=""' + paymentNo + '"" readonly=""true"" ");
            // Validation attributes for the appended number and amount inputs come from the first
            // USD row's properties and serve the rows of both currencies.
            Write(Html.Raw(WelvidexGenericHtmlHelper.cAttributesStringForClientSideElements(Html, m => m.paymentVos[0].PaymentNo)));
            WriteLiteral(@" /></td>' +
                            '<td class=""text-rightAlignment""><input type=""text"" name=""' + prefixPaymentGridElements + '[' + index + '].PaymentAmount"" ' + ""readonly=true"" + '  id=""' + prefixPaymentGridElements + '_' + index + '__PaymentAmount"" style=""direction:LTR;text-align:right;width: 169px; margin-right: 0;"" value=""' + paidAmount + '"" onblur=""calculateTotals(\'' + currencyType + '\',' + false + ');"" ");
            Write(Html.Raw(WelvidexGenericHtmlHelper.cAttributesStringForClientSideElements(Html, m => m.paymentVos[0].PaymentAmount)));
            WriteLiteral(@" /></td>' +
                        ""</tr>"");
        }
    }
    function finalcheckvalue(currencyType) {
        var $changeAmount, $gvPaymentType, $totalAmount, $changeAmount, $overPaymentAmount, $hfTotalAmountDue, $hfPayTypeCash;
        if (currencyType == CurrencyTypes.CAD) {
            $changeAmount = getJqueryElementById('");
            // finalcheckvalue runs when the change box loses focus. It sets overpayment to 0.00
            // when the change equals the total and the amount due is not negative; any other value
            // is left as typed.
            Write(Html.IdFor(m => m.changeAmountCAD));
            WriteLiteral(@"');
            $gvPaymentType = getJqueryElementById('gvPaymentTypeCA');
            $totalAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.totalAmountCAD));
            WriteLiteral(@"');
            $changeAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.changeAmountCAD));
            WriteLiteral(@"');
            $overPaymentAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.overPaymentCAD));
            WriteLiteral(@"');
            $hfTotalAmountDue = getJqueryElementById('");
            Write(Html.IdFor(m => m.hftxtTotalAmtDueUsFooterCA));
            WriteLiteral(@"');
            $hfPayTypeCash = getJqueryElementById('");
            Write(Html.IdFor(m => m.hfCApayTypeCash));
            WriteLiteral(@"');
        } else {
            $changeAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.changeAmount));
            WriteLiteral(@"');
            $gvPaymentType = getJqueryElementById('gvPaymentTypeUS');
            $totalAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.totalAmount));
            WriteLiteral(@"');
            $changeAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.changeAmount));
            WriteLiteral(@"');
            $overPaymentAmount = getJqueryElementById('");
            Write(Html.IdFor(m => m.overPaymentAmount));
            WriteLiteral(@"');
            $hfTotalAmountDue = getJqueryElementById('");
            Write(Html.IdFor(m => m.hftxtTotalAmtDueUsFooter));
            WriteLiteral(@"');
            $hfPayTypeCash = getJqueryElementById('");
            Write(Html.IdFor(m => m.hfUSpayTypeCash));
            WriteLiteral(@"');
        }

        var gridviewUs = $gvPaymentType.dataTable();
        var totalAmountDue = $hfTotalAmountDue.val();
        var payTypeCash = $hfPayTypeCash.val();
        var regex = new RegExp(',', '');

        if (gridviewUs.length != 0) {
            $('input[type=""checkbox""]', gridviewUs.fnGetNodes()).each(function (i) {
                var nonCashPayTypeFound = false;
                var PayType = $(this).val();
                //var PayType = gridviewUs.fnGetNodes()[i].childNodes[1].all.item().value;
                if (PayType != payTypeCash) {
                    nonCashPayTypeFound = true;
                }
            });
        } else {
            totalAmountDue = totalAmountDue.replace(regex, '');
        }
        var txtTotalAmountDue = totalAmountDue * 1.0;
        var total = $totalAmount.val() * 1.0;
        var change = ($changeAmount.val()) * 1.0;
        if (txtTotalAmountDue >= 0) {
            var amtUs = 0.00;
            var total = $totalAmount.val() * 1.0;
            if (total == change) {
                if ($overPaymentAmount.length != 0) {
                    $overPaymentAmount.val(amtUs.toFixed(2));
                }
            }
        }
    }
    function disableButtonsIfAmountDueLessThanZero() {
        if (Number($(':text[name=""totalInvoiceAmountUSD""]').val()) <= 0 && Number($('#totalAmountInFirstGridCAD').val()) <= 0) {
            $('#");
            // disableButtonsIfAmountDueLessThanZero acts only when the USD footer value and the
            // CAD hidden total are both 0 or less. It then disables the Add and Delete buttons of
            // both currencies and all four e-payment buttons, disables every input in both grids
            // and empties every pay-type list. With no invoice footer, both reads give NaN, the
            // test fails and nothing is disabled.
            Write(Buttons.Add);
            WriteLiteral("').attr('disabled', true); $('#");
            Write(Buttons.Add1);
            WriteLiteral(@"').attr('disabled', true);
            $('#");
            Write(Buttons.Delete);
            WriteLiteral("').attr('disabled', true); $('#");
            Write(Buttons.Delete1);
            WriteLiteral(@"').attr('disabled', true);

            $('#btn");
            Write(Buttons.ExternalEPayment);
            WriteLiteral(@"USD').attr('disabled', true);
            $('#btn");
            Write(Buttons.InternalEPayment);
            WriteLiteral(@"USD').attr('disabled', true);
            $('#btn");
            Write(Buttons.ExternalEPayment);
            WriteLiteral(@"CAD').attr('disabled', true);
            $('#btn");
            Write(Buttons.InternalEPayment);
            WriteLiteral(@"CAD').attr('disabled', true);

            var payTypeName = '");
            // Removing paymentVos[0] from the full name of the first USD pay-type field leaves
            // just the suffix, for example .PayType. That suffix matches the pay-type list of any
            // row.
            Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.paymentVos[0].PayType));
            WriteLiteral(@"'.replace('paymentVos[0]', '');
            $('#gvPaymentTypeUS').find(':input').each(function () {

                disableControlByElement($(this)[0]);
                var name = $(this).prop('name');
                if (name.indexOf(payTypeName) != -1) {
                    $(this).empty();
                }
            });
            var payTypeNameCAD = '");
            Write(WelvidexGenericHtmlHelper.cNameFor(Html, m => m.paymentVosCAD[0].PayType));
            // The literal below also defines setAmountInExistingCreditCardRow. It walks the grid:
            // a row of the same type gets the new number and amount and is locked; a row of
            // another of the eight listed types is removed; any other row whose amount is zero or
            // not a number is removed too. Each removal raises removedRowCount and sets isRemoved,
            // which addRow uses to lower the next index.
            WriteLiteral(@"'.replace('paymentVosCAD[0]', '');
            $('#gvPaymentTypeCA').find(':input').each(function () {

                disableControlByElement($(this)[0]);
                var name = $(this).prop('name');
                if (name.indexOf(payTypeNameCAD) != -1) {
                    $(this).empty();
                }
            });
        }
    }

    /*--If credit card already selected as for payment type then set values in it--*/
    function setAmountInExistingCreditCardRow(currencyType, authenticationNo, paymentAmount, payType) {
        var dataTableGridviewUs;
        if (currencyType == CurrencyTypes.CAD) {
            dataTableGridviewUs = getJqueryElementById('gvPaymentTypeCA').dataTable();
        } else {
            dataTableGridviewUs = getJqueryElementById('gvPaymentTypeUS').dataTable();
        }
        var isValueSet = false;

        $('tr', dataTableGridviewUs).each(function () {
            if ($(this).children.length > 1 && $(this).children(1).children(0)) {
                var payTypeId = $(this).children(1).children(0).name;
                var payAmountId = $(this).children(3).children(0).name;
                if (payTypeId != null && payTypeId != 'undefined') {
                    var tempPayType = $('select[name=""' + payTypeId + '""]').val();
                    var tempPayAmount = $('input[name=""' + payAmountId + '""]').val();
                    var tempPayAmount = (isNaN(parseInt(tempPayAmount))) ? 0 : tempPayAmount;
                    if (tempPayType == ""UICRD"" || tempPayType == ""UIDEC"" || tempPayType == ""UIECH"" || tempPayType == ""UIEWP""
                        || tempPayType == ""CICRD"" || tempPayType == ""CIDEC"" || tempPayType == ""CIECH"" || tempPayType == ""CIEWP"") {
                        if (tempPayType == payType) {
                            var chkBox = $(this).children(0).children(0).name;
                            var payTypeDroDown = $(this).children(1).children(0).name;
                            var paymentNoId = $(this).children(2).children(0).name;
                            var payAmountId = $(this).children(3).children(0).name;
                            $('input:text[name=""' + payAmountId + '""]').val(paymentAmount);
                            $('input:text[name=""' + paymentNoId + '""]').val(authenticationNo);
                            /*--To disable whole row--*/
                            //$('input:text[name=""' + payAmountId + '""]').prop(""readonly"", true);
                            //$('input:text[name=""' + paymentNoId + '""]').prop(""readonly"", true);
                            disableControlByElement($('input:text[name=""' + payAmountId + '""]'));
                            disableControlByElement($('input:text[name=""' + paymentNoId + '""]'));
                            $('input:checkbox[name=""' + chkBox + '""]').prop(""disabled"", true);
                            $('select[name=""' + payTypeDroDown + '""]').prop(""disabled"", true);
                            isValueSet = true;
                        }
                        else {
                            $(this).remove();
                            removedRowCount++;
                            isRemoved = true;
                        }
                    }
                    else if (parseFloat(tempPayAmount) == 0 || parseFloat(tempPayAmount) == 'NaN') {
                        $(this).remove();
                        isRemoved = true;
                        removedRowCount++;
                    }
                }
            }
        });
        return isValueSet;
    }

    function ProcessIRPWebPaymentProcess(token) {
        var url = '../ProcessIRPWebPaymentProcess/?tokenID=' + token;
        $.getJSON(url, function (data) {
            if (data.errors != '') {
                $(""#");
            // ProcessIRPWebPaymentProcess GETs the result for a token and sets the status to V
            // whenever the reply's errors field is anything other than an empty string.
            // CallParentToProcessIRPWebPayFailureCancelledDuplicateProcess writes the token itself
            // into the status field.
            Write(Html.IdFor(m => m.IsCCOrECheckClicked));
            WriteLiteral(@""").val('V');
                //resetValidationSummary();
                //displayAjaxErrorMessages(data.errors);
            }

        }).fail(function () { console.log('Error in ProcessIRPWebPaymentProcess'); }).always();
    }

    function CallParentToProcessIRPWebPayFailureCancelledDuplicateProcess(token) {
        $(""#");
            Write(Html.IdFor(m => m.IsCCOrECheckClicked));
            WriteLiteral(@""").val(token);
    }

    function displayConfirmDialog() {
        var $overPaymentAmountCAD = getJqueryElementById('");
            // displayConfirmDialog asks for confirmation only when either currency's overpayment
            // box holds a value above 0; a box that does not exist reads as 0. Declining hides the
            // progress bar and returns false, which cancels the Proceed click.
            Write(Html.IdFor(m => m.overPaymentCAD));
            WriteLiteral(@"');
        var $overPaymentAmountUSD = getJqueryElementById('");
            Write(Html.IdFor(m => m.overPaymentAmount));
            WriteLiteral(@"');
        var overPaymentCa = $overPaymentAmountCAD.val() != null ? ($overPaymentAmountCAD.val()) * 1.0 : 0.0;
        var overPaymentUs = $overPaymentAmountUSD.val() != null ? ($overPaymentAmountUSD.val()) * 1.0 : 0.0;
        var val = true;
        if (overPaymentCa > 0 || overPaymentUs > 0)
            val = confirm('");
            Write(AppResources.confirmsureoverpayment);
            // After the dialog function, clicking the external CAD e-payment button lays the same
            // overlay as status Y and dims the page.
            WriteLiteral(@"')
        if (!val)
            ProgressBarUi.HideProgress();
        return val;
    }
    $(""#btnExternalEPaymentCAD"").click(function () {
        $(""#pnlRestrict"").addClass(""overlay"");
        $("".overlay"").css({
            ""position"": ""absolute"",
            ""width"": $(window).width(), // $(document).width(),
            ""height"": $(document).height(), //$(document).height(),
            ""z-index"": 999998,
        }).fadeTo(1000, 1);
        $(""body"").fadeTo(1000, 0.6);
    })
    $('body').on('change', 'input[type=""checkbox""]', function () {
        if ('");
            // For external users, checking a row enables its number and amount unless it is CICRD
            // or CIDEC, and disables the external CAD button; for the listed types it also fetches
            // stored values through callPrePopulateStoredCreditAndPrePaid. A checked CICRD or
            // CIDEC row enables the CAD button instead. Unchecking a non-card row clears and locks
            // its number and amount, then recalculates CAD for a CI prefix and USD otherwise.
            // Either way, the external USD button is enabled only for UICRD or UIDEC rows.
            Write(context.IsInternal);
            WriteLiteral(@"' != 'True') {
            var chk = $(this).prop(""checked"");
            var payType = $(this).closest('tr').find(""select option:selected"").val();             // Table column list
            var payNo = $(this).closest('tr').find(""input[name*='PaymentNo']"");             // Table column list
            var payAmt = $(this).closest('tr').find(""input[name*='PaymentAmount']"");             // Table column list
            if (chk) {
                if (payType != 'CICRD' && payType != 'CIDEC') {
                    enableControlByElement(payNo);
                    enableControlByElement(payAmt);
                    $('#btnExternalEPaymentCAD').prop('disabled', true);

                    if (payType == 'CIESCENT' || payType == 'CIESCIRP' || payType == 'CIESCIFT'
                        || payType == 'CIESCCNG' || payType == 'CIESCLPG' || payType == 'CIESCPMT'
                        || payType == 'CIIPR' || payType == 'CIBNDIFT' || payType == 'CIBNDLPG'
                        || payType == 'CIBNDCNG' || payType == 'CIBNDPMT' || payType == 'CIOPR'
                        || payType == 'CIISC' || payType == 'CIOSC') {
                        callPrePopulateStoredCreditAndPrePaid(CurrencyTypes.CAD, $(this).closest('tr').find(""select[name*='.PayType']""));
                    }
                    else if (payType == 'UIESCENT' || payType == 'UIESCIRP' || payType == 'UIESCIFT'
                    || payType == 'UIESCLPG' || payType == 'UIESCCNG' || payType == 'UIESCPMT' || payType == 'UIESCOPA'
                    || payType == 'UIIPR' || payType == 'UIBNDIFT' || payType == 'UIBNDLPG'
                    || payType == 'UIBNDCNG' || payType == 'UIBNDPMT'
                    || payType == 'UIOSC' || payType == 'UIISC') {
                        callPrePopulateStoredCreditAndPrePaid(CurrencyTypes.USD, $(this).closest('tr').find(""select[name*='.PayType']""));
                    }
                }
                else {
                    $('#btnExternalEPaymentCAD').prop('disabled', false);
                }

                    if (payType != 'UICRD' && payType != 'UIDEC') {
                        $('#btnExternalEPaymentUSD').prop('disabled', true);
            }
                    else {
                        $('#btnExternalEPaymentUSD').prop('disabled', false);
                    }
                }
            else {
                if (payType != 'CICRD' && payType != 'CIDEC') {
                    disableControlByElement(payNo);
                    disableControlByElement(payAmt);
                    $(payNo).val("""");
                    $(payAmt).val("""");
                    if (payType.startsWith(""CI"")) {
                        calculateTotals(CurrencyTypes.CAD, true);
                    }
                    else {
                        calculateTotals(CurrencyTypes.USD, true);
                    }
                }
                else {
                    $('#btnExternalEPaymentCAD').prop('disabled', true);
                }

                if (payType != 'UICRD' && payType != 'UIDEC') {
                    $('#btnExternalEPaymentUSD').prop('disabled', true);
                }
                else {
                    $('#btnExternalEPaymentUSD').prop('disabled', false);
                }
            }
        }
    });
</script>
<style>
    #btnReload {
        margin: 0;
        position: sticky;
        top: 50%;
        left: 50%;
        margin-right: -50%;
        transform: translate(-50%, -50%);
        box-shadow: 10px 10px 20px #111111;
        height: 50px;
        width: 140px;
        font-size: 14px;
    }
</style>

");
        }
        // The two script tags' src attributes (resolved by UrlResolutionTagHelper): the same includes as
        // General/Default, whose inline card script calls callWebSocket, onOpen and onError from them.
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", "~/Scripts/WebSocket.js", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", "~/Scripts/JSForActiveX.js", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Context of the script tag being processed. Begin replaces it for each tag and End
        /// restores the outer one.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Runs the tag helpers added to a context; one runner serves both script tags.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Backing store for the scope manager. The property below creates it on first use with
        /// this page's start and end writing-scope methods, so buffered tag content is written
        /// through this page.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Holds the URL resolution helper created most recently; each script tag gets a new one.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        /// <summary>
        /// Injected services. httpContextAccessor gives the session read at the top of the page,
        /// Component renders the header component, and Html is the model-typed helper behind every
        /// field, id and name written here.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<PaymentCollectionModel> Html { get; private set; } = default!;
    }
}
