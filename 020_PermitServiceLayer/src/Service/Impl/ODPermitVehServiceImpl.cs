/*
 * Exposes permit vehicle lookups by passing each call through to one shared permit vehicle DAO.
 * Every public method follows the same pattern: log entry, copy the arguments into a name-to-value
 * map, call the DAO, and log exit. The map is used only when the DAO throws. In that case it is
 * written to the fatal log with the exception, which is then rethrown wrapped in a
 * BusinessException. The inquiry-tree method also takes the caller's total record count by
 * reference and fills it in on the first page request.
 */
using System.Collections.Generic;
using System.Data;
using System;

using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using static GenUtil.Util.Constants;

using GenServiceLayer.Util;

using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Stateless apart from the DAO reference, so one instance can serve any number of calls;
    /// results come back exactly as the DAO returns them, including null.
    /// </summary>
    public class ODPermitVehServiceImpl : ODPermitVehService
    {
        private static AppLogger logger = new AppLogger(typeof(ODPermitServiceImpl));
        ODPermitVehDao permitVehDao;

        public ODPermitVehServiceImpl()
        {
            // The DAO is obtained once per instance from odowDaoFactory, and every method on this
            // object reuses it.
            permitVehDao = odowDaoFactory.getpermitVehDao();
        }

        public ODPermitVehDto[] getPermitVehDto(int accountNbr, string permitCD, short permitCCYY, int seqNbr, short supNbr)
        {
            ODPermitVehDto[] permitVehDto = null;
            logger.debug("Entering ODPermitVehServiceImpl.getPermitVehDto()");

            // Built before the call only so that the fatal log can show which permit key failed;
            // it has no effect on the query.
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("permitCD", permitCD);
            paras.Add("permitCCYY", permitCCYY);
            paras.Add("seqNbr", seqNbr);
            paras.Add("supNbr", supNbr);

            try
            {
                // Returns all vehicle records for one permit supplement, identified by account,
                // permit code, year, sequence and supplement number.
                permitVehDto = permitVehDao.getPermitVehDto(accountNbr, permitCD, permitCCYY, seqNbr, supNbr);
            }
            catch (Exception e)
            {
                // The log line carries the parameter values; the exception handed to
                // BusinessException keeps the original as its inner exception, so the DAO's stack
                // trace is not lost.
                logger.fatal("Exception at ODPermitVehServiceImpl.getPermitVehDto()" + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new BusinessException("Exception at ODPermitVehServiceImpl.getPermitVehDto(): " + e.Message, e);
            }
            logger.debug("exiting ODPermitVehServiceImpl.getPermitVehDto()");
            return permitVehDto;
        }

        /// <summary>
        /// Same flow as getPermitVehDto, but the key has no supplement number, so the DAO is asked
        /// for the renewal view of the whole permit sequence.
        /// </summary>
        public ODPermitVehDto[] getPermitVehDtoForRenewal(int accountNbr, string permitCD, short permitCCYY, int seqNbr)
        {
            ODPermitVehDto[] permitVehDto = null;
            logger.debug("Entering ODPermitVehServiceImpl.getPermitVehDtoForRenewal()");

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("permitCD", permitCD);
            paras.Add("permitCCYY", permitCCYY);
            paras.Add("seqNbr", seqNbr);


            try
            {
                permitVehDto = permitVehDao.getPermitVehDtoForRenewal(accountNbr, permitCD, permitCCYY, seqNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at ODPermitVehServiceImpl.getPermitVehDtoForRenewal()" + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new BusinessException("Exception at ODPermitVehServiceImpl.getPermitVehDtoForRenewal(): " + e.Message, e);
            }
            logger.debug("exiting ODPermitVehServiceImpl.getPermitVehDtoForRenewal()");
            return permitVehDto;
        }

        /// <summary>
        /// Narrows the permit supplement key with a vehicle id and a vehicle unique id to fetch one
        /// record; whatever the DAO yields for no match is passed back unchanged.
        /// </summary>
        public ODPermitVehDto getsingleRecord(int accountno, string permitcode, short permityear, int seqno, short suppno, int vehId, int vehUId)
        {
            ODPermitVehDto permitvehDto = null;
            logger.debug("Entering ODPermitVehServiceImpl.getsingleRecord()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountno", accountno);
            paras.Add("permitcode", permitcode);
            paras.Add("permityear", permityear);
            paras.Add("seqno", seqno);
            paras.Add("suppno", suppno);
            paras.Add("vehId", vehId);
            paras.Add("vehUId", vehUId);

            try
            {
                permitvehDto = permitVehDao.getsingleRecord(accountno, permitcode, permityear, seqno, suppno, vehId, vehUId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at ODPermitVehServiceImpl.getsingleRecord()" + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new BusinessException("Exception at ODPermitVehServiceImpl.getsingleRecord(): " + e.Message, e);
            }
            logger.debug("exiting ODPermitVehServiceImpl.getsingleRecord()");
            return permitvehDto;
        }

        /// <summary>
        /// Pages vehicle rows for an account and permit year; startIndex and count choose the page,
        /// and totalRecords is both input and output.
        /// </summary>
        public DataSet fetchPermitVehicleForInquiryTree(int acctNbr, short permityear, int startIndex, int count, string fromPrg, ref int totalRecords)
        {
            logger.debug("Entering ODPermitVehServiceImpl.fetchPermitVehicleForInquiryTree()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("acctNbr", acctNbr);
            paras.Add("permityear", permityear);
            paras.Add("startIndex", startIndex);
            paras.Add("count", count);
            paras.Add("fromPrg", fromPrg);
            // Records totalRecords as it was on entry, before any count query, so a failure log
            // shows what the caller passed in.
            paras.Add("totalRecords", totalRecords);

            DataSet permitVehDataSet = null;
            try
            {
                // The count query runs only when the caller passes 0. For example, the first page
                // call passes 0 and the DAO might return 140, which is written back to the caller.
                // The next page call passes 140 and skips the count. If an account truly has no
                // rows, the count stays 0 and is queried again on every call.
                if (totalRecords == 0)
                {
                    totalRecords = permitVehDao.fetchPermitVehicleCountForInquiryTree(acctNbr, permityear, fromPrg);
                }
                // The DAO takes its arguments in the order startIndex, fromPrg, count, which
                // differs from this method's own order; keep that in mind when editing this call.
                permitVehDataSet = permitVehDao.fetchPermitVehicleForInquiryTree(acctNbr, permityear, startIndex, fromPrg, count);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at ODPermitVehServiceImpl.fetchPermitVehicleForInquiryTree()" + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new BusinessException("Exception at ODPermitVehServiceImpl.fetchPermitVehicleForInquiryTree(): " + e.Message, e);
            }
            logger.debug("exiting ODPermitVehServiceImpl.fetchPermitVehicleForInquiryTree()");
            return permitVehDataSet;
        }
    }
}
