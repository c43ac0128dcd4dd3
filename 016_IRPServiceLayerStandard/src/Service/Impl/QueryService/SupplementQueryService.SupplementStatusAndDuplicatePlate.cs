/*
 * Passes supplement and fleet-vehicle queries straight through to the supplement DAO and
 * fleet-vehicle DAO fields, returning their lists, arrays, single DTOs or counts unchanged. Each
 * method logs entry, makes one DAO call with its own arguments, and on any exception logs it as
 * fatal and throws a new Exception carrying the method name, the original message and the original
 * exception as inner exception. The methods share only the logger and the two DAO fields, keep no
 * state of their own and need no call order. The row-count inquiry differs: a timed-out
 * DaoException makes it return -1 instead of throwing.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
	/// <summary>
	/// Supplement Query Service Implementation
	/// </summary>
	public partial class SupplementQueryService : ISupplementQueryService
	{
		/// <summary>
		/// Retrives the supplement aggregates in a list
		/// </summary>
		/// <param name="accountNo">account number</param>
		/// <param name="fltNo">fleet number</param>
		/// <param name="fltExpYear">fleet expiry year</param>
		/// <param name="fltExpMonth">fleet expiry month</param>
		/// <param name="suppType">supplement types arr</param>
		/// <param name="suppStatus">supplement status</param>
		/// <returns>List containing 0-n SupplementDto objects</returns>
		public List<SupplementDto> fetchSupplementBySuppByStatus(Int32 accountNo, System.Int16 fltNo, System.Int16 fltExpYear, System.Int16 fltExpMonth, string[] suppType, string[] suppStatus)
		{
			// The empty list is only a starting value: on success it is replaced by whatever the
			// DAO returns, null included, and on failure it is never returned because the catch
			// always rethrows.
			List<SupplementDto> supEntityArryLst = new List<SupplementDto>();
			try
			{
				logger.debug("Entering SupplementQueryService.fetchSupplementBySuppByStatus()");
				supEntityArryLst = _supplementDao.fetchSupplementBySuppByStatus(accountNo, fltNo, fltExpYear, fltExpMonth, suppType, suppStatus);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in SupplementQueryService.fetchSupplementBySuppByStatus():" + ex.Message, ex);
				// Callers receive a plain Exception whatever the DAO threw, so the original
				// exception type is only reachable through InnerException.
				throw new Exception("Exception in SupplementQueryService.fetchSupplementBySuppByStatus():" + ex.Message, ex);
			}

			logger.debug("Exiting SupplementQueryService.fetchSupplementBySuppByStatus()");
			return supEntityArryLst;
		}

		/// <summary>
		/// Retrives the supplement aggregates in a list with specific sort order
		/// </summary>
		/// <param name="accountNo">account number</param>
		/// <param name="fltNo">fleet number</param>
		/// <param name="fltExpYear">fleet expiry year</param>
		/// <param name="fltExpMonth">fleet expiry month</param>
		/// <param name="suppType">supplement types arr</param>
		/// <param name="suppStatus">supplement status</param>
		/// <param name="sortExpression">sorting order</param>
		/// <param name="sortDirection">sort direction</param>
		/// <returns>List containing 0-n SupplementDto objects</returns>
		public List<SupplementDto> fetchSupplementBySuppByStatus(Int32 accountNo, System.Int16 fltNo, System.Int16 fltExpYear, System.Int16 fltExpMonth, string[] suppType, string[] suppStatus, string sortExpression, SortDirection sortDirection)
		{
			List<SupplementDto> supEntityArrayLst = new List<SupplementDto>();
			try
			{
				logger.debug("Entering SupplementQueryService.fetchSupplementBySuppByStatus()");
				// Same lookup as the shorter overload, with the sort expression and direction
				// handed to the DAO as they come; no check of either value is made here.
				supEntityArrayLst = _supplementDao.fetchSupplementBySuppByStatus(accountNo, fltNo, fltExpYear, fltExpMonth, suppType, suppStatus, sortExpression, sortDirection);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in SupplementQueryService.fetchSupplementBySuppByStatus():" + ex.Message, ex);
				throw new Exception("Exception in SupplementQueryService.fetchSupplementBySuppByStatus():" + ex.Message, ex);
			}

			logger.debug("Exiting SupplementQueryService.fetchSupplementBySuppByStatus()");
			return supEntityArrayLst;
		}

		/// <summary>
		/// Retrieves the supplements for the search tree.
		/// </summary>
		/// <param name="acctNbr">Account number or Customer ID</param>
		/// <param name="ccyy">Fleet expiry year</param>
		/// <param name="mm">Fleet expiry month</param>
		/// <param name="fltNbr">FleetNumber of the Account</param>
		/// <returns>Array of SupplementDto objects</returns>
		public SupplementDto[] getSearchTreeSupplements(Int32 acctNbr, System.Int16 ccyy, System.Int16 mm, System.Int16 fltNbr)
		{
			logger.debug("Entering SupplementQueryService.getSearchTreeSupplements()");
			// Stays null only until the DAO call returns; the DAO's array, empty or not, is
			// returned unchanged.
			SupplementDto[] supplements = null;
			try
			{
				supplements = _supplementDao.getSearchTreeSupplements(acctNbr, ccyy, mm, fltNbr);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in SupplementQueryService.getSearchTreeSupplements():" + ex.Message, ex);
				throw new Exception("Exception in SupplementQueryService.getSearchTreeSupplements():" + ex.Message, ex);
			}
			logger.debug("Exiting SupplementQueryService.getSearchTreeSupplements()");
			return supplements;
		}

		/// <summary>
		/// Retrieves the supplement for a reference supplement number
		/// </summary>
		/// <param name="accountNo">account number</param>
		/// <param name="fltNo">fleet number</param>
		/// <param name="fltExpYear">fleet expiry year</param>
		/// <param name="fltExpMonth">fleet expiry month</param>
		/// <param name="refSupNo">reference supplement number</param>
		/// <param name="suppType">supplement types arr</param>
		/// <param name="suppStatus">supplement status arr</param>
		/// <returns>the matching SupplementDto</returns>
		public SupplementDto fetchSupplemenDtoForRefSupNo(Int32 accountNo, System.Int16 fltNo, System.Int16 fltExpYear, System.Int16 fltExpMonth, System.Int16 refSupNo, string[] suppType, string[] suppStatus)
		{
			logger.debug("Entering SupplementQueryService.fetchSupplemenDtoForRefSupNo()");
			SupplementDto supDto = null;
			try
			{
				// The DAO's result is returned as is; this layer adds no check for a missing
				// match, so callers must handle whatever the DAO yields.
				supDto = _supplementDao.fetchSupplemenDtoForRefSupNo(accountNo, fltNo, fltExpYear, fltExpMonth, refSupNo, suppType, suppStatus);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in SupplementQueryService.fetchSupplemenDtoForRefSupNo():" + ex.Message, ex);
				throw new Exception("Exception in SupplementQueryService.fetchSupplemenDtoForRefSupNo():" + ex.Message, ex);
			}
			logger.debug("Exiting SupplementQueryService.fetchSupplemenDtoForRefSupNo()");
			return supDto;
		}

		/// <summary>
		/// Paged duplicate-plate lookup: startIndex and endIndex bound the page, and count is
		/// passed by reference so the value the DAO writes into it reaches the caller along with
		/// the page of rows.
		/// </summary>
		public List<VehicleSuppSearchDto> getActiveVehicleDuplicateplate(String SortExpression, SortDirection SortDirection,
														Int16 supNo, Int32 accountNbr, Int16 fleetNo, Int16 fleetExpCcyy, Int16 fleetExpMonth,
														int startIndex, int endIndex, ref int count, Boolean isDisplayAllVehicles, String IrpFunction)
		{
			logger.debug("entering SupplementQueryService.getActiveVehicleDuplicateplate()");
			List<VehicleSuppSearchDto> vehicles = null;

			try
			{
				// count is forwarded with ref, so the caller's variable holds whatever the DAO
				// assigns to it; this method never sets it itself.
				vehicles = _fleetVehicleDao.getActiveVehicleForDuplicateplate(SortExpression,
																				  SortDirection,
																				  supNo,
																				  accountNbr,
																				  fleetNo,
																				  fleetExpCcyy,
																				  fleetExpMonth,
																				  startIndex,
																				  endIndex,
																				  ref count,
																				  isDisplayAllVehicles,
																				  IrpFunction);
			}
			catch (Exception ex)
			{
				// The exception is concatenated into the message, so its full ToString text, stack
				// trace included, becomes part of the logged string.
				logger.fatal("Exception at SupplementQueryService.getActiveVehicleDuplicateplate() while fetching getFleetDto : " + ex);
				throw new Exception("Exception at SupplementQueryService.getActiveVehicleDuplicateplate() while fetching getFleetDto : " + ex.Message, ex);
			}
			logger.debug("exiting SupplementQueryService.getActiveVehicleDuplicateplate()");
			return vehicles;
		}

		/// <summary>
		/// Unpaged and unsorted overload that takes only the supplement and fleet keys and calls
		/// the DAO's five-argument overload; it has no ref count.
		/// </summary>
		public List<VehicleSuppSearchDto> getActiveVehicleDuplicateplate(Int16 supNo, Int32 accountNbr, Int16 fleetNo, Int16 fleetExpCcyy, Int16 fleetExpMonth)
		{
			logger.debug("entering SupplementQueryService.getActiveVehicleDuplicateplate()");
			List<VehicleSuppSearchDto> vehicles = null;

			try
			{
				vehicles = _fleetVehicleDao.getActiveVehicleForDuplicateplate(supNo, accountNbr, fleetNo, fleetExpCcyy, fleetExpMonth);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception at SupplementQueryService.getActiveVehicleDuplicateplate() while fetching getFleetDto : " + ex);
				throw new Exception("Exception at SupplementQueryService.getActiveVehicleDuplicateplate() while fetching getFleetDto : " + ex.Message, ex);
			}
			logger.debug("exiting SupplementQueryService.getActiveVehicleDuplicateplate()");
			return vehicles;
		}

		/// <summary>
		/// Returns a record count, not rows; the page size, plate, unit and VIN filters and both
		/// flags go to the DAO unchanged.
		/// </summary>
		public int getActiveVehicleForDuplicateplateForSearchVehicle(String SortExpression, SortDirection SortDirection,
																Int16 supNo, Int32 accountNbr, Int16 fleetNo, Int16 fleetExpCcyy,
																Int16 fleetExpMonth, int pageSize, String plateNo, String unitNo,
																String vinId, Boolean statusCheck, Boolean isDisplayAllVehicles)
		{
			logger.debug("Entering SupplementQueryService.getActiveVehicleForDuplicateplateForSearchVehicle()");
			// Zero only until the DAO returns; a failure throws and never returns this value.
			int recordCount = 0;

			try
			{
				recordCount = _fleetVehicleDao.getActiveVehicleForDuplicateplateForSearchVehicle(SortExpression, SortDirection,
																							supNo, accountNbr, fleetNo,
																							fleetExpCcyy, fleetExpMonth,
																							pageSize, plateNo, unitNo, vinId,
																							statusCheck, isDisplayAllVehicles);

			}
			catch (Exception ex)
			{
				logger.fatal("Exception in SupplementQueryService.getActiveVehicleForDuplicateplateForSearchVehicle():" + ex.Message, ex);
				throw new Exception("Exception in SupplementQueryService.getActiveVehicleForDuplicateplateForSearchVehicle():" + ex.Message, ex);
			}
			logger.debug("Exiting SupplementQueryService.getActiveVehicleForDuplicateplateForSearchVehicle()");
			return recordCount;
		}


		/// <summary>
		/// Fetches the full matching set with no paging or sort arguments, filtered by the plate,
		/// unit and VIN values passed through.
		/// </summary>
		public List<VehicleSuppSearchDto> getAllActiveVehicleduplicateplate(Int16 supNo, Int32 accountNbr, Int16 fleetNo, Int16 fleetExpCcyy, Int16 fleetExpMonth,
													String plateNo, String unitNo, String vinId, Boolean isDisplayAllVehicles, String IrpFunction)
		{
			logger.debug("entering SupplementQueryService.getAllActiveVehicleduplicateplate()");
			List<VehicleSuppSearchDto> vehicles = null;
			try
			{
				vehicles = _fleetVehicleDao.getAllActiveVehicleduplicateplate(supNo,
																				  accountNbr,
																				  fleetNo,
																				  fleetExpCcyy,
																				  fleetExpMonth,
																				  plateNo,
																				  unitNo,
																				  vinId,
																				  isDisplayAllVehicles,
																				  IrpFunction);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception at SupplementQueryService.getAllActiveVehicleduplicateplate() while fetching getFleetDto : " + ex);
				throw new Exception("Exception at SupplementQueryService.getAllActiveVehicleduplicateplate() while fetching getFleetDto : " + ex.Message, ex);
			}
			logger.debug("exiting SupplementQueryService.getAllActiveVehicleduplicateplate()");
			return vehicles;
		}
		/// <summary>
		/// The parameter order here differs from the DAO method it calls; tin and usdot come second
		/// and third here but last there.
		/// </summary>
		public int getSupplementDSRowCountForInquiry(int can, int tin, int usdot
		, Int16 Fleetno, Int16 FleetExpYear,
																				 Int16 suppno, int invoiceno)
		{
			logger.debug("Entering SupplementQueryService.getSupplementDSRowCountForInquiry()");
			int recordCount = 0;
			try
			{
				// The arguments are regrouped by position and every one is an int or Int16, so a
				// wrong position still compiles. For example, can=1, tin=2, usdot=3, invoiceno=7
				// reach the DAO as 1, Fleetno, FleetExpYear, suppno, 7, 2, 3.
				recordCount = _supplementDao.getSupplementDSRowCountForInquiry(can, Fleetno, FleetExpYear,
																				 suppno, invoiceno, tin, usdot);
			}
			catch (DaoException e)
			{
				// A timeout is logged and turned into a -1 result instead of an exception, so
				// callers must read -1 as "count not available" rather than as a row count. This
				// catch must stay above the general Exception catch, because C# rejects a catch
				// clause placed after one that already catches a base type.
				if (e.isTimedOut())
				{
					logger.fatal("Time out Exception at SupplementQueryService.getSupplementDSRowCountForInquiry() from database : ", e);
					recordCount = -1;
				}
				else
				{
					logger.fatal("Exception at SupplementQueryService.getSupplementDSRowCountForInquiry() from database : ", e);
					// Any DaoException that is not a timeout is wrapped and rethrown the same way
					// as other failures.
					throw new Exception("Exception at SupplementQueryService.getSupplementDSRowCountForInquiry() from database : "
						+ e.Message, e);
				}
			}
			catch (Exception ex)
			{
				// Only the message is logged here, not the exception object; the full exception
				// still travels to the caller as the inner exception.
				logger.fatal("Exception in SupplementQueryService.getSupplementDSRowCountForInquiry():" + ex.Message);
				throw new Exception("Exception in SupplementQueryService.getSupplementDSRowCountForInquiry():" + ex.Message, ex);
			}
			logger.debug("Exiting SupplementQueryService.getSupplementDSRowCountForInquiry()");
			// Either the DAO's count or -1 after a timeout.
			return recordCount;
		}
	}
}
