/*
 * Checks the message codes from ErrorCorrectionPaymentQueryService.validate and
 * validatePostPayment. The service is built with null for every constructor argument, so these
 * rules run without any injected service. validate gets a payment, a list of PaymentRowBean rows
 * and the amount due. validatePostPayment gets a supplement and a session. Each test turns the
 * resulting AppErrors into message codes and checks which codes appear.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Error correction payment rules (ErrorCorrectionPaymentQueryService.validate and
    /// validatePostPayment); they read no database.
    /// </summary>
    public class ErrorCorrectionPaymentValidationTests
    {
        private readonly ErrorCorrectionPaymentQueryService service;

        public ErrorCorrectionPaymentValidationTests()
        {
            IrpTestSettings.Install();
            ConstructorInfo ctor = typeof(ErrorCorrectionPaymentQueryService).GetConstructors()[0];
            // Every constructor argument is null; the validations tested here must not touch the
            // injected services.
            service = (ErrorCorrectionPaymentQueryService)ctor.Invoke(new object[ctor.GetParameters().Length]);
        }

        /// <summary>
        /// Collects the message code of each IRP error, keeping their order.
        /// </summary>
        private static string[] messages(AppErrors errors) =>
            errors.getIrpError().Select(e => e.getMessage()).ToArray();

        [Fact]
        public void AmountDueWithNothingReceivedIsRequiredAndShort()
        {
            PaymentDto payment = new PaymentDto();
            // No cash and no rows against 100 due.
            string[] found = messages(service.validate(payment, new ArrayList(), 100m));

            Assert.Contains("IRPERRCORR34", found);
            Assert.Contains("IRPERRCORR35", found);
            // Nothing was paid, so no overpayment is reported.
            Assert.DoesNotContain("IRPPAY09", found);
        }

        [Fact]
        public void OverpaymentAndSecondWireTransferAreReported()
        {
            PaymentDto payment = new PaymentDto();
            payment.setPayCashM(150m);
            // Two wire transfer rows of 75, the second in lower case wt, beside 150 cash: 300
            // received against 100 due.
            ArrayList rows = new ArrayList
            {
                new PaymentRowBean("WT", "75", "1"),
                new PaymentRowBean("wt", "75", "2"),
            };
            string[] found = messages(service.validate(payment, rows, 100m));

            Assert.Contains("IRPPAY09", found);
            Assert.Contains("IRPPAY12", found);
            // With 150 cash received, the short payment message is absent.
            Assert.DoesNotContain("IRPERRCORR35", found);
        }

        [Fact]
        public void BlankAmountAndNumberCountOnlyWhenMoneyIsOwed()
        {
            PaymentDto payment = new PaymentDto();
            payment.setPayCashM(100m);
            // A credit card row with a blank amount and a blank number; the cash already covers
            // the 100 due.
            ArrayList rows = new ArrayList { new PaymentRowBean("CC", " ", "") };

            Assert.Contains("IRPPAY10", messages(service.validate(payment, rows, 100m)));
            // With nothing due, the same blank row is not reported.
            Assert.Empty(messages(service.validate(payment, rows, 0m)).Where(m => m == "IRPPAY10"));
        }

        [Fact]
        public void PastIssueDatesAreRejectedAfterPayment()
        {
            SupplementDto supplement = new SupplementDto();
            // The TVR issue date is a day in the past; the cab card issue date is a day ahead.
            supplement.setTvrIssueD(DateTime.Now.AddDays(-1));
            supplement.setCabCardIssD(DateTime.Now.AddDays(1));

            string[] found = messages(service.validatePostPayment(supplement, new SessionContext()));

            Assert.Contains("IRPERRCORR43", found);
            // The past date raises IRPERRCORR43, and the future cab card date raises no
            // IRPERRCORR44.
            Assert.DoesNotContain("IRPERRCORR44", found);
        }
    }
}
