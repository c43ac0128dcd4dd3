using System;
using GenUtil.Util.Extensions.Common;
using PermitGenUtil.Util;
using PermitDataAccess.DataAccess.OO;
using PermitDataAccess.DataAccess.Vo;
using GenUtil.Dto.OO.Vo;
using PermitGenUtil.Util.Extensions.Common;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// Supplies the daily message text.
    /// </summary>
    public interface TodaysThoughtService
    {
        String GetTodaysThought();
    }
}
