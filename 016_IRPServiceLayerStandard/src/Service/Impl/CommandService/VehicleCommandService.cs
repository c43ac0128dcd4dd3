/*
 * Writes vehicle, registrant, fleet-vehicle, factory price, supplement fee, document and comment
 * records for the IRP vehicle workflow by passing DTOs to injected DAOs and services. The
 * single-call methods all follow one pattern: log entry, make one DAO call, log a fatal message
 * and rethrow a new Exception that carries the original message and inner exception on failure,
 * then log exit. The methods ending in "withTranslog" or "WithTransLog" run inside a ReadCommitted
 * TransactionScope whose timeout comes from the IRP settings. Around each change they record a
 * before image ("B") and an after image ("A") through IrpTransLog. The data rows and the log rows
 * commit together only when the scope completes, so a failure at any step rolls back both. The
 * class is partial and depends only on the collaborators supplied to its constructor.
 */
using System;
using System.Collections.Generic;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using IRPDataLayer.Standard.Dao;
using SessionContext = Utility.Standard.Util.SessionContext;
using IRPServiceLayer.Standard.Service.IQuery;
using System.Transactions;
using System.Linq;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;


using System.Threading;
using GenDataLayer.Standard.Dao; 

using GenOutbound.Standard.UICService.Service.IQuery;
using IRPDataLayer.ErrorCorrection.Dao;
using Unity;


namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class VehicleCommandService : IVehicleCommandService
    {
        /// <summary>
        /// Not readonly, unlike the other fields, but the constructor is the only place in this
        /// class that assigns it.
        /// </summary>
        private IUnityContainer _iUnityContainer;
        private readonly WeightGroupDao _weightGroupDao;
        private readonly VehicleDao _vehicleDao;
		private readonly VehicleSupplementDao _vehicleSupplementDao;
		private readonly MileageDao _mileageDao;
		private readonly FactoryPriceDao _factoryPriceDao;
		private readonly FleetVehicleDao _fleetVehicleDao;
		private readonly RegistrantDao _registrantDao; 
		private readonly SupplementDao _supplementDao ;
		private readonly FleetDao _fleetDao;
		private readonly AccountDao _accountDao;
		private readonly GenDataLayer.Standard.Dao.ServiceTransDao _serviceTransDao;
		private readonly VehicleFeeDao _vehicleFeeDao;
		private readonly SuppFeeDao _suppFeeDao;
        private readonly GenDataLayer.Standard.Dao.McsIrRegOwnerAddrDao _mcsIrRegOwnerAddrDao;
        private readonly VehSupFeeDao _vehSupFeeDao;
		private readonly UsdotAddrChangeDao _usdotAddrChangeDao;
		/// <summary>
		/// Writes the before and after audit images used by the transactional update methods. The
		/// same instance is shared by every call on this service.
		/// </summary>
		private readonly IRPServiceLayer.Standard.Util.IrpTransLog _irpTransLog;
        private readonly McsIrVehVolpeDao _mcsIrVehVolpeDao;
		/// <summary>
		/// The null initializer has no lasting effect because the constructor always overwrites
		/// this field with the injected DAO.
		/// </summary>
		private readonly CorrectionSupplementDao _correctionSupplementDao = null;


		private readonly IRPDataLayer.Standard.Dao.VehiclePermitCreditDao _vehiclePermitCreditDao;
		private readonly IRPDataLayer.Standard.Dao.WeightGroupSelectionDao _weightGroupSelectionDao;

        /// <summary>
        /// As with the correction supplement DAO, the constructor replaces this null initializer.
        /// </summary>
        private readonly CorrectionVehiclePermitCreditDao _correctionVehiclePermitCreditDao = null;

		private readonly IPaymentQueryService _iPaymentQueryService;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IFleetQueryService _iFleetQueryService;

        private readonly GenServiceLayer.Standard.Util.TransLog _transLog;
        private readonly GenServiceLayer.Standard.Util.ActivityLog _activityLog;

        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly CdSrvcFeeTypeDao _cdSrvcFeeTypeDao;
        private readonly McsIrCorRegOwnerAddrDao _mcsIrCorRegOwnerAddrDao;
        private readonly CviewInqDao _cviewInqDao;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICommentCommandService _iCommentCommandService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IMcsEventLogCommandService _iMcsEventLogCommandService;


        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IDocumentQueryService _iDocumentQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IDocumentCommandService _iDocumentCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsIrPrismSuspVehQueryService _iMcsIrPrismSuspVehQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IMcsIrPrismSuspVehCommandService _iMcsIrPrismSuspVehCommandService;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICviewInqCommandSevice _iCviewInqCommandSevice;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICviewInqQuerySevice _iCviewInqQuerySevice;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;
        private readonly IBillingQueryService _iBillingQueryService;


        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(VehicleCommandService));

        /// <summary>
        /// Only stores each injected dependency and does no null checks. A missing dependency
        /// therefore shows up as a NullReferenceException only when a method that uses it runs, and
        /// that exception is then wrapped by the method's catch block.
        /// </summary>
        public VehicleCommandService(AccountDao accountDao, FleetDao fleetDao, FactoryPriceDao factoryPriceDao,
            FleetVehicleDao fleetVehicleDao,
            IRPServiceLayer.Standard.Util.IrpTransLog irpTransLog, McsIrVehVolpeDao mcsIrVehVolpeDao,
            MileageDao mileageDao, SupplementDao supplementDao, RegistrantDao registrantDao,
            VehicleDao vehicleDao, VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao,
            VehiclePermitCreditDao vehiclePermitCreditDao,
            VehSupFeeDao vehSupFeeDao, UsdotAddrChangeDao usdotAddrChangeDao, WeightGroupDao weightGroupDao,
            WeightGroupSelectionDao weightGroupSelectionDao, SuppFeeDao suppFeeDao,
            CorrectionSupplementDao correctionSupplementDao,
            CorrectionVehiclePermitCreditDao correctionVehiclePermitCreditDao,
            IPaymentQueryService iPaymentQueryService,
            IWeightGroupQueryService iWeightGroupQueryService, IVehicleQueryService iVehicleQueryService,
            ISupplementQueryService iSupplementQueryService, IFleetQueryService iFleetQueryService, IUnityContainer iUnityContainer,
            IUICConnectorQueryService iUICConnectorQueryService, GenServiceLayer.Standard.Util.TransLog transLog,
            GenServiceLayer.Standard.Util.ActivityLog activityLog, GenDataLayer.Standard.Dao.ServiceTransDao serviceTransDao, McsDocumentDao mcsDocumentDao, McsDocumentRelIrpDao mcsDocumentRelIrpDao, 
          
          
            GenDataLayer.Standard.Dao.McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao,
            CdSrvcFeeTypeDao cdSrvcFeeTypeDao, McsIrCorRegOwnerAddrDao mcsIrCorRegOwnerAddrDao,
            CviewInqDao cviewInqDao,
            GenServiceLayer.Standard.Service.ICommand.ICommentCommandService iCommentCommandService, 
            GenServiceLayer.Standard.Service.ICommand.IMcsEventLogCommandService iMcsEventLogCommandService,
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService,
            GenServiceLayer.Standard.Service.IQuery.IDocumentQueryService iDocumentQueryService,
            GenServiceLayer.Standard.Service.ICommand.IDocumentCommandService iDocumentCommandService,
            GenServiceLayer.Standard.Service.IQuery.IMcsIrPrismSuspVehQueryService iMcsIrPrismSuspVehQueryService,
            GenServiceLayer.Standard.Service.ICommand.IMcsIrPrismSuspVehCommandService iMcsIrPrismSuspVehCommandService,
            GenServiceLayer.Standard.Service.ICommand.ICviewInqCommandSevice iCviewInqCommandSevice,
            GenServiceLayer.Standard.Service.IQuery.ICviewInqQuerySevice iCviewInqQuerySevice,
            IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice,
            IBillingQueryService iBillingQueryService)
        { 
            _iMcsEventLogCommandService = iMcsEventLogCommandService;
            _iDocumentCommandService = iDocumentCommandService;
            _iDocumentQueryService = iDocumentQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iUnityContainer = iUnityContainer;
            _cviewInqDao = cviewInqDao;
			_mcsIrCorRegOwnerAddrDao = mcsIrCorRegOwnerAddrDao;
            _cdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _mcsDocumentDao = mcsDocumentDao;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _transLog = transLog;
            _activityLog = activityLog;
            _iFleetQueryService = iFleetQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iPaymentQueryService = iPaymentQueryService;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iMcsIrPrismSuspVehQueryService = iMcsIrPrismSuspVehQueryService;
            _iMcsIrPrismSuspVehCommandService = iMcsIrPrismSuspVehCommandService;
			_irpTransLog = irpTransLog;
			_vehiclePermitCreditDao=vehiclePermitCreditDao;
			_weightGroupSelectionDao=weightGroupSelectionDao;
			_weightGroupDao = weightGroupDao;

			_vehicleDao=vehicleDao;
			_vehicleFeeDao = vehicleFeeDao;
			_vehicleSupplementDao=vehicleSupplementDao;
			_mileageDao= mileageDao;
			_factoryPriceDao = factoryPriceDao;
			_fleetVehicleDao= fleetVehicleDao;
			_registrantDao = registrantDao;
			_supplementDao = supplementDao;
			_fleetDao= fleetDao;
			_accountDao= accountDao;
			_serviceTransDao = serviceTransDao;
			_suppFeeDao = suppFeeDao;
			_correctionSupplementDao =  correctionSupplementDao;
			_mcsIrRegOwnerAddrDao = mcsIrRegOwnerAddrDao; 
			_vehSupFeeDao = vehSupFeeDao;
			_usdotAddrChangeDao = usdotAddrChangeDao;
            _mcsIrVehVolpeDao = mcsIrVehVolpeDao;
			_correctionVehiclePermitCreditDao =  correctionVehiclePermitCreditDao;
            _iCommentCommandService = iCommentCommandService;
            _iCviewInqCommandSevice = iCviewInqCommandSevice;
            _iCviewInqQuerySevice = iCviewInqQuerySevice;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
			_iBillingQueryService = iBillingQueryService;

        }

        /// <summary>
        /// Service Layer method for  execution of insert Vehicle Supplement Fee behavior
        /// </summary>
        public void insertVehSuppFee(VehicleSuppFeeDto vehSuppFeeDto)
        {
            // Entry and exit debug lines bracket every method so the log shows which service call
            // was active when a fatal entry appears.
            logger.debug("Entering VehicleCommandService.insertVehSuppFee(VehicleSuppFeeDto vehSuppFeeDto)");
            try
            {
                // Makes the insert with no validation at this layer. Any rules on the fee row are
                // enforced by the DAO or the database.
                _vehSupFeeDao.insertVehicleSupplementFee(vehSuppFeeDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.insertVehSuppFee() while inserting Supplement Fees : ", e);
                // Wrapping in a plain Exception means callers cannot catch a specific DAO or
                // database exception type. The original exception is only reachable through
                // InnerException, and its message is appended to the new one.
                throw new Exception("Exception at VehicleCommandService.insertVehSuppFee() while inserting Supplement Fees : " + e.Message, e);
            }
            logger.debug("Exiting VehicleCommandService.insertVehSuppFee(VehicleSuppFeeDto vehSuppFeeDto)");
        }
		/// <summary>
		/// Service Layer method for  execution of Vehicle behavior
		/// </summary>
		public void setVehicle(VehicleDto vehicleDto)
        {
            logger.debug("Entering VehicleCommandService.setVehicle()");
            try
            {
                // Inserts the vehicle row in whatever transaction is ambient for the caller,
                // because this method opens no scope of its own.
                _vehicleDao.insertVehicle(vehicleDto);
              
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.setVehicle() while inserting VehicleId : ", e);
                throw new Exception("Exception at VehicleCommandService.setVehicle() while inserting VehicleId : " + e.Message, e);
            }
            logger.debug("exiting VehicleCommandService.setVehicle()");
        }
        public void setFactory(FactoryPriceDto factoryDto)
        {
            logger.debug("Entering VehicleCommandService.setFactory()");
            try
            {
                // Like setVehicle, this runs outside any scope this class creates, so atomicity
                // with other writes depends on the caller.
                _factoryPriceDao.insertFactoryPrice(factoryDto);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.setFactory() while inserting factory price : ", e);
                throw new Exception("Exception at VehicleCommandService.setFactory() while inserting factory price : " + e.Message, e);
            }
            logger.debug("exiting VehicleCommandService.setFactory()");
        }
        public void setFleetVehicle(FleetVehicleDto fleetVehicleDto)
        {
            logger.debug("Entering VehicleCommandService.setFleetVehicle()");
            try
            {
                // Makes one call on the fleet-vehicle DAO and adds no checks. A failure is wrapped
                // the same way as in the other single-call methods.
                _fleetVehicleDao.set(fleetVehicleDto);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.setFleetVehicle() while inserting FleetVechicle : ", e);
                throw new Exception("Exception at VehicleCommandService.setFleetVehicle() while inserting FleetVechicle : " + e.Message, e);
            }
            logger.debug("exiting VehicleCommandService.setFleetVehicle()");
        }
      

        /// <summary>
        /// Service Layer method for  execution of setRegistrant behavior
        /// </summary>
        public void setRegistrant(RegistrantDto registrantDto)
        {
            logger.debug("Entering VehicleCommandService.setRegistrant()");
            try
            {
                // Inserts the registrant. Plate changes made during supplement updates go through
                // updateVehSuppwithTranslog instead, which also writes audit images.
                _registrantDao.insertRegistrant(registrantDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.setRegistrant() while inserting Registrant : ", e);
                throw new Exception("Exception at VehicleCommandService.setRegistrant() while inserting Registrant : " + e.Message, e);
            }
            logger.debug("Exiting VehicleCommandService.setRegistrant()");
        }
        /// <summary>
        /// Service Layer method for  execution of update Vehicle for Tear behavior
        /// </summary>
        public void updateVehicleForTear(String provideTear, String waiveTearFee)
        {
            logger.debug("Entering VehicleCommandService.updateVehicleForTear(string provideTear, string waiveTearFee)");
            try
            {
                // Passes no vehicle key, only the two flag strings. Which vehicle rows change is
                // decided entirely by the DAO.
                _vehicleDao.updateVehicleForTear(provideTear, waiveTearFee);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.updateVehicleForTear() while fetching Vehicle : ", e);
                throw new Exception("Exception at VehicleCommandService.updateVehicleForTear() while fetching Vehicle : " + e.Message, e);
            }
            logger.debug("exiting VehicleCommandService.updateVehicleForTear(string provideTear, string waiveTearFee)");
        }

        /// <summary>
        /// Service Layer method for  execution of remove VehicleDetail erles behavior
        /// </summary>
        public void removeVehicleDetail(int  vehicleId,int seqNo)
        {
            logger.debug("Entering VehicleCommandService.removeVehicleDetail()");
            try
            {
                // The vehicle id and the sequence number are both passed, so together they pick
                // which detail row or rows the DAO removes.
                _vehicleDao.remove(vehicleId,seqNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.removeVehicleDetail() while removing Vehicle : ", e);
                throw new Exception("Exception at VehicleCommandService.removeVehicleDetail() while removing Vehicle : " + e.Message, e);
            }
            logger.debug("exiting VehicleCommandService.removeVehicleDetail");
        }

        /// <summary>
        /// Service Layer method for  execution of updateVehicle behavior
        /// </summary>
        public void updateVehicle(VehicleDto vehicleDto)
        {
            logger.debug("Entering VehicleCommandService.updateVehicle()");
            try
            {
                // Updates the vehicle with no before or after translog entries, unlike the
                // supplement methods further down.
                _vehicleDao.updateVehicle(vehicleDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.updateVehicle() while updating VehicleDto : ", e);
                throw new Exception("Exception at VehicleCommandService.updateVehicle() while updating VehicleDto : " + e.Message, e);
            }
            logger.debug("exiting VehicleCommandService.updateVehicle()");
        }

        /// <summary>
        /// Service Layer method for  execution of updateRegistrant behavior
        /// </summary>
        public void updateRegistrant(RegistrantDto registrantDto)
        {
            logger.debug("Entering VehicleCommandService.updateRegistrant()");
            try
            {
                // Makes a plain update with no audit images. updateVehSuppwithTranslog logs its
                // own registrant change instead of calling this method.
                _registrantDao.updateRegistrant(registrantDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.updateRegistrant() while updating RegistrantDto : ", e);
                throw new Exception("Exception at VehicleCommandService.updateRegistrant() while updating RegistrantDto : " + e.Message, e);
            }
            logger.debug("exiting VehicleCommandService.updateRegistrant()");
        }



        /// <summary>
        /// Service Layer method for  execution of updateVehSupp behavior
        /// </summary>
        public void updateVehSupp(VehicleSupplementDto vehicleSupplementDto)
        {
            logger.debug("Entering VehicleCommandService.updateVehSupp()");
            try
            {
                // Updates the supplement row without translog or fee recalculation. Use the
                // WithTransLog variants when the change must be audited.
                _vehicleSupplementDao.updateVehSupp(vehicleSupplementDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.updateVehSupp() while updating VehicleSupplementDto : ", e);
                throw new Exception("Exception at VehicleCommandService.updateVehSupp() while updating VehicleSupplementDto : " + e.Message, e);
            }
            logger.debug("exiting VehicleCommandService.updateVehSupp()");
        }



        /// <summary>
        /// Works like updateVehSuppwithTranslog but tags each audit row with the service
        /// transaction id of the DTO it describes, not a session value, and leaves the session
        /// context unchanged. For the DC base jurisdiction it also rebuilds the inspection-type fee
        /// rows.
        /// </summary>
        public void updateVehSuppWithTransLogForInspectionFees(VehicleSupplementDto oldvehicleSupplementDto, VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext)
        {
            logger.debug("Entering VehicleCommandService.updateVehSuppWithTransLogForInspectionFees()");
            // These options are rebuilt identically in each transactional method.
            TransactionOptions tso = new TransactionOptions();
            tso.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // TimeSpan(0, n, 0) reads the setting as minutes. For example, a setting of 5 gives
            // the scope a five-minute timeout before the transaction is aborted.
            tso.Timeout = new TimeSpan(0, Utility.Standard.Util.Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
               
                // TransactionScopeOption.Required joins the caller's ambient transaction if one
                // exists, so the commit then also depends on the outer scope completing.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, tso))
                {
                    IRPServiceLayer.Standard.Util.IrpTransLog irpTransLog = _irpTransLog;

                    // The before image comes from the old DTO and uses the old DTO's transaction
                    // id. It must be written before the update so the log holds the pre-change
                    // state.
                    irpTransLog.insertTransLog(irpSessionContext,oldvehicleSupplementDto.getSrvcTransId(), DBTablesNames.MCS_IR_VEH_SUPP, "U", "B", GenServiceLayer.Standard.Util.TransLog.VEHICLE, 
					oldvehicleSupplementDto.getString());
                    _vehicleSupplementDao.updateVehSupp(vehicleSupplementDto);
                    // The after image is serialised from the new DTO, not re-read from the
                    // database, so it shows exactly what was sent to the DAO.
                    irpTransLog.insertTransLog(irpSessionContext, vehicleSupplementDto.getSrvcTransId(),  DBTablesNames.MCS_IR_VEH_SUPP, "U", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE,
					 vehicleSupplementDto.getString());
					// Only when the configured base jurisdiction equals "DC", ignoring case, are
					// the fee rows touched. For any other jurisdiction only the supplement row and
					// its two audit images change.
					if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
					{
						// Selects existing fee rows for this account, fleet, fleet expiry year and
						// month, supplement and vehicle, limited to the admin fee types INSP, RINS
						// and LINS. Fee rows of other types are left untouched.
						List<VehicleSuppFeeDto> _oldvehSuppFeeDtoList = _vehSupFeeDao.getVehicleSupplementFeeDtos(vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.FltExpYr, vehicleSupplementDto.FltExpM, vehicleSupplementDto.SuppNo, vehicleSupplementDto.VehID,(new string[]{ "INSP", "RINS", "LINS" }).ToList());
						foreach(var _oldvehSuppFeeDto in _oldvehSuppFeeDtoList)
						{
							// Each old fee row is logged as a "D" before image prior to its
							// deletion, so the audit trail keeps every removed value. If the list
							// is empty, nothing is logged or deleted.
							irpTransLog.insertTransLog(irpSessionContext, vehicleSupplementDto.getSrvcTransId(),  DBTablesNames.MCS_IR_VEH_SUP_FEE, "D", "B", GenServiceLayer.Standard.Util.TransLog.VEHICLE,
							  _oldvehSuppFeeDto.getString());
							// Deletes by the full key taken from the fetched row, including
							// AdmFeeType, so exactly the row just logged is removed.
							_vehSupFeeDao.deleteVehSuppFeeDto(_oldvehSuppFeeDto.AccountNbr, _oldvehSuppFeeDto.FltNbr, _oldvehSuppFeeDto.FltExpCcyy, _oldvehSuppFeeDto.FltExpMm, _oldvehSuppFeeDto.SuppNbr, _oldvehSuppFeeDto.VehicleId, _oldvehSuppFeeDto.AdmFeeType);
						}
						// Recreates the fee rows from the updated supplement under the same
						// service transaction id as the surrounding audit rows. It runs after the
						// deletes so the old and new fee rows never exist together.
						FillandinsertVehSuppFee(vehicleSupplementDto,irpSessionContext,vehicleSupplementDto.getSrvcTransId());
					 }
                    // Complete is reached only if every step above succeeded. An exception skips
                    // it, and disposing the scope then rolls back the supplement update, the fee
                    // changes and the log rows together.
                    scope.Complete();
                }

            }
            catch (Exception e)
            {
                // The catch lies outside the using block, so the scope has already been disposed
                // and rolled back by the time the failure is logged.
                logger.fatal("Exception at VehicleCommandService.updateVehSuppWithTransLogForInspectionFees() while updating VehicleSupplementDto : ", e);
                throw new Exception("Exception at VehicleCommandService.updateVehSuppWithTransLogForInspectionFees() while updating VehicleSupplementDto : " + e.Message, e);
            }
            finally
            {

            }
            logger.debug("exiting VehicleCommandService.updateVehSuppWithTransLogForInspectionFees()");
        }

		
		/// <summary>
		/// Updates a vehicle supplement with audit images. When a relocation-type function changes
		/// the plate, it also updates the registrant's plate and records audit images for that
		/// change. The whole operation is one transaction.
		/// </summary>
		public void updateVehSuppwithTranslog(VehicleSupplementDto oldvehicleSupplementDto, VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext)
        {
            logger.debug("Entering VehicleCommandService.updateVehSuppwithTranslog()");
            TransactionOptions tso = new TransactionOptions();
            tso.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            tso.Timeout = new TimeSpan(0, Utility.Standard.Util.Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
               
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, tso))
                {                    
					IRPServiceLayer.Standard.Util.IrpTransLog irpTransLog = _irpTransLog;
					// Overwrites the transaction id on the caller's session context with the old
					// supplement's service transaction id. The change persists after this method
					// returns, so later calls that reuse the same context will see this id.
					irpSessionContext.setTransectionId(oldvehicleSupplementDto.getSrvcTransId());

					// Every audit row in this method reads the id back from the session context,
					// so all of them share the old supplement's transaction id.
					irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "U", "B",GenServiceLayer.Standard.Util.TransLog.VEHICLE,
					oldvehicleSupplementDto.getString());
                    _vehicleSupplementDao.updateVehSupp(vehicleSupplementDto);					
					irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "U", "A", GenServiceLayer.Standard.Util.TransLog.VEHICLE,
					 vehicleSupplementDto.getString());
					// Loads the registrant linked to the old supplement's RegId. If null is
					// returned, the next line throws, and the whole scope rolls back including the
					// supplement update.
					RegistrantDto oldRegistrantDto=_registrantDao.fetchRegistrantDetails(oldvehicleSupplementDto.RegId);				
					// All three tests must hold: the plate differs from ExistingPlateNbr ignoring
					// case, the session function is "RTG" in any case, and Remanufacture is not
					// "Y". For example, old plate "AB123", new plate "AB124", function "rtg" and
					// Remanufacture null give an update. Plates "ab123" and "AB123" do not.
					if( !StringUtil.equalsIgnoreCase(oldRegistrantDto.PlateNbr, vehicleSupplementDto.ExistingPlateNbr) && StringUtil.equalsIgnoreCase( irpSessionContext.IrpFunction, "RTG") && !StringUtil.equalsIgnoreCase( vehicleSupplementDto.Remanufacture ,"Y"))
					{
						// The registrant before image is written before any field is modified, so
						// it holds the stored values.
						irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "B", GenServiceLayer.Standard.Util.TransLog.VEHICLE,
						 oldRegistrantDto.getString());
						oldRegistrantDto.PlateNbr=  vehicleSupplementDto.ExistingPlateNbr;
						// Uses local server time for the last-update timestamp.
						oldRegistrantDto.LastUpdTs=DateTime.Now;
						// Casting to BaseSessionContext throws InvalidCastException if the context
						// passed in is not of that type. The exception is caught below and
						// wrapped, and the work is rolled back.
						oldRegistrantDto.LastUpdUserId=((BaseSessionContext)irpSessionContext).UserId;
						// A null or blank permit issue location is stored as an empty string,
						// never null. The badge number on the next line follows the same rule.
						oldRegistrantDto.PortLocation=StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
						oldRegistrantDto.BadgeNumber=StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
						_registrantDao.updateRegistrant(oldRegistrantDto);
						// The after image is serialised from the same object after its fields
						// change, so the before and after rows differ only in the fields set
						// above.
						irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "U", "A",  GenServiceLayer.Standard.Util.TransLog.VEHICLE,
						 oldRegistrantDto.getString());
					}	
                    // Commits the supplement update, any registrant update and all audit rows
                    // together. Skipping this line because of an exception rolls all of them back.
                    scope.Complete();
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.updateVehSuppwithTranslog() while updating VehicleSupplementDto : ", e);
                throw new Exception("Exception at VehicleCommandService.updateVehSuppwithTranslog() while updating VehicleSupplementDto : " + e.Message, e);
            }
            finally
            {

            }
            logger.debug("exiting VehicleCommandService.updateVehSuppwithTranslog()");
        }
		
		/// <summary>
		/// Only vehicleSupplementDto.VehID is read from the supplement DTO. The optional scan flag
		/// defaults to null and is passed through unchanged to the document routine.
		/// </summary>
		public void updateVehDocwithTranslog(List<DocumentsVo> documents, VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext,String scanDocumentNowOrLater = null)
        {
            logger.debug("Entering VehicleCommandService.updateVehDocwithTranslog()");
            TransactionOptions tso = new TransactionOptions();
            tso.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            tso.Timeout = new TimeSpan(0, Utility.Standard.Util.Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, tso))
                {  				
					// The document inserts and updates share this scope, so a failure on any
					// document rolls back the documents already written in this call.
					insertUpdateDocuments(documents,irpSessionContext, vehicleSupplementDto.VehID,scanDocumentNowOrLater);				
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception at VehicleCommandService.updateVehDocwithTranslog() while updating VehicleSupplementDto : ", e);
                throw new Exception("Exception at VehicleCommandService.updateVehDocwithTranslog() while updating VehicleSupplementDto : " + e.Message, e);
            }
            finally
            {

            }
            logger.debug("exiting VehicleCommandService.updateVehDocwithTranslog()");
        }
		
		/// <summary>
		/// Saves the vehicle comments inside their own transaction. A null or empty list still
		/// opens and completes a scope, but it writes nothing.
		/// </summary>
		public void updateVehCommentswithTranslog(List<CommentDtoVO> commentList, SessionContext irpSessionContext)
        {
            logger.debug("Entering VehicleCommandService.updateVehCommentswithTranslog()");
            TransactionOptions tso = new TransactionOptions();
            tso.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            tso.Timeout = new TimeSpan(0, Utility.Standard.Util.Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, tso))
                {
                   // The service transaction id stays at -1, and it is passed together with
                   // another literal -1, so no supplement transaction id links these comments. How
                   // -1 is handled is decided by the comment service.
                   int nSrvcTransId = -1;
                   // The "VEH" category and the VEHICLE translog type are the values this method
                   // supplies to the comment service for every comment in the list.
                   if(commentList != null && commentList.Count>0)   _iCommentCommandService.insertupdateCommentDto(Utility.Standard.Util.AppType.IRP, irpSessionContext, commentList, -1, nSrvcTransId, "VEH", GenServiceLayer.Standard.Util.TransLog.VEHICLE);
                    // Committing here also commits any translog rows the comment service wrote
                    // inside the same ambient transaction.
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                // As in the other methods, the rollback has already happened when this fatal entry
                // is logged and the wrapped exception is thrown.
                logger.fatal("Exception at VehicleCommandService.updateVehCommentswithTranslog() while updating VehicleSupplementDto : ", e);
                throw new Exception("Exception at VehicleCommandService.updateVehCommentswithTranslog() while updating VehicleSupplementDto : " + e.Message, e);
            }
            finally
            {

            }
            logger.debug("exiting VehicleCommandService.updateVehCommentswithTranslog()");
        }


    }
}
