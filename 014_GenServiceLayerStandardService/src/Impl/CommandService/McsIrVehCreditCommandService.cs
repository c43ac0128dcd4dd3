/*
 * Passes vehicle credit updates and deletes straight to the injected McsIrVehCreditDao and logs a
 * debug line on entry and exit of each call. Any exception from the DAO is logged at fatal level
 * and rethrown as a plain Exception. Its message names the method, and the original is kept as
 * InnerException, so callers see one exception type whatever went wrong in the data layer. The
 * class holds no state beyond the DAO and a shared static logger.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Unity;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsIrVehCreditCommandService : IMcsIrVehCreditCommandService
    {
        /// <summary>
        /// Static, so one logger is shared by every service object of this class.
        /// </summary>
        private static readonly AppLogger Applogger = new AppLogger(typeof(McsIrVehCreditCommandService));

        private readonly McsIrVehCreditDao _McsIrVehCreditDao;

        /// <summary>
        /// The DAO is kept for the object's lifetime and is not checked for null here. A null DAO
        /// only shows up on the first call, as a NullReferenceException caught and rethrown
        /// wrapped.
        /// </summary>
        public McsIrVehCreditCommandService(McsIrVehCreditDao mcsIrVehCreditDao)
        {
            _McsIrVehCreditDao = mcsIrVehCreditDao;
        }

        public void updateMcsIrVehCreditDto(McsIrVehCreditDto mcsIrCreditVehDto)
        {
            {
                Applogger.debug("Entering McsIrVehCreditServiceImpl.updateMcsIrVehCreditDto()");

                try
                {
                    // The DTO is forwarded unchanged, with no validation here.
                    _McsIrVehCreditDao.updateMcsIrVehCreditDto(mcsIrCreditVehDto);
                }
                catch (Exception ex)
                {
                    Applogger.fatal("Exception in McsIrVehCreditServiceImpl.updateMcsIrVehCreditDto():" + ex);
                    // The original exception is kept as InnerException. The exit debug line below
                    // is reached only when the DAO call succeeded.
                    throw new Exception("Exception in McsIrVehCreditServiceImpl.updateMcsIrVehCreditDto():" + ex.Message, ex);
                }
                finally { }

                Applogger.debug("Exiting McsIrVehCreditServiceImpl.updateMcsIrVehCreditDto()");
            }
        }

        /// <summary>
        /// All nine key values are forwarded unchanged and in the same order, so the DAO alone
        /// decides which row matches.
        /// </summary>
        public void deleteMcsIrVehCreditDto(int accountNbr, string crdtTypeInd, short flExpCcyy, short flExpMm, short flNbr, string jur, short supNbr, int vehId, int UID1)
        {
            Applogger.debug("Entering McsIrVehCreditServiceImpl.deleteMcsIrVehCreditDto()");

            try
            {
                _McsIrVehCreditDao.deleteMcsIrVehCreditDto(accountNbr, crdtTypeInd, flExpCcyy, flExpMm, flNbr, jur, supNbr, vehId, UID1);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in McsIrVehCreditServiceImpl.deleteMcsIrVehCreditDto():" + ex);
                throw new Exception("Exception in McsIrVehCreditServiceImpl.deleteMcsIrVehCreditDto():" + ex.Message, ex);
            }

            Applogger.debug("Exiting McsIrVehCreditServiceImpl.deleteMcsIrVehCreditDto()");
        }

        /// <summary>
        /// Unlike the single delete, this passes no jurisdiction or vehicle id, so the DAO is given
        /// only six values to match on.
        /// </summary>
        public void deleteMcsIrVehCreditDtos(int accountNbr, string crdtstatInd, short flExpCcyy, short flExpMm, short flNbr, short supNbr)
        {
            Applogger.debug("Entering McsIrVehCreditServiceImpl.deleteMcsIrVehCreditDtos()");
            try
            {
                _McsIrVehCreditDao.deleteMcsIrVehCreditDtos(accountNbr, crdtstatInd, flExpCcyy, flExpMm, flNbr, supNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in McsIrVehCreditServiceImpl.deleteMcsIrVehCreditDtos():" + ex);
                throw new Exception("Exception in McsIrVehCreditServiceImpl.deleteMcsIrVehCreditDtos():" + ex.Message, ex);
            }

            Applogger.debug("Exiting McsIrVehCreditServiceImpl.deleteMcsIrVehCreditDtos()");
        }
    }
}
