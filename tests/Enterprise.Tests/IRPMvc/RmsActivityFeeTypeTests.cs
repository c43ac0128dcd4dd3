using System.Collections.Generic;
using System.Reflection;
using IRPDataLayer.Standard.Dao;
using IRPMvc.Core.Controllers.API;
using Utility.Standard.Dto.IRP;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The IRP RMS activity API's vehicle supplement fees by fee type (API/IRPRMSActivity/getVehSuppFeeListbyFeeType),
    /// which 028's RMS agent counts per fee type (its RPT replacement plate fees), answers the DAO's rows (no database: the DAO is a stand-in).
    /// </summary>
    public class RmsActivityFeeTypeTests
    {
        /// <summary>A vehicle supplement fee DAO whose fee type lookup finds two vehicles' fees.</summary>
        public class TwoFeesDao : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                if (targetMethod.Name == nameof(VehSupFeeDao.getVehSuppFeeListbyFeeType))
                    return new List<VehicleSuppFeeDto>
                    {
                        new VehicleSuppFeeDto { AccountNbr = (int)args[0], VehicleId = 11, AdmFeeType = (string)args[5], AdmFeeM = 25.00m },
                        new VehicleSuppFeeDto { AccountNbr = (int)args[0], VehicleId = 12, AdmFeeType = (string)args[5], AdmFeeM = 40.50m }
                    };
                return null;
            }
        }

        [Fact]
        public void The_fees_of_a_fee_type_are_answered_with_their_amounts()
        {
            var controller = new IRPRMSActivityController(null, null, null, null, null, null, null, null, null, null,
                DispatchProxy.Create<VehSupFeeDao, TwoFeesDao>());

            List<VehicleSuppFeeDto> fees = controller.getVehSuppFeeListbyFeeType(500001, 1, 2025, 12, 2, "RPT");

            Assert.Equal(new[] { (11, "RPT", 25.00m), (12, "RPT", 40.50m) },
                fees.ConvertAll(f => (f.VehicleId, f.AdmFeeType, f.AdmFeeM)));
        }
    }
}
