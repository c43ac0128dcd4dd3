/*
 * Loads daily CVIEW driver tables for the T0019, T0020, T0021, T0022 and T0028 transaction types
 * over a run date window. InitializeDataforCviewDaily works out the window and then runs the
 * T0020, T0021 and T0022 steps in that order, each only if the one before returned true. Each step
 * first calls fetchAndInsertCancelledRecords for its type. It then fetches source rows through
 * CviewDailyDao, has the query service build a per-type DTO from each row, and inserts that DTO
 * through the matching McsCviewDriver DAO. Progress, counts and elapsed time go both to the shared
 * logString builder and, through insertBatchProcessDetail, to the batch identified by
 * onlineBatchProcessDto.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;
using IRPDataLayer.Standard.Dao;
using Microsoft.AspNetCore.Hosting;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using FileInfo = System.IO.FileInfo;
using File = System.IO.File;
using Utility.Standard.Util;
using GenOutbound.Standard.UICService.Service.IQuery;
using StringUtil = Utility.Standard.Util.StringUtil;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Constants = Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Interface;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService {
	public partial class CviewDriverDailyCommandService : ICviewDriverDailyCommandService {

		/// <summary>
		/// Writes each progress and count message as a detail entry against the batch carried by
		/// onlineBatchProcessDto; every step calls it alongside its logString lines.
		/// </summary>
		private readonly IBatchProcessUtiltiyCommandService _iBatchProcessUtiltiyCommandService;

		

		/// <summary>
		/// Per-type insert DAOs: each execute or fetchAndInsert method writes its built DTOs
		/// through the DAO whose number matches its transaction type.
		/// </summary>
		readonly McsCviewDriver19Dao _mcsCviewDriver19Dao = null;
		readonly McsCviewDriver20Dao _mcsCviewDriver20Dao = null;
		readonly McsCviewDriver21Dao _mcsCviewDriver21Dao = null;
		readonly McsCviewDriver22Dao _mcsCviewDriver22Dao = null;
		readonly McsCviewDriver28Dao _mcsCviewDriver28Dao = null;
		readonly McsCviewDriver28CarrierDao _mcsCviewDriver28CarrierDao = null;
		readonly VehicleDao _vehicleDao;
		readonly AccountDao _accountDao;
		readonly FleetDao _fleetDao;
		/// <summary>
		/// Source of the rows each step loads, fetched by run date window, for example
		/// getTrT0019givenRunDateFromTo and getT0022ForCview.
		/// </summary>
		readonly CviewDailyDao _cviewDailyDao;
		readonly FleetVehicleDao _fleetVehicleDao;
		readonly RegistrantDao _registrantDao;

		/// <summary>
		/// Turns a fetched CViewXMLDailyDto into the per-type driver DTO, returning null when no
		/// row should be written, and formats inserted records for the log. It also supplies the
		/// default start date for a batch code.
		/// </summary>
		private readonly ICviewDriverDailyQueryService _iCviewDriverDailyQueryService;
		private readonly ICustomerQueryService _iCustomerQueryService;
		readonly IActivityLogQueryService _iActivityLogQueryService;
		readonly IConfigManager _ConfigManager;
		readonly IHostingEnvironment _HostingEnvironment;

		private readonly VehicleSupplementDao _vehicleSupplementDao;
		private readonly IUICConnectorQueryService _iUICConnectorQueryService;
		private readonly SupplementDao _supplementDao;


		/// <summary>
		/// All collaborators are injected and stored as is; the class keeps no other state between
		/// calls.
		/// </summary>
		public CviewDriverDailyCommandService(AccountDao accountDao, FleetDao fleetDao, CviewDailyDao cviewDailyDao, FleetVehicleDao fleetVehicleDao, McsCviewDriver19Dao mcsCviewDriver19Dao, McsCviewDriver20Dao mcsCviewDriver20Dao, McsCviewDriver21Dao mcsCviewDriver21Dao, McsCviewDriver22Dao mcsCviewDriver22Dao, McsCviewDriver28Dao mcsCviewDriver28Dao, McsCviewDriver28CarrierDao mcsCviewDriver28CarrierDao, VehicleDao vehicleDao, RegistrantDao registrantDao, VehicleSupplementDao vehicleSupplementDao, ICviewDriverDailyQueryService iCviewDriverDailyQueryService, ICustomerQueryService iCustomerQueryService, IUICConnectorQueryService iUICConnectorQueryService, IBatchProcessUtiltiyCommandService iBatchProcessUtiltiyCommandService, IActivityLogQueryService iActivityLogQueryService, IConfigManager configManager, IHostingEnvironment hostingEnvironment, SupplementDao supplementDao) {
			_iActivityLogQueryService = iActivityLogQueryService;
			_ConfigManager = configManager;
			_HostingEnvironment = hostingEnvironment;
			_iBatchProcessUtiltiyCommandService = iBatchProcessUtiltiyCommandService;
			_iUICConnectorQueryService = iUICConnectorQueryService;
			_iCustomerQueryService = iCustomerQueryService;
			_vehicleSupplementDao = vehicleSupplementDao;
			_iCviewDriverDailyQueryService = iCviewDriverDailyQueryService;
			_vehicleDao = vehicleDao;
			_mcsCviewDriver19Dao = mcsCviewDriver19Dao;
			_mcsCviewDriver20Dao = mcsCviewDriver20Dao;
			_mcsCviewDriver21Dao = mcsCviewDriver21Dao;
			_mcsCviewDriver22Dao = mcsCviewDriver22Dao;
			_mcsCviewDriver28Dao = mcsCviewDriver28Dao;
			_mcsCviewDriver28CarrierDao = mcsCviewDriver28CarrierDao;
			_accountDao = accountDao;
			_fleetVehicleDao = fleetVehicleDao;
			_fleetDao = fleetDao;
			_cviewDailyDao = cviewDailyDao;
			_registrantDao = registrantDao;
			_supplementDao = supplementDao;
		}


		/// <summary>
		/// Returns false without throwing when the window is inverted, and otherwise returns the
		/// result of the last step that ran. T0019 and T0028 are not run from here.
		/// </summary>
		public bool InitializeDataforCviewDaily(DateTime fromDate, DateTime toDate, StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto, bool isoffline) {
			bool isSuccess = true;
			logger.debug("Entering CviewDriverDailyServiceImpl.InitializeDataforCviewDaily()");
			try {

				DateTime runDateFrom = fromDate;
				DateTime runDateTo = toDate;

				// Both dates at DateTime.MinValue means no explicit window was given. The start
				// then comes from the query service for this batch code. The end is the current
				// moment for offline runs and midnight today otherwise, so an online run stops at
				// the start of the current day.
				if (fromDate == DateTime.MinValue && toDate == DateTime.MinValue) {
					runDateFrom = _iCviewDriverDailyQueryService.getFromDateforCviewDaily(onlineBatchProcessDto.BatchCode);
					runDateTo = isoffline ? DateTime.Now : DateTime.Today;
				}

				// Example: a derived start of tomorrow against an end of today records this
				// message on the batch and in logString and returns false, before any step has
				// started.
				if (runDateFrom > runDateTo) {
					_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "From Date is greater than to date for Initialization. Process cannot be executed.");
					logString.AppendLine("From Date is greater than to date for Initialization. Process cannot be executed.");
					return false;
				}

				// The same start text goes to the batch detail and to logString so that both
				// records show the resolved window, not the raw parameters.
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Starting the Initialization process for Date " + StringUtil.ConvertToDateTime(runDateFrom).ToString() + " to " + StringUtil.ConvertToDateTime(runDateTo).ToString());
				logString.AppendLine("Starting the Initialization process for Date " + StringUtil.ConvertToDateTime(runDateFrom).ToString() + " to " + StringUtil.ConvertToDateTime(runDateTo).ToString());

				//T0020
				if (isSuccess) {
					// The steps form a chain. A step that returns false stops the later ones,
					// while a step that throws ends the method through the catch below.
					isSuccess = executeT0020DriverProcess(runDateFrom, runDateTo, onlineBatchProcessDto, logString);
				}

				//T0021
				if (isSuccess) {
					isSuccess = executeT0021DriverProcess(runDateFrom, runDateTo, onlineBatchProcessDto, logString);
				}

				//T0022
				if (isSuccess) {
					isSuccess = executeT0022DriverProcess(runDateFrom, runDateTo, onlineBatchProcessDto, logString);
				}
			} catch (Exception e) {			
				// The rethrown exception carries only the message text of the one caught here,
				// with no inner exception attached.
				logger.fatal("Exception in CviewDriverDailyServiceImpl.InitializeDataforCviewDaily(). Exception: " + e.Message);
				throw new Exception("Exception in CviewDriverDailyServiceImpl.InitializeDataforCviewDaily(). Exception: " + e.Message);
			}
			logger.debug("Exiting CviewDriverDailyServiceImpl.InitializeDataforCviewDaily()");
			return isSuccess;
		}

		

		/// <summary>
		/// Loads T0019 rows for the window, one insert per fetched row. The result of
		/// fetchAndInsertCancelledRecords is stored, but the fetch and insert loop runs whatever it
		/// returned. A row that fails sets the result to false and the loop goes on with the next
		/// row.
		/// </summary>
		public bool executeT0019DriverProcess(DateTime runDateFrom, DateTime runDateTo, OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString) {

			bool isSuccess = true;
			int totalRecordsSizeForT0019 = 0;
			// Declared outside the loop so each iteration reuses the same variables for the
			// current source row and its built DTO.
			CViewXMLDailyDto cViewXMLDailyDto = null;
			McsCviewDriver19Dto mcsCviewDriver19Dto = null;

			DateTime startDateTime = DateTime.MinValue;

			int successCount = 0;

			try {
				// The start time is taken first, so the elapsed time logged at the end includes
				// the cancelled records step.
				startDateTime = DateTime.Now;
				// Fetching Cancelled records for T0019 (Fetching Credit Invoice Reference Number as the Invoice Reference Number for Cancelled corresponding to the Invoiced one)
				isSuccess = fetchAndInsertCancelledRecords(runDateFrom, runDateTo, "T0019", logString);

				//Start inserting record by record for T0019
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start fetching Data for Daily T0019");

				CViewXMLDailyDto[] cViewXMLDailyDtoArray = _cviewDailyDao.getTrT0019givenRunDateFromTo(runDateFrom, runDateTo);

				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End Fetching Data for T0019");

				// The failure count below is this total minus the inserted rows, so rows for which
				// the query service returned null count as failures too. Example: 12 fetched, 9
				// inserted and 1 null DTO gives a failure count of 3.
				totalRecordsSizeForT0019 = cViewXMLDailyDtoArray.Length;
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, " Total No. of records fetched for T0019 :" + totalRecordsSizeForT0019.ToString());
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records of T0019 in Driver Table");
				logString.AppendLine("");
				logString.AppendLine("Starting inserting records of T0019 in Driver Table:" + totalRecordsSizeForT0019.ToString());
				for (int indexofCViewDailyRecordSet = 0; indexofCViewDailyRecordSet < totalRecordsSizeForT0019; indexofCViewDailyRecordSet++) {

					try {

						cViewXMLDailyDto = cViewXMLDailyDtoArray[indexofCViewDailyRecordSet];

						mcsCviewDriver19Dto = _iCviewDriverDailyQueryService.getCViewDriverT0019Dto(cViewXMLDailyDto, runDateFrom, runDateTo, logString);
						// A null DTO means the query service chose not to produce a row; it is
						// skipped without an insert and without a log line.
						if (mcsCviewDriver19Dto != null) {
							_mcsCviewDriver19Dao.insertMcsCviewDriver19Dto(mcsCviewDriver19Dto);
							successCount++;
							logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver19Dto, logString));
						}
					} catch (Exception e) {
						// This per-row catch keeps one bad row from stopping the batch, and unlike
						// the T0020 loop it also makes the method return false.
						logger.fatal("Exception in CViewDriverServiceImpl.executeT0019DriverProcess()" + e.Message, e);
						logString.AppendLine("Exception :" + e);
						isSuccess = false;
					}
				}
				logString.AppendLine("Finished inserting records of T0019 in Driver Table");
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in Driver Table completed.");
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of success records for T0019 :" + successCount.ToString());
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of failure records for T0019 :" + (totalRecordsSizeForT0019 - successCount).ToString());
				logString.AppendLine("Total No. of success records for T0019 :" + successCount.ToString());
				logString.AppendLine("Total No. of failure records for T0019 :" + (totalRecordsSizeForT0019 - successCount).ToString());

				double totalSecondstT0019 = (DateTime.Now - startDateTime).TotalSeconds;
				logString.AppendLine("Total time consumed " + totalSecondstT0019.ToString() + " sec");
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalSecondstT0019.ToString() + " sec");
			} catch (Exception e) {
				logger.fatal("Exception in CViewDriverServiceImpl.executeT0019DriverProcess():" + e.Message, e);
				logString.AppendLine("Exception :" + e);
				isSuccess = false;
				throw new Exception("Exception at CViewDriverServiceImpl.executeT0019DriverProcess() while generating XML : " + e.Message, e);
			}
			return isSuccess;
		}

		/// <summary>
		/// Loads T0020 rows for the window, but only when fetchAndInsertCancelledRecords for T0020
		/// succeeded; otherwise only the elapsed time is logged and false is returned.
		/// </summary>
		public bool executeT0020DriverProcess(DateTime runDateFrom, DateTime runDateTo, OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString) {

			bool isSuccess = true;
			int totalRecordsSize = 0;
			CViewXMLDailyDto cViewXMLDailyDto = null;
			McsCviewDriver20Dto mcsCviewDriver20Dto = null;

			DateTime startDateTime = DateTime.MinValue;

			int successCount = 0;

			try {
				startDateTime = DateTime.Now;
				// Fetching Cancelled records for T0020 (Fetching Credit Invoice Reference Number as the Invoice Reference Number for Cancelled corresponding to the Invoiced one)
				isSuccess = fetchAndInsertCancelledRecords(runDateFrom, runDateTo, "T0020", logString);

				if (isSuccess) {
					//Start inserting record by record for T0020	
					_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start fetching Data for Daily T0020");
					logString.AppendLine("Start fetching Data for Daily T0020");
					CViewXMLDailyDto[] cViewXMLDailyDtoArray = _cviewDailyDao.getTrT0020givenRunDateFromTo(runDateFrom, runDateTo);

					_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End Fetching Data for T0020XML");
					logString.AppendLine("End Fetching Data for T0020XML");

					totalRecordsSize = cViewXMLDailyDtoArray.Length;
					_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, " Total No. of records fetched :" + totalRecordsSize.ToString());
					_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records of T0020 in Driver Table");
					logString.AppendLine("");
					logString.AppendLine("Starting inserting records of T0020 in Driver Table:" + totalRecordsSize.ToString());
					// A failing row here is logged with its carrier account number and counted
					// only through the failure total. It does not change the returned result, so
					// this step returns false only when the cancelled records step did.
					for (int indexOfCViewDailyRecordSet = 0; indexOfCViewDailyRecordSet < totalRecordsSize; indexOfCViewDailyRecordSet++) {

						try {
							cViewXMLDailyDto = cViewXMLDailyDtoArray[indexOfCViewDailyRecordSet];

							mcsCviewDriver20Dto = _iCviewDriverDailyQueryService.getCViewDriverT0020Dto(cViewXMLDailyDto, runDateFrom, runDateTo, logString);
							if (mcsCviewDriver20Dto != null) {
								_mcsCviewDriver20Dao.insertMcsCviewDriver20Dto(mcsCviewDriver20Dto);
								successCount++;
								logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver20Dto, logString));
							}
						} catch (Exception e) {
							logger.fatal("Exception in CViewDriverServiceImpl.executeT0020DriverProcess()" + e.Message, e);
							// cViewXMLDailyDto is assigned as the first statement of the try, so
							// the account logged is that of the row being processed unless the
							// array access itself threw.
							logString.AppendLine("Error while Inserting record for account :" + cViewXMLDailyDto.CarrierAccountNumber + " : " + e.Message);
						}
					}
					logString.AppendLine("Finished inserting records of T0020 in Driver Table");
					_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in Driver Table completed.");
					_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of success records for T0020 :" + successCount.ToString());
					_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of failure records for T0020 :" + (totalRecordsSize - successCount).ToString());
					logString.AppendLine("Total No. of success records for T0020 :" + successCount.ToString());
					logString.AppendLine("Total No. of failure records for T0020 :" + (totalRecordsSize - successCount).ToString());
				}
				// The timing lines run whether or not the insert block ran, so a skipped load
				// still reports its duration.
				double totalSecondstT0020 = (DateTime.Now - startDateTime).TotalSeconds;
				logString.AppendLine("Total time consumed " + totalSecondstT0020.ToString() + " sec");
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalSecondstT0020.ToString() + " sec");
			} catch (Exception e) {
				logger.fatal("Exception in CViewDriverServiceImpl.executeT0020DriverProcess():" + e.Message, e);
				logString.AppendLine("Exception :" + e);
				isSuccess = false;
				throw new Exception("Exception at CViewDriverServiceImpl.executeT0020DriverProcess() while generating XML : " + e.Message, e);
			}
			return isSuccess;
		}

		/// <summary>
		/// Runs the T0021 steps: cancelled records, then regular records if that succeeded, then
		/// non-renewed fleets on the configured day of the month.
		/// </summary>
		public bool executeT0021DriverProcess(DateTime runDateFrom, DateTime runDateTo,
			OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString) {

			bool isSuccess = true;
			DateTime startDateTime = DateTime.MinValue;
			// The configured day of the month is read from the CVIEW_DAILY_SEND_EXP_FL_VEH_ON_DAY
			// setting and converted to an int on each call.
			int sendCviewExpFLVehicleOnDay = StringUtil.ConvertToInt(Constants.UtilSettings.CVIEW_DAILY_SEND_EXP_FL_VEH_ON_DAY);



			try {
				startDateTime = DateTime.Now;					
				isSuccess = fetchAndInsertCancelledRecords(runDateFrom, runDateTo, "T0021", logString);
				if (isSuccess)				
					isSuccess = fetchAndInsertRecordsForT0021(runDateFrom, runDateTo, onlineBatchProcessDto, logString);					
				// The day check uses the current clock, not runDateTo. Example: a setting of 5
				// runs the non-renewed fleet step only when the batch executes on the 5th of a
				// month. This step runs regardless of the earlier results and its return value
				// replaces isSuccess.
				if (DateTime.Now.Day == sendCviewExpFLVehicleOnDay) {
					isSuccess = fetchAndInsertNonRenewdFleetsForT0021(onlineBatchProcessDto, logString);
				}

				double totalSeconstT0021 = (DateTime.Now - startDateTime).TotalSeconds;
				logString.AppendLine("Total time consumed " + totalSeconstT0021.ToString() + " sec");
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalSeconstT0021.ToString() + " sec");
			} catch (Exception e) {
				logger.fatal("Exception in CViewDriverServiceImpl.executeT0021DriverProcess():" + e.Message, e);
				logString.AppendLine("Exception :" + e);
				isSuccess = false;
				throw new Exception("Exception at CViewDriverServiceImpl.executeT0021DriverProcess() while generating XML : " + e.Message, e);
			}
			return isSuccess;
		}

		/// <summary>
		/// Runs the T0022 steps in a fixed chain. The steps are cancelled records, regular records
		/// and TA expired. On the configured day they also include non-renewed or renewal-deleted
		/// and then non-renewed invoiced. Different plate and USDOT vehicles come last. Each step
		/// runs only while every earlier one has returned true.
		/// </summary>
		public bool executeT0022DriverProcess(DateTime runDateFrom, DateTime runDateTo, OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString) {

			bool isSuccess = true;
			DateTime startDateTime = DateTime.MinValue;
			int sendCviewExpFLVehicleOnDay = StringUtil.ConvertToInt(Constants.UtilSettings.CVIEW_DAILY_SEND_EXP_FL_VEH_ON_DAY);

			try {
				startDateTime = DateTime.Now;					
				isSuccess = fetchAndInsertCancelledRecords(runDateFrom, runDateTo, "T0022", logString);

				if (isSuccess)					
					isSuccess = fetchAndInsertRecordsForT0022(runDateFrom, runDateTo, onlineBatchProcessDto, logString);					
				if (isSuccess)
					isSuccess = fetchAndInsertTAExpiredForT0022(runDateFrom, runDateTo, onlineBatchProcessDto, logString);
				// Both monthly T0022 steps need the day of the month to match the setting and the
				// chain still to be successful. The second also needs the first to succeed.
				if (DateTime.Now.Day == sendCviewExpFLVehicleOnDay && isSuccess) {
					isSuccess = fetchAndInsertNonRenOrRenDelForT0022(runDateFrom, runDateTo, onlineBatchProcessDto, logString);
					if (isSuccess)
						isSuccess = fetchAndInsertNonRenInvoicedForT0022(runDateFrom, runDateTo, onlineBatchProcessDto, logString);
				}
				// Runs every day, and also after the monthly steps when they ran and succeeded.
				if (isSuccess)
					isSuccess = fetchAndInsertVehiclesForDiffPlateAndUSDOTT0022(runDateFrom, runDateTo, onlineBatchProcessDto, logString);

				double totalSeconstT0022 = (DateTime.Now - startDateTime).TotalSeconds;
				logString.AppendLine("Total time consumed " + totalSeconstT0022.ToString() + " sec");
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalSeconstT0022.ToString() + " sec");
			} catch (Exception e) {
				logger.fatal("Exception in CViewDriverServiceImpl.executeT0022DriverProcess():" + e.Message, e);
				logString.AppendLine("Exception :" + e);
				isSuccess = false;
				throw new Exception("Exception at CViewDriverServiceImpl.executeT0022DriverProcess() while generating XML : " + e.Message, e);
			}
			return isSuccess;
		}

		/// <summary>
		/// Same chain as T0022 but for T0028, with its own cancelled, regular, TA expired, monthly
		/// non-renewal and different plate and USDOT steps, in the same order and with the same
		/// gating.
		/// </summary>
		public bool executeT0028DriverProcess(DateTime runDateFrom, DateTime runDateTo, OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString) {

			bool isSuccess = true;
			DateTime startDateTime = DateTime.MinValue;
			int sendCviewExpFLVehicleOnDay = StringUtil.ConvertToInt(Constants.UtilSettings.CVIEW_DAILY_SEND_EXP_FL_VEH_ON_DAY);

			try {
				startDateTime = DateTime.Now;
				isSuccess = fetchAndInsertCancelledRecords(runDateFrom, runDateTo, "T0028", logString);

				if (isSuccess)
					isSuccess = fetchAndInsertRecordsForT0028(runDateFrom, runDateTo, onlineBatchProcessDto, logString);
				if (isSuccess)
					isSuccess = fetchAndInsertTAExpiredForT0028(runDateFrom, runDateTo, onlineBatchProcessDto, logString);
				// Uses the same day of month setting as T0021 and T0022, so all the monthly steps
				// fall on the same day of the month.
				if (DateTime.Now.Day == sendCviewExpFLVehicleOnDay && isSuccess) {
					isSuccess = fetchAndInsertNonRenOrRenDelForT0028(runDateFrom, runDateTo, onlineBatchProcessDto, logString);
					if (isSuccess)
						isSuccess = fetchAndInsertNonRenInvoicedForT0028(runDateFrom, runDateTo, onlineBatchProcessDto, logString);
				}
				if (isSuccess)
					isSuccess = fetchAndInsertVehiclesForDiffPlateAndUSDOTT0028(runDateFrom, runDateTo, onlineBatchProcessDto, logString);

				double totalSeconstT0028 = (DateTime.Now - startDateTime).TotalSeconds;
				logString.AppendLine("Total time consumed " + totalSeconstT0028.ToString() + " sec");
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalSeconstT0028.ToString() + " sec");
			} catch (Exception e) {
				logger.fatal("Exception in CViewDriverServiceImpl.executeT0028DriverProcess():" + e.Message, e);
				logString.AppendLine("Exception :" + e);
				isSuccess = false;
				throw new Exception("Exception at CViewDriverServiceImpl.executeT0028DriverProcess() while generating XML : " + e.Message, e);
			}
			return isSuccess;
		}

	

		/// <summary>
		/// Inserts the regular T0022 rows for the window after filtering out certain invoiced rows.
		/// A row that fails or is skipped is logged and counted as a failure, but the method still
		/// returns true unless something outside the loop throws.
		/// </summary>
		private bool fetchAndInsertRecordsForT0022(DateTime runDateFrom, DateTime runDateTo, OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString) {
			logger.debug("Enters CViewDriverServiceImpl.fetchAndInsertRecordsForT0022()");

			bool isSuccess = true;
			int totalRecordsSizeForT0022 = 0;
			// Starts as an empty instance rather than null, so the error log has an object to
			// print even if the very first row fails. After that it keeps the DTO last assigned.
			McsCviewDriver22Dto mcsCviewDriver22Dto = new McsCviewDriver22Dto();
			CViewXMLDailyDto[] cViewXMLDailyDtoArray = null;

			int successCount = 0;

			try {
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Before fetching Data for T0022");

				// getT0022ForCview returns a sequence; ToArray materializes it once so the loop
				// can use Length and index it repeatedly.
				cViewXMLDailyDtoArray = (_cviewDailyDao.getT0022ForCview(runDateFrom, runDateTo)).ToArray();

				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End fetching Data for T0022");

				totalRecordsSizeForT0022 = cViewXMLDailyDtoArray.Length;
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total records fetched for  T0022:" + totalRecordsSizeForT0022.ToString());
				logString.AppendLine("");
				logString.AppendLine("Starting inserting records of T0022 in Driver Table:" + totalRecordsSizeForT0022.ToString());
				for (int indexofCViewDailyRecordSet = 0; indexofCViewDailyRecordSet < totalRecordsSizeForT0022; indexofCViewDailyRecordSet++) {

					try {

						// A row is skipped when its supplement status is INVOICED and either its
						// supplement type is DEV, or both TearIssueDt and CabCardIssueDt are
						// DateTime.MinValue, because && binds tighter than ||. Example: an
						// invoiced row of another type with TearIssueDt set is built and inserted.
						// The same row with both dates at MinValue is skipped.
						if (StringUtil.equalsIgnoreCase(cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].SupStatusInd, Constants.SessionStatus.INVOICED) &&
							(StringUtil.equalsIgnoreCaseOr(cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].SuppTypeInd, new[] { "DEV" }) || (cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].TearIssueDt == DateTime.MinValue) && (cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].CabCardIssueDt == DateTime.MinValue))) {
							// The skip line identifies the row by IRP account, fleet expiry year
							// and month, and VIN. Skipped rows are not counted as successes, so
							// they appear in the failure total.
							logString.AppendLine("Not inserted record (SupStatusInd = Invoiced and (SupTypeInd = " + cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].SuppTypeInd + " Or TearIssueDt = null)): " + cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].IrpAccountNumber.ToString() + "-" + cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].FleetExpireYear.ToString() + "-" + cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].FleetExpireMonth.ToString() + "-" + cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].VIN);
							continue;
						}

						mcsCviewDriver22Dto = _iCviewDriverDailyQueryService.getCViewDriverT0022Dto(cViewXMLDailyDtoArray[indexofCViewDailyRecordSet], logString);
						// A null DTO from the query service is a silent skip that also ends up in
						// the failure total.
						if (mcsCviewDriver22Dto != null) {
							_mcsCviewDriver22Dao.insertMcsCviewDriver22Dto(mcsCviewDriver22Dto);
							successCount++;
							logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver22Dto, logString));
						}
					} catch (Exception e) {
						logger.fatal("Error in  CViewDriverServiceImpl.fetchAndInsertRecordsForT0022() while Inserting record :" + mcsCviewDriver22Dto?.ToString() + " Error:" + e.Message, e);
						// The error text identifies the row by IRP account, fleet number and fleet
						// expiry year, read from the source array and not from the DTO.
						string errText = "Error while Inserting record for account :" + cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].IrpAccountNumber.ToString() + " " + cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].FleetNumber.ToString() + " " + cViewXMLDailyDtoArray[indexofCViewDailyRecordSet].FleetExpireYear.ToString() + " Error: " + e.Message;
						logString.AppendLine(errText);
					}
				}
				logString.AppendLine("Finished inserting records of T0022 in Driver Table");
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in Driver Table completed.");
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of success records for T0022 :" + successCount.ToString());
				// Failure total = fetched minus inserted. Example: 10 fetched, 2 skipped by the
				// invoiced filter, 1 null DTO and 1 exception with 6 inserted gives 6 successes
				// and 4 failures.
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of failure records for T0022 :" + (totalRecordsSizeForT0022 - successCount).ToString());
				logString.AppendLine("Total No. of success records for T0022 :" + successCount.ToString());
				logString.AppendLine("Total No. of failure records for T0022 :" + (totalRecordsSizeForT0022 - successCount).ToString());
			}
			catch (Exception e) {
				// Only a failure outside the per-row catch reaches here, such as the fetch or a
				// batch detail write. It is rethrown wrapped with the original as inner exception,
				// which also stops the rest of the T0022 chain in executeT0022DriverProcess.
				logger.fatal("Error in  CViewDriverServiceImpl.fetchAndInsertRecordsForT0022() Error:" + e.Message, e);
				throw new Exception("Error in  CViewDriverServiceImpl.fetchAndInsertRecordsForT0022(). Error:" + e.Message, e);

			}
			logger.debug("Exits CViewDriverServiceImpl.fetchAndInsertRecordsForT0022()");
			return isSuccess;
		}
	}
}
