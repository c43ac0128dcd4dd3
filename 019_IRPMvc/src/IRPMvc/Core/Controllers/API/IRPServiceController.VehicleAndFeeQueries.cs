/*
 * Exposes vehicle, fleet, fee, supplement and transaction lookups, plus one vehicle-supplement
 * update, as HTTP endpoints on a partial controller class. Each action passes its request
 * arguments straight to an injected query service, command service or DAO field and returns that
 * result as the response body. Every action wraps the call in try/catch/finally. On failure a new
 * Exception is thrown whose message is a context prefix plus the original text, with the original
 * kept as the inner exception. In every case _iSessionQueryService.sessionAbandon() runs in
 * finally, so each request ends its session whether the call succeeded or threw.
 */
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Util;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;


namespace IRPMvc.Core.Controllers.API
{
  public partial class IRPServiceController : ControllerBase
  {
    /// <summary>
    /// Runs the pre-payment mainframe inquiries for the posted invoices under a user id and
    /// language taken from the request body rather than the current session. It returns the
    /// collected errors. Item1 holds the invoices and Item2 holds the identity values.
    /// </summary>
    [HttpPost]
    [Route("mainframeInquiriesForPrePaymentCor")]
    public AppErrors mainframeInquiriesForPrePaymentCor([FromBody] Tuple<List<EntInvoiceDto>, List<Object>> tuple)
    {
      // Item2 is read by position. Index 0 must be the user id and index 1 the language
      // preference, and both are cast to string.
      List<Object> objList = tuple.Item2;

      AppErrors appErrors = new AppErrors();
      // The caller's current identity is saved before it is overwritten, so the finally block can
      // put it back after the service call, including when the call throws.
      var userId = webContext.UserId;
      var userLanguagePref = webContext.UserLanguagePref;
      // From here until the finally block, webContext reports the posted user and language, so the
      // service sees them as the acting user.
      webContext.UserId = (string) objList[0];
      webContext.UserLanguagePref = (string) objList[1];
      try
      {
        // The service's errors are merged into the empty collection created above, so an empty
        // result still returns a non-null AppErrors.
        appErrors.addAppErrors(_iVehicleQueryService.mainframeInquiriesForPrePaymentCor(tuple.Item1));
      }
      catch (Exception e)
      {
        // Unlike the other actions, this one concatenates the base exception object itself. That
        // inserts its ToString() text, meaning type, message and stack, of the innermost exception
        // into the message.
        throw new Exception("Exception at IRPUICInbound.Service.Impl.IRPQueryService.mainframeInquiriesForPrePaymentCor() : " + e.GetBaseException(), e);
      }
      finally
      {
        // The identity is restored before sessionAbandon runs, so the session is abandoned with
        // the original user and language in place.
        webContext.UserId = userId;
        webContext.UserLanguagePref = userLanguagePref;
        _iSessionQueryService.sessionAbandon();
      }

      return appErrors;
    }

