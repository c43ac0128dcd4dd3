/*
 * Wraps MvCustCrEscrowDao insert, update and delete of customer escrow records. Each method logs
 * entry at debug level and passes the call to the DAO. A failure is logged as fatal and rethrown
 * as a new Exception with a prefixed message and the original as inner exception, and the exit
 * line is logged only on success. None of the methods opens its own transaction.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
	
	public class MvCustFinPayCommandService : IMvCustFinPayCommandService
	{
		private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;
		/// <summary>
		/// Injected with the context and kept alongside the DAO; the methods shown do not read it.
		/// </summary>
		private readonly IUtilSettings utilSettings;
		private AppLogger logger = new AppLogger(typeof(MvCustFinPayCommandService));

		/// <summary>
		/// The SessionContext is received through the constructor and stored here; none of the
		/// methods in this class reads it.
		/// </summary>
		SessionContext context = null;
		public MvCustFinPayCommandService(MvCustCrEscrowDao mvCustCrEscrowDao, IUtilSettings utilSettings, SessionContext sessionContext)
		{
			_MvCustCrEscrowDao = mvCustCrEscrowDao;
			this.utilSettings = utilSettings;
			context = sessionContext;
		}

		/// <summary>
		/// This methods inserts mvCustCrEscrowDto 
		/// </summary>
		/// <param name="mvCustCrEscrowDto">DTO with the details to insert of type mvCustCrEscrowDto</param>
		/// <returns></returns>
		public void insertMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto)
		{
			logger.debug("Entering MvCustFinPayServiceImpl.insertMvCustCrEscrowDto()");
			try
			{
				_MvCustCrEscrowDao.insertMvCustCrEscrowDto(mvCustCrEscrowDto);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in MvCustFinPayServiceImpl.insertMvCustCrEscrowDto():" + exception);
				throw new Exception("Exception in MvCustFinPayServiceImpl.insertMvCustCrEscrowDto():" + exception.Message, exception);
			}
			logger.debug("Exiting MvCustFinPayServiceImpl.insertMvCustCrEscrowDto()");
		}

		/// <summary>
		/// This method updates MvCustCrEscrow 
		/// </summary>
		/// <param name="mvCustCrEscrowDto">DTO with the details to update of type mvCustCrEscrowDto</param>
		/// <returns></returns>
		public void updateMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto)
		{
			logger.debug("Entering MvCustFinPayServiceImpl.updateMvCustCrEscrowDto()");
			try
			{
				_MvCustCrEscrowDao.updateMvCustCrEscrowDto(mvCustCrEscrowDto);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in MvCustFinPayServiceImpl.updateMvCustCrEscrowDto():" + exception);
				throw new Exception("Exception in MvCustFinPayServiceImpl.updateMvCustCrEscrowDto():" + exception.Message, exception);
			}
			logger.debug("Exiting MvCustFinPayServiceImpl.updateMvCustCrEscrowDto()");
		}

		/// <summary>
		/// This method deletes MvCustCrEscrow 
		/// </summary>
		/// <param name="escrowNbr">Escrow Number of type int</param>
		/// <returns></returns>
		public void deleteMvCustCrEscrowDto(int escrowNbr)
		{
			logger.debug("Entering MvCustFinPayServiceImpl.deleteMvCustCrEscrowDto()");
			try
			{
				// Deletion is by escrow number only; what the DAO does when no record has that
				// number is decided there.
				_MvCustCrEscrowDao.deleteMvCustCrEscrowDto(escrowNbr);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in MvCustFinPayServiceImpl.deleteMvCustCrEscrowDto():" + exception);
				throw new Exception("Exception in MvCustFinPayServiceImpl.deleteMvCustCrEscrowDto():" + exception.Message, exception);
			}
			logger.debug("Exiting MvCustFinPayServiceImpl.deleteMvCustCrEscrowDto()");
		}
	}
}
