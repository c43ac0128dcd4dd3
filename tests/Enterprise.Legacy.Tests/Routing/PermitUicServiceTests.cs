/*
 * Tests call PermitUICservice endpoints hosted by the shared RoutingHosts fixture over plain SOAP
 * HTTP, some through the generated OOServiceClient and some through contracts declared here. Each
 * data test first inserts its own rows with hosts.Sql, using account and invoice numbers that no
 * other test uses, so one shared database can serve every test. It then reads those rows back
 * through one service operation and checks the values. The Collection attribute gives these tests
 * the one RoutingHosts instance shared with the other classes in that collection, and xunit runs
 * the tests of one collection one after another.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using RoutingUICOutbound.OOService;
using Xunit;

namespace Enterprise.Legacy.Tests.Routing
{
    /// <summary>026 PermitUICservice under stubs/WcfHost.</summary>
    [Collection("RoutingHosts")]
    public class PermitUicServiceTests
    {
        /// <summary>The print-credential client's view of the service (its own proxy was the Silverlight one, 002).</summary>
        [ServiceContract(Name = "IPrintCredentialsActivity", Namespace = "http://tempuri.org/")]
        public interface IPrintCredentialsActivity
        {
            /// <summary>
            /// WCF builds each call's SOAP action from the contract namespace, the contract name
            /// and the method name. All three must equal the service's own, or the service rejects
            /// the call.
            /// </summary>
            [OperationContract]
            GetPDFResponse getPDFForPrinting(GetPDFRequest request);
        }

        /// <summary>The post-payment client's view of the service (006's OOPostPaymentQueryService calls it for 004's payments).</summary>
        [ServiceContract(Name = "IPostPaymentActivity", Namespace = "http://tempuri.org/")]
        public interface IPostPaymentActivity
        {
            /// <summary>
            /// The service answers with a plain DateTime, so an account with no bad-check date
            /// comes back as DateTime.MinValue rather than as null, as
            /// ThePaymentReadsTheAccountsLastBadCheckDate expects.
            /// </summary>
            [OperationContract]
            DateTime getBadCheckDateByAccountNo(int accountNo);
        }

        /// <summary>The RMS agent's view of the service (028's OORMSActivity client, net10, calls it so).</summary>
        [ServiceContract(Name = "RMSService", Namespace = "http://tempuri.org/")]
        public interface IRmsService
        {
            /// <summary>
            /// The method name is kept exactly as written because it forms part of the SOAP action
            /// the service matches.
            /// </summary>
            [OperationContract]
            ODSupplementDto getSupplemetDetailsByInvoiceNbr(int InvoiceNbr);
            /// <summary>
            /// The argument order differs from the table's key order: seqNbr and supNbr come before
            /// permitMm. The fee test passes 1, 0, 3 for sequence 1, supplement 0 and month 3.
            /// </summary>
            [OperationContract]
            System.Collections.Generic.List<ODSuppFeeDto> getSupplementFeeList(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
        }

        /// <summary>
        /// Gives each test the service ports and the Sql helper.
        /// </summary>
        private readonly RoutingHosts hosts;

        /// <summary>
        /// xunit passes in the collection's single fixture instance rather than building one per
        /// test.
        /// </summary>
        public PermitUicServiceTests(RoutingHosts hosts) { this.hosts = hosts; }

        [Fact]
        public void PrintCredentialsSendsTheDocumentAsBase64OrFileNotFound()
        {
            // A document under the service's output folder (its Config.xml currentDirectory), where the post payment writes them.
            Directory.CreateDirectory("/tmp/PermitUICservice/");
            // A GUID in the name keeps this file apart from any other test's or run's file in the
            // same folder.
            string file = Path.Combine("/tmp/PermitUICservice/", "credential-" + Guid.NewGuid().ToString("N") + ".pdf");
            // The content is arbitrary. The test only compares its Base64 form with what the
            // service sends.
            File.WriteAllBytes(file, new byte[] { 0x25, 0x50, 0x44, 0x46, 1, 2, 3 });
            // BasicHttpBinding's default MaxReceivedMessageSize is 65536 bytes. Raising it lets a
            // response carrying a Base64 document of any size through.
            IPrintCredentialsActivity client = new ChannelFactory<IPrintCredentialsActivity>(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue },
                new EndpointAddress(hosts.PermitUicUrl("/WCF/PrintCredentialsActivityService.svc"))).CreateChannel();
            // The finally block deletes the file even when an assertion fails.
            try
            {
                GetPDFResponse found = client.getPDFForPrinting(new GetPDFRequest { DocLocator = file, FileNameAndType = "PDF" });
                GetPDFResponse missing = client.getPDFForPrinting(new GetPDFRequest { DocLocator = file + ".gone", FileNameAndType = "PDF" });

                Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(file)), found.FileBase64);
                Assert.Equal(0, found.ErrorCode);
                // A document that is not found comes back as ErrorCode 2 with that message rather
                // than as a fault, while a document that is sent back has ErrorCode 0.
                Assert.Equal(2, missing.ErrorCode);
                Assert.Equal("File not found", missing.ErrorMessage);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void PrintCredentialsSendsNoFileOutsideTheServicesOutputFolder()
        {
            // This path is under the system temp folder, outside the service's output folder.
            string file = Path.Combine(Path.GetTempPath(), "credential-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(file, new byte[] { 0x25, 0x50, 0x44, 0x46, 1, 2, 3 });
            IPrintCredentialsActivity client = new ChannelFactory<IPrintCredentialsActivity>(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue },
                new EndpointAddress(hosts.PermitUicUrl("/WCF/PrintCredentialsActivityService.svc"))).CreateChannel();
            try
            {
                GetPDFResponse outside = client.getPDFForPrinting(new GetPDFRequest { DocLocator = file, FileNameAndType = "PDF" });

                // A file outside the folder is refused with the same ErrorCode 2 as a missing one,
                // and no content is returned.
                Assert.Null(outside.FileBase64);
                Assert.Equal(2, outside.ErrorCode);
            }
            finally { File.Delete(file); }
        }
    
        [Fact]
        public void RoutingReadsAPermitThroughItsOwnClient()
        {
            // Both rows share account, permit code, year and month and differ only in SEQ_NBR, so
            // the sequence argument alone picks the row.
            hosts.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, EXEMPTION_CODE) " +
                      "VALUES (4200001, 'SN01', 2031, 3, 1, 0, '2031-03-10', 'EX1'), (4200001, 'SN01', 2031, 3, 2, 0, '2031-04-01', 'EX2')");
            var client = new OOServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(hosts.PermitUicUrl("/WCF/OOService.svc")));

            // The arguments run account, code, year, sequence, month. So (4200001, "SN01", 2031,
            // 1, 3) finds the sequence-1 row, which has effective date 2031-03-10 and EX1.
            // Changing the fourth argument to 2 finds EX2.
            ODPermitDto permit = client.getPermitDto(4200001, "SN01", 2031, 1, 3);

            Assert.Equal(new DateTime(2031, 3, 10), permit.PermitEffDT);
            Assert.Equal("EX1", permit.ExemptionCode);
            Assert.Equal("EX2", client.getPermitDto(4200001, "SN01", 2031, 2, 3).ExemptionCode);
        }

        [Fact]
        public void TheCartsInvoicesAreReadBackAsPermitSupplementsOfTheirServiceProvider()
        {
            // Two invoiced supplements (4400001 by provider 7700, 4400002 by another), as the cart payment asks 026 about them.
            hosts.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, NBR_OF_IDENTICAL_PERMIT) " +
                      "VALUES (4400001, 'AN01', 2031, 3, 1, 0, '2031-03-10', 3), (4400002, 'SN01', 2031, 3, 1, 0, '2031-03-12', 1); " +
                      "INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, INVOICE_NBR, SRVC_PROVIDER_CAN, PERMIT_NBR, OFFICE_ID, LAST_UPD_USERID) " +
                      "VALUES (4400001, 'AN01', 2031, 3, 1, 0, 880001, 7700, 'AN31000001', 'HQ', 'CLERK'), (4400002, 'SN01', 2031, 3, 1, 0, 880002, 7701, 'SN31000002', 'HQ', 'CLERK')");
            var client = new OOServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(hosts.PermitUicUrl("/WCF/OOService.svc")));

            ODSupplementDto first = client.getSupplementByInvoiceNo(880001);
            // The result maps each invoice to whether its supplement's SRVC_PROVIDER_CAN equals
            // the given provider. Invoice 880001 was inserted with 7700, so it maps to true;
            // invoice 880002 has 7701, so it maps to false.
            var byProvider = client.getInvoiceNosByServiceProvider(new System.Collections.Generic.List<int> { 880001, 880002 }, 7700);

            Assert.Equal(4400001, first.AccountNbr);
            Assert.Equal("AN01", first.PermitCode);
            Assert.Equal("SN01", client.getSupplementByInvoiceNo(880002).PermitCode);
            Assert.True(byProvider[880001]);
            Assert.False(byProvider[880002]);
            // The count is NBR_OF_IDENTICAL_PERMIT of the permit row reached through the invoice's
            // supplement key. Invoice 880001 leads to account 4400001's AN01 row, which holds 3.
            Assert.Equal(3, client.getNoOfIdenticalPermit(new System.Collections.Generic.List<int> { 880001 })[880001]);
            // An invoice number with no supplement row yields null rather than an exception.
            Assert.Null(client.getSupplementByInvoiceNo(880009));
        }

        [Fact]
        public void TheIdenticalPermitCountsOfACartsSeveralInvoicesAreReadTogether()
        {
            // One account has two permits that differ only in sequence, with counts 4 and 2. Their
            // invoices are asked for in a single call.
            hosts.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, NBR_OF_IDENTICAL_PERMIT) " +
                      "VALUES (4410001, 'AN01', 2031, 3, 1, 0, '2031-03-10', 4), (4410001, 'AN01', 2031, 3, 2, 0, '2031-03-11', 2); " +
                      "INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, INVOICE_NBR, PERMIT_NBR, OFFICE_ID, LAST_UPD_USERID) " +
                      "VALUES (4410001, 'AN01', 2031, 3, 1, 0, 881001, 'AN31000011', 'HQ', 'CLERK'), (4410001, 'AN01', 2031, 3, 2, 0, 881002, 'AN31000012', 'HQ', 'CLERK')");
            var client = new OOServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(hosts.PermitUicUrl("/WCF/OOService.svc")));

            var counts = client.getNoOfIdenticalPermit(new System.Collections.Generic.List<int> { 881001, 881002 });

            Assert.Equal(2, counts.Count);
            Assert.Equal(4, counts[881001]);
            Assert.Equal(2, counts[881002]);
        }

        [Fact]
        public void ThePaymentReadsTheAccountsLastBadCheckDate()
        {
            // Account 4500001 has two rows, and the later date, 2031-02-14, is expected rather
            // than 2030-01-05. Account 4500002 has only a NULL date.
            hosts.Sql("INSERT INTO coo.MCS_PERMIT_CLIENT (ACCOUNT_NBR, ACCOUNT_UID, MCS_CAN, BAD_CHECK_LAST_DT) VALUES (4500001, 1, 4500001, '2030-01-05'), (4500001, 2, 4500001, '2031-02-14'), (4500002, 1, 4500002, NULL)");
            // The default binding is enough here because the reply is a single date.
            IPostPaymentActivity client = new ChannelFactory<IPostPaymentActivity>(new BasicHttpBinding(), new EndpointAddress(hosts.PermitUicUrl("/WebServices/PostPaymentActivity.svc"))).CreateChannel();

            Assert.Equal(new DateTime(2031, 2, 14), client.getBadCheckDateByAccountNo(4500001));
            Assert.Equal(DateTime.MinValue, client.getBadCheckDateByAccountNo(4500002));
        }

        [Fact]
        public void TheAccountsCurrentServiceProviders()
        {
            // The rows are two open rows for provider 7700 (UID 1 with 'N', UID 2 with 'Y') and
            // one row for 7701 that expired 2030-12-31. The single expected result is 7700 with
            // 'Y', that is the UID 2 row.
            hosts.Sql("INSERT INTO coo.MCS_PERMIT_SRVC_PROVIDER (ACCOUNT_NBR, UID, SRVC_PRVDR_ID, PWR_OF_ATTORNEY_F, SPROVIDER_EFF_DT, SPROVIDER_EXP_DT) " +
                      "VALUES (4600001, 1, 7700, 'N', '2030-01-01', NULL), (4600001, 2, 7700, 'Y', '2031-01-01', NULL), (4600001, 1, 7701, 'N', '2030-01-01', '2030-12-31')");
            var client = new OOServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(hosts.PermitUicUrl("/WCF/OOService.svc")));

            McsPermitSrvcProviderDto provider = Assert.Single(client.getMcsPermitSrvcProviderDtosByAccountNbr(4600001));
            Assert.Equal(7700, provider.SrvcPrvdrId);
            Assert.Equal("Y", provider.PwrOfAttorneyF);
            // An account with no provider rows gives an empty list, not null.
            Assert.Empty(client.getMcsPermitSrvcProviderDtosByAccountNbr(4600002));
        }

        [Fact]
        public void TheAccountsPermitsAPageAtATimeAsTheCustomerMergeReadsThem()
        {
            // The LAST_UPD_TS values run EX1 (03-01), EX3 (03-02), EX2 (03-03). That ascending
            // order is the order both reads expect, and it is not the order of permit month.
            hosts.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, EXEMPTION_CODE, LAST_UPD_TS) " +
                      "VALUES (4700001, 'SN01', 2031, 3, 1, 0, '2031-03-10', 'EX1', '2031-03-01'), (4700001, 'AN01', 2031, 4, 1, 0, '2031-04-01', 'EX2', '2031-03-03'), " +
                      "(4700001, 'SN01', 2031, 5, 2, 0, '2031-05-01', 'EX3', '2031-03-02')");
            var client = new OOServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(hosts.PermitUicUrl("/WCF/OOService.svc")));
            // The service fills total through the ref parameter with the account's full row count,
            // whatever page size was asked for. The all variable is filled the same way but never
            // checked.
            int total = 0, all = 0;

            // Start 0 and size 2 ask for the first two rows: EX1 and EX3, while total still
            // reports 3.
            var firstTwo = client.getPermitDtoListByPermitAccountNbr(4700001, 0, 2, ref total);
            var upTo500 = client.getPermitDtoListByPermitAccountNbr(4700001, 0, 500, ref all);

            Assert.Equal(3, total);
            Assert.Equal(new[] { "EX1", "EX3" }, firstTwo.Select(p => p.ExemptionCode).ToArray());
            Assert.Equal(new[] { "EX1", "EX3", "EX2" }, upTo500.Select(p => p.ExemptionCode).ToArray());
        }

        [Fact]
        public void TheRmsAgentReadsTheInvoicesSupplementAndItsFees()
        {
            // Two fees belong to supplement 0 and one fee of 99.00 to supplement 1, so the
            // supplement argument must filter them.
            hosts.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, INVOICE_NBR, PERMIT_NBR, OFFICE_ID, LAST_UPD_USERID) " +
                      "VALUES (4800001, 'SN01', 2031, 3, 1, 0, 890001, 'SN31000003', 'HQ', 'CLERK'); " +
                      "INSERT INTO coo.MCS_PERMIT_ODOW_SUP_FEE (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, ADM_FEE_TYPE, ADM_FEE_M, GL_CD) " +
                      "VALUES (4800001, 'SN01', 2031, 3, 1, 0, 'NPF', 45.00, 'GL1'), (4800001, 'SN01', 2031, 3, 1, 0, 'ESC', 10.00, 'GL2'), (4800001, 'SN01', 2031, 3, 1, 1, 'NPF', 99.00, 'GL1')");
            IRmsService client = new ChannelFactory<IRmsService>(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(hosts.PermitUicUrl("/WCF/RMSService.svc"))).CreateChannel();

            ODSupplementDto supplement = client.getSupplemetDetailsByInvoiceNbr(890001);
            // With supNbr 0 only the 45.00 and 10.00 fees match, and the 99.00 fee of supplement 1
            // is left out.
            var fees = client.getSupplementFeeList(4800001, "SN01", 2031, 1, 0, 3);

            Assert.Equal("SN31000003", supplement.PermitNbr);
            // The fees are sorted before comparison so the test doesn't depend on the order the
            // service returns them in.
            Assert.Equal(new[] { "ESC 10.00", "NPF 45.00" }, fees.Select(f => f.Adm_FeeType + " " + f.Adm_FeeAmount.ToString("0.00")).OrderBy(f => f).ToArray());
            // Supplement 2 has no fee rows, so the list is empty.
            Assert.Empty(client.getSupplementFeeList(4800001, "SN01", 2031, 1, 2, 3));
        }

        [Fact]
        public void ThePaymentReportReadsTheSupplementsOfAFinancialTransaction()
        {
            // FINANCIAL_TRANS 990001 covers two supplements on different accounts, and 990002
            // covers one. No supplement uses 990003.
            hosts.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, FINANCIAL_TRANS, INVOICE_NBR, PERMIT_NBR, OFFICE_ID, LAST_UPD_USERID) " +
                      "VALUES (4900001, 'SN01', 2031, 3, 1, 0, 990001, 891001, 'SN31000004', 'HQ', 'CLERK'), (4900002, 'AN01', 2031, 4, 1, 0, 990001, 891002, 'AN31000005', 'HQ', 'CLERK'), " +
                      "(4900003, 'SN01', 2031, 4, 1, 0, 990002, 891003, 'SN31000006', 'HQ', 'CLERK')");
            var client = new OOServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(hosts.PermitUicUrl("/WCF/OOService.svc")));

            var supplements = client.getSupplementDtosByFinancialTrans(990001);

            // The permit numbers are sorted because only which supplements share the transaction
            // is checked, not their order.
            Assert.Equal(new[] { "AN31000005", "SN31000004" }, supplements.Select(d => d.PermitNbr).OrderBy(n => n).ToArray());
            Assert.Equal(891003, Assert.Single(client.getSupplementDtosByFinancialTrans(990002)).InvoiceNbr);
            Assert.Empty(client.getSupplementDtosByFinancialTrans(990003));
        }
    }
}
