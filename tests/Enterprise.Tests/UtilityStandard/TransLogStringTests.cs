using Utility.Standard.Dto.IRP;
using Xunit;

namespace Enterprise.Tests.UtilityStandardTests
{
    /// <summary>A DTO's getString is what the transaction log stores; setObject reads it back for the log inquiry and the back-out.</summary>
    public class TransLogStringTests
    {
        [Fact]
        public void ADepositTrackReadsBackEachAmountInItsOwnField()
        {
            DepositTrackDto logged = new DepositTrackDto();
            logged.setAudTrans(1);
            logged.setFinancialTrans(2);
            logged.setAdjOverPayM(3.50m);
            logged.setLastUpdUserId("U1");

            DepositTrackDto read = new DepositTrackDto();
            read.setObject(logged.getString());

            Assert.Equal(2, read.getFinancialTrans());
            Assert.Equal(3.50m, read.getAdjOverPayM());
            Assert.Equal("U1", read.getLastUpdUserId());
        }

        [Fact]
        public void AVehicleFeeReadsBackItsWorkstation()
        {
            VehicleFeeDto read = new VehicleFeeDto();
            read.setObject(new VehicleFeeDto { WorkStationId = "WS1" }.getString());

            Assert.Equal("WS1", read.WorkStationId);
        }
    }
}
