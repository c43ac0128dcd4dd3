/*
 * Exercises the accounting entries RMSServiceImpl builds for cancelled stored-credit payments and
 * for cart payments. DAOs and services are DispatchProxy instances that record insert calls and
 * answer lookups with empty or default values. The private entry builders are invoked by
 * reflection, and the inserted AccountingEntryDto objects are read back from the proxy given as
 * the entry DAO. The last test runs the public cancel-payment batch for a payment taken by a user
 * lacking a mainframe id and expects a failed response; it swaps Constants.UtilSettings and
 * restores it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GenServiceLayer.Standard.Service.IQuery;
using RMSAgent.Standard.Dao;
using RMSAgent.Standard.Dto;
using RMSAgent.Standard.RMSOutBound.Service;
using RMSAgent.Standard.Service.Impl;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Rms;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Xunit;

namespace Enterprise.Tests.RMSAgent
{
    /// <summary>
    /// The debit and credit entries RMSServiceImpl builds for a cancelled payment, caught as they
    /// are handed to the DAO (no database): they balance per currency, and the report line says so.
    /// </summary>
    public class CancelPaymentEntriesTests
    {
        /// <summary>A DAO whose calls are recorded; getters answer an empty list or the default.</summary>
        public class RecordingDao : DispatchProxy
        {
            /// <summary>
            /// Holds the first argument of each call whose method name starts with "insert", in
            /// call order; lookups are not recorded.
            /// </summary>
            public readonly List<object> Inserted = new List<object>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name.StartsWith("insert"))
                    Inserted.Add(args[0]);
                Type type = targetMethod.ReturnType;
                // A generic List return type gets a new empty list, so callers can iterate the
                // result without a null check.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    return Activator.CreateInstance(type);
                // Other value types get their default, such as 0 or false; reference types and
                // void get null.
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        /// <summary>
        /// DispatchProxy.Create needs an interface for T, and the instance it makes derives from
        /// RecordingDao, which is why the tests can cast it back through object to read Inserted.
        /// </summary>
        private static T Dao<T>() where T : class => DispatchProxy.Create<T, RecordingDao>();

        /// <summary>
        /// Builds the entries for one cancelled escrow with the given pay type and amounts,
        /// returning what was inserted into the entry DAO and the batch response's info text.
        /// </summary>
        private static (List<AccountingEntryDto> entries, string report) Run(string escrowPayType, decimal previous, decimal current)
        {
            AccountingEntryDao entryDao = Dao<AccountingEntryDao>();
            var service = new RMSServiceImpl(null, null, null, null, null, null, null,
                Dao<AccountingControlDao>(), Dao<AccountingEntryAliasDao>(), entryDao, Dao<AccountingEntryItemDao>(),
                Dao<AccountingTransactionAliasDao>(), Dao<AccountingTransactionDao>(), Dao<McsRmsBatchDao>(), null, null, null);
            var escrow = new MvCustCrEscrowDto
            {
                Can = 12345, EscrowNbr = 7, FinTransId = 99, EscrowPayType = escrowPayType,
                CrAmtPrev = previous, CrAmtCur = current, TransDt = new DateTime(2024, 3, 15)
            };
            var response = new RMSResponseDto { RmsBatchResponse = new BatchResponse() };
            // Private, so it is found with NonPublic | Instance; an exception thrown inside it
            // reaches the test wrapped in TargetInvocationException.
            MethodInfo build = typeof(RMSServiceImpl).GetMethod("insertAccountingEntryDetailsForCancelPayment",
                BindingFlags.Instance | BindingFlags.NonPublic);
            build.Invoke(service, new object[] { new AccountingTransactionDto { Id = 1 }, new AccountingTransactionAliasDto(), escrow, response });
            var entries = ((RecordingDao)(object)entryDao).Inserted.Cast<AccountingEntryDto>().ToList();
            return (entries, response.RmsBatchResponse.Info.ToString());
        }

        [Theory]
        [InlineData("CIISC", "CAD", "0185")]
        [InlineData("UIISC", "USD", "0186")]
        public void CancelledPaymentPostsOneBalancedPairInItsCurrency(string payType, string currency, string creditAccount)
        {
            var (entries, report) = Run(payType, 50m, 175.25m);

            Assert.Equal(2, entries.Count);
            Assert.All(entries, e => Assert.Equal(currency, e.CurrencyUomIdentifier));
            AccountingEntryDto debit = Assert.Single(entries, e => e.DebitFlag == "Y");
            AccountingEntryDto credit = Assert.Single(entries, e => e.DebitFlag == "N");
            // The posted amount is the rise in stored credit: 175.25 current minus 50 previous
            // gives 125.25 on each side.
            Assert.Equal(125.25m, debit.TransactionAmt);
            Assert.Equal(debit.TransactionAmt, credit.TransactionAmt);
            // The debit account is 0187 for both pay types; only the credit account follows the
            // currency, 0185 for CAD and 0186 for USD.
            Assert.Equal("0187", debit.AccountIdentifier);
            Assert.Equal(creditAccount, credit.AccountIdentifier);
            // A "No" anywhere in the info text fails the test, whichever message it belongs to.
            Assert.DoesNotContain("No", report);
        }

        [Fact]
        public void NoIncreaseOfStoredCreditPostsNothing()
        {
            // Previous and current credit are both 80, so there is no increase and no entry may be
            // inserted.
            var (entries, _) = Run("CIISC", 80m, 80m);

            Assert.Empty(entries);
        }

        /// <summary>The cart's payment rows; other lookups answer as RecordingDao does.</summary>
        public class PaymentRows : RecordingDao
        {
            /// <summary>
            /// Set on the proxy after it is created, since DispatchProxy.Create builds the instance
            /// itself and takes no constructor arguments.
            /// </summary>
            public List<MvFinPayMethodDto> Rows;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                return targetMethod.Name == "getPaymentListByFinTransId" ? Rows : base.Invoke(targetMethod, args);
            }
        }

        [Fact]
        public void TwoEftPaymentsOfOneCartPostEachAmountOnce()
        {
            AccountingEntryDao entryDao = Dao<AccountingEntryDao>();
            EntRMSActivityService activity = DispatchProxy.Create<EntRMSActivityService, PaymentRows>();
            ((PaymentRows)(object)activity).Rows = new List<MvFinPayMethodDto>
            {
                new MvFinPayMethodDto { FinTransId = 99, PayType = "CIEFT", PayAmt = 40m, PayRefNbr = "A1" },
                new MvFinPayMethodDto { FinTransId = 99, PayType = "CIEFT", PayAmt = 60m, PayRefNbr = "A2" }
            };
            var service = new RMSServiceImpl(null, null, null, null, null, null, null,
                Dao<AccountingControlDao>(), Dao<AccountingEntryAliasDao>(), entryDao, Dao<AccountingEntryItemDao>(),
                Dao<AccountingTransactionAliasDao>(), Dao<AccountingTransactionDao>(), Dao<McsRmsBatchDao>(), activity, null, null);
            MethodInfo build = typeof(RMSServiceImpl).GetMethod("insertAccountingEntryDetails", BindingFlags.Instance | BindingFlags.NonPublic);
            build.Invoke(service, new object[] { new AccountingTransactionDto { Id = 1 }, new List<AccountingTransactionAliasDto>(),
                new MvCartDto { CartId = 5, FinTransId = 99, Can = 12345 }, new RMSResponseDto { RmsBatchResponse = new BatchResponse() } });
            var entries = ((RecordingDao)(object)entryDao).Inserted.Cast<AccountingEntryDto>().ToList();

            // Payments of 40 and 60 must credit account 0011 with 100 in total and post 100 to
            // 0071; counting each payment twice would give 200.
            Assert.Equal(100m, entries.Where(e => e.AccountIdentifier == "0011" && e.DebitFlag == "N").Sum(e => e.TransactionAmt));
            Assert.Equal(100m, entries.Where(e => e.AccountIdentifier == "0071").Sum(e => e.TransactionAmt));
        }

        /// <summary>The escrow rows and users of a run: the cancelled payment was taken by a user with no mainframe id.</summary>
        public class CancelRun : RecordingDao
        {
            /// <summary>
            /// Static because each DispatchProxy.Create makes a new CancelRun, and the settings
            /// proxy, the user service and the activity service must all see the same output path.
            /// </summary>
            public static string Output;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                switch (targetMethod.Name)
                {
                    case "getMvCustCrEscrowDtoByTransDtAndEscrowReason":
                        return new List<MvCustCrEscrowDto> { new MvCustCrEscrowDto { Can = 12345, EscrowNbr = 7, EscrowPayType = "CIISC", CrAmtPrev = 50m, CrAmtCur = 175.25m, TransDt = new DateTime(2024, 3, 15), CreateUserid = "WEBUSER" } };
                    case "getMvUserDto":
                        // The creating user is found, but its mainframe id is empty.
                        return new MvUserDto { UserId = "WEBUSER", MainframeUserId = "" };
                    case "get_OutPutPath":
                        return Output;
                    default:
                        return base.Invoke(targetMethod, args);
                }
            }
        }

        [Fact]
        public void ACancelledPaymentThatCannotBePostedFailsTheRun()
        {
            IUtilSettings published = Constants.UtilSettings;
            // A fresh folder under the temp path for each run, so runs never share output.
            CancelRun.Output = Path.Combine(Path.GetTempPath(), "rms-test-" + Guid.NewGuid().ToString("N"));
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, CancelRun>();
            try
            {
                // The same CancelRun type answers the user query service, the activity service and
                // the settings, each through its own proxy instance.
                var service = new RMSServiceImpl(null, null, null, DispatchProxy.Create<IMvUserQueryService, CancelRun>(), null, null, null,
                    Dao<AccountingControlDao>(), Dao<AccountingEntryAliasDao>(), Dao<AccountingEntryDao>(), Dao<AccountingEntryItemDao>(),
                    Dao<AccountingTransactionAliasDao>(), Dao<AccountingTransactionDao>(), Dao<McsRmsBatchDao>(), DispatchProxy.Create<EntRMSActivityService, CancelRun>(), null, null);

                RMSResponseDto response = service.insertCancelPaymentDetailsIntoRMS(new RMSRequestDto { PaymentDate = new DateTime(2024, 3, 15), Mode = Constants.RMSRequestTypes.STORED_CREDIT });

                // The response must carry error code 1, a false success flag and zero successful
                // records for the batch.
                Assert.Equal(1, response.ErrorCode);
                Assert.False(response.RmsBatchResponse.SuccessFlag);
                Assert.Equal(0, response.RmsBatchResponse.SuccessRecords);
            }
            finally
            {
                Constants.UtilSettings = published;
                // The settings are restored first; Directory.Exists covers a run that never
                // created the output folder.
                if (Directory.Exists(CancelRun.Output)) Directory.Delete(CancelRun.Output, true);
            }
        }
    }
}
