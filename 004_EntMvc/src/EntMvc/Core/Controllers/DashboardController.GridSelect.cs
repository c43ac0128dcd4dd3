/*
 * Turns an encrypted grid argument from the user dashboard into " # "-separated fields and picks
 * the redirect for the selected dashboard row. GridSelect switches on field 0, the transaction
 * category, and then looks at field 1, the action or status. Paid items go through
 * doPostPaymentFromDashBoard to the cart completion page. Invoiced items that
 * isTransactionAlreadyIntoCart finds in a cart go to payment collection, cart payment or an
 * invalid-request page, depending on the cart's state and owner. Every other item has its fields
 * copied into webContext and is forwarded to the category's work-in-progress page. Both methods
 * pass their results onward only by writing webContext fields and returning a redirect result.
 */
using Microsoft.AspNetCore.Mvc;

using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using System.Linq;
using System;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers {
    public partial class DashboardController : BaseController {

        /// <summary>
        /// Returns null in two cases: when gridArgument is null, and when field 0 matches no case
        /// label. This is because actionResult starts as null and only the case bodies assign it.
        /// The switch compares field 0 exactly and with case, so "ifta" matches nothing. The action
        /// checks use StringUtil.equalsIgnoreCase, so "p" is treated the same as "P".
        /// </summary>
        private ActionResult GridSelect(string gridArgument) {
            ActionResult actionResult = null;
            // Empties ModelState before any branch runs, so no binding or validation entries from
            // this request are present while webContext is filled and the redirect is built.
            ModelState.Clear();
            if (gridArgument != null) {
                // Splits on the exact three-character separator " # " with
                // StringSplitOptions.None, so empty fields are kept and every field stays at a
                // fixed index. For example, the decoded text "IFTA # I # 1234 # 567" gives
                // ["IFTA", "I", "1234", "567"]. Text such as "IFTA#I", with no spaces, stays one
                // field. Every later args[n] depends on these fixed positions.
                String[] args = _ServiceUtil.getCelticDecrypted(gridArgument).Split(new String[] { " # " }, StringSplitOptions.None);
                // Field 1 is read at once, so the decoded text must hold at least two fields. The
                // branches below read further indexes, up to args[11] in the O/O resume branch.
                if (args.Count() != 0) {
                    // Field 1 has two roles. It is the action code tested by the cart checks, and
                    // in most resume branches it is also stored as the supplement or permit
                    // status.
                    String action = args[1];
                    // These four values are filled by isTransactionAlreadyIntoCart through ref
                    // parameters. They are declared once before the switch with neutral defaults
                    // (0 and false), so in a branch where that call never runs they stay at those
                    // defaults and are not read.
                    Int32 cartId = 0;
                    Boolean isAnyTransactionLocked = false;
                    Boolean arePaymentsSuccessful = false;
                    Boolean cartOnHold = false;

                    // Except AUDT, every case follows the same three-way pattern: a paid action,
                    // an invoiced action whose transaction is already in a cart, and a resume
                    // branch for everything else. Only the action codes, the resume field layout
                    // and the forward key differ.
                    switch (args[0]) {
                        case "IRP":
                        // IRP and INTRASTATE share this block, so they accept the same action
                        // codes and use the same field layout.
                        case "INTRASTATE": {

                        // For IRP, action "P" goes straight to post-payment handling, without
                        // consulting any cart.
                        if (StringUtil.equalsIgnoreCase(action, "P")) {

                            // Inside doPostPaymentFromDashBoard, field 2 is the invoice id and
                            // field 3 the account number.
                            actionResult = doPostPaymentFromDashBoard(actionResult, args);
                        } else if (StringUtil.equalsIgnoreCase(action, "I") && isTransactionAlreadyIntoCart(StringUtil.ConvertToInt(args[2]), ref cartId, ref isAnyTransactionLocked, ref arePaymentsSuccessful, ref cartOnHold)) {

                            // Reached only when the action is "I" and isTransactionAlreadyIntoCart
                            // returned true for the id in field 2. Because of the short-circuit
                            // &&, the lookup runs only for "I". An "I" row whose transaction is
                            // not in a cart falls through to the resume branch below.
                            webContext.IrpFunction = "CART_PAYMENT";
                            // IrpFunction is assigned before this call, so webContext already
                            // names CART_PAYMENT when ToSessionContext is used to set the default
                            // tab for the FINANCE function text.
                            _BasePageController.setDefaultTabIdByFunctionText("FINANCE", webContext.ToSessionContext(), false);
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            // Uses the cart id returned by the ref parameter, not a value from the
                            // grid fields.
                            webContext.CartId = cartId;
                            // The cart record is loaded before the state checks, but only its
                            // UserId is read. That happens only when the cart is not locked, not
                            // on hold and its payments are not all successful.
                            var mvCartDto = _CartQueryService.getMvCartDto(cartId);
                            // The order of these tests decides the outcome when several flags are
                            // true. For example, a cart that is both locked and on hold goes to
                            // PaymentCollection with callFrom set, and no ENTPAY192 error is
                            // added.
                            if (isAnyTransactionLocked) {

                                // This redirect is the only one that sends callFrom, holding an
                                // encrypted "Y". The on-hold redirect to the same page leaves
                                // callFrom out.
                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection,
                                    callFrom = _ServiceUtil.getCelticEncrypted("Y")
                                });
                            } else if (cartOnHold) {
                                // Queues message ENTPAY192, formatted with the id from field 2, in
                                // webContext.AppErrors before redirecting to PaymentCollection
                                // without callFrom.
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY192, args[2]));

                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection
                                });
                            } else if (arePaymentsSuccessful) {
                                // A cart whose payments are all reported successful is not
                                // reopened. The user is sent to the dashboard's InvalidRequest
                                // page instead.
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            } else if (StringUtil.equalsIgnoreCase(mvCartDto.UserId, webContext.UserId)) {
                                // IsDirectPayment is set to "Y" only on this path. It requires the
                                // cart's UserId to equal the current user's, compared without
                                // case.
                                webContext.IsDirectPayment = "Y";

                                actionResult = this.RedirectToAction("ProcessRequest", "CartPayment", new {
                                    displayPage = ControllerConstants.DisplayPage.CartPayment
                                });
                            } else {
                                // A cart owned by another user ends on the same InvalidRequest
                                // page as a fully paid cart.
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            }
                        } else {
                            // This is the resume branch. It is taken for any action other than
                            // "P", and for "I" when the transaction is not in a cart. Fields read
                            // here: 1 status, 3 account, 4 supplement type, 5 fleet number, 6
                            // expiry month, 7 supplement number, 8 expiry year. Field 2 is not
                            // used, and at least nine fields are needed.
                            webContext.SupplementDesc = AppResources.hdrSupplementSearch;
                            webContext.SupplementStatus = args[1];
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.SuppType = args[4];
                            webContext.FleetNumber = StringUtil.ConvertToShort(args[5]);
                            webContext.FleetExpMm = StringUtil.ConvertToShort(args[6]);
                            webContext.SupplementNbr = StringUtil.ConvertToShort(args[7]);
                            webContext.FleetExpCcYy = StringUtil.ConvertToShort(args[8]);

                            // Each category passes its own encrypted forward key to
                            // redirectToPage, with "ENT" and two false flags. Only the key differs
                            // between the resume branches.
                            actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("FORWARD_TO_IRP_WIP_FROM_USER_DASHBOARD"), "ENT", false, false);
                        }
                    }
                    // This break sits after the braced block shared by IRP and INTRASTATE and ends
                    // both cases.
                    break;
                    // IFTA uses the same single-letter action codes and the same cart logic as
                    // IRP. Only its resume field layout and forward key differ.
                    case "IFTA":
                        if (StringUtil.equalsIgnoreCase(action, "P")) {


                            actionResult = doPostPaymentFromDashBoard(actionResult, args);
                        } else if (StringUtil.equalsIgnoreCase(action, "I") && isTransactionAlreadyIntoCart(StringUtil.ConvertToInt(args[2]), ref cartId, ref isAnyTransactionLocked, ref arePaymentsSuccessful, ref cartOnHold)) {

                            // The cart-payment setup matches the IRP branch: the function text,
                            // the FINANCE default tab, the account from field 3 and the cart id
                            // from the lookup.
                            webContext.IrpFunction = "CART_PAYMENT";
                            _BasePageController.setDefaultTabIdByFunctionText("FINANCE", webContext.ToSessionContext(), false);
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.CartId = cartId;

                            var mvCartDto = _CartQueryService.getMvCartDto(cartId);
                            // The check order is the same as for IRP: locked, then on hold, then
                            // fully paid, then owner match.
                            if (isAnyTransactionLocked) {

                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection,
                                    callFrom = _ServiceUtil.getCelticEncrypted("Y")
                                });
                            } else if (cartOnHold) {
                                // The hold message again takes the id from field 2 as its
                                // argument.
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY192, args[2]));

                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection
                                });
                            } else if (arePaymentsSuccessful) {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            } else if (StringUtil.equalsIgnoreCase(mvCartDto.UserId, webContext.UserId)) {
                                // As in the IRP branch, only the cart's owner is marked for direct
                                // payment.
                                webContext.IsDirectPayment = "Y";

                                actionResult = this.RedirectToAction("ProcessRequest", "CartPayment", new {
                                    displayPage = ControllerConstants.DisplayPage.CartPayment
                                });
                            } else {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            }

                        } else {
                            // The IFTA resume layout has no expiry-month field, so everything
                            // after field 5 moves down by one. Field 6 is the supplement number
                            // and field 7 the expiry year, and eight fields are enough. FleetExpMm
                            // is not assigned on this path.
                            webContext.SupplementDesc = AppResources.hdrSupplementSearch;
                            webContext.SupplementStatus = args[1];
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.SuppType = args[4];
                            webContext.FleetNumber = StringUtil.ConvertToShort(args[5]);
                            webContext.SupplementNbr = StringUtil.ConvertToShort(args[6]);
                            webContext.FleetExpCcYy = StringUtil.ConvertToShort(args[7]);

                            // Forwards with the IFTA work-in-progress key rather than the IRP one.
                            actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("FORWARD_TO_IFTA_WIP_FROM_USER_DASHBOARD"), "ENT", false, false);
                        }
                        break;
                    // Tax cases use word codes instead of letters: "PAID" for post-payment, and
                    // "INVC" or "CALC" (either one, matched by equalsIgnoreCaseOr) for the cart
                    // check.
                    case "TAX":
                        if (StringUtil.equalsIgnoreCase(action, "PAID")) {


                            // The post-payment path is the same as in the letter-coded cases. Only
                            // the trigger word "PAID" differs.
                            actionResult = doPostPaymentFromDashBoard(actionResult, args);
                        } else if (StringUtil.equalsIgnoreCaseOr(action, new string[] { "INVC", "CALC" }) && isTransactionAlreadyIntoCart(StringUtil.ConvertToInt(args[2]), ref cartId, ref isAnyTransactionLocked, ref arePaymentsSuccessful, ref cartOnHold)) {

                            webContext.IrpFunction = "CART_PAYMENT";
                            _BasePageController.setDefaultTabIdByFunctionText("FINANCE", webContext.ToSessionContext(), false);
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.CartId = cartId;

                            var mvCartDto = _CartQueryService.getMvCartDto(cartId);
                            // TAX, FTAX and IFTAAUDIT set SupplementDescHeader to the cart-payment
                            // label before the outcome tests. Every cart outcome in these cases
                            // therefore carries that header, which the letter-coded cases never
                            // set.
                            webContext.SupplementDescHeader = AppResources.lblCartPayment;
                            if (isAnyTransactionLocked) {

                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection,
                                    callFrom = _ServiceUtil.getCelticEncrypted("Y")
                                });
                            } else if (cartOnHold) {
                                // The hold message and the redirect without callFrom match the
                                // other cases.
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY192, args[2]));
                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection
                                });
                            } else if (arePaymentsSuccessful) {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            } else if (StringUtil.equalsIgnoreCase(mvCartDto.UserId, webContext.UserId)) {
                                // Direct payment is again limited to the cart's owner.
                                webContext.IsDirectPayment = "Y";

                                actionResult = this.RedirectToAction("ProcessRequest", "CartPayment", new {
                                    displayPage = ControllerConstants.DisplayPage.CartPayment
                                });
                            } else {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            }
                        } else {
                            // Tax-return layout: 1 status, 3 account, 5 fleet number, 6 return
                            // year, 7 quarter number, 8 fuel type. Fields 2 and 4 are not read,
                            // but nine fields are still required because index 8 is used.
                            webContext.SupplementDesc = AppResources.hdrTaxReturn;
                            webContext.SupplementStatus = args[1];
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.FleetNumber = StringUtil.ConvertToShort(args[5]);
                            webContext.ReturnYear = StringUtil.ConvertToShort(args[6]);
                            webContext.QtrNo = StringUtil.ConvertToShort(args[7]);
                            webContext.FuelType = args[8];

                            // Forwards with the IFTA tax-return work-in-progress key.
                            actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("FORWARD_TO_IFTA_TAX_WIP_FROM_USER_DASHBOARD"), "ENT", false, false);
                        }
                        break;
                    // FTAX repeats the TAX logic and field layout. Only the forward key in the
                    // resume branch differs.
                    case "FTAX":
                        if (StringUtil.equalsIgnoreCase(action, "PAID")) {
                            actionResult = doPostPaymentFromDashBoard(actionResult, args);
                        } else if (StringUtil.equalsIgnoreCaseOr(action, new string[] { "INVC", "CALC" }) && isTransactionAlreadyIntoCart(StringUtil.ConvertToInt(args[2]), ref cartId, ref isAnyTransactionLocked, ref arePaymentsSuccessful, ref cartOnHold)) {

                            webContext.IrpFunction = "CART_PAYMENT";
                            _BasePageController.setDefaultTabIdByFunctionText("FINANCE", webContext.ToSessionContext(), false);
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.CartId = cartId;

                            var mvCartDto = _CartQueryService.getMvCartDto(cartId);
                            // As in TAX, the cart-payment header is set before the state tests.
                            webContext.SupplementDescHeader = AppResources.lblCartPayment;
                            if (isAnyTransactionLocked) {

                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection,
                                    callFrom = _ServiceUtil.getCelticEncrypted("Y")
                                });
                            } else if (cartOnHold) {
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY192, args[2]));
                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection
                                });
                            } else if (arePaymentsSuccessful) {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            } else if (StringUtil.equalsIgnoreCase(mvCartDto.UserId, webContext.UserId)) {
                                // The owner match is the only route to CartPayment for FTAX.
                                webContext.IsDirectPayment = "Y";

                                actionResult = this.RedirectToAction("ProcessRequest", "CartPayment", new {
                                    displayPage = ControllerConstants.DisplayPage.CartPayment
                                });
                            } else {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            }
                        } else {
                            // FTAX reads the same nine-field tax-return layout as TAX, with fields
                            // 2 and 4 skipped.
                            webContext.SupplementDesc = AppResources.hdrTaxReturn;
                            webContext.SupplementStatus = args[1];
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.FleetNumber = StringUtil.ConvertToShort(args[5]);
                            webContext.ReturnYear = StringUtil.ConvertToShort(args[6]);
                            webContext.QtrNo = StringUtil.ConvertToShort(args[7]);
                            webContext.FuelType = args[8];

                            // Forwards with the fuel-tax work-in-progress key instead of the IFTA
                            // tax key.
                            actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("FORWARD_TO_FUELTAX_TAX_WIP_FROM_USER_DASHBOARD"), "ENT", false, false);
                        }
                        break;
                    // IFTAAUDIT uses the TAX action words and cart logic. Its resume branch reads
                    // an audit layout.
                    case "IFTAAUDIT":
                        if (StringUtil.equalsIgnoreCase(action, "PAID")) {

                            actionResult = doPostPaymentFromDashBoard(actionResult, args);
                        } else if (StringUtil.equalsIgnoreCaseOr(action, new string[] { "INVC", "CALC" }) && isTransactionAlreadyIntoCart(StringUtil.ConvertToInt(args[2]), ref cartId, ref isAnyTransactionLocked, ref arePaymentsSuccessful, ref cartOnHold)) {

                            webContext.IrpFunction = "CART_PAYMENT";
                            _BasePageController.setDefaultTabIdByFunctionText("FINANCE", webContext.ToSessionContext(), false);
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.CartId = cartId;

                            var mvCartDto = _CartQueryService.getMvCartDto(cartId);
                            // The cart-payment header is set here as in the other tax cases. The
                            // resume branch below sets the header to the audit title instead.
                            webContext.SupplementDescHeader = AppResources.lblCartPayment;
                            if (isAnyTransactionLocked) {

                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection,
                                    callFrom = _ServiceUtil.getCelticEncrypted("Y")
                                });
                            } else if (cartOnHold) {
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY192, args[2]));
                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection
                                });
                            } else if (arePaymentsSuccessful) {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            } else if (StringUtil.equalsIgnoreCase(mvCartDto.UserId, webContext.UserId)) {
                                // Only the owner's cart leads to direct payment.
                                webContext.IsDirectPayment = "Y";

                                actionResult = this.RedirectToAction("ProcessRequest", "CartPayment", new {
                                    displayPage = ControllerConstants.DisplayPage.CartPayment
                                });
                            } else {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            }
                        } else {
                            // Both the description and the header get the audit-return title.
                            // Fields read: 1 status, 3 account, 4 fuel type (where IRP has
                            // supplement type), 5 fleet number, 6 return year, 7 quarter number, 8
                            // token.
                            webContext.SupplementDesc = AppResources.hdrAuditReturn;
                            webContext.SupplementDescHeader = AppResources.hdrAuditReturn;
                            webContext.SupplementStatus = args[1];
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.FuelType = args[4];
                            webContext.FleetNumber = StringUtil.ConvertToShort(args[5]);
                            webContext.ReturnYear = StringUtil.ConvertToShort(args[6]);
                            webContext.QtrNo = StringUtil.ConvertToShort(args[7]);
                            webContext.Token = args[8];

                            // Forwards with the IFTA audit work-in-progress key.
                            actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("FORWARD_TO_IFTA_AUDIT_WIP_FROM_USER_DASHBOARD"), "ENT", false, false);
                        }
                        break;
                    // O/O goes back to the single-letter "P" and "I" codes. Its resume branch
                    // fills permit fields instead of supplement fields.
                    case "O/O":
                        if (StringUtil.equalsIgnoreCase(action, "P")) {
                            actionResult = doPostPaymentFromDashBoard(actionResult, args);
                        } else if (StringUtil.equalsIgnoreCase(action, "I") && isTransactionAlreadyIntoCart(StringUtil.ConvertToInt(args[2]), ref cartId, ref isAnyTransactionLocked, ref arePaymentsSuccessful, ref cartOnHold)) {

                            // The cart-payment setup is the same as in the IRP branch and uses the
                            // account from field 3.
                            webContext.IrpFunction = "CART_PAYMENT";
                            _BasePageController.setDefaultTabIdByFunctionText("FINANCE", webContext.ToSessionContext(), false);
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.CartId = cartId;
                            var mvCartDto = _CartQueryService.getMvCartDto(cartId);
                            // The outcome order is the same: locked, on hold, fully paid, owner,
                            // otherwise invalid request.
                            if (isAnyTransactionLocked) {

                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection,
                                    callFrom = _ServiceUtil.getCelticEncrypted("Y")
                                });
                            } else if (cartOnHold) {
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY192, args[2]));
                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection
                                });
                            } else if (arePaymentsSuccessful) {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            } else if (StringUtil.equalsIgnoreCase(mvCartDto.UserId, webContext.UserId)) {
                                // Direct payment is marked only for the cart's owner.
                                webContext.IsDirectPayment = "Y";

                                actionResult = this.RedirectToAction("ProcessRequest", "CartPayment", new {
                                    displayPage = ControllerConstants.DisplayPage.CartPayment
                                });
                            } else {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            }

                        } else {
                            // The O/O resume branch reads the longest layout, fields 1 through 11,
                            // so it needs twelve fields. The fields are 1 permit status, 3 permit
                            // account, 4 supplement type, 5 application number, 6 permit code, 7
                            // supplement sequence, 8 supplement number, 9 permit month, 10 permit
                            // year and 11 permit number.
                            webContext.SupplementDesc = AppResources.lblResumeApplication;
                            webContext.PermitStatus = args[1];
                            webContext.PermitAccountNo = StringUtil.ConvertToInt(args[3]);
                            webContext.SuppType = args[4];
                            webContext.ApplNbr = StringUtil.ConvertToInt(args[5]);
                            webContext.PermitCd = args[6];
                            webContext.PermitSupSeqNo = StringUtil.ConvertToInt(args[7]);
                            webContext.SupplementNbr = StringUtil.ConvertToShort(args[8]);
                            webContext.PermitMm = StringUtil.ConvertToShort(args[9]);
                            webContext.PermitCcYy = StringUtil.ConvertToShort(args[10]);
                            webContext.PermitNo = args[11];


                            // Forwards with the permit work-in-progress key.
                            actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("FORWARD_TO_PERMIT_WIP_FROM_USER_DASHBOARD"), "ENT", false, false);
                        }
                        break;
                    // PMT uses the single-letter codes and the shared cart logic.
                    case "PMT":
                        if (StringUtil.equalsIgnoreCase(action, "P")) {
                            actionResult = doPostPaymentFromDashBoard(actionResult, args);
                        } else if (StringUtil.equalsIgnoreCase(action, "I") && isTransactionAlreadyIntoCart(StringUtil.ConvertToInt(args[2]), ref cartId, ref isAnyTransactionLocked, ref arePaymentsSuccessful, ref cartOnHold)) {

                            // The cart-payment setup is the same as in the other letter-coded
                            // cases.
                            webContext.IrpFunction = "CART_PAYMENT";
                            _BasePageController.setDefaultTabIdByFunctionText("FINANCE", webContext.ToSessionContext(), false);
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.CartId = cartId;

                            var mvCartDto = _CartQueryService.getMvCartDto(cartId);
                            if (isAnyTransactionLocked) {

                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection,
                                    callFrom = _ServiceUtil.getCelticEncrypted("Y")
                                });
                            } else if (cartOnHold) {
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY192, args[2]));
                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection
                                });
                            } else if (arePaymentsSuccessful) {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            } else if (StringUtil.equalsIgnoreCase(mvCartDto.UserId, webContext.UserId)) {
                                // Direct payment is marked only when the cart belongs to the
                                // current user.
                                webContext.IsDirectPayment = "Y";

                                actionResult = this.RedirectToAction("ProcessRequest", "CartPayment", new {
                                    displayPage = ControllerConstants.DisplayPage.CartPayment
                                });
                            } else {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            }

                        } else {
                            webContext.SupplementDesc = AppResources.lblResumeApplication;
                            // PermitStatus is fixed to "A" here instead of being taken from field
                            // 1. Field 5 is the permit number and field 6 the permit year, so
                            // seven fields are needed. That order differs from the O/O layout,
                            // where the permit number is field 11.
                            webContext.PermitStatus = "A";
                            webContext.PermitAccountNo = StringUtil.ConvertToInt(args[3]);
                            webContext.SuppType = args[4];
                            webContext.PermitCcYy = StringUtil.ConvertToShort(args[6]);
                            webContext.PermitNo = args[5];

                            // Forwards with the enterprise PMT work-in-progress key.
                            actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("FORWARD_TO_ENT_PMT_WIP_FROM_USER_DASHBOARD"), "ENT", false, false);
                        }
                        break;
                    // LIC uses the single-letter codes and the shared cart logic.
                    case "LIC":
                        if (StringUtil.equalsIgnoreCase(action, "P")) {
                            actionResult = doPostPaymentFromDashBoard(actionResult, args);
                        } else if (StringUtil.equalsIgnoreCase(action, "I") && isTransactionAlreadyIntoCart(StringUtil.ConvertToInt(args[2]), ref cartId, ref isAnyTransactionLocked, ref arePaymentsSuccessful, ref cartOnHold)) {

                            // The cart-payment setup is the same as in the IRP branch.
                            webContext.IrpFunction = "CART_PAYMENT";
                            _BasePageController.setDefaultTabIdByFunctionText("FINANCE", webContext.ToSessionContext(), false);
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.CartId = cartId;

                            var mvCartDto = _CartQueryService.getMvCartDto(cartId);
                            if (isAnyTransactionLocked) {

                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection,
                                    callFrom = _ServiceUtil.getCelticEncrypted("Y")
                                });
                            } else if (cartOnHold) {
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY192, args[2]));
                                actionResult = this.RedirectToAction("ProcessRequest", "PaymentCollection", new {
                                    displayPage = ControllerConstants.DisplayPage.PaymentCollection
                                });
                            } else if (arePaymentsSuccessful) {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            } else if (StringUtil.equalsIgnoreCase(mvCartDto.UserId, webContext.UserId)) {
                                // Direct payment is marked only for the owner's cart.
                                webContext.IsDirectPayment = "Y";

                                actionResult = this.RedirectToAction("ProcessRequest", "CartPayment", new {
                                    displayPage = ControllerConstants.DisplayPage.CartPayment
                                });
                            } else {
                                actionResult = this.RedirectToAction("ProcessRequest", "Dashboard", new {
                                    displayPage = ControllerConstants.DisplayPage.InvalidRequest
                                });
                            }

                        } else {
                            // The license layout is close to IRP's, but field 5 is the license id
                            // instead of the fleet number, and there is no expiry month. Field 6
                            // is the supplement number and field 7 the expiry year, so eight
                            // fields are needed.
                            webContext.SupplementDesc = AppResources.hdrSupplementSearch;
                            webContext.SupplementStatus = args[1];
                            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                            webContext.SuppType = args[4];
                            webContext.LicId = StringUtil.ConvertToInt(args[5]);
                            webContext.SupplementNbr = StringUtil.ConvertToShort(args[6]);
                            webContext.FleetExpCcYy = StringUtil.ConvertToShort(args[7]);

                            // Forwards with the license work-in-progress key.
                            actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("FORWARD_TO_LIC_WIP_FROM_USER_DASHBOARD"), "ENT", false, false);
                        }
                        break;
                    // AUDT has no paid or cart path. Every AUDT row stores field 2 as the audit
                    // id, field 3 as the account and field 4 as webContext.Action, then forwards.
                    // At least five fields are required.
                    case "AUDT":

                        webContext.AuditId = StringUtil.ConvertToInt(args[2]);
                        webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
                        webContext.Action = args[4];
                        // Forwards with the audit work-in-progress key, whatever value the action
                        // field holds.
                        actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("FORWARD_TO_AUDIT_WIP_FROM_USER_DASHBOARD"), "ENT", false, false);
                        break;
                    }
                }

            }
            // The result is null when no branch assigned one, for example when gridArgument was
            // null or field 0 held an unknown category.
            return actionResult;
        }
        /// <summary>
        /// Prepares a post-payment view for the invoice in field 2 and the account in field 3, then
        /// always returns a new redirect to the CartCompletion page. The lookup result must be
        /// non-null, because its CartId is read without a check.
        /// </summary>
        private ActionResult doPostPaymentFromDashBoard(ActionResult actionResult, String[] args) {
            // The invoice id from field 2 is the only input to the lookup. The record it returns
            // supplies the cart id stored in webContext.
            var actOperatorsDto = _CartQueryService.getMvCartInvPayDtobyInvIdAndMaxCartId(StringUtil.ConvertToInt(args[2]));
            webContext.CartId = actOperatorsDto.CartId;
            // The same field 2 value is converted again and stored as the invoice number, so the
            // invoice number and the lookup key are always the same value.
            webContext.Invoicenumber = StringUtil.ConvertToInt(args[2]);
            webContext.AccountNumber = StringUtil.ConvertToInt(args[3]);
            // Setting this flag together with the post-payment header marks the completion page
            // visit as coming from the dashboard, not from a checkout.
            webContext.IsPostPaymentFromDashBoard = true;
            webContext.SupplementDescHeader = AppResources.lblPostPayment;
            // Targets ProcessRequest on the controller named "PAYMENT", with CartCompletion as the
            // display page. This is the same action name that the other redirects in GridSelect
            // use on their own controllers.
            actionResult = this.RedirectToAction("ProcessRequest", "PAYMENT", new {
                displayPage = ControllerConstants.DisplayPage.CartCompletion
            });
            return actionResult;
        }
    }
}
