/*
 * Runs BatchQueryService.performCredential with faked dependencies on a job whose input cannot be
 * read, and checks that although the call throws, the response's Info holds a failure line naming
 * the job's account number.
 */
using System;
using System.Collections.Generic;
using IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>The batch credential run reports each failed job in its response (BatchQueryService.performCredential).</summary>
    public class BatchCredentialReportTests
    {
        public BatchCredentialReportTests()
        {
            // The shared test settings are installed before the service is built.
            IrpTestSettings.Install();
        }

        [Fact]
        public void A_job_that_fails_with_an_exception_is_reported_in_the_response()
        {
            BatchQueryService service = new IrpFakes().Build<BatchQueryService>();
            BatchResponse response = new BatchResponse();
            var details = new List<Tuple<string, string, string, string, string, string, Tuple<string, string, string, string, string>>>();
            // The account field of the job's input is not a number.
            BatchDto job = new BatchDto { ACCOUNT_NBR = 4711, InputParam = "X##1##2026##6##1##" };

            // Assert.Throws passes only for exactly Exception, not a subtype; the response is read
            // afterwards, so the failure line must be written before the throw.
            Assert.Throws<Exception>(() => service.performCredential(job, new AppErrors(), response, ref details));
            Assert.Contains("Batch Credential failed. [Account Number : 4711", response.Info.ToString());
        }
    }
}
