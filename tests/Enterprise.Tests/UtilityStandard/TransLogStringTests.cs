/*
 * Round-trip tests for transaction-log strings on DTOs from several namespaces. Each test fills a
 * DTO through setters or object initializers and serializes it with getString. It then passes that
 * string to setObject on a fresh instance and compares the getters. The string is the only link
 * between the two instances, so a pass shows that getString and setObject agree on where each
 * asserted field sits and how it is typed. Fields that are set but not asserted still go into the
 * string that the reader has to parse.
 */
using Utility.Standard.Dto.IRP;
using Xunit;

namespace Enterprise.Tests.UtilityStandardTests
{
    /// <summary>A DTO's getString is what the transaction log stores; setObject reads it back for the log inquiry and the back-out.</summary>
    public class TransLogStringTests
    {
        /// <summary>
        /// The amounts 1, 2 and 3.50 are all different, so a field read from another field's slot
        /// shows up as a wrong value. AudTrans is written but only the later fields are checked.
        /// </summary>
        [Fact]
        public void ADepositTrackReadsBackEachAmountInItsOwnField()
        {
            DepositTrackDto logged = new DepositTrackDto();
            logged.setAudTrans(1);
            logged.setFinancialTrans(2);
            // Decimal equality ignores scale, so a read-back of 3.5m would also satisfy the later
            // Assert.Equal against 3.50m.
            logged.setAdjOverPayM(3.50m);
            logged.setLastUpdUserId("U1");

            DepositTrackDto read = new DepositTrackDto();
            // Writing and reading use separate instances, so nothing asserted can come from state
            // left on the logged object.
            read.setObject(logged.getString());

            Assert.Equal(2, read.getFinancialTrans());
            Assert.Equal(3.50m, read.getAdjOverPayM());
            Assert.Equal("U1", read.getLastUpdUserId());
        }

        [Fact]
        public void AVehicleFeeReadsBackItsWorkstation()
        {
            VehicleFeeDto read = new VehicleFeeDto();
            // Only WorkStationId is initialized. The rest of the default-constructed DTO also goes
            // through getString, and setObject must parse it without throwing before the assertion
            // is reached.
            read.setObject(new VehicleFeeDto { WorkStationId = "WS1" }.getString());

            Assert.Equal("WS1", read.WorkStationId);
        }

        [Fact]
        public void AClientAddressReadsBackItsEffectiveAndExpiryDates()
        {
            Utility.Standard.Dto.OO.ODClientAddrDto logged = new Utility.Standard.Dto.OO.ODClientAddrDto();
            // Both dates are at midnight, so equality checks only year, month and day. The two
            // dates differ in both year and day, so swapped effective and expiry values would fail
            // the assertions.
            logged.setAddEffDate(new System.DateTime(2026, 1, 15));
            logged.setAddExpDate(new System.DateTime(2027, 1, 14));

            Utility.Standard.Dto.OO.ODClientAddrDto read = new Utility.Standard.Dto.OO.ODClientAddrDto();
            read.setObject(logged.getString());

            Assert.Equal(new System.DateTime(2026, 1, 15), read.getAddEffDate());
            Assert.Equal(new System.DateTime(2027, 1, 14), read.getAddExpDate());
        }

        [Fact]
        public void AWorkQueueAssignmentReadsBackWorkstationEmailAndCycle()
        {
            // The email value contains '@' and '.', so the test checks that those characters
            // survive the log string unchanged.
            Utility.Standard.Dto.OO.McsWorkQueueAssignDto logged = new Utility.Standard.Dto.OO.McsWorkQueueAssignDto
            { WorkStationId = "WS1", EmailId = "a@b.ca", QueueCycle = 3 };

            Utility.Standard.Dto.OO.McsWorkQueueAssignDto read = new Utility.Standard.Dto.OO.McsWorkQueueAssignDto();
            read.setObject(logged.getString());

            Assert.Equal("WS1", read.WorkStationId);
            Assert.Equal("a@b.ca", read.EmailId);
            Assert.Equal(3, read.QueueCycle);
        }

        [Fact]
        public void ALetterReadsBackItsTemplateVersion()
        {
            Utility.Standard.Dto.OO.LetterDto logged = new Utility.Standard.Dto.OO.LetterDto();
            logged.setLetterId(7);
            logged.setTemplateVersion(2);

            Utility.Standard.Dto.OO.LetterDto read = new Utility.Standard.Dto.OO.LetterDto();
            read.setObject(logged.getString());

            // LetterId is 7 and TemplateVersion is 2, so reading either value from the other's
            // position fails.
            Assert.Equal(7, read.getLetterId());
            Assert.Equal(2, read.getTemplateVersion());
        }

        [Fact]
        public void APermitActivityReadsBackItsOfficeWorkstationAndMonth()
        {
            Utility.Standard.Dto.OO.PermitActivityLogDto logged = new Utility.Standard.Dto.OO.PermitActivityLogDto();
            logged.setActivityCode("ISSUE");
            logged.setOfficeId("OF1");
            logged.setWorkStationId("WS1");
            // PermitMm is assigned as a property while the other fields use setters. Both kinds
            // have to reach the log string for all four assertions to hold.
            logged.PermitMm = 7;

            Utility.Standard.Dto.OO.PermitActivityLogDto read = new Utility.Standard.Dto.OO.PermitActivityLogDto();
            read.setObject(logged.getString());

            Assert.Equal("ISSUE", read.getActivityCode());
            Assert.Equal("OF1", read.getOfficeId());
            Assert.Equal("WS1", read.getWorkStationId());
            Assert.Equal(7, read.PermitMm);
        }

