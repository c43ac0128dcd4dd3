/*
 * Fetches an account's report through a single report DAO that is set up in the constructor.
 * Failures are logged with the account number and rethrown as a BusinessException.
 */
using System.Collections.Generic;
using System;

using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using static GenUtil.Util.Constants;
using GenUtil.Util.OO;

using GenServiceLayer.Util;

using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class ODReportServiceImpl : ODReportService
    {
        private static AppLogger logger = new AppLogger(typeof(ODReportServiceImpl));
        ODReportDao reportDao;

        public ODReportServiceImpl()
        {
            reportDao = odowDaoFactory.getReportDao();
        }

        public ODReportDto getReport(int accountNbr)
        {
            logger.debug("Entering ODReportServiceImpl.getReport()");

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            ODReportDto reportdto = null;
            try
            {
                // Returns the DAO's DTO exactly as given, including null if the DAO yields none.
                reportdto = reportDao.getReport(accountNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODReportServiceImpl.getReport() " + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                // Unlike most of these services, the message appends the innermost exception's
                // full ToString text, including its stack, rather than only e.Message.
                throw new BusinessException("Exception while fetching ODReportServiceImpl.getReport() from database." + e.GetBaseException()?.ToString(), e);
            }
            logger.debug("Exiting ODReportServiceImpl.getReport()");
            return reportdto;
        }
    }
}
