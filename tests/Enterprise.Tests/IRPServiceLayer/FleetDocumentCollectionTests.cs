/*
 * Checks FleetCommandService.fleetDocumentCollectionFromUpdateDocument when the fleet already has
 * a stored POA relation with document number 11. The service gets POA and SGN documents and their
 * relations for account 100, fleet 1, expiring June 2026. The stored POA relation is updated with
 * its number kept, while the new SGN document and its relation are inserted. The static
 * IrpSettings is swapped for a fake when none is installed and restored in finally.
 */
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// A fleet's documents saved (FleetCommandService.fleetDocumentCollectionFromUpdateDocument) when the fleet already
    /// has a stored fleet document: a stored type is updated, a new type is inserted with its relation.
    /// </summary>
    public class FleetDocumentCollectionTests
    {
        [Fact]
        public void ANewDocumentTypeIsInsertedBesideTheFleetsStoredOne()
        {
            IrpTestSettings.Install();
            // Kept so the finally block can put back exactly what was published, even null.
            IIrpSettings published = Constants.IrpSettings;
            var fakes = new IrpFakes();
            try
            {
                Constants.IrpSettings = published ?? (IIrpSettings)fakes.Get(typeof(IIrpSettings));
                // The fleet's stored relation: a POA document numbered 11, returned for any key.
                fakes.Of<McsDocumentRelIrpDao>().Returns["getMcsDocumentRelIrpDtoList"] = a => new List<McsDocumentRelIrpDto> { new McsDocumentRelIrpDto { DocType = "POA", DocNbr = 11 } };
                FleetCommandService service = fakes.Build<FleetCommandService>();
                SessionContext context = new SessionContext();
                context.setAccountNumber(100);
                context.setFleetNumber(1);
                context.setFleetExpCcYy(2026);
                context.setFleetExpMm(6);

                // Documents and relations are given in the same order, POA then SGN.
                var documents = new List<McsDocumentDto> { new McsDocumentDto { DocType = "POA" }, new McsDocumentDto { DocType = "SGN" } };
                var relations = new List<McsDocumentRelIrpDto> { new McsDocumentRelIrpDto { DocType = "POA" }, new McsDocumentRelIrpDto { DocType = "SGN" } };
                service.fleetDocumentCollectionFromUpdateDocument(documents, relations, context, "N");

                // Only SGN, the type without a stored relation, gets a new document row.
                Assert.Equal("SGN", ((McsDocumentDto)fakes.Of<McsDocumentDao>().Calls.Single(c => c.Method == "insertMcsDocumentDto").Args[0]).DocType);
                var inserted = (McsDocumentRelIrpDto)fakes.Of<McsDocumentRelIrpDao>().Calls.Single(c => c.Method == "insertMcsDocumentRelIrpDto").Args[0];
                Assert.Equal("SGN", inserted.DocType);
                // The new relation takes fleet number 1 from the session.
                Assert.Equal((short)1, inserted.FlNbr);
                // The stored POA relation is updated and keeps its document number 11.
                Assert.Equal(11, ((McsDocumentRelIrpDto)fakes.Of<McsDocumentRelIrpDao>().Calls.Single(c => c.Method == "updateMcsDocumentRelIrpDto").Args[0]).DocNbr);
            }
            finally
            {
                // Restored even when an assertion fails, so a fake never stays published for later
                // tests.
                Constants.IrpSettings = published;
            }
        }
    }
}
