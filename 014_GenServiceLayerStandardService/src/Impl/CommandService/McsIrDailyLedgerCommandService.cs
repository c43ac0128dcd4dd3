/*
 * Daily ledger command service built from injected settings and a session context. Each of its
 * three methods writes an entry debug line, runs an empty try block and writes an exit debug line.
 * None of them reads its arguments or the stored settings and context. The catch blocks would log
 * at fatal level and rethrow a wrapped exception with the original as the inner exception.
 */
using GenServiceLayer.Standard.Service.ICommand;
using System;
using System.Data.SqlClient;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
	//COMMAND
	public class McsIrDailyLedgerCommandService : IMcsIrDailyLedgerCommandService
	{
		/// <summary>
		/// Instance logger; the entry and exit messages use the ServiceImpl class name, not this
		/// type's name.
		/// </summary>
		private AppLogger logger = new AppLogger(typeof(McsIrDailyLedgerCommandService));
		private readonly IUtilSettings utilSettings;
		private SessionContext context = null;

		/// <summary>
		/// Both dependencies are stored as given, with no null checks.
		/// </summary>
		public McsIrDailyLedgerCommandService(IUtilSettings utilSettings, SessionContext sessionContext)
		{
			this.utilSettings = utilSettings;
			this.context = sessionContext;
		}

		/// <summary>
		/// The DTO type is written with its full namespace because this file has no using directive
		/// for Utility.Standard.Dto.IRP.
		/// </summary>
		public void insertDailyDetailLedger(Utility.Standard.Dto.IRP.McsIrDailyDetailLedgerDto mcsIrDailyDetailLedgerDto)
		{
			logger.debug("Entering McsIrDailyLedgerServiceImpl.insertDailyDetailLedger()");

			try
			{

			}
			catch (Exception e)
			{
				logger.fatal("Exception in McsIrDailyLedgerServiceImpl.insertDailyDetailLedger():" + (e == null ? null : e.ToString()));
				throw new Exception("Exception in McsIrDailyLedgerServiceImpl.insertDailyDetailLedger():" + e.Message, e);
			}

			logger.debug("Exiting McsIrDailyLedgerServiceImpl.insertDailyDetailLedger()");
		}

		public void updateDailyDetailLedger(Utility.Standard.Dto.IRP.McsIrDailyDetailLedgerDto mcsIrDailyDetailLedgerDto)
		{
			logger.debug("Entering McsIrDailyLedgerServiceImpl.updateDailyDetailLedger()");

			try
			{


			}
			catch (Exception e)
			{
				logger.fatal(
					 "Exception in McsIrDailyLedgerServiceImpl.updateDailyDetailLedger():" + (e == null ? null : e.ToString()));
				throw new Exception(
					 "Exception in McsIrDailyLedgerServiceImpl.updateDailyDetailLedger():" + e.Message, e);
			}

			logger.debug("Exiting McsIrDailyLedgerServiceImpl.updateDailyDetailLedger()");

		}

		public void deleteDailyDetailLedger(DateTime rundate, string SrvcLocation)
		{
			logger.debug("Entering McsIrDailyLedgerServiceImpl.deleteDailyDetailLedger()");

			try
			{


			}
			catch (Exception e)
			{
				logger.fatal(
					 "Exception in McsIrDailyLedgerServiceImpl.deleteDailyDetailLedger():" + (e == null ? null : e.ToString()));
				throw new Exception(
					 "Exception in McsIrDailyLedgerServiceImpl.deleteDailyDetailLedger():" + e.Message, e);
			}

			logger.debug("Exiting McsIrDailyLedgerServiceImpl.deleteDailyDetailLedger()");

		}
	}
}