        [Fact]
        public void ATemplateFieldReadsBackItsTypeAndFreeEntryFlag()
        {
            Utility.Standard.Dto.OO.TemplateFieldsDto logged = new Utility.Standard.Dto.OO.TemplateFieldsDto();
            logged.setFieldId("F1");
            logged.setTemplateId("T1");
            logged.setTemplateVersion(2);
            logged.setTableId(3);
            logged.setTemplateType("P");
            logged.setFreeEntryF("Y");

            Utility.Standard.Dto.OO.TemplateFieldsDto read = new Utility.Standard.Dto.OO.TemplateFieldsDto();
            read.setObject(logged.getString());

            // TableId is 3 and TemplateVersion is 2, so this assertion fails if TableId picks up
            // the version value.
            Assert.Equal(3, read.getTableId());
            Assert.Equal("P", read.getTemplateType());
            Assert.Equal("Y", read.getFreeEntryF());
        }

        [Fact]
        public void AClientReadsBackItsNyIdBondAndWorkstation()
        {
            Utility.Standard.Dto.Enterprise.EntClientDto logged = new Utility.Standard.Dto.Enterprise.EntClientDto();
            logged.setCan(12);
            // NyId and Bond_Nbr are set as properties next to the setter-based Can. Bond_Nbr also
            // carries a hyphen that must come back intact.
            logged.NyId = 345;
            logged.Bond_Nbr = "B-77";
            logged.WorkstationId = "WS1";

            Utility.Standard.Dto.Enterprise.EntClientDto read = new Utility.Standard.Dto.Enterprise.EntClientDto();
            read.setObject(logged.getString());

            Assert.Equal(12, read.getCan());
            Assert.Equal(345, read.NyId);
            Assert.Equal("B-77", read.Bond_Nbr);
            Assert.Equal("WS1", read.WorkstationId);
        }

        [Fact]
        public void APermitRouteReadsBackItsDirection()
        {
            Utility.Standard.Dto.Routing.McsPermitRouteDto logged = new Utility.Standard.Dto.Routing.McsPermitRouteDto
            { Origin = "TORONTO", Destination = "OTTAWA", RouteDirection = "NORTH ON HWY 400" };

            Utility.Standard.Dto.Routing.McsPermitRouteDto read = new Utility.Standard.Dto.Routing.McsPermitRouteDto();
            read.setObject(logged.getString());

            Assert.Equal("OTTAWA", read.Destination);
            // RouteDirection contains spaces, so the reader must return the whole text rather than
            // just its first word.
            Assert.Equal("NORTH ON HWY 400", read.RouteDirection);
        }

        [Fact]
        public void AWorkQueueItemWithNoAgentYetIsLoggedAndReadBack()
        {
            Utility.Standard.Dto.OO.ODWorkQueueDto logged = new Utility.Standard.Dto.OO.ODWorkQueueDto();
            logged.setQueueId(11);
            logged.setAccountNbr(1205);
            logged.setQueueType("OS");
            logged.setStatus("N");

            Utility.Standard.Dto.OO.ODWorkQueueDto read = new Utility.Standard.Dto.OO.ODWorkQueueDto();
            read.setObject(logged.getString());

            Assert.Equal(11, read.getQueueId());
            Assert.Equal("OS", read.getQueueType());
            Assert.Equal("N", read.getStatus());
            // QueueAgent is never set. This assertion requires the read-back to give an empty
            // string for it, not null.
            Assert.Equal("", read.getQueueAgent());
        }

        [Fact]
        public void APermitWithNoRequesterNameIsLoggedAndReadBack()
        {
            Utility.Standard.Dto.OO.ODPermitDto logged = new Utility.Standard.Dto.OO.ODPermitDto();
            logged.setAccountNbr(1205);
            logged.setPermitCD("OS");
            logged.setPermitStatus("A");
            logged.setRequestType("W");

            Utility.Standard.Dto.OO.ODPermitDto read = new Utility.Standard.Dto.OO.ODPermitDto();
            read.setObject(logged.getString());

            Assert.Equal("OS", read.getPermitCD());
            Assert.Equal("A", read.getPermitStatus());
            // RequesterName is never set, so the read-back must give an empty string. RequestType,
            // which is set, must still land in its own field.
            Assert.Equal("", read.getRequesterName());
            Assert.Equal("W", read.getRequestType());
        }

        [Fact]
        public void AVehicleDocumentReadsBackItsStatusAndReferenceNumber()
        {
            McsDocumentRelIrpDto read = new McsDocumentRelIrpDto();
            read.setObject(new McsDocumentRelIrpDto { DocNbr = 5, DocStatus = "R", DocRefNbr = 4000000001, WorkStationId = "WS1" }.getString());

            Assert.Equal(5, read.DocNbr);
            Assert.Equal("WS1", read.WorkStationId);
            Assert.Equal("R", read.DocStatus);
            // 4000000001 is above int.MaxValue (2,147,483,647), so the round trip covers a
            // reference number that needs more than 32 bits.
            Assert.Equal(4000000001, read.DocRefNbr);
        }
    }
}
