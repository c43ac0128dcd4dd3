/*
 * Offers audit-selection lookups for addresses and fleets, each passed straight to one injected
 * AuditSelectionMiscellaneousDao. Each method writes a debug entry log, makes one DAO call in try,
 * logs at fatal and throws a wrapping Exception that keeps the original as InnerException on
 * failure, then writes a debug exit log and returns the DAO result untouched.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using System;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
	public class AuditSelectionMiscellaneousQueryService : IAuditSelectionMiscellaneousQueryService
	{
		private static AppLogger logger = new AppLogger(typeof(AuditSelectionMiscellaneousQueryService));
		/// <summary>
		/// Assigned only in the constructor; every method calls through this one DAO instance.
		/// </summary>
		private readonly AuditSelectionMiscellaneousDao _auditSelectionMiscellaneousDao;

		public AuditSelectionMiscellaneousQueryService(AuditSelectionMiscellaneousDao auditSelectionMiscellaneousDao)
		{
			this._auditSelectionMiscellaneousDao = auditSelectionMiscellaneousDao;
		}
		
		/// <summary>
		/// All six key values, including the address type and application type indicator, go to the
		/// DAO in the same order they arrive.
		/// </summary>
		public AddressDto getAddressDetail(int accountNbr, short flNbr, short flExpYr, short flExpMM, string addrType, string appTypeInd)
		{
			logger.debug("Entering in AuditSelectionMiscellaneousServiceImpl.getAddressDetail()");
			
			AddressDto addressDto = null;
			try
			{
				addressDto = _auditSelectionMiscellaneousDao.getAddressDetail(accountNbr,flNbr,flExpYr,flExpMM, addrType, appTypeInd);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in fetching AuditSelectionMiscellaneousServiceImpl().getAddressDetail() from database." + exception.Message, exception);
				throw new Exception ("Exception while AuditSelectionMiscellaneousServiceImpl.getAddressDetail() from database." + exception.Message, exception);
			}
			
			logger.debug("Ending AuditSelectionMiscellaneousServiceImpl.getAddressDetail()");
            return addressDto;
		}
		/// <summary>
		/// Calls the DAO method getFleetDtoForMaxYear under a different public name; the sort
		/// expression and direction are passed through, so ordering is decided below this layer.
		/// </summary>
		public FleetDto[] searchFleetForMaxYear(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, string sortExpression, SortDirection sortDirection)
		{
			logger.debug("Entering at AuditSelectionMiscellaneousServiceImpl.searchFleetForMaxYear()");
			
			FleetDto[] fleetDto = null;
			try
			{
				fleetDto = _auditSelectionMiscellaneousDao.getFleetDtoForMaxYear(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, sortExpression, sortDirection);
			}
			catch (Exception exception)
			{
				// Unlike getAddressDetail, this fatal log text leaves out exception.Message, but
				// the exception object is still logged, so the detail remains available.
				logger.fatal("Exception while fetching AuditSelectionMiscellaneousServiceImpl.searchFleetForMaxYear() from database.",exception);
				throw new Exception("Exception while fetching AuditSelectionMiscellaneousServiceImpl.searchFleetForMaxYear() from database." + exception.Message, exception);
			}
			
			logger.debug("Exiting AuditSelectionMiscellaneousServiceImpl.searchFleetForMaxYear()");
			return fleetDto;
		}
		/// <summary>
		/// The sampling DTO is handed to the DAO as received, along with the account, fleet number
		/// and fleet expiry year.
		/// </summary>
		public FleetDto getFleetDtoForAuditSelectionAddIrpAccount(int accountNbr, short fltNbr, short fltExpYear, McsAuditSamplingDto mcsAuditSamplingDto)
		{
			logger.debug("Entering AuditSelectionMiscellaneousServiceImpl.getFleetDtoForAuditSelectionAddIrpAccount()");
			
			FleetDto fleetDto = null;
			try
			{
				fleetDto = _auditSelectionMiscellaneousDao.getFleetDtoForAuditSelectionAddIrpAccount(accountNbr,fltNbr,fltExpYear,mcsAuditSamplingDto);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception while fetching AuditSelectionMiscellaneousServiceImpl.getFleetDtoForAuditSelectionAddIrpAccount() from database.",exception);
				throw new Exception("Exception while fetching AuditSelectionMiscellaneousServiceImpl.getFleetDtoForAuditSelectionAddIrpAccount() from database." + exception.Message, exception);
			}
			
			logger.debug("Exiting AuditSelectionMiscellaneousServiceImpl.getFleetDtoForAuditSelectionAddIrpAccount()");
			
			// A null from the DAO is returned as null; this layer adds no default object.
			return fleetDto;
		}		
	}
}
