/*
 * Works out the start date for a daily permit batch run and checks a permit driver record for
 * missing required fields. The start date comes from the previous successful run that
 * OnlineBatchProcessDao returns for a batch code. The field check uses no data access and returns
 * a message fragment, which is empty when the record passes.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class PermitDriverDailyQueryService : IPermitDriverDailyQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(PermitDriverDailyQueryService));

        private readonly OnlineBatchProcessDao _batchProcessDao = null;
        private readonly PermitDriverDailyDao _permitDriverDailyDao = null;

        public PermitDriverDailyQueryService(OnlineBatchProcessDao batchProcessDao, PermitDriverDailyDao permitDriverDailyDao)
        {
            _permitDriverDailyDao = permitDriverDailyDao;
            _batchProcessDao = batchProcessDao;
        }

        /// <summary>
        /// The previous successful run is always queried, but its StartTs is used only when
        /// BatchCode is not blank and a record came back. Otherwise the result is midnight of
        /// DateTime.Today minus one day.
        /// </summary>
        public DateTime getFromDateforPermitCviewDaily(string BatchCode)
        {
            DateTime startDate = DateTime.Today.AddDays(-1);
            OnlineBatchProcessDto onlineBatchProcessDto = _batchProcessDao.getPreviousSuccessbatchDetail(BatchCode);
            
            if (StringUtil.isNotBlank(BatchCode))
            {
                if (onlineBatchProcessDto != null)
                    startDate = onlineBatchProcessDto.StartTs;
            }
            return startDate;
        }

        /// <summary>
        /// Checks stop at the first failure, so at most one message is returned, in this order:
        /// permit number, model year, make, start date, USDOT. Each message starts with " : " so a
        /// caller can append it to other text, and an empty string means every check passed.
        /// </summary>
        public string validateMandatoryFields(PermitDriverDailyDto permitDriverDailyDto)
        {
            string message = "";
            #region Mandatory Fields

            string PlateNum = permitDriverDailyDto.PlateNbr;
            string PermitNumber = permitDriverDailyDto.PermitNbr;
            string CanNbr = permitDriverDailyDto.AccountNbr.ToString();
            string VehicleType = permitDriverDailyDto.VehicleType;
            string ModelCCYY = permitDriverDailyDto.ModelCCYY.ToString();
            string ModelMake = permitDriverDailyDto.ModelMake;
            if (StringUtil.isBlank(PermitNumber))
                message = " : PERMIT_NUMBER is blank";
            else if (StringUtil.isBlank(ModelCCYY) || StringUtil.ConvertToInt(ModelCCYY) <= 0)
                message = " : VEH_CCYY YEAR is blank";
            else if (StringUtil.isBlank(ModelMake))
                message = " : VEH_MAKE is blank";
            else if (permitDriverDailyDto.PermitStartDate.Equals(DateTime.MinValue))
                message = " : PERMIT_START_DATE is null";
            else if ((StringUtil.isBlank(permitDriverDailyDto.UsdotNbr.ToString())))
                message = " : USDOT is null";
            #endregion

            return message;
        }
    }
}
