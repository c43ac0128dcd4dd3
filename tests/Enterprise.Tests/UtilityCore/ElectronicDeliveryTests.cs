using System.Linq;
using Utility.Core.Util;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.UtilityCoreTests
{
    /// <summary>
    /// The cart's electronic delivery check (AppUtil.validateElectronicDelivery). Messages come
    /// from the stand-in settings, which answer with the message code and its arguments.
    /// </summary>
    [Collection("UtilityCoreSettings")]
    public class ElectronicDeliveryTests
    {
        public ElectronicDeliveryTests()
        {
            Constants.UtilSettings = SettingsProxy.Create();
        }

        [Fact]
        public void A_fax_left_blank_is_reported_as_required()
        {
            AppErrors errors = new AppUtil(null, null).validateElectronicDelivery("F", "");

            Assert.Contains("GEN1226:Fax", errors.getIrpError().Select(e => e.Message));
        }
    }
}
