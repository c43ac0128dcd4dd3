/*
 * Passes web processing document records to McsIfWebProcessDocDao for insert, update and delete,
 * and adds no logic of its own. Each public method writes an entry debug line, makes its DAO call
 * inside a try block, and writes an exit debug line only when the call succeeds. Any exception is
 * logged at fatal level and rethrown as a plain Exception that keeps the original as its inner
 * exception. The only state is the DAO given to the constructor and a static logger shared by all
 * instances.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
	//COMMAND

	public class McsIfWebProcessingDocCommandService : IMcsIfWebProcessingDocCommandService
	{
		/// <summary>
		/// Static, so every instance of this service writes through one logger.
		/// </summary>
		private static AppLogger Applogger = new AppLogger(typeof(McsIfWebProcessingDocCommandService));
		private readonly McsIfWebProcessDocDao _McsIfWebProcessDocDao;

		/// <summary>
		/// The DAO is stored as given. A null DAO is not rejected here; the first method call then
		/// throws inside its try block and is wrapped like any other failure.
		/// </summary>
		public McsIfWebProcessingDocCommandService(McsIfWebProcessDocDao mcsIfWebProcessDocDao)
		{
			_McsIfWebProcessDocDao = mcsIfWebProcessDocDao;
		}

		/// <summary>
		/// insertMcsIfWebProcessDocDto
		/// </summary>
		/// <param name="McsIfWebProcessDocDto"></param>
		public void insertMcsIfWebProcessDocDto(McsIfWebProcessDocDto McsIfWebProcessDocDto)
		{
			Applogger.debug("Entering in McsIfWebProcessingDocServiceImpl.insertMcsIfWebProcessDocDto()");

			try
			{
				_McsIfWebProcessDocDao.insertMcsIfWebProcessDocDto(McsIfWebProcessDocDto);
			}
			catch (Exception e)
			{
				Applogger.fatal(
					"Exception while Fetching McsIfWebProcessingDocServiceImpl.insertMcsIfWebProcessDocDto() from database.",
					e);
				// The new message is the fixed text with e.Message appended directly after it.
				// Passing e as the inner exception keeps the original type and stack trace for
				// callers.
				throw new Exception(
					"Exception while Fetching McsIfWebProcessingDocServiceImpl.insertMcsIfWebProcessDocDto() from database." + e.Message, e);
			}
			// Reached only when the DAO call returns normally, so a missing exit line in the log
			// marks a failed call.
			Applogger.debug("Ending of McsIfWebProcessingDocServiceImpl.insertMcsIfWebProcessDocDto()");
		}

		/// <summary>
		/// insertMcsIfWebProcessDocDtos
		/// </summary>
		/// <param name="McsIfWebProcessDocDtos"></param>
		public void insertMcsIfWebProcessDocDtos(List<McsIfWebProcessDocDto> McsIfWebProcessDocDtos)
		{
			Applogger.debug("Entering in McsIfWebProcessingDocServiceImpl.insertMcsIfWebProcessDocDtos()");
			try
			{
				// Calls the single-record DAO insert once per item, in list order, and opens no
				// transaction of its own. If the third of five items fails, the loop stops there:
				// two inserts have already been sent and items four and five are never attempted.
				// An empty list makes no DAO calls, and a null list throws inside the try block
				// and is wrapped.
				foreach (McsIfWebProcessDocDto mcsIfWebProcessDocDto in McsIfWebProcessDocDtos)
				{
					_McsIfWebProcessDocDao.insertMcsIfWebProcessDocDto(mcsIfWebProcessDocDto);
				}
			}
			catch (Exception e)
			{
				Applogger.fatal(
					"Exception while Fetching McsIfWebProcessingDocServiceImpl.insertMcsIfWebProcessDocDtos() from database.",
					e);
				throw new Exception(
					"Exception while Fetching McsIfWebProcessingDocServiceImpl.insertMcsIfWebProcessDocDtos() from database." + e.Message, e);
			}
			Applogger.debug("Ending of McsIfWebProcessingDocServiceImpl.insertMcsIfWebProcessDocDtos()");
		}

		/// <summary>
		/// updateMcsIfWebProcessDocDto
		/// </summary>
		/// <param name="McsIfWebProcessDocDto"></param>
		public void updateMcsIfWebProcessDocDto(McsIfWebProcessDocDto McsIfWebProcessDocDto)
		{
			Applogger.debug("Entering in McsIfWebProcessingDocServiceImpl.updateMcsIfWebProcessDocDto()");

			try
			{
				// The whole DTO is passed to the DAO; this layer does not choose which columns
				// change.
				_McsIfWebProcessDocDao.updateMcsIfWebProcessDocDto(McsIfWebProcessDocDto);
			}
			catch (Exception e)
			{
				Applogger.fatal(
					 "Exception while Fetching McsIfWebProcessingDocServiceImpl.updateMcsIfWebProcessDocDto() from database.",
					 e);
				throw new Exception(
					 "Exception while Fetching McsIfWebProcessingDocServiceImpl.updateMcsIfWebProcessDocDto() from database." + e.Message, e);
			}
			Applogger.debug("Ending of McsIfWebProcessingDocServiceImpl.updateMcsIfWebProcessDocDto()");
		}

		/// <summary>
		/// deleteMcsIfWebProcessDocDto
		/// </summary>
		/// <param name="can"></param>
		/// <param name="flNbr"></param>
		/// <param name="returnYear"></param>
		/// <param name="returnQtr"></param>
		/// <param name="amendNbr"></param>
		/// <param name="docType"></param>
		/// <param name="fuelType"></param>
		public void deleteMcsIfWebProcessDocDto(int can, short flNbr, short returnYear, short returnQtr, short amendNbr, string docType, string fuelType)
		{
			Applogger.debug("Entering in McsIfWebProcessingDocServiceImpl.deleteMcsIfWebProcessDocDto()");

			try
			{
				// The seven key values go to the DAO unchanged and in the same order, so the DAO
				// signature defines which row is removed.
				_McsIfWebProcessDocDao.deleteMcsIfWebProcessDocDto(can, flNbr, returnYear, returnQtr, amendNbr, docType, fuelType);
			}
			catch (Exception e)
			{
				Applogger.fatal(
					 "Exception while Fetching McsIfWebProcessingDocServiceImpl.deleteMcsIfWebProcessDocDto() from database.",
					 e);
				throw new Exception(
					 "Exception while Fetching McsIfWebProcessingDocServiceImpl.deleteMcsIfWebProcessDocDto() from database." + e.Message, e);
			}
			Applogger.debug("Ending of McsIfWebProcessingDocServiceImpl.deleteMcsIfWebProcessDocDto()");
		}
	}
}