    [HttpGet]
    [Route("getFleetAddress")]
    public AddressDto getFleetAddress(int accountNbr, string addrType, string appTypeInd, short flNbr, short fltExpYear)
    {
      // Stays null if the service returns null, and the response body is then empty.
      AddressDto addressDto = null;
      try
      {
        // addrType and appTypeInd are forwarded untouched; this layer does no validation of them.
        addressDto = _iAddressQueryService.getAddress(accountNbr, addrType, appTypeInd, flNbr, fltExpYear);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getFleetAddress():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return addressDto;
    }

    [HttpGet]
    [Route("getRegistrantDetails")]
    public RegistrantDto getRegistrantDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, int vehicleId)
    {
      RegistrantDto registrantDataDto = null;
      try
      {
        // The vehicle is identified by the full fleet key (account, fleet number, expiry year and
        // month) plus supplement number and vehicle id.
        registrantDataDto = _iVehicleQueryService.fetchRegistrantDetails(accountNo, fleetNo, fleetExpYear, fleetExpMm, suppNo, vehicleId);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getRegistrantDetails():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return registrantDataDto;
    }

    [HttpGet]
    [Route("getVehFeeListForFirstAddedVehSupplement")]
    public List<VehicleFeeDto> getVehFeeListForFirstAddedVehSupplement(int accountNbr, short flNbr, short fltExpyr, short fltExpMn, int vehId)
    {
      // The empty list is only a placeholder. It is replaced by whatever the DAO returns, null
      // included, and is never returned when the DAO throws, because the catch rethrows.
      List<VehicleFeeDto> vehFeeList = new List<VehicleFeeDto>();
      try
      {
        vehFeeList = _vehicleFeeDao.getVehFeeListForFirstAddedVehSupplement(accountNbr, flNbr, fltExpyr, fltExpMn, vehId);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getVehFeeListForFirstAddedVehSupplement():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return vehFeeList;
    }

    [HttpGet]
    [Route("fetchMileageDto")]
    public MileageDto fetchMileageDto(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, string jur)
    {
      MileageDto registrantDataDto = null;
      try
      {
        // Mileage is keyed by the fleet key plus a jurisdiction string, and the DAO's result is
        // returned as is.
        registrantDataDto = _mileageDao.fetchMileage(accountNo, fleetNo, fleetExpYear, fleetExpMonth, jur);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.fetchMileageDto():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return registrantDataDto;

    }

    [HttpGet]
    [Route("getWeight")]
    public WeightDto getWeight(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, string jur, int weightGroupNbr)
    {
      WeightDto weightDto = null;
      try
      {
        // Reads from the same weight-group DAO as fetchWeightGroup. Here the key adds fleet expiry
        // year, month and jurisdiction, while fetchWeightGroup uses only carrier account, fleet
        // and group number.
        weightDto = _weightGroupDao.fetchWeight(accountnumber, fleetNumber, fleetYear, fleetMonth, jur, weightGroupNbr);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getWeight():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return weightDto;

    }

    [HttpGet]
    [Route("fetchWeightGroup")]
    public WeightGroupDto fetchWeightGroup(int carrierAcNbr, short fleetNbr, int weightGroupNbr)
    {
      WeightGroupDto weightGroupDto = null;
      try
      {
        // This inquiry variant takes no expiry year or jurisdiction.
        weightGroupDto = _weightGroupDao.fetchWeightGroupForInquiry(carrierAcNbr, fleetNbr, weightGroupNbr);
      }
      catch (Exception e)
      {
        throw new Exception("Exception at WeightGroupServiceImpl.fetchWeightGroup() while fetching WeightGroup : " + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return weightGroupDto;
    }

    [HttpGet]
    [Route("getFleetDtosByAccountServiceProvider")]
    public List<FleetDto> getFleetDtosByAccountServiceProvider(int accountNbr, int serviceProvider)
    {
      FleetDto[] fleetDtos = null;
      try
      {
        // The service returns an array. It is converted to a List only after the finally block has
        // run.
        fleetDtos = _iFleetQueryService.searchFleetAccSrvcPrvdr(accountNbr, serviceProvider);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getFleetDtosByAccountServiceProvider():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      // ToList is outside the try, so a null array from the service surfaces as an
      // ArgumentNullException that carries no action-specific prefix.
      return fleetDtos.ToList();
    }

    [HttpGet]
    [Route("getVehicleSupplementDetails")]
    public VehicleSupplementDto getVehicleSupplementDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId)
    {
      VehicleSupplementDto vehicleSupplementDto = null;
      try
      {
        // Returns the vehicle's record for one supplement of one fleet registration. A missing
        // record comes back as whatever the DAO returns for it.
        vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, vehicleId);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getVehicleSupplementDetails():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return vehicleSupplementDto;
    }

    [HttpGet]
    [Route("getDetailsForAudit")]
    public List<VehicleFeeDto> getDetailsForAudit(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo)
    {
      VehicleFeeDto[] vehicleFeeDto = null;
      try
      {
        // Audit details cover every vehicle fee row of the supplement; no vehicle id narrows the
        // query.
        vehicleFeeDto = _vehicleFeeDao.getDetailsForAudit(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getDetailsForAudit():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      // Same conversion as getFleetDtosByAccountServiceProvider: it runs after sessionAbandon and
      // outside the try.
      return vehicleFeeDto.ToList();
    }

    [HttpPost]
    [Route("updateVehSupp")]
    public void updateVehSupp([FromBody] VehicleSupplementDto vehicleSupplementDto)
    {
      // The update sends no body back. A void action completes with an empty success response
      // unless the command service throws.
      try
      {
        _iVehicleCommandService.updateVehSupp(vehicleSupplementDto);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPCommandService.updateVehSupp():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
    }

    [HttpGet]
    [Route("checkOpenEdit")]
    public AppErrors checkOpenEdit(string path, string baseJuris, DateTime suppEffDt)
    {
      AppErrors appErrors = new AppErrors();
      try
      {
        // The current webContext, turned into a SessionContext, goes to the service along with the
        // path, base jurisdiction and supplement effective date. The service's AppErrors replaces
        // the empty one created above.
        appErrors = _iSupplementQueryService.checkOpenEdit(webContext.ToSessionContext(), path, baseJuris, suppEffDt);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.checkOpenEdit():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return appErrors;
    }

    [HttpGet]
    [Route("getVehicleDetails")]
    public VehicleDto getVehicleDetails(string vinId)
    {
      VehicleDto vehicleDto = null;
      try
      {
        vehicleDto = _vehicleDao.getVehicleDetails(vinId);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryServiceImpl.getVehicleDetails():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return vehicleDto;
    }

    [HttpGet]
    [Route("isUnpaidSupexist")]
    public bool isUnpaidSupexist(int can)
    {
      // new Boolean() is false, so false is the starting value until the DAO answers.
      bool result = new Boolean();
      try
      {
        // The lookup takes only the carrier account number; no fleet or supplement narrows it.
        result = _supplementDao.isUnpaidSupexist(can);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryServiceImpl.isUnpaidSupexist():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return result;
    }


    [HttpGet]
    [Route("fetchActiveVehicleCount")]
    public int fetchActiveVehicleCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth)
    {
      // The count stays 0 when the service returns null, so a fleet with no active-vehicle data
      // reports zero instead of failing.
      int activeVehicleCount = 0;
      try
      {
        FleetVehicleDto[] fleetVehicleDtos = _iVehicleQueryService.fetchActiveVehicle(
         accountNo, fleetNo, fleetExpYear, fleetExpMonth);
        // The count is the number of active vehicle records returned. For example, an array of
        // three entries yields 3.
        if (fleetVehicleDtos != null)
          activeVehicleCount = fleetVehicleDtos.Length;
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryServiceImpl.fetchActiveVehicleCount():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return activeVehicleCount;
    }

    [HttpGet]
    [Route("getVehSuppDtoWhenItwasAdded")]
    public VehicleSupplementDto getVehSuppDtoWhenItwasAdded(int accountNo, short fleetNo, int vehId)
    {
      VehicleSupplementDto vehicleSupplementDto = null;
      try
      {
        // Finds the supplement in which the vehicle was added, using only account, fleet and
        // vehicle id, without any expiry year or month.
        vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(accountNo, fleetNo, vehId);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getVehSuppDtoWhenItwasAdded():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return vehicleSupplementDto;
    }

    [HttpGet]
    [Route("getvehiclebyVIN")]
    public VINInquiryDto getvehiclebyVIN(string VIN)
    {
      VINInquiryDto vinInquiryDto = null;
      try
      {
        // The VIN string is passed unchanged to the vehicle query service.
        vinInquiryDto = _iVehicleQueryService.getvehiclebyVIN(VIN);
      }
      catch (Exception e)
      {
        throw new Exception("Exception at VehicleServiceImpl.getvehiclebyVIN(): " + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return vinInquiryDto;
    }

    [HttpGet]
    [Route("getBaseVehFeesDtos")]
    public List<BaseVehFeesDto> getBaseVehFeesDtos(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr)
    {
      List<BaseVehFeesDto> baseVehFeesDtos = new List<BaseVehFeesDto>();
      try
      {
        // Fees are read for the whole supplement. getBaseVehFeesDtosByVehicle narrows the same key
        // to one vehicle.
        baseVehFeesDtos = _vehicleFeeDao.getBaseVehFeesDtos(accountNbr, fltNbr, fltExpCcyy, fltExpMm, supNbr);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryServiceImpl.getBaseVehFeesDtos():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return baseVehFeesDtos;
    }

    [HttpGet]
    [Route("getSuppFeeFor")]
    public List<SuppFeeDto> getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
    {
      SuppFeeDto[] suppFeeDtos = null;
      try
      {
        // Routed through the billing query service, whereas getSuppFeeDtos reads the supplement
        // fee DAO directly with the same five key values.
        suppFeeDtos = _iBillingQueryService.getSuppFeeFor(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryServiceImpl.getSuppFeeFor():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      // As with the other array results, ToList runs after sessionAbandon and outside the try.
      return suppFeeDtos.ToList();
    }

    [HttpGet]
    [Route("getSuppFeeDtos")]
    public List<SuppFeeDto> getSuppFeeDtos(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpmm, short supNbr)
    {
      List<SuppFeeDto> suppFeeDtos = new List<SuppFeeDto>();
      try
      {
        // Goes to the DAO directly and returns its list without converting it.
        suppFeeDtos = _suppFeeDao.getSuppFeeFor(accountNbr, fltNbr, fltExpCcyy, fltExpmm, supNbr);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryServiceImpl.getSuppFeeDtos():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return suppFeeDtos;
    }

    [HttpPost]
    [Route("getSupplementBySupTypeSupStatus")]
    public List<SupplementDto> getSupplementBySupTypeSupStatus(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, [FromBody] Tuple<List<string>, List<string>> tuple)
    {
      List<SupplementDto> supplementDtos = new List<SupplementDto>();
      try
      {
          // Both posted lists become arrays in order, Item1 first and Item2 second. A null tuple
          // or list throws inside the try and is wrapped like any other failure.
          supplementDtos = _iSupplementQueryService.fetchSupplementBySuppByStatus(accountNo, fltNo, fltExpYear, fltExpMonth, tuple.Item1.ToArray(), tuple.Item2.ToArray());
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getSupplementBySupTypeSupStatus():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return supplementDtos;
    }


    [HttpGet]
    [Route("getBaseVehFeesDtosByVehicle")]
    public BaseVehFeesDto getBaseVehFeesDtosByVehicle(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr, int vehicleId)
    {
      // The freshly built DTO is a placeholder that the DAO's result always replaces once the call
      // returns.
      BaseVehFeesDto baseVehFeesDtos = new BaseVehFeesDto();
      try
      {
        baseVehFeesDtos = _vehicleFeeDao.getBaseVehFeesDtosByVehicle(accountNbr, fltNbr, fltExpCcyy, fltExpMm, supNbr, vehicleId);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryServiceImpl.getBaseVehFeesDtosByVehicle():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return baseVehFeesDtos;
    }

    [HttpGet]
    [Route("getVehicleFeesForVehicle")]
    public VehicleFeeDto[] getVehicleFeesForVehicle(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int vehicleId)
    {
      VehicleFeeDto[] vehicleFeeDtos = null;
      try
      {
        // Returns the raw array instead of converting to a List, so a null from the DAO is sent
        // back as is.
        vehicleFeeDtos = _vehicleFeeDao.getVehicleFeesForVehicle(accountNbr, fltNbr, fltExpCcYy, fltExpMm, suppNbr, vehicleId);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryServiceImpl.getVehicleFeesForVehicle():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return vehicleFeeDtos;
    }

    [HttpGet]
    [Route("getVehicleSupplementFeeDtosForVehicle")]
    public List<VehicleSuppFeeDto> getVehicleSupplementFeeDtosForVehicle(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehicleId)
    {
      List<VehicleSuppFeeDto> vehicleSuppFeeDtos = null;
      try
      {
        // Supplement fee rows for one vehicle, from the vehicle-supplement fee DAO. The key
        // matches getVehicleFeesForVehicle.
        vehicleSuppFeeDtos = _vehSupFeeDao.getVehicleSupplementFeeDtosForVehicle(accountNo, fleetNo, fltExpYear, fltExpMonth, supNbr, vehicleId);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryServiceImpl.getVehicleSupplementFeeDtosForVehicle():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return vehicleSuppFeeDtos;
    }

    [HttpPost]
    [Route("GetTrailerFeesCalculation")]
    public decimal GetTrailerFeesCalculation([FromBody] VehicleSupplementDto tempVehSupp)
    {
      // Starts at zero. The value returned is whatever the payment query service calculates for
      // the posted supplement.
      decimal dTrailerFees = 0.0m;
      try
      {
        dTrailerFees = _iPaymentQueryService.GetTrailerFeesCalculation(tempVehSupp);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.GetTrailerFeesCalculation():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return dTrailerFees;
    }

    [HttpGet]
    [Route("getAllsupplementforTransactionInquiry")]
    public Tuple<string, bool> getAllsupplementforTransactionInquiry(int cashDrId,bool recordfound)
    {
      string stringQuery = string.Empty;
      Tuple<string, bool> stringBoolTuple = null;
      try
      {      
        // recordfound is passed by ref. The service may change it, and the final value goes back
        // as the tuple's second item. For example, a request with recordfound=false that the
        // service sets to true returns (query, true).
        stringQuery = _iTransactionQueryService.getAllsupplementforTransactionInquiry(cashDrId, ref recordfound);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getAllsupplementforTransactionInquiry():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      // The assignment also produces the returned tuple, pairing the service's string with the
      // possibly updated flag.
      return stringBoolTuple = new Tuple<string,bool>(stringQuery, recordfound);
    }

    [HttpPost]
    [Route("getAllsupplementforTransactionInquiryForAllUser")]
    public Tuple<string, bool> getAllsupplementforTransactionInquiryForAllUser([FromBody] DataSet mvCashDrDtoList, bool recordfound)
    {
      string strQuery = string.Empty;
      Tuple<string, bool> stringBoolTuple = null;
      try
      {
        // Same ref handling as getAllsupplementforTransactionInquiry, but the cash drawer data
        // arrives as a posted DataSet instead of one id.
        strQuery = _iTransactionQueryService.getAllsupplementforTransactionInquiryForAllUser(mvCashDrDtoList, ref recordfound);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getAllsupplementforTransactionInquiryForAllUser():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return stringBoolTuple = new Tuple<string, bool>(strQuery, recordfound);
    }

    [HttpPost]
    [Route("getTransactionDetailForVehicels")]
    public Tuple<DataSet, string, AppErrors> getTransactionDetailForVehicels([FromBody] Tuple<DataSet, MvCashDrDto> tuple, string languagePreference, bool isExcel=false)
    {
      Tuple<DataSet, string, AppErrors> DatasetStringAppErrorTuple;
      try
      {
        // The posted tuple is split into its DataSet and cash drawer DTO. The service's data set,
        // string and errors are returned together unchanged.
        DatasetStringAppErrorTuple = _iTransactionQueryService.getTransactionDetailForVehicels(tuple.Item1,tuple.Item2,languagePreference,isExcel);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getTransactionDetailForVehicels():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return DatasetStringAppErrorTuple;
    }

    [HttpPost]
    [Route("getTransactionDetailForVehicelsForAllUser")]
    public Tuple<DataSet, string, AppErrors> getTransactionDetailForVehicelsForAllUser([FromBody] DataSet dataSet,bool isExcel=false)
    {
      Tuple<DataSet, string, AppErrors> DatasetStringAppErrorTuple;
      try
      {
        // Takes only the posted DataSet and the Excel flag, with no language argument.
        DatasetStringAppErrorTuple = _iTransactionQueryService.getTransactionDetailForVehicelsForAllUser(dataSet, isExcel);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getTransactionDetailForVehicelsForAllUser():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return DatasetStringAppErrorTuple;
    }

    [HttpGet]
    [Route("getIrpStatus")]
    public string getIrpStatus( int accountNo, short fltNbr, short fltExpYear, short fltExpMonth)
    {
      // Starts empty and is replaced by the status string the fleet service returns for the fleet
      // key.
      string irpStatus = "";
      try
      {
        irpStatus = _iFleetQueryService.getIrpStatus(accountNo, fltNbr, fltExpYear, fltExpMonth);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getIrpStatus():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return irpStatus;
    }

    [HttpGet]
    [Route("getIRPAccountStatus")]
    public string getIRPAccountStatus(int? accNbr)
    {
      string acctStatus = "";
      try
      {
        // accNbr is nullable, so a request without it passes null through to the service.
        acctStatus = _iFleetQueryService.getIRPAccountStatus(accNbr);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getIRPAccountStatus():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return acctStatus;
    }

    [HttpGet]
    [Route("getPowerUnitFleetWithActiveVehicleCount")]
    public List<Tuple<FleetDto, int, int>> getPowerUnitFleetWithActiveVehicleCount(int accountNbr, int fleetExpYear)
    {
      List<Tuple<FleetDto, int, int>> powerUnitFleetWithActiveVehicleCount = new List<Tuple<FleetDto, int, int>>();
      try
      {
        // Each tuple pairs a fleet with two integers exactly as the fleet service builds them.
        // This action adds nothing to them.
        powerUnitFleetWithActiveVehicleCount = _iFleetQueryService.getPowerUnitFleetWithActiveVehicleCount(accountNbr, fleetExpYear);
      }
      catch (Exception e)
      {
        throw new Exception("Exception in IRPQueryService.getPowerUnitFleetWithActiveVehicleCount():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return powerUnitFleetWithActiveVehicleCount;
    }

    [HttpGet]
    [Route("fetchVehicleDetailByVinForIFTA")]
    public List<VehicleSelectionDto> fetchVehicleDetailByVinForIFTA(string searchText, int accountNbr)
    {
      List<VehicleSelectionDto> vehicles = new List<VehicleSelectionDto>();
      try
      {
        // searchText is passed as typed, together with the account number that scopes the search.
        vehicles = _iVehicleQueryService.fetchVehicleDetailByVinForIFTA(searchText, accountNbr);
      }
      catch (Exception e)
      {

        throw new Exception("Exception in IRPQueryService.fetchVehicleDetailByVinForIFTA():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return vehicles;
    }
    
    
    [HttpGet]
    [Route("fetchFleetDto")]
    public FleetDto fetchFleetDto(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth)
    {
      FleetDto fleetDto = null;
      try
      {
        // Whatever the fleet service returns for the four-part key is passed back, null included.
        fleetDto = _iFleetQueryService.fetchFleetDto(accountNo, fleetNo, fltExpYear, fltExpMonth);
      }
      catch (Exception e)
      {

        throw new Exception("Exception in IRPQueryService.fetchFleetDto():" + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return fleetDto;
    }

    [HttpGet]
    [Route("getVehicleDtoByVinOrPlateNo")]
    public List<VehicleDto> getVehicleDtoByVinOrPlateNo(String vin, String plateNo, String unitNo)
    {
      List<VehicleDto> vehicleDtos = null;
      try
      {
        // Any of the three filters may be absent from the query string and then arrives as null.
        // How they combine is left to the vehicle query service.
        vehicleDtos = _iVehicleQueryService.getVehicleDtoByVinOrPlateNo(vin, plateNo, unitNo);
      }
      catch (Exception e)
      {
        throw new Exception("Exception at IRPQueryService.getVehicleDtoByVinOrPlateNo() while fetching VehicleSupplement : " + e.Message, e);
      }
      finally
      {
        _iSessionQueryService.sessionAbandon();
      }
      return vehicleDtos;
    }
  }
}
