/*
 * Passes a remanufactured plate DTO to McsIrRemanufacturedPlateDao for a status update. On failure
 * it logs the full exception text at fatal level and rethrows a wrapped Exception. It writes an
 * entry debug line but no exit line.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
	public class McsIrRemanufacturedPlateCommandService : IMcsIrRemanufacturedPlateCommandService
	{
		private static AppLogger Applogger = new AppLogger(typeof(McsIrRemanufacturedPlateCommandService));
		private readonly McsIrRemanufacturedPlateDao _McsIrRemanufacturedPlateDao;
		public McsIrRemanufacturedPlateCommandService(McsIrRemanufacturedPlateDao mcsIrRemanufacturedPlateDao)
		{
			_McsIrRemanufacturedPlateDao = mcsIrRemanufacturedPlateDao;
		}

		/// <summary>
		/// updateMcsIrRemanufacturedPlateDtoStatus
		/// </summary>
		/// <param name="mcsIrRemanufacturedPlateDto"></param>
		public void updateMcsIrRemanufacturedPlateDtoStatus(McsIrRemanufacturedPlateDto mcsIrRemanufacturedPlateDto)
		{
			Applogger.debug("Entering McsIrRemanufacturedPlateServiceImpl.updateMcsIrRemanufacturedPlateDtoStatus()");

			try
			{
				// The whole DTO goes to the DAO, which decides which fields set the new status.
				_McsIrRemanufacturedPlateDao.updateMcsIrRemanufacturedPlateDtoStatus(mcsIrRemanufacturedPlateDto);
			}
			catch (Exception e)
			{
				Applogger.fatal(
					 "Exception in McsIrRemanufacturedPlateServiceImpl.updateMcsIrRemanufacturedPlateDtoStatus():" +
					 (e == null ? null : e.ToString()));
				throw new Exception(
					 "Exception in McsIrRemanufacturedPlateServiceImpl.updateMcsIrRemanufacturedPlateDtoStatus():" + e.Message, e);
			}
		}
	}
}
