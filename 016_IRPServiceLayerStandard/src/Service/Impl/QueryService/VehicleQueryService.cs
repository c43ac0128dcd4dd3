using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System;
using System.Data;
using System.Collections.Generic;
using IRPDataLayer.ErrorCorrection.Dao;
using UtilConstants = Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;

// Round trip converted using Sharpen.NET.Converter version 2.1.623_2
namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
	///IRPServices - VEH - Begin
	///<p>This Service class access the DAO instance to execute queries specific to Vehicle actions.
	///Summary of Changes</p>
	///<p>-------------------</p>
	///Version Modify Date   Modified By  Description <b>Transport/Program Name</b><p>
	///-- ----------- ------------ -------------------------------------------------------------------------------------------------
	///00 18/Oct/2011 - Initial Version </p>
	///</summary>
	public partial class VehicleQueryService : IVehicleQueryService
	{
		/// <summary>
		/// The data access objects and query services below are all supplied through the
		/// constructor. The methods of this class only forward calls to them, wrap failures and log
		/// entry and exit.
		/// </summary>
		private readonly WeightGroupDao _weightGroupDao;
		private readonly VehicleDao _vehicleDao;
		private readonly VehicleSupplementDao _vehicleSupplementDao;
		private readonly MileageDao _mileageDao;
		private readonly FactoryPriceDao _factoryPriceDao;
		private readonly FleetVehicleDao _fleetVehicleDao;
		private readonly RegistrantDao _registrantDao;
		private readonly SupplementDao _supplementDao;
		private readonly FleetDao _fleetDao;
		private readonly VehicleFeeDao _vehicleFeeDao;
		private readonly GenDataLayer.Standard.Dao.CdJurDao _cdJurDao;
		private readonly VehSupFeeDao _vehSupFeeDao;
		private readonly UsdotAddrChangeDao _usdotAddrChangeDao;
		private readonly CviewDailyDao _cviewDailyDao;
		private readonly WeightGroupSelectionDao _weightGroupSelectionDao;
		private readonly IAccountQueryService _iAccountQueryService;
		private readonly ISupplementQueryService _iSupplementQueryService;
		private readonly IFleetQueryService _iFleetQueryService;
		private readonly IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService _iEntCustomerQueryService;
		private readonly GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService _iUICConnectorQueryService;
		private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
		private readonly GenServiceLayer.Standard.Service.IQuery.IAddressQueryService _iAddressQueryService;
		private readonly GenServiceLayer.Standard.Service.IQuery.IMcsPaymentPlanQueryService _iMcsPaymentPlanQueryService;
		private readonly GenServiceLayer.Standard.Service.IQuery.ICViewQueryService _iCViewQueryService;
		private readonly GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService _iCdJurQueryService;
		private readonly IVehicleSupplementQueryService _iVehicleSupplementQueryService;
		private readonly IWeightGroupQueryService _iWeightGroupQueryService;
		/// <summary>
		/// The null initializer is always replaced in the constructor, so this field holds whatever
		/// instance the caller passed in.
		/// </summary>
		private readonly CorrectionDao _correctionDao = null;

		/// <summary>
		/// Every argument is stored without a null check. A null dependency only surfaces later, as
		/// a wrapped exception from the first method that uses it.
		/// </summary>
		public VehicleQueryService(AccountDao accountDao, VehicleSupplementDao vehicleSupplementDao, VehicleFeeDao vehicleFeeDao, CviewDailyDao cviewDailyDao, FleetDao fleetDao, FactoryPriceDao factoryPriceDao, FleetVehicleDao fleetVehicleDao, MileageDao mileageDao, SupplementDao supplementDao, RegistrantDao registrantDao, UsdotAddrChangeDao usdotAddrChangeDao, GenDataLayer.Standard.Dao.CdJurDao cdJurDao, VehicleDao vehicleDao, VehSupFeeDao vehSupFeeDao, WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao,IRPDataLayer.Standard.Dao.SuppFeeDao suppFeeDao, CorrectionDao correctionDao,    IAccountQueryService iAccountQueryService, IWeightGroupQueryService iWeightGroupQueryService, ISupplementQueryService iSupplementQueryService, IFleetQueryService iFleetQueryService,IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService iEntCustomerQueryService, GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService iUICConnectorQueryService, GenDataLayer.Standard.Dao.ServiceTransDao serviceTransDao, GenDataLayer.Standard.Dao.McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao, GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService, GenServiceLayer.Standard.Service.IQuery.IAddressQueryService iAddressQueryService, GenServiceLayer.Standard.Service.IQuery.IMcsPaymentPlanQueryService iMcsPaymentPlanQueryService, GenServiceLayer.Standard.Service.IQuery.ICViewQueryService iCViewQueryService, GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService iCdJurQueryService, IVehicleSupplementQueryService iVehicleSupplementQueryService, IWeightGroupQueryService iweightGroupQueryService)
		{
			_iCodeTableQueryService = iCodeTableQueryService;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _iEntCustomerQueryService = iEntCustomerQueryService;
			_iFleetQueryService = iFleetQueryService;
			_iAccountQueryService = iAccountQueryService;
			_iSupplementQueryService = iSupplementQueryService;
			_iAddressQueryService = iAddressQueryService;
			_iMcsPaymentPlanQueryService = iMcsPaymentPlanQueryService;
			_iCdJurQueryService  = iCdJurQueryService;
			_iVehicleSupplementQueryService = iVehicleSupplementQueryService;
			this._weightGroupDao = weightGroupDao;
			this._vehicleDao = vehicleDao;
			this._cdJurDao = cdJurDao;
			this._vehicleFeeDao = vehicleFeeDao;
			this._vehicleSupplementDao = vehicleSupplementDao;
			this._mileageDao = mileageDao;
			this._factoryPriceDao = factoryPriceDao;
			this._fleetVehicleDao = fleetVehicleDao;
			this._registrantDao = registrantDao;
			this._supplementDao = supplementDao;
			this._fleetDao = fleetDao;
			this._cviewDailyDao = cviewDailyDao;
			this._vehSupFeeDao = vehSupFeeDao;
			this._usdotAddrChangeDao = usdotAddrChangeDao;
			this._weightGroupSelectionDao = weightGroupSelectionDao;
			this._correctionDao=correctionDao;
			this._iCViewQueryService=iCViewQueryService;
			this._iWeightGroupQueryService = iWeightGroupQueryService;
			
		}


        /// <summary>
        /// Looks up the weight groups for one supplement, identified by account, fleet, fleet
        /// expiry year and month, and supplement number. Whatever the data access object returns,
        /// including null or an empty array, is handed back unchanged.
        /// </summary>
        public WeightGroupDto[] fetchWeightGroupNo(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
		{
            logger.debug("Entering VehicleQueryService.fetchWeightGroupNo(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)");
			WeightGroupDto[] weightGroupDtos = null;
			try
			{
				weightGroupDtos = _weightGroupDao.getWeightGroupNo(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, supNbr);
			}
			catch (Exception exception)
			{
				// Every method in this class follows the same failure rule. It logs at fatal
				// level, then throws a plain Exception whose message starts with the method name
				// and whose inner exception is the original. Callers that need the original
				// exception type must inspect InnerException.
				logger.fatal("Exception at VehicleQueryService.fetchWeightGroupNo() while fetching WeightGroups : ", exception);
				throw new Exception("Exception at VehicleQueryService.fetchWeightGroupNo() while fetching WeightGroups : " + exception.Message, exception);
			}
			logger.debug("Exiting VehicleQueryService.fetchWeightGroupNo(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)");
			return weightGroupDtos;
		}

        /// <summary>
        /// The value comes straight from the vehicle data access object's new-id query and is
        /// returned without any check. Zero is only the starting value and is never returned on
        /// failure, because failures are rethrown.
        /// </summary>
        public int fetchVehicleId()
		{
            logger.debug("Entering VehicleQueryService.fetchVehicleId()");
			int newVehicleCount = 0;
			try
			{
				newVehicleCount = _vehicleDao.getNewVehId();
			}
			catch (Exception exception)
			{
                logger.fatal("Exception at VehicleQueryService.fetchVehicleId() while fetching VehicleId : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleId() while fetching VehicleId : " + exception.Message, exception);
			}
            logger.debug("Exiting VehicleQueryService.fetchVehicleId()");
			return newVehicleCount;
		}

		/// <summary>
		/// Returns the DataSet built by the vehicle supplement data access object for the given
		/// fleet expiry year, month and fleet type. The result is not inspected here, so it may be
		/// null or hold empty tables.
		/// </summary>
		public DataSet getFleetVehiclesDetailForGVWGraterthan(short FleetExpirationYear,short FleetExpirationMonth,String FleetType)
		{
			logger.debug("Entering VehicleQueryService.getFleetVehiclesDetailForGVWGraterthan()");
			DataSet dataSet = null;
			try
			{
				dataSet = _vehicleSupplementDao.getFleetVehiclesDetailForGVWGraterthan( FleetExpirationYear,FleetExpirationMonth ,FleetType);
			}
			catch (Exception exception)
			{
				// The log and exception text here mention VehicleId although this call fetches
				// fleet vehicle detail. Search logs by the method name rather than by that
				// wording.
				logger.fatal("Exception at VehicleQueryService.getFleetVehiclesDetailForGVWGraterthan() while fetching VehicleId : ", exception);
				throw new Exception("Exception at VehicleQueryService.getFleetVehiclesDetailForGVWGraterthan() while fetching VehicleId : " + exception.Message, exception);
			}
			logger.debug("Exiting VehicleQueryService.getFleetVehiclesDetailForGVWGraterthan()");
			return dataSet;
		}

		/// <summary>
		/// This method fetches the sum of mileage entries for particular combination of
		/// AccountNo, FleetNo, FleetExpYear , FleetExpMonth and SuppNo
		/// <p>First, It sets the static query in the database instance.
		/// Suppose there are no exceptions, it returns the sum of Mileage entries in the database table. 
		/// Otherwise, it logs the exception and throws it back to the calling method</p>
		/// </summary>
		/// <param name="AccountNo">
		/// Account Number
		/// </param>
		/// <param name="FleetNo">
		/// Fleet Number
		/// </param>
		/// <param name="FleetExpYear">
		/// Fleet Expiration Year
		/// </param>
		/// <param name="FleetExpMonth">
		/// Fleet Expiration Month
		/// </param>
		/// <param name="SuppNo">
		/// Supplemnent Number
		/// </param>
		/// <returns> int - Sum of the Mileage entries.</returns>
		public int getSumOfMileage(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr)
		{
			// The parameter names differ from the ones in the documentation above. The values are
			// passed through in the same order: account, fleet, expiry year, expiry month,
			// supplement.
			logger.debug("Entering VehicleQueryService.getSumOfMileage()");
			int sum = 0;
			try
			{
				// The sum is whatever the mileage data access object reports. The zero starting
				// value is never returned on failure, because failures are rethrown.
				sum = _mileageDao.fetchMileageSum(carrierAcNbr, fleetNbr, flExpCcYy, flExpMm, supNbr);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception at VehicleQueryService.getSumOfMileage() while fetching sum of Mileage : ", exception);
				throw new Exception("Exception at VehicleQueryService.getSumOfMileage() while fetching sum of Mileage : " + exception.Message, exception);
			}
			logger.debug("exiting VehicleQueryService.getSumOfMileage");
			return sum;
		}

		/// <summary>
		/// This method fetches the Registration Id value from the Registrant table.
		/// <p>First, It sets the static query in the database instance.
		/// Suppose there are no exceptions, it returns the Registration Id value. 
		/// Otherwise, it logs the exception and throws it back to the calling method</p>		
		/// </summary>
		/// <returns> int - Value of Registration Id</returns>
		public int fetchRegId()
		{
			logger.debug("Entering VehicleQueryService.fetchRegId()");
			int regId = 0;
			try
			{
				// No key is passed, so which registrant id comes back is decided entirely by the
				// registrant data access object.
				regId = _registrantDao.getRegId();
			}
			catch (Exception exception)
			{
				logger.fatal("Exception at VehicleQueryService.fetchRegId() while fetching RegisterdId : ", exception);
				throw new Exception("Exception at VehicleQueryService.fetchRegId() while fetching RegisterdId : " + exception.Message, exception);
			}
			logger.debug("exiting VehicleQueryService.fetchRegId");
			return regId;
		}

        /// <summary>
        /// The supplement number is an int here, while most other lookups in this class take a
        /// short. Callers must not assume the same range applies across these methods.
        /// </summary>
        public VehicleDto fetchVehicleDetailsRwc(int accountNo, short fltNo, short fltExpYy, short fltExpMm, int suppNo, int vehId)
		{
            logger.debug("Entering VehicleQueryService.fetchVehicleDetailsRwc(int accountNo,short fltNo,short fltExpYy,short fltExpMm,int suppNo,int vehId)");
			VehicleDto vehicleDto = null;
			try
			{
				vehicleDto = _vehicleDao.fetchVehicleDetailsRwc(accountNo, fltNo, fltExpYy, fltExpMm, suppNo, vehId);
			}
			catch (Exception exception)
			{
                logger.fatal("Exception at VehicleQueryService.fetchVehicleDetailsRwc() while fetching Vehicle : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleDetailsRwc() while fetching Vehicle : " + exception.Message, exception);
			}
            logger.debug("exiting VehicleQueryService.fetchVehicleDetailsRwc(int accountNo,short fltNo,short fltExpYy,short fltExpMm,int suppNo,int vehId)");
			return vehicleDto;
		}

		/// <summary>
		/// This method fetches Vehicle Details from the VEHICLE Table.
		/// <p>First, it sets up the static query to be executed.
		/// Suppose there are no exceptions, it returns the instance of VEHICLE object created. 
		/// Otherwise, it logs the exception and throws it back to the calling method</p>
		/// </summary>
		/// <param name="vinId">
		/// A <see cref="System.String"/> - Vehicle Identification Number
		/// </param>
		/// <returns> An instance of VEHICLE object, if exists.</returns>
		public VehicleDto fetchVehicleDetails(string vinId)
		{
			logger.debug("Entering VehicleQueryService.fetchVehicleDetails(String vinId)");
			VehicleDto vehicleDto = null;
			try
			{
				// Returns null when the data access object finds no vehicle for the identification
				// number. Callers must handle a null result.
				vehicleDto = _vehicleDao.getVehicleDetails(vinId);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception at VehicleQueryService.fetchVehicleDetails() while fetching Vehicle : ", exception);
				throw new Exception("Exception at VehicleQueryService.fetchVehicleDetails() while fetching Vehicle : " + exception.Message, exception);
			}
			logger.debug("exiting VehicleQueryService.fetchVehicleDetails(String vinId)");
			return vehicleDto;
		}

        //IRP - VEH || Start IRP - Vin correction
        public AppErrors validateForVinCorrection(String vinId, VehicleSupplementDto vehicleSupplementDto, SessionContext irpSessionContext)
        {
            logger.debug("Entering VehicleQueryService.validateForVinCorrection(String vinId)");
            AppErrors validateAppErrors = new AppErrors();
            VehicleDto vehicleDto = null;
            
                // This call sits outside the try block because fetchVehicleDetails already logs
                // and wraps its own failures. Wrapping it again would nest the exception twice.
                vehicleDto = this.fetchVehicleDetails(vinId);
                try
                {
                    // When no vehicle exists for the identification number, nothing is checked and
                    // an empty error list is returned.
                    if (vehicleDto != null)
                    {
                        // The vehicle is fetched again by the stored identification number rather
                        // than by the caller's input. The branch below therefore depends on this
                        // second lookup, not on the first.
                        VehicleDto UpdateVehDtls = _vehicleDao.getVehicleDetails(vehicleDto.getVin());
                        if (UpdateVehDtls != null)
                        {
                       
                        // The fleet-vehicle search uses the account and fleet expiry from the
                        // supplement DTO and the vehicle id from the second lookup. It does not
                        // filter by fleet number, so an active entry in any fleet of that account
                        // and expiry counts. A null array from this call throws inside the try and
                        // is reported as a wrapped exception.
                        FleetVehicleDto[] fleetVehicleDtos = _fleetVehicleDao.find(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), UpdateVehDtls.getVehId());
                        for (int j = 0; j < fleetVehicleDtos.Length; j++)
                        {
                            // Null entries are skipped. The status is compared without regard to
                            // case, so both "A" and "a" count as active.
                            if (fleetVehicleDtos[j] != null && StringUtil.equalsIgnoreCase(fleetVehicleDtos[j].getVehStsInd(), "A"))
                            {
                                // The error text is filled from the trimmed identification number,
                                // the account, the fleet number and the fleet expiry year of the
                                // matching row, in that order. Changing the order of these
                                // arguments changes the message.
                                AppError vehiclePresentInFleetAppError = new AppError(String.Format(UtilSettings.ErrorMessages((UtilConstants.ErrorMessages.IRPVEH140)), vehicleDto.getVin().Trim(), fleetVehicleDtos[j].AccountNo.ToString(), fleetVehicleDtos[j].FltNbr.ToString(), fleetVehicleDtos[j].getFltExpCcYy().ToString()), true);
                                validateAppErrors.addAppError(vehiclePresentInFleetAppError);
                                // The loop stops at the first active entry, so at most one fleet
                                // conflict is reported even when several fleets hold the vehicle.
                                break;
                            }
                        }
                       
                        // The later-supplement check runs whether or not a fleet conflict was
                        // found, so both errors can be returned together. It uses the full key
                        // from the supplement DTO, including fleet and supplement number.
                        List<VehicleSupplementDto> list = _vehicleSupplementDao.vehicleExistsInFutureSupplement(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), vehicleDto.getVin());
                        // A null list here throws inside the try and is reported as a wrapped
                        // exception.
                        if (list.Count > 0)
                        {
                            // Only the first later supplement's number is reported, even when the
                            // list holds several.
                            validateAppErrors.addAppError(new AppError(String.Format(UtilSettings.ErrorMessages(UtilConstants.ErrorMessages.IRPCRED8), list[0].getSupNo())));
                            }
                        }
                        else {
                            // This branch keys on the session context, not on the supplement DTO.
                            // It therefore checks the supplement currently open in the session for
                            // the same identification number.
                            VehicleSupplementDto vehicleSupplementDto1 = _vehicleSupplementDao.fetchVehicleSuppDetailsByVinInd(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), vehicleDto.getVin());
                            if (vehicleSupplementDto1 != null)
                            {
                                AppError vehicleAlreadyExist;
                                // This error names the field, a message key and a code, unlike the
                                // fleet and later-supplement errors above. Code that reads errors
                                // by field will see only this one.
                                vehicleAlreadyExist = new AppError("vin", "vehicle.error.duplicate", UtilSettings.ErrorMessages(UtilConstants.ErrorMessages.IRPVEH059), "IRPVH:00011");
                                validateAppErrors.addAppError(vehicleAlreadyExist);
                            }
                        }

                    }
                }
                catch (Exception exception)
                {
                    logger.fatal("Exception at VehicleQueryService.validateForVinCorrection() while fetching Vehicle : ", exception);
                    throw new Exception("Exception at VehicleQueryService.validateForVinCorrection() while fetching Vehicle : " + exception.Message, exception);
                }
            logger.debug("exiting VehicleQueryService.validateForVinCorrection(String vinId)");
            return validateAppErrors;
        }
        //IRP - VEH || End IRP - Vin correction
        /// <summary>
        /// This method fetches Factory Price from the FACTORY_PRICE table.
        /// <p>First, it sets up the static query to be executed.
        /// Suppose there are no exceptions, it returns the instance of FACTORY_PRICE object created. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="bodyStyle">
        /// A <see cref="System.String"/>
        /// </param>
        /// <param name="vehicleYear">
        /// A <see cref="System.String"/>
        /// </param>
        /// <param name="axles_Q">
        /// A <see cref="System.short"/>
        /// </param>
        /// <returns> decimal - FactoryPrice </returns>
        public decimal fetchFactoryPrice(System.String bodyStyle, String vehicleYear, short axles_Q, int unladenWeight)
        {
            // The unladen weight argument is not used in the lookup. Only body style, vehicle year
            // and axle count select the price.
            logger.debug("Entering VehicleQueryService.fetchFactoryPrice()");
            decimal factoryPrice = 0.0M;
            try
            {
                // The price is whatever the factory price data access object returns. The zero
                // default is never returned on failure, because failures are rethrown.
                factoryPrice = _factoryPriceDao.getFactoryPrice(bodyStyle, vehicleYear, axles_Q);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchFactoryPrice() while fetching FactoryPrice : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchFactoryPrice() while fetching FactoryPrice : " + exception.Message, exception);
            }
            logger.debug("exiting VehicleQueryService.fetchFactoryPrice()");
            return factoryPrice;
        }

        /// <summary>
        /// This method fetches the supplement effective date for the given combination of parameters
        /// from the Supplement table
        /// <p>First, it sets up the static query to be executed.
        /// Suppose there are no exceptions, it returns the effective date of the SUPPLEMENT. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetExpYear">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fleetExpMonth">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="suppNo">
        /// A <see cref="System.short"/>
        /// </param>
        /// <returns> Effective Date of the Supplement.</returns>

        public DateTime getSuppEffDate(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            // The local variable is named as an expiry date but holds the supplement effective
            // date. DateTime.MinValue is only the starting value, so the returned value always
            // comes from the supplement data access object.
            logger.debug("Entering VehicleQueryService.getSuppEffDate()");
            DateTime regExpireDate = DateTime.MinValue;
            try
            {
                regExpireDate = _supplementDao.getSuppEffDate(accountNo, fleetNo, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.getSuppEffDate() while fetching Supplement Effective DateTime : ", exception);
                throw new Exception("Exception at VehicleQueryService.getSuppEffDate() while fetching Supplement Effective DateTime : " + exception.Message, exception);
            }
            logger.debug("exiting VehicleQueryService.getSuppEffDate()");
            return regExpireDate;
        }

        /// <summary>
        ///This method gets Fleet DTO from the FLEET table
        /// <p>First, it sets up the static query to be executed.
        /// Suppose there are no exceptions, it returns the Fleet Dto instance.
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNumber">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNumber">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetExpYear">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fleetExpMonth">
        /// A <see cref="System.short"/>
        /// </param>
        /// <returns>Instance of Fleet Dto, if found in the table.</returns>
        public FleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm)
        {
            logger.debug("Entering VehicleQueryService.getFleet()");
            FleetDto fleetDTO = null;
            try
            {
                // Returns null when the data access object finds no fleet for the account, fleet
                // number and expiry. Callers must handle a null result.
                fleetDTO = _fleetDao.fetchFleet(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.getFleet() while fetching FleetDto : ", exception);
                throw new Exception("Exception at VehicleQueryService.getFleet() while fetching FleetDto : " + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.getFleet()");
            return fleetDTO;
        }

        /// <summary>
        /// This method fetches the Vehicle Supplement details from the VEHICLE_SUPPLEMENT table.
        /// <p>First, it sets up the static query to be executed and sets up the database instance.
        /// Suppose there are no exceptions, it returns the instance of VehicleSupplementDto. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNbr">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetExpYear">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fleetExpMonth">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="suppNo">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="vehicleId">
        /// A <see cref="System.int"/>
        /// </param>
        /// <returns> An instance of VehicleSupplementDto, if exists.</returns>
        public VehicleSupplementDto fetchVehicleSupplementDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSupplementDetails()");
            VehicleSupplementDto vehicleSupplementDto = null;
            try
            {
                // The vehicle id narrows this lookup to one vehicle within one supplement. Returns
                // null when no row matches.
                vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, vehicleId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSupplementDetails() while fetching VehicleSupplement : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSupplementDetails() while fetching VehicleSupplement : " + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSupplementDetails()");
            return vehicleSupplementDto;
        }

        /// <summary>
        /// This method fetches the Vehicle Supplement details from the VEHICLE_SUPPLEMENT table from previous entries.
        /// <p>First, it sets up the static query to be executed and sets up the database instance.
        /// Suppose there are no exceptions, it returns the instance of VehicleSupplementDto. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNbr">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetExpYear">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fleetExpMonth">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="suppNo">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="vehicleId">
        /// A <see cref="System.int"/>
        /// </param>
        /// <returns> An instance of VehicleSupplementDto, if exists.</returns>
        public VehicleSupplementDto fetchPrevVehicleSuppDetails(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int vehId,
            String[] srvcTypes)
        {
            logger.debug("Entering VehicleQueryService.fetchPrevVehicleSuppDetails()");
            VehicleSupplementDto vehicleSuppDto = null;
            try
            {
                // The service types are passed through unchanged. Which of them qualify as
                // previous entries is decided by the data access object.
                vehicleSuppDto = _vehicleSupplementDao.fetchPrevVehicleSuppDetails(accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr, vehId, srvcTypes);
            }
            catch (Exception exception)
            {
                // The log and exception text name fetchPrevVehicleSupplementDetails, not the
                // method's actual name. Search logs for that wording.
                logger.fatal("Exception at VehicleQueryService.fetchPrevVehicleSupplementDetails() while fetching VehicleSupplement : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchPrevVehicleSupplementDetails() while fetching VehicleSupplement : " + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.fetchPrevVehicleSupplementDetails()");
            return vehicleSuppDto;
        }

        /// <summary>
        /// This method fetches the Vehicle Supplement details from the VEHICLE_SUPPLEMENT table
        /// for the particular combination of provided parameters.
        /// <p>First, it sets up the static query to be executed and sets up the database instance.
        /// Suppose there are no exceptions, it returns the instance of VehicleSupplementDto. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNbr">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetExpYear">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fleetExpMonth">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="suppNo">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="parameter">
        /// A <see cref="System.String"/>
        /// </param>
        /// <param name="parameterType">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns> An instance of VehicleSupplementDto, if exists.</returns>
        public VehicleSupplementDto getVehicleSupplementDetails(int accountNbr,
                                                                 short fleetNo, short fleetExpYear, short fleetExpMonth,
                                                                 short suppNo, String parameter,
                                                                 String parameterType)
        {
            logger.debug("Entering VehicleQueryService.getVehicleSupplementDetails()");
            VehicleSupplementDto vehicleSupplementDto = null;
            try
            {
                // The parameter and its type are passed through as given. How the type string
                // selects the search column is decided by the data access object.
                vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, parameter, parameterType);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleSupplementDetails() while fetching VehicleSupplement : ", exception);
                throw new Exception("Exception at VehicleQueryService.getVehicleSupplementDetails() while fetching VehicleSupplement : " + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleSupplementDetails()");
            return vehicleSupplementDto;
        }

        /// <summary>
        /// This method fetches the Supplement details from the VEHICLE_SUPPLEMENT table for the specified combination
        /// of provided parameters.
        /// <p>First, it sets up the static query to be executed and sets up the database instance.
        /// Suppose there are no exceptions, it returns the instance of VehicleSupplementDto. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNbr">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetExpYear">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fleetExpMonth">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="vehicleId">
        /// A <see cref="System.int"/>
        /// </param>
        /// <returns> An instance of VehicleSupplementDto, if exists.</returns>

        public VehicleSupplementDto fetchVehicleSupplementDetailsFtf(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, int vehicleId)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleSupplementDetailsFtf()");
            VehicleSupplementDto vehicleSupplementDto = null;
            try
            {
                // There is no supplement number in this key, so which supplement's row is returned
                // is decided by the data access object.
                vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetailsFtf(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, vehicleId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleSupplementDetailsFtf() while fetching VehicleSupplement : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleSupplementDetailsFtf() while fetching VehicleSupplement : " + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.fetchVehicleSupplementDetailsFtf()");
            return vehicleSupplementDto;
        }
        /// <summary>
        /// This method fetches the Vehicle Supplement details based on whether doc tracking number is null or
        /// not.
        /// <p>First, it sets up the static query to be executed and sets up the database instance.
        /// Suppose there are no exceptions, it returns an array of VehicleSupplementDto. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNbr">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetExpYear">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fleetExpMonth">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="suppNo">
        /// A <see cref="System.short"/>
        /// </param>
        /// <returns> An array of VehicleSupplementDto, if records exist.</returns>
        public VehicleSupplementDto[] fetchDocumentTrackingDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleQueryService.fetchDocumentTrackingDetails()");
            VehicleSupplementDto[] vehicleSupplementDto = null;
            try
            {
                // The array comes back unchanged and may be null or empty when no rows match.
                vehicleSupplementDto = _vehicleSupplementDao.getDocuTrackingDetails(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchDocumentTrackingDetails() while fetching VehicleSupplement : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchDocumentTrackingDetails() while fetching VehicleSupplement : " + exception.Message, exception);
            }
            logger.debug("Exiting VehicleQueryService.fetchDocumentTrackingDetails()");
            return vehicleSupplementDto;
        }

        /// <summary>
        /// This method fetches the Vehicle Details from the database for the provided
        /// vehicle Identification Number.
        /// <p>First, it sets up the static query to be executed and sets up the database instance.
        /// Suppose there are no exceptions, it returns the instance of VehicleDto. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="vehicleId">
        /// A <see cref="System.int"/>
        /// </param>
        /// <returns> An instance of VehicleDto, if exists.</returns>
        public VehicleDto fetchVehicleDetails(int vehicleId)
        {
            logger.debug("Entering VehicleQueryService.fetchVehicleDetails()");
            VehicleDto vehicleDto = null;
            try
            {
                // This overload looks the vehicle up by its numeric id. The string overload above
                // looks it up by identification number, so the two are not interchangeable.
                vehicleDto = _vehicleDao.getAllVehicleDetails(vehicleId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchVehicleDetails() while fetching Vehicle : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchVehicleDetails() while fetching Vehicle : " + exception.Message, exception);
            }
            logger.debug("exiting VehicleQueryService.fetchVehicleDetails");
            return vehicleDto;
        }
        
        /// <summary>
        /// This method fetches the Registrant details from the REGISTRANT table for the given combination
        /// of Account Number,Fleet Number, Fleet Expiration Year and Fleet Expiration Month.
        /// <p>First, it sets up the static query to be executed and sets up the instance of Database.
        /// Suppose there are no exceptions, it returns the instance of RegistrantDto. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNbr">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetExpYear">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fleetExpMonth">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="suppNo">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="vehicleId">
        /// A <see cref="System.int"/>
        /// </param>
        /// <returns> An instance of RegistrantDto, if exists.</returns>
        public RegistrantDto fetchRegistrantDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId)
        {
            logger.debug("Entering VehicleQueryService.fetchRegistrantDetails()");
            RegistrantDto registrantDto = null;
            try
            {
                // The vehicle id narrows the registrant lookup to a single vehicle within the
                // supplement.
                registrantDto = _registrantDao.getAllRegDetails(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, vehicleId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchRegistrantDetails() while fetching Registrant : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchRegistrantDetails() while fetching Registrant : " + exception.Message, exception);
            }
            logger.debug("exiting VehicleQueryService.fetchRegistrantDetails()");
            return registrantDto;
        }

        /// <summary>
        /// This method fetches Registrant Details from the REGISTRANT Table for the given combination
        /// of Account No, Fleet No, Fleet Expiration Year, Fleet Expiration Month and Supplement Number.
        /// <p>First, it sets up the static query to be executed and sets up the instance of Database.
        /// Suppose there are no exceptions, it returns an array of RegistrantDto instance. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNo">
        /// A <see cref="System.String"/>
        /// </param>
        /// <param name="fleetExpYear">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fleetExpMonth">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="suppNo">
        /// A <see cref="System.short"/>
        /// </param>
        /// <returns> An array of RegistrantDto type, if records found in the REGISTRANT table</returns>
        public RegistrantDto[] fetchRegDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo)
        {
            logger.debug("Entering VehicleQueryService.fetchRegDetails()");
            RegistrantDto[] registrantDtos = null;
            try
            {
                // Returns every registrant row for the supplement as an array. That array may be
                // null or empty.
                registrantDtos = _registrantDao.getRegDetails(accountNo, fleetNo, fleetExpYear, fleetExpMm, suppNo);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchRegDetails() while fetching Registrant : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchRegDetails() while fetching Registrant : " + exception.Message, exception);
            }
            logger.debug("exiting VehicleQueryService.fetchRegDetails()");
            return registrantDtos;
        }

        /// <summary>
        /// This method fetches the Active Registrant details from the REGISTRANT table for the
        /// search parameters provided.
        /// <p>First, it sets up the static query to be executed and sets up the instance of Database.
        /// Suppose there are no exceptions, it returns the instance of RegistrantDto. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetExpYear">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fleetExpMonth">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="Searchparameters">
        /// A <see cref="System.String"/>
        /// </param>
        /// <param name="Searchflags">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>An instance of RegistrantDto, if exists in the database.</returns>
        public RegistrantDto fetchActiveRegDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, 
        List<String> Searchparameters, String Searchflags,bool forAxvOnly=false)
        {
            logger.debug("Entering VehicleQueryService.fetchActiveRegDetails()");
            RegistrantDto registrantDto = null;
            try
            {
                // The forAxvOnly flag defaults to false and is forwarded as given. Its effect is
                // decided by the registrant data access object.
                registrantDto = _registrantDao.getActiveRegDetails(accountNo, fleetNo, fleetExpYear, fleetExpMm, Searchparameters, Searchflags, forAxvOnly);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchActiveRegDetails() while fetching Registrant : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchActiveRegDetails() while fetching Registrant : " + exception.Message, exception);
            }
            logger.debug("exiting VehicleQueryService.fetchActiveRegDetails()");
            return registrantDto;
        }

        /// <summary>
        /// This method fetches the Active Registrant details from the REGISTRANT table for search parameter.
        /// Active renewals are considered here.
        /// <p>First, it sets up the static query to be executed and sets up the instance of Database.
        /// Suppose there are no exceptions, it returns the instance of RegistrantDto. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetExpYear">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fleetExpMonth">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="Searchparameters">
        /// A <see cref="System.String"/>
        /// </param>
        /// <param name="Searchflags">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns>An instance of RegistrantDto, if exists in the database.</returns>
        public RegistrantDto fetchActiveRegDetailsRenewal(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, List<String> Searchparameters, String Searchflags)
        {
            logger.debug("Entering VehicleQueryService.fetchActiveRegDetailsRenewal()");
            RegistrantDto registrantDto = null;
            try
            {
                // This lookup differs from fetchActiveRegDetails only in the data access method it
                // calls and in having no forAxvOnly flag.
                registrantDto = _registrantDao.getActiveRegDetailsRenewal(accountNo, fleetNo, fleetExpYear, fleetExpMm, Searchparameters, Searchflags);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.fetchActiveRegDetailsRenewal() while fetching Registrant : ", exception);
                throw new Exception("Exception at VehicleQueryService.fetchActiveRegDetailsRenewal() while fetching Registrant : " + exception.Message, exception);
            }
            logger.debug("exiting VehicleQueryService.fetchActiveRegDetailsRenewal()");
            return registrantDto;
        }

        /// <summary>
        /// This method fetches the Registrant Details from the REGISTRANT table only for the column mentioned
        /// using <see cref="Registration"/> object.
        /// <p>First, it sets up the static query to be executed and sets up the instance of Database.
        /// Suppose there are no exceptions, it returns the instance of RegistrantDto. 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>
        /// </summary>
        /// <param name="accountNbr">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fltNbr">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fltExpCcYy">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="fltExpMm">
        /// A <see cref="System.short"/>
        /// </param>
        /// <param name="paramValue">
        /// A <see cref="System.String"/>
        /// </param>
        /// <param name="searchType">
        /// A <see cref="String"/>
        /// </param>
        /// <returns>An instance of RegistrantDto.</returns>
        public RegistrantDto searchOnlyOnRegistration(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, 
                                                    String paramValue, String searchType)
        {
            logger.debug("Entering VehicleQueryService.searchOnlyOnRegistration()");
            RegistrantDto registrantDto = null;
            try
            {
                // The search type is passed through as given. Which registration column it selects
                // is decided by the registrant data access object.
                registrantDto = _registrantDao.searchOnlyOnRegistration(accountNbr,fltNbr,fltExpCcYy,fltExpMm,paramValue,searchType);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.searchOnlyOnRegistration() while fetching Registrant : ", exception);
                throw new Exception("Exception at VehicleQueryService.searchOnlyOnRegistration() while fetching Registrant : " + exception.Message, exception);
            }
            logger.debug("exiting VehicleQueryService.searchOnlyOnRegistration()");
            return registrantDto;
        }
        /// <summary>
        /// This  method searches for the deleted vehicles.
        /// <p>First, it sets up the queries. Executes the query based upon whether
        /// condition and searches for the deleted vehicles type. 
        /// Suppose there are no exceptions, it returns an array 
        /// of records found. Otherwise, it logs the exception  
        /// and throws it back to the calling method</p>		
        /// </summary>
        /// <param name="accountNbr">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetNbr">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetYear">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="fleetExpMm">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="suppNo">
        /// A <see cref="System.int"/>
        /// </param>
        /// <param name="vinId">
        /// A <see cref="System.String"/>
        /// </param>
        /// <param name="plateNbr">
        /// A <see cref="System.String"/>
        /// </param>
        /// <param name="unitNbr">
        /// A <see cref="System.String"/>
        /// </param>
        /// <returns> An array of searched Vehicle records.</returns>
        public SearchVehicleDto[] searchDeletedVehicle(int accountNbr, short fleetNbr, short fleetYear, short fleetExpMm, short suppNo, string vinId, string plateNbr, string unitNbr)
        {
            logger.debug("Entering VehicleQueryService.searchDeletedVehicle()");
            SearchVehicleDto[] vehicleDto = null;
            try
            {

                // The identification number, plate and unit number are all forwarded, including
                // null or empty values. How empty criteria are treated is decided by the
                // fleet-vehicle data access object.
                vehicleDto = _fleetVehicleDao.searchDeletedVehicle(accountNbr, fleetNbr, fleetYear, fleetExpMm, suppNo,
                                                                            vinId, plateNbr, unitNbr);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.searchDeletedVehicle() while fetching Vehicle details : ",
                             exception);
                throw new Exception("Exception at VehicleQueryService.searchDeletedVehicle() while fetching Vehicle details : " +
                                    exception.Message, exception);
            }
            logger.debug("exiting VehicleQueryService.searchDeletedVehicle()");
            return vehicleDto;
        }
        /// <summary>
        /// This method gets the NextSeqNoInVehID from the seq_VEHICLE_ID table.
        /// <p>First, it sets up the queries. Executes the query 
        /// Suppose there are no exceptions, it returns value 
        /// Otherwise, it logs the exception and throws it back to the calling method</p>		
        /// </summary>
        /// <param name="vehID">
        /// A <see cref="System.Int"/>
        /// </param>
        /// <returns> A <see cref="System.Int"/></returns>
        public int getNextSeqNoInVehID(int vehId)
        {
            // The entry log line reads "exiting". Searching logs for "Entering" will not find
            // calls to this method.
            logger.debug("exiting VehicleQueryService.getNextSeqNoInVehID()");
            // The variable has no default because both paths either assign it or throw.
            int seqNbr;
            try
            {
                // The next sequence number is computed by the vehicle data access object for the
                // given vehicle id. Nothing here reserves or increments it.
                seqNbr = _vehicleDao.getNextSeqNoInVehID(vehId);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception at VehicleQueryService.getNextSeqNoInVehID() while fetching NextSeqNoInVehID : ",
                             exception);
                throw new Exception("Exception at VehicleQueryService.getNextSeqNoInVehID() while fetching NextSeqNoInVehID : " +
                                    exception.Message, exception);
            }
            logger.debug("exiting VehicleQueryService.getNextSeqNoInVehID()");
            return seqNbr;
        }
    }
}
