using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RMSAgent.Standard.Dao;
using RMSAgent.Standard.Dto;
using RMSAgent.Standard.Service.Impl;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Rms;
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
            public readonly List<object> Inserted = new List<object>();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name.StartsWith("insert"))
                    Inserted.Add(args[0]);
                Type type = targetMethod.ReturnType;
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    return Activator.CreateInstance(type);
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        private static T Dao<T>() where T : class => DispatchProxy.Create<T, RecordingDao>();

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
            Assert.Equal(125.25m, debit.TransactionAmt);
            Assert.Equal(debit.TransactionAmt, credit.TransactionAmt);
            Assert.Equal("0187", debit.AccountIdentifier);
            Assert.Equal(creditAccount, credit.AccountIdentifier);
            Assert.DoesNotContain("No", report);
        }

        [Fact]
        public void NoIncreaseOfStoredCreditPostsNothing()
        {
            var (entries, _) = Run("CIISC", 80m, 80m);

            Assert.Empty(entries);
        }
    }
}
