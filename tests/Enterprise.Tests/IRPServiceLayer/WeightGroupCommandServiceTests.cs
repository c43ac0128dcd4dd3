/*
 * Deletes weight group 3 of one fleet for expiry year 2026 and supplement 1 while the group lookup
 * returns rows from three supplements. It checks which rows reach the delete call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Deleting a weight group in one supplement (WeightGroupCommandService.deleteWeightGroup)
    /// on supplied weight rows of the group.
    /// </summary>
    public class WeightGroupCommandServiceTests
    {
        /// <summary>
        /// Rows differ only by expiry year and supplement number; account, fleet, group, month and
        /// jurisdiction OH stay fixed.
        /// </summary>
        private static WeightDto weight(short year, short sup)
        {
            WeightDto weight = new WeightDto { AccountNbr = 1001, FltNbr = 1, WgtGroupNbr = 3, FltExpCcYy = year, FltExpMm = 6, SupNbr = sup };
            weight.setJuris("OH");
            return weight;
        }

        [Fact]
        public void DeletingAGroupInOneSupplementKeepsTheWeightsOfItsOtherSupplements()
        {
            IrpTestSettings.Install();
            // Installs IrpTestSettings as the IRP settings only when none are set, so a value left
            // by another test is kept.
            if (Constants.IrpSettings == null)
            {
                Constants.IrpSettings = DispatchProxy.Create<IIrpSettings, IrpTestSettings>();
            }
            IrpFakes fakes = new IrpFakes();
            fakes.Of<WeightGroupSelectionDao>().Returns["getWeightByWgtGrpNbr"] = a => new List<WeightDto> { weight(2026, 0), weight(2026, 1), weight(2025, 1) };

            fakes.Build<WeightGroupCommandService>().deleteWeightGroup(1001, 1, 3, 2026, 6, 1, new SessionContext());

            var deleted = fakes.Of<WeightGroupDao>().Calls.Where(c => c.Method == "deleteWeightForJur").Select(c => ((short)c.Args[2], (short)c.Args[4]));
            // Of the rows (2026,0), (2026,1) and (2025,1), only the one matching both year and
            // supplement is deleted; the third and fifth arguments of deleteWeightForJur are read
            // as year and supplement.
            Assert.Equal(new[] { ((short)2026, (short)1) }, deleted);
        }
    }
}
