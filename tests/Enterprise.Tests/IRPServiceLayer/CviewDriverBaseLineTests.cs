using System;
using System.Data;
using System.Text;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.Impl.QueryService;
using Utility.Standard.Dto.IRP;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The CVIEW baseline's IFTA account record (T0019): its status code follows the client,
    /// account and fleet statuses.
    /// </summary>
    public class CviewDriverBaseLineTests
    {
        public CviewDriverBaseLineTests()
        {
            // Each test instance installs the shared IRP test settings before any service is
            // built.
            IrpTestSettings.Install();
        }

        /// <summary>An inactive account of an active client and fleet was sent as active (1).</summary>
        [Fact]
        public void AnInactiveIftaAccountOfAnActiveClientAndFleetIsSentInactive()
        {
            IrpFakes fakes = new IrpFakes();
            DataSet account = new DataSet();
            DataTable status = account.Tables.Add();
            status.Columns.Add("AC_STAT_IND");
            status.Columns.Add("IFTAAccStatusDate");
            status.Rows.Add("I", "03/01/2025");
            // The lambda casts the first argument to int, so the lookup must pass the account
            // number as an int, or the cast throws; any other account gets null.
            fakes.Of<CviewDailyDao>().Returns["getClientIFTAAccountStatus"] = a => (int)a[0] == 700 ? account : null;
            DataSet address = new DataSet();
            address.Tables.Add();
            // One empty table, so the address lookup yields no rows rather than a null DataSet.
            fakes.Of<CViewXMLBaseLineDao>().Returns["getFleetAddress"] = a => address;
            CViewDriverBaseLineQueryService service = fakes.Build<CViewDriverBaseLineQueryService>();

            McsCviewDriver19Dto record = service.getCViewDriverT0019Dto(new CViewXMLBaseLineDto
            {
                CAN = 700, FleetNumber = 1, FleetExpCCYY = (short)(DateTime.Today.Year + 1), AccountName = "ACME TRUCKING", SupStatusInd = "P",
                ClientStatus = "A", ClientLastUpdts = new DateTime(2024, 1, 15), IFTAStatusCode = "A", FleetStatusEffDt = new DateTime(2024, 1, 15)
            }, new StringBuilder());

            // Code 9 and the account row's date, 03/01/2025 read month first, show that the
            // account row overrides the baseline IFTAStatusCode of A for both fields.
            Assert.Equal("9", record.IftaStatusCode);
            Assert.Equal(new DateTime(2025, 3, 1), record.IftaStatusDate);
        }
    }
}
