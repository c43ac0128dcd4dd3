using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.DataLayer.Abstract.BasicDao;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleFeeDaoSql: BasicDao,VehicleFeeDao
    {
    }
}
