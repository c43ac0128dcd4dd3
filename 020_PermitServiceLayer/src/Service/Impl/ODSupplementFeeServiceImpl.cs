/*
 * Lists the fee lines of a permit supplement through one supplement-fee DAO set up in the
 * constructor. The key is account, permit code, year, sequence, supplement number and permit
 * month. It is passed to the DAO as given. A DAO failure is logged with those values and rethrown
 * as a BusinessException.
 */
using System.Collections.Generic;
using System;

using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using static GenUtil.Util.Constants;

using GenServiceLayer.Util;

using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class ODSupplementFeeServiceImpl : ODSupplementFeeService
    {
        private static AppLogger logger = new AppLogger(typeof(ODSupplementFeeServiceImpl));
        ODSupplementFeeDao odSupplementFeeDao;

        public ODSupplementFeeServiceImpl()
        {
            odSupplementFeeDao = odowDaoFactory.getODSupplementFeeDao();
        }

        public List<ODSuppFeeDto> getSupplementFeeList(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering ODSupplementFeeServiceImpl.getSupplementFee()");

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNumber", accountNumber);
            paras.Add("permitCd", permitCd);
            paras.Add("permitCcyy", permitCcyy);
            paras.Add("seqNbr", seqNbr);
            paras.Add("supNbr", supNbr);
            paras.Add("permitMm", permitMm);

            // Stays null only until the DAO returns; the list is passed back as is, so the caller
            // gets whatever the DAO gives for no rows.
            List<ODSuppFeeDto> odSupp = null;
            try
            {
                odSupp = odSupplementFeeDao.getSupplementFeeList(accountNumber, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODSupplementFeeServiceImpl.getSupplementFee() " + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                // The message appends the innermost exception's full ToString text, and the
                // original exception is kept as the inner exception.
                throw new BusinessException("Exception while inserting ODSupplementFeeServiceImpl.getSupplementFee() to database." + e.GetBaseException()?.ToString(), e);
            }
            return odSupp;
        }
    }
}
