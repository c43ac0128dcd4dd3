/*
 * Returns the township code list by passing the request straight to the TownshipDao given to the
 * constructor.
 */
using System.Collections.Generic;
using Utility.Standard.Util;
using EntDataLayer.Dao;
using Utility.Standard.Dto.Enterprise;

using IRPServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class TownshipQueryService : ITownshipQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(TownshipQueryService));
        private readonly TownshipDao _townshipDao;

        public TownshipQueryService(TownshipDao townshipDao)
        {
            _townshipDao = townshipDao;
        }

        /// <summary>
        /// The empty list created first is replaced by the DAO result, so callers get exactly what
        /// the DAO returns.
        /// </summary>
        public List<TownshipDto> getCdTownshipDtos()
        {
            List<TownshipDto> townshipDtoList = new List<TownshipDto>();

            townshipDtoList = _townshipDao.getCdTownshipDtos();

            return townshipDtoList;
        }
    }
}
