/*
 * Checks that the application status query rejects a whitespace-only PSUID. The service comes from
 * odowServiceLocator and does not throw: it returns a list holding one error item with code
 * INVALID_REQUEST.
 */
using System.Collections.Generic;
using PermitServiceLayer.Service;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitService
{
    public class ApplicationStatusQueryTests
    {
        [Fact]
        public void ABlankPsuidIsAnInvalidRequestBeforeAnyLookup()
        {
            var criteria = new ApplicationStatusQueryCriteria
            {
                PSUID = "  ",
                ApplicationNumbers = new List<string> { "1001" }
            };

            // .Result blocks on the async call, so the test runs synchronously.
            var results = odowServiceLocator.getApplicationStatusQueryService().GetApplicationStatusesAsync(criteria).Result;

            var item = Assert.Single(results);
            Assert.True(item.HasError);
            Assert.Equal("INVALID_REQUEST", item.ErrorCode);
            Assert.Equal("PSUID is required.", item.ErrorMessage);
        }
    }
}
