/*
 * Passes PRISM suspended-vehicle records to McsIrPrismSuspVehDao for insert, update and delete by
 * uid. Each method logs entry, calls the DAO in a try block, and on failure logs at fatal level
 * and rethrows a wrapped Exception with the original as the inner exception. Only insert writes an
 * exit debug line. The DAO from the constructor and a static logger are the only state.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
	//COMMAND
	public class McsIrPrismSuspVehCommandService : IMcsIrPrismSuspVehCommandService
	{
		private static AppLogger Applogger = new AppLogger(typeof(McsIrPrismSuspVehCommandService));
		private readonly McsIrPrismSuspVehDao _McsIrPrismSuspVehDao;
		public McsIrPrismSuspVehCommandService(McsIrPrismSuspVehDao mcsIrPrismSuspVehDao)
		{
			_McsIrPrismSuspVehDao = mcsIrPrismSuspVehDao;
		}

		/// <summary>
		/// insertMcsIrPrismSuspVehDto
		/// </summary>
		/// <param name="mcsIrPrismSuspVehDto"></param>
		public void insertMcsIrPrismSuspVehDto(McsIrPrismSuspVehDto mcsIrPrismSuspVehDto)
		{
			Applogger.debug("Entering McsIrPrismSuspVehServiceImpl.insertMcsIrPrismSuspVehDto()");
			try
			{
				_McsIrPrismSuspVehDao.insertMcsIrPrismSuspVehDto(mcsIrPrismSuspVehDto);
			}
			catch (Exception e)
			{
				// Here the exception object goes to the logger as well as its message, unlike the
				// update and delete handlers below.
				Applogger.fatal("Exception in fetching McsIrPrismSuspVehServiceImpl.insertMcsIrPrismSuspVehDto() from database." + e.Message, e);
				throw new Exception("Exception while fetching McsIrPrismSuspVehServiceImpl.insertMcsIrPrismSuspVehDto() from database." +
					 e.Message, e);
			}
			Applogger.debug("Ending McsIrPrismSuspVehServiceImpl.insertMcsIrPrismSuspVehDto()");
		}

		/// <summary>
		/// updateMcsIrPrismSuspVehDto
		/// </summary>
		/// <param name="mcsIrPrismSuspVehDto"></param>
		public void updateMcsIrPrismSuspVehDto(McsIrPrismSuspVehDto mcsIrPrismSuspVehDto)
		{
			Applogger.debug("Entering McsIrPrismSuspVehServiceImpl.updateMcsIrPrismSuspVehDto()");

			try
			{
				_McsIrPrismSuspVehDao.updateMcsIrPrismSuspVehDto(mcsIrPrismSuspVehDto);
			}
			catch (Exception e)
			{
				// Adds the DTO's contents, as produced by SerializationUtil.InvokeMethods, to the
				// fatal log line so the failing record can be identified. Only e.Message is
				// logged, not the exception object.
				Applogger.fatal("Exception in McsIrPrismSuspVehServiceImpl.updateMcsIrPrismSuspVehDto()-Data[" + SerializationUtil.InvokeMethods((object)mcsIrPrismSuspVehDto) + "]:" + e.Message);
				throw new Exception("Exception in McsIrPrismSuspVehServiceImpl.updateMcsIrPrismSuspVehDto():" + e.Message, e);
			}
		}

		/// <summary>
		/// deleteMcsIrPrismSuspVehDto
		/// </summary>
		/// <param name="uid"></param>
		public void deleteMcsIrPrismSuspVehDto(int uid)
		{
			Applogger.debug("Entering McsIrPrismSuspVehServiceImpl.deleteMcsIrPrismSuspVehDto()");
			try
			{
				// The single integer uid is the only key passed; which rows it matches depends on
				// the DAO.
				_McsIrPrismSuspVehDao.deleteMcsIrPrismSuspVehDto(uid);
			}
			catch (Exception e)
			{
				Applogger.fatal("Exception in McsIrPrismSuspVehServiceImpl.deleteMcsIrPrismSuspVehDto()-Data[" + e.Message);
				throw new Exception("Exception in McsIrPrismSuspVehServiceImpl.deleteMcsIrPrismSuspVehDto():" + e.Message, e);
			}
		}
	}
}
