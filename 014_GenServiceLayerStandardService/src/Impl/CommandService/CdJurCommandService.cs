/*
 * Writes jurisdiction code records through CdJurDao and their address records through
 * CdJurAddrDao. updateCdJurDto is a plain pass-through. SetJurisdictionDetails runs its inserts
 * inside one ambient TransactionScope, so the jurisdiction and address inserts are completed
 * together. Failures are logged at fatal level and rethrown as a plain Exception with the original
 * inside.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CdJurCommandService : ICdJurCommandService
    {
        private static readonly AppLogger Applogger = new AppLogger(typeof(CdJurCommandService));

        private readonly CdJurDao _CdJurDao;
        private readonly CdJurAddrDao _CdJurAddrDao;
        public CdJurCommandService(CdJurDao cdJurDao, CdJurAddrDao cdJurAddrDao)
        {
            _CdJurDao = cdJurDao;
            _CdJurAddrDao = cdJurAddrDao;
        }

        public void updateCdJurDto(CdJurDto cdJurDto)
        {
            Applogger.debug("Entering CdJurServiceImpl.updateCdJurDto()");
            try
            {
                _CdJurDao.updateCdJurDto(cdJurDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CdJurServiceImpl.updateCdJurDto():" + ex.Message, ex);
                throw new Exception("Exception in CdJurServiceImpl.updateCdJurDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting CdJurServiceImpl.updateCdJurDto()");

        }

        /// <summary>
        /// Inserts the jurisdiction only when AppType is exactly "IRP" (an ordinal, case-sensitive
        /// match), and the address only when one is given. So a non-IRP type with an address
        /// inserts just the address, and a null cdJurDto throws and is wrapped.
        /// </summary>
        public void SetJurisdictionDetails(CdJurDto cdJurDto, CdJurAddrDto jurAddrDto) 
        {
            Applogger.debug("Entering in  UpdateJurServiceImpl.SetJurisdictionDetails()");

            try
            {
                var transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                // The arguments are hours, minutes and seconds, so the configured constant is a
                // number of minutes.
                transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
                TransactionScope transactionScope = null;
                // Required joins a transaction that is already ambient, if there is one, and
                // otherwise starts a new one.
                using (transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    if (cdJurDto.AppType == "IRP") _CdJurDao.insertCdJurDto(cdJurDto);
                    if (jurAddrDto != null)
                    {
                        _CdJurAddrDao.insertCdJurAddrDto(jurAddrDto);
                    }
                    // Must stay the last step inside the using block. If an exception skips it,
                    // disposing the scope aborts the transaction and the inserts enlisted in it do
                    // not commit.
                    transactionScope.Complete();
                }

            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in fetching UpdateJurServiceImpl().SetJurisdictionDetails() from database." + ex.Message, ex);
                throw new Exception("Exception while inserting UpdateJurServiceImpl.SetJurisdictionDetails() to database." + ex.Message, ex);
            }
            finally
            {

            }
            Applogger.debug("Ending UpdateJurServiceImpl.SetJurisdictionDetails()");
        }
    }
}
