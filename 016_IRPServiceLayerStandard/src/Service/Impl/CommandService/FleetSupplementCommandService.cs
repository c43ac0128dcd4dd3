/*
 * Renews a fleet registration inside one transaction by copying the fleet row for the prior expiry
 * year and month into a new registration period. The prior year comes from the session context and
 * the prior month from the fetched fleet. Together they key the reads of addresses, power of
 * attorney, comments and document relations. For RNC and REI the fleet's effective and expiry
 * dates are recomputed before the copy is inserted through the fleet command service. Except on
 * reinstatement, vehicles then move to the new year through the supplement command service.
 */
using System;
using System.Collections.Generic;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using System.Transactions;
using GenDataLayer.Standard.Dao;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class FleetSupplementCommandService : IFleetSupplementCommandService
    {
        private readonly AddressDao _addressDao;
        private readonly FleetDao _fleetDao;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly McsCommentRelIrpDao _mcsCommentRelIrpDao;
        private readonly PwrOfAttorneyDao _pwrOfAttorneyDao;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly IFleetCommandService _iFleetCommandService;
        private readonly ISupplementCommandService _iSupplementCommandService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        private readonly AccountDao _accountDao;
        private static AppLogger logger = new AppLogger(typeof(SupplementCommandService));
        public FleetSupplementCommandService(AddressDao addressDao, FleetDao fleetDao, McsDocumentDao mcsDocumentDao, McsDocumentRelIrpDao mcsDocumentRelIrpDao,
            McsCommentRelIrpDao mcsCommentRelIrpDao, PwrOfAttorneyDao pwrOfAttorneyDao,
            ICustomerQueryService iCustomerQueryService, IFleetCommandService iFleetCommandService, ISupplementCommandService iSupplementCommandService,
            IFleetSupplementQueryService iFleetSupplementQueryService, AccountDao accountDao)
        {
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            _accountDao = accountDao;
            _iSupplementCommandService = iSupplementCommandService;
            _iFleetCommandService = iFleetCommandService;
            _iCustomerQueryService = iCustomerQueryService;
            _pwrOfAttorneyDao = pwrOfAttorneyDao;
            _mcsCommentRelIrpDao = mcsCommentRelIrpDao;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _mcsDocumentDao = mcsDocumentDao;
            _fleetDao = fleetDao;
            _addressDao = addressDao;
        }
        /// <summary>
        /// Runs the whole renewal as one unit: the fleet and its related records are read for the
        /// prior period, the fleet is inserted for the new period, and vehicles are transferred.
        /// reinstatementInactiveDate defaults to DateTime.MinValue, so callers that omit it get an
        /// expiry date from the query service.
        /// </summary>
        public void straightRenewal(SessionContext irpSessionContext, string remoteAddr, AppErrors errors, Utility.Standard.Vo.IRP.SessionDocumentVo sessionDocumentVo, DateTime reinstatementInactiveDate = default(DateTime))
        {
            // ReadCommitted isolation; the configured timeout fills the minutes slot of
            // TimeSpan(hours, minutes, seconds), so it is read as minutes.
            var transactionOptions = new System.Transactions.TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0)
            };

            try
            {
                int acctNo = irpSessionContext.getAccountNumber();
                short fleetNbr = irpSessionContext.getFleetNumber();
                DateTime fleetEffDate;
                DateTime fleetExpDate;
                Utility.Standard.Dto.IRP.FleetDto fleetDto;
                List<Utility.Standard.Vo.Enterprise.CommentDtoVO> commentVos = new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>();
                // Year of the registration being renewed; it stays fixed while the session's
                // expiry fields are overwritten below, so the prior-period lookups keep using it.
                short oldFleetExpCcYy = irpSessionContext.getOldFleetExpCcYy();
                short oldFleetExpMm;
                short supNbr = irpSessionContext.getSupplementNbr();
                List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpVos = new List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto>();
                List<Utility.Standard.Dto.Enterprise.McsDocumentDto> mcsDocumentVos = new List<Utility.Standard.Dto.Enterprise.McsDocumentDto>();
                List<Utility.Standard.Dto.Enterprise.McsDocumentDto> mcsDocumentInsertVos = new List<Utility.Standard.Dto.Enterprise.McsDocumentDto>();

                // Required joins an ambient transaction if one exists; the work commits only when
                // Complete is reached, so an early return or an exception rolls back the fleet
                // insert and vehicle transfer.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    fleetDto = _fleetDao.fetchFleet(acctNo, fleetNbr, oldFleetExpCcYy, irpSessionContext.getOldFleetExpMm());
                    DateTime transferExpDate = new DateTime(fleetDto.getFltEffDate().Year, fleetDto.getFltEffDate().Month, 1);
                    // The prior expiry month is taken from the stored fleet, and the session's
                    // current and old expiry month are both set to it before the dates change.
                    oldFleetExpMm = fleetDto.getFltExpMonth();
                    irpSessionContext.setFleetExpMm(oldFleetExpMm);
                    irpSessionContext.setOldFleetExpMm(irpSessionContext.getFleetExpMm());
                    irpSessionContext.setSessionNbr(0);
                    // Only RNC and REI get new dates; for any other function the fetched fleet is
                    // inserted with its dates and audit fields unchanged.
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "RNC", "REI"))
                    {
                        // The new period starts on the first day of the month after the old
                        // expiry: month 12 of year Y gives 1 January of Y+1, and month 6 of year Y
                        // gives 1 July of Y.
                        if (fleetDto.getFltExpMonth() == 12)
                        {
                            fleetEffDate = new DateTime(fleetDto.getFltExpYear() + 1, 1, 1);
                        }
                        else
                        {
                            fleetEffDate = new DateTime((int)fleetDto.getFltExpYear(), fleetDto.getFltExpMonth() + 1, 1);
                        }
                        fleetDto.setFltEffDate(fleetEffDate.Date);
                        // A reinstatement with an explicit inactive date uses that date as the new
                        // expiry; otherwise, including REI called without the argument, the query
                        // service derives the expiry from the new effective date.
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), "REI") && reinstatementInactiveDate != DateTime.MinValue)
                        {
                            fleetExpDate = reinstatementInactiveDate;
                        }
                        else
                        {
                            fleetExpDate = _iFleetSupplementQueryService.getFleetExpiryDate(fleetEffDate, irpSessionContext, "");
                        }
                        fleetDto.setFltExpYear(Convert.ToInt16(fleetExpDate.Year));
                        fleetDto.setFltExpMonth(Convert.ToInt16(fleetExpDate.Month));
                        fleetDto.setFltExpDay(Convert.ToInt16(fleetExpDate.Day));
                        fleetDto.setUserId(irpSessionContext.getUserId());
                        fleetDto.setLastUpdTs(DateTime.Now);
                        fleetDto.OfficeId = irpSessionContext.OfficeId;
                        // Only an exact "Y" stays "Y"; null, lowercase or any other value becomes
                        // "N".
                        fleetDto.setIftaMileage(fleetDto.getIftaMileage() == "Y" ? "Y" : "N");
                        irpSessionContext.setFleetExpCcYy(fleetDto.getFltExpYear());
                        irpSessionContext.setFleetExpMm(fleetDto.getFltExpMonth());
                        irpSessionContext.setRegistrantName(fleetDto.getRegistrationName());
                        irpSessionContext.setFleetNumber(fleetDto.getFleetNbr());

                        Boolean isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(fleetDto);
                        irpSessionContext.IsFRPFleet = isFRPFleet;
                    }
                    
                    // This reads the prior registration's expiry year and month, as held before
                    // the date update.
                    commentVos = _mcsCommentRelIrpDao.getCommentDtosMaxSupForIRP(fleetDto.AccountNbr, (int)fleetDto.FleetNbr, (int)oldFleetExpCcYy, (int)oldFleetExpMm, -1, "FLT");

                    List<Utility.Standard.Dto.IRP.PwrOfAttorneyDto> pwrOfAttorneyVos = _pwrOfAttorneyDao.getPwrOfAttorneys(fleetDto.getAccountNbr(), fleetNbr, oldFleetExpCcYy, "I");
                    String contactTypePlate = "P" + fleetNbr.ToString("0000");
                    String contactTypeMailing = "M" + fleetNbr.ToString("0000");
                    String contactTypeShipping = "S" + fleetNbr.ToString("0000");
                    // Plate, mailing and shipping addresses are read from the prior year and
                    // handed to insertFleet for the new registration.
                    Utility.Standard.Dto.IRP.AddressDto addressVoPlate = _addressDao.getAddress(acctNo, "P", AppType.IRP, fleetNbr, oldFleetExpCcYy);
                    Utility.Standard.Dto.IRP.AddressDto addressVoMailing = _addressDao.getAddress(acctNo, "M", AppType.IRP, fleetNbr, oldFleetExpCcYy);
                    Utility.Standard.Dto.IRP.AddressDto addressVoShipping = _addressDao.getAddress(acctNo, "S", AppType.IRP, fleetNbr, oldFleetExpCcYy);
                    List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpVoList = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(
                        acctNo, (int)fleetNbr, (int)oldFleetExpCcYy, (int)oldFleetExpMm, 0, 0, "FLT");
                    foreach (Utility.Standard.Dto.IRP.McsDocumentRelIrpDto mcsDocumentRelIrpVo in mcsDocumentRelIrpVoList)
                    {
                        // Each linked document is reloaded and its DocNbr set to 0 before it is
                        // queued in mcsDocumentInsertVos; the unchanged relation list is passed to
                        // insertFleet alongside these copies.
                        Utility.Standard.Dto.Enterprise.McsDocumentDto mcsDocumentVo = _mcsDocumentDao.getMcsDocumentDto(mcsDocumentRelIrpVo.DocNbr);
                        mcsDocumentVo.DocNbr = 0;
                        mcsDocumentInsertVos.Add(mcsDocumentVo);
                    }
                    // A reinstated fleet without a registrant name takes the business name of the
                    // enterprise client found through the account's CAN.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "REI") && StringUtil.isBlank(fleetDto.RegistrantName))
                    {
                        int can = _accountDao.getCan(irpSessionContext.AccountNumber);
                        Utility.Standard.Dto.Enterprise.EntClientDto entClientVo = _iCustomerQueryService.getEntClientDtoByCan(can);
                        fleetDto.RegistrantName = entClientVo.bussClient.BussName;
                    }
                    // mcsDocumentVos and mcsDocumentRelIrpVos start empty here, and the same list
                    // instances are later given to transferVehicleToNewYear.
                    AppErrors innierrors = _iFleetCommandService.insertFleet(irpSessionContext, fleetDto, remoteAddr, pwrOfAttorneyVos, addressVoPlate, addressVoMailing, addressVoShipping, null, commentVos, mcsDocumentInsertVos, mcsDocumentRelIrpVoList, mcsDocumentVos, mcsDocumentRelIrpVos, null, errors, null, string.Empty, string.Empty, sessionDocumentVo);
                    
                    // Returning before Complete leaves the scope uncommitted, so disposing it
                    // rolls back anything insertFleet wrote, and no vehicles are transferred.
                    if (Constants.AppUtil.extractErrors(innierrors) != null)
                    {
                        return;
                    }

                    // Reinstatement stops after the fleet insert; RNC and any other function
                    // transfer vehicles to the new year.
                    if (!StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "REI"))
                    {
                        _iSupplementCommandService.transferVehicleToNewYear(irpSessionContext, fleetDto, mcsDocumentVos, mcsDocumentRelIrpVos, sessionDocumentVo);
                    }
                    transactionScope.Complete();
                }
            }
            catch (Exception e)
            {
                // The scope has already been disposed without Complete by the time this runs, so
                // nothing is committed; the failure is logged and rethrown with the original as
                // inner exception.
                logger.fatal("Exception at SupplementQueryService.straightRenewal() : " + e);
                throw new Exception("Exception at SupplementQueryService.straightRenewal() : " + e.Message, e);
            }
            finally
            {
            }
        }
    }
}
