/*
 * Exposes read-only queries over audit-selection IRP detail records by passing each call straight
 * to one injected AuditSelectionIrpDtlsDao. Every method follows the same path: a debug entry log,
 * a single DAO call inside try, a fatal log and a wrapping exception on failure, then a debug exit
 * log and the DAO result returned unchanged. The three list overloads differ only in the extra
 * filter passed along, and a paged variant returns a DataSet with the page count written back
 * through a ref argument.
 */
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;
using System.Data;
using EntServiceLayer.Standard.Service.IQuery;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
	public class AuditSelectionIrpDtlsQueryService : IAuditSelectionIrpDtlsQueryService
	{
		/// <summary>
		/// Static, so one logger is shared by every instance of this service.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(AuditSelectionIrpDtlsQueryService));
		/// <summary>
		/// Set once in the constructor and never replaced; every query method reads from this same
		/// DAO instance.
		/// </summary>
		private readonly AuditSelectionIrpDtlsDao _auditSelectionIrpDtlsDao;

		public AuditSelectionIrpDtlsQueryService(AuditSelectionIrpDtlsDao auditSelectionIrpDtlsDao)
		{
			this._auditSelectionIrpDtlsDao = auditSelectionIrpDtlsDao;
		}
		
		/// <summary>
		/// Looks up one record by detail id and returns whatever the DAO yields, so a null from the
		/// DAO reaches the caller as null.
		/// </summary>
		public AuditSelectionIrpDtlsVO getMcsAuditSelectionIrpDtlsDto(int detailId)
		{
			logger.debug("Entering in AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDto()");
			
			// Starts as null and is only overwritten on success; on failure the catch block
			// throws, so this null is never returned from a failed call.
			AuditSelectionIrpDtlsVO auditSelectionIrpDtlsVo = null;
			try
			{
				auditSelectionIrpDtlsVo = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDto(detailId);
			}
			catch (Exception exception)
			{
				// Any exception from the DAO is logged at fatal with its message and the exception
				// object, so the stack trace is kept in the log.
				logger.fatal("Exception in fetching AuditSelectionIrpDtlsQueryService().getMcsAuditSelectionIrpDtlsDto() from database." + exception.Message, exception);
				// Rethrows as a plain Exception with the original as InnerException, so callers
				// see a generic type and must read InnerException for the original cause.
				throw new Exception("Exception while AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDto() from database." + exception.Message, exception);
			}
			
			logger.debug("Ending AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDto()");
			return auditSelectionIrpDtlsVo;
		}

		/// <summary>
		/// Returns all detail rows for a sample id with no other filter; an empty or null list from
		/// the DAO is passed through as is.
		/// </summary>
		public List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId)
		{
			logger.debug("Entering in AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
			
			List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsVos = null;
			try
			{
				auditSelectionIrpDtlsVos = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDtos(sampleId);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in fetching AuditSelectionIrpDtlsQueryService().getMcsAuditSelectionIrpDtlsDtos() from database." + exception.Message, exception);
				throw new Exception("Exception while AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos() from database." + exception.Message, exception);
			}
			
			logger.debug("Ending AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
			return auditSelectionIrpDtlsVos;
		}

		/// <summary>
		/// Same lookup as the single-argument overload, with sizeF passed to the DAO unchanged as
		/// an extra filter.
		/// </summary>
		public List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, string sizeF)
		{
			logger.debug("Entering in AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
			
			List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsVos = null;
			try
			{
				auditSelectionIrpDtlsVos = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDtos(sampleId, sizeF);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in fetching AuditSelectionIrpDtlsQueryService().getMcsAuditSelectionIrpDtlsDtos() from database." + exception.Message, exception);
				throw new Exception("Exception while AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos() from database." + exception.Message, exception);
			}
			
			logger.debug("Ending AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
			return auditSelectionIrpDtlsVos;
		}
		public List<AuditSelectionIrpDtlsVO> getMcsAuditSelectionIrpDtlsDtos(int sampleId, short year)
		{
			logger.debug("Entering in AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
			
			List<AuditSelectionIrpDtlsVO> auditSelectionIrpDtlsVos = null;
			try
			{
				// The short year is widened to int to match the DAO overload; widening is always
				// lossless, so a year of 2023 reaches the DAO as 2023.
				auditSelectionIrpDtlsVos = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDtos(sampleId, (int)year);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in fetching AuditSelectionIrpDtlsQueryService().getMcsAuditSelectionIrpDtlsDtos() from database." + exception.Message, exception);
				throw new Exception("Exception while AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos() from database." + exception.Message, exception);
			}
			
			logger.debug("Ending AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
			return auditSelectionIrpDtlsVos;
		}
	
		/// <summary>
		/// Paged, sorted query: sort field, direction, page number and page size go to the DAO, and
		/// the result comes back as a DataSet, not value objects.
		/// </summary>
		public DataSet getMcsAuditSelectionIrpDtlsDtos(string SortExpression, SortDirection SortDirection, int sampleId, int pageNbr, int pageSize, ref int totalpage)
		{
			logger.debug("Entering in AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
			
			DataSet ds = null;
			try
			{
				// Because totalpage is passed by ref, any value the DAO writes into it is at once
				// visible to this method's caller.
				ds = _auditSelectionIrpDtlsDao.getMcsAuditSelectionIrpDtlsDtos(SortExpression,SortDirection,sampleId, pageNbr, pageSize, ref totalpage);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in fetching AuditSelectionIrpDtlsQueryService().getMcsAuditSelectionIrpDtlsDtos() from database." + exception.Message, exception);
				throw new Exception("Exception while AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos() from database." + exception.Message, exception);
			}
			
			logger.debug("Ending AuditSelectionIrpDtlsQueryService.getMcsAuditSelectionIrpDtlsDtos()");
			return ds;
		}
	}
}
