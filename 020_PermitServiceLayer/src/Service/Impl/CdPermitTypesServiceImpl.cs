/*
 * Passes permit type lookups, listings and saves to a data-access object. Each public method logs
 * entry and exit at debug level. On any exception it logs at fatal level, usually with its
 * arguments, and rethrows a new Exception that wraps the original. Insert does more than pass
 * through: inside a serializable transaction it sets the jurisdiction, the next sequence number,
 * the date and the upper-cased user ID, then inserts. getDynamicPermitMenuList reorders its
 * data-access result to follow a comma-separated order read from settings. getMaxPermitSeqNumber
 * is the one method that reads through the factory's permit data-access object instead of the
 * permit types one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Transactions;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ServiceModel;

using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Service.Impl
{
	/// <summary>
	/// Each method here catches any exception and throws a plain System.Exception with the original
	/// as InnerException. Callers that need to tell failure kinds apart, such as a SqlException,
	/// must look at InnerException.
	/// </summary>
	public class CdPermitTypesServiceImpl : CdPermitTypesService
	{

		/// <summary>
		/// Set once per instance in the constructor and used by most methods. Insert instead asks
		/// the factory again for the object that reads the maximum sequence number.
		/// </summary>
		private PermitDataLayer.Dao.CdPermitTypesDao cdPermitTypesDao;

		/// <summary>
		/// Static, so one logger is shared by every instance and every thread using this class.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(CdPermitTypesServiceImpl));

		public CdPermitTypesServiceImpl()
		{
			cdPermitTypesDao = PermitDataLayer.Dao.odowDaoFactory.getCdPermitTypesDao();

		}
		private static DateTime lastUserTimeStamp = System.DateTime.Now;


		/// <summary>
		/// Builds the argument map only for the failure log. It returns whatever the data-access
		/// call returns, so a null result reaches the caller as null.
		/// </summary>
		public CdPermitTypesDto getCdPermitTypesDtoCompleteStatus(String baseJuris,String permitCd)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getCdPermitTypesDtoCompleteStatus()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJuris", baseJuris);
			mapper.Add("permitCd", permitCd);
			CdPermitTypesDto cdPermitTypesDto = null;
			try
			{
				// Only the jurisdiction and permit code form the lookup key; no date or sequence
				// number is passed.
				cdPermitTypesDto = cdPermitTypesDao.getCdPermitTypesDtoCompleteStatus(baseJuris, permitCd);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in CdPermitTypesServiceImpl.getCdPermigetCdPermitTypesDtoCompleteStatustTypesDto()-Data[" + StringUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Exception in CdPermitTypesServiceImpl.getCdPgetCdPermitTypesDtoCompleteStatusermitTypesDto()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getCdPermitTypgetCdPermitTypesDtoCompleteStatusesDto()");
			return cdPermitTypesDto;
		}

		/// <summary>
		/// Same pattern as the method above, but calls the data-access variant named for the
		/// current date. Nothing date-related is computed or passed here.
		/// </summary>
		public CdPermitTypesDto getCdPermitTypesDtoCompleteStatusInCurrentDate(String baseJuris,String permitCd)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getCdPermitTypesDtoCompleteStatusInCurrentDate()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJuris", baseJuris);
			mapper.Add("permitCd", permitCd);
			CdPermitTypesDto cdPermitTypesDto = null;
			try
			{
				cdPermitTypesDto = cdPermitTypesDao.getCdPermitTypesDtoCompleteStatusInCurrentDate(baseJuris, permitCd);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in CdPermitTypesServiceImpl.getCdPermitTypesDtoCompleteStatusInCurrentDate()-Data[" + StringUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Exception in CdPermitTypesServiceImpl.getCdPermitTypesDtoCompleteStatusInCurrentDate()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getCdPermitTypesDtoCompleteStatusInCurrentDate()");
			return cdPermitTypesDto;
		}

		/// <summary>
		/// Looks up by a three-part key that includes the sequence number. The argument map holds
		/// only the first two parts and is not written to the failure log.
		/// </summary>
		public CdPermitTypesDto getCdPermitTypesDto(String baseJuris, String permitCd, int permitsequenceno)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getCdPermitTypesDto()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJuris", baseJuris);
			mapper.Add("permitCd", permitCd);
			CdPermitTypesDto cdPermitTypesDto = null;
			try
			{
				cdPermitTypesDto = cdPermitTypesDao.getCdPermitTypesDto(baseJuris, permitCd, permitsequenceno);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in CdPermitTypesServiceImpl.getCdPermitTypesDto()" + ex.Message, ex);
				throw new Exception("Exception in CdPermitTypesServiceImpl.getCdPermitTypesDto()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getCdPermitTypesDto()");
			return cdPermitTypesDto;
		}

		/// <summary>
		/// Fills in the system-owned fields of the given object and inserts it. Whatever the caller
		/// set for jurisdiction, sequence number, timestamp and user ID is overwritten. The object
		/// is changed in place, so the caller sees the new sequence number afterwards.
		/// </summary>
		public void insertCdPermitTypesDto(SessionContext context, CdPermitTypesDto cdPermitTypesDto)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.insertCdPermitTypesDto()");
			TransactionOptions option = new TransactionOptions();
			option.IsolationLevel = System.Transactions.IsolationLevel.Serializable;
			// The setting is read as minutes, because TimeSpan(hours, minutes, seconds) takes it
			// as its middle argument; a setting of 5 gives a five-minute timeout.
			option.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
			try
			{
				// Reading the current maximum sequence number and inserting the new row share one
				// Serializable scope, so a failed insert rolls back together with the lookup. If
				// Complete is not reached, disposing the scope rolls everything back.
				using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, option))
				{
					// This must run before the next line, because the maximum lookup reads the
					// jurisdiction back from the object.
					cdPermitTypesDto.setBaseJur(ODOWSettings.BaseJuris);
					// The new sequence number is one past the current maximum for this
					// jurisdiction and permit code: a maximum of 3 gives 4.
					cdPermitTypesDto.setPermitSeqNbr(PermitDataLayer.Dao.odowDaoFactory.getCdPermitTypesDao().getMaxPermitSeqNbr(cdPermitTypesDto.getBaseJur(), cdPermitTypesDto.getPermitCd()) + 1);
					// Date drops the time of day, so a save at 14:35 stores midnight of that day.
					cdPermitTypesDto.setLastUpdTs(System.DateTime.Now.Date);
					// If getUserId returns null, ToUpper throws a NullReferenceException. The
					// catch below then wraps it, and the transaction rolls back.
					cdPermitTypesDto.setLastUpdUserid(context.getUserId().ToUpper());
					cdPermitTypesDao.insertCdPermitTypesDto(cdPermitTypesDto);
					// Must stay the last step in the block. If any earlier line throws, Complete
					// is skipped and disposing the scope undoes the work.
					scope.Complete();
				}
			}
			catch (Exception ex)
			{
				// The object dump taken here includes the values set inside the scope, such as the
				// computed sequence number, even though nothing was committed.
				logger.fatal("Exception in CdPermitTypesServiceImpl.insertCdPermitTypesDto()-Data[" + StringUtil.InvokeMethods(context) + "," + StringUtil.InvokeMethods(cdPermitTypesDto) + "]" + ex.Message, ex);
				throw new Exception("Exception in CdPermitTypesServiceImpl.insertCdPermitTypesDto()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.insertCdPermitTypesDto()");
		}

		/// <summary>
		/// Passes the object through unchanged. Unlike insert, it sets no jurisdiction, timestamp
		/// or user ID and opens no transaction scope of its own, so the caller must fill those
		/// fields first.
		/// </summary>
		public void updateCdPermitTypesDto(CdPermitTypesDto cdPermitTypesDto)
		{

			logger.debug("Entering CdPermitTypesServiceImpl : updateCdPermitTypesDto()");
			try
			{
				cdPermitTypesDao.updateCdPermitTypesDto(cdPermitTypesDto);
			}
			catch (Exception ex)
			{
				logger.fatal("Entering CdPermitTypesServiceImpl : updateCdPermitTypesDto()-Data[" + StringUtil.InvokeMethods(cdPermitTypesDto) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl:updateCdPermitTypesDto() " + ex.Message, ex);
			}
			logger.debug("Exiting CdPermitTypesServiceImpl : updateCdPermitTypesDto()");
		}


		/// <summary>
		/// Returns the data-access result as is. The empty-string start value never reaches the
		/// caller, because a failure rethrows instead of returning.
		/// </summary>
		public String getMaxPermitCode(String baseJuris, String permitCode)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getMaxPermitCode()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJuris", baseJuris);
			mapper.Add("permitCode", permitCode);
			string maxPermitCode = "";
			try
			{
				maxPermitCode = cdPermitTypesDao.getMaxPermitCode(baseJuris, permitCode);
			}
			catch (Exception ex)
			{
				logger.fatal("Error in CdPermitTypesServiceImpl.getMaxPermitCode()-Data[" + StringUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl.getMaxPermitCode()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getMaxPermitCode()");
			return maxPermitCode;
		}

		/// <summary>
		/// This is the same data-access call that insert uses to pick the next sequence number.
		/// Here it runs outside any transaction scope opened by this class.
		/// </summary>
		public int getMaxPermitSeqNbr(String baseJuris, String permitCode)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getMaxPermitSeqNbr()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJuris", baseJuris);
			mapper.Add("permitCode", permitCode);
			int maxPermitCode = 0;
			try
			{
				maxPermitCode = cdPermitTypesDao.getMaxPermitSeqNbr(baseJuris, permitCode);
			}
			catch (Exception ex)
			{
				logger.fatal("Error in CdPermitTypesServiceImpl.getMaxPermitSeqNbr()-Data[" + StringUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl.getMaxPermitSeqNbr()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getMaxPermitSeqNbr()");
			return maxPermitCode;
		}

		/// <summary>
		/// This overload filters by a date given by the caller. The overload further down takes
		/// only the jurisdiction.
		/// </summary>
		public List<CdPermitTypesDto> getPermitTypesDtoList(String baseJuris,DateTime curntDate)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getPermitTypesDtoList()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJuris", baseJuris);
			mapper.Add("curntDate", curntDate);
			List<CdPermitTypesDto> cdPermitTypesDtolist = new List<CdPermitTypesDto>();
			try
			{
				cdPermitTypesDtolist = cdPermitTypesDao.getPermitTypesDtoList(baseJuris,curntDate);
			}
			catch (Exception ex)
			{
				logger.fatal("Error in CdPermitTypesServiceImpl.getPermitTypesDtoList()-Data[" + StringUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl.getPermitTypesDtoList()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getPermitTypesDtoList()");
			return cdPermitTypesDtolist;
		}

		/// <summary>
		/// A plain pass-through that returns the data-access list for the jurisdiction.
		/// </summary>
		public List<CdPermitTypesDto> getPermitTypesMenuList(String baseJuris)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getPermitTypesMenuList()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJuris", baseJuris);
			List<CdPermitTypesDto> cdPermitTypesDtolist = new List<CdPermitTypesDto>();
			try
			{
				cdPermitTypesDtolist = cdPermitTypesDao.getPermitTypesMenuList(baseJuris);
			}
			catch (Exception ex)
			{
				logger.fatal("Error in CdPermitTypesServiceImpl.getPermitTypesMenuList()-Data[" + StringUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl.getPermitTypesMenuList()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getPermitTypesMenuList()");
			return cdPermitTypesDtolist;
		}

		/// <summary>
		/// The property value and property ID go straight to the data-access layer; all three
		/// arguments appear in the failure log.
		/// </summary>
		public List<CdPermitTypesDto> getPermitTypesDtoListCategory(String baseJuris, string propVal, int propId)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getPermitTypesDtoListCategory");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJuris", baseJuris);
			mapper.Add("propId", propId);
			mapper.Add("propVal", propVal);
			List<CdPermitTypesDto> cdPermitTypesDtolist = new List<CdPermitTypesDto>();
			try
			{
				cdPermitTypesDtolist = cdPermitTypesDao.getPermitTypesDtoListCategory(baseJuris, propVal, propId);
			}
			catch (Exception ex)
			{
				logger.fatal("Error in CdPermitTypesServiceImpl.getPermitTypesDtoListCategory-Data[" + StringUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl.getPermitTypesDtoListCategory" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getPermitTypesDtoListCategory");
			return cdPermitTypesDtolist;
		}
		/// <summary>
		/// Same logging and wrapping as the dated overload, with the jurisdiction as the only
		/// filter.
		/// </summary>
		public List<CdPermitTypesDto> getPermitTypesDtoList(String baseJuris)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getPermitTypesDtoList()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJuris", baseJuris);
			List<CdPermitTypesDto> cdPermitTypesDtolist = new List<CdPermitTypesDto>();
			try
			{
				cdPermitTypesDtolist = cdPermitTypesDao.getPermitTypesDtoList(baseJuris);
			}
			catch (Exception ex)
			{
				logger.fatal("Error in CdPermitTypesServiceImpl.getPermitTypesDtoList()-Data[" + StringUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl.getPermitTypesDtoList()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getPermitTypesDtoList()");
			return cdPermitTypesDtolist;
		}

		/// <summary>
		/// Concatenating ex into the message writes its ToString, stack trace included, rather than
		/// passing the exception as a separate argument.
		/// </summary>
		public CdPermitTypesDto getCdPermitTypesDtoLeatest(String baseJuris, String permitCd)
		{
			logger.debug("Entering CdPermitTypesServiceImpl.getCdPermitTypesDtoLeatest()");
			CdPermitTypesDto cdPermitTypesDto = null;

			try
			{
				cdPermitTypesDto = cdPermitTypesDao.getCdPermitTypesDtoLeatest(baseJuris, permitCd);

			}
			catch (Exception ex)
			{
				logger.fatal("Exception in CdPermitTypesServiceImpl.getCdPermitTypesDtoLeatest():" + ex);
				throw new Exception("Exception in CdPermitTypesServiceImpl.getCdPermitTypesDtoLeatest():" + ex.Message, ex);
			}
			logger.debug("Exiting CdPermitTypesServiceImpl.getCdPermitTypesDtoLeatest()");
			return cdPermitTypesDto;
		}

		/// <summary>
		/// Looks up by permit code alone, with no jurisdiction, and returns a string.
		/// </summary>
		public string getcdPermitType(String PermitCd)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getcdPermitType()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("permitCode", PermitCd);
			string PermittType = "";
			try
			{
				PermittType = cdPermitTypesDao.getcdPermitType(PermitCd);
			}
			catch (Exception ex)
			{
				logger.fatal("Error in CdPermitTypesServiceImpl.getcdPermitType()-Data[" + StringUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl.getcdPermitType()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getcdPermitType()");
			return PermittType;
		}

		/// <summary>
		/// Fetches the menu rows for a date and role, then orders them. Codes listed in the display
		/// order setting come first, in setting order, followed by all remaining rows in
		/// data-access order.
		/// </summary>
		public List<CdPermitTypesDto> getDynamicPermitMenuList(DateTime currentDate, string role)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getDynamicPermitMenuList()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("currentDate", currentDate);
			mapper.Add("role", role);
			List<CdPermitTypesDto> cdPermitTypesDtolist = new List<CdPermitTypesDto>();
			try
			{
				// If this returns null, the Where call below throws ArgumentNullException, which
				// is then wrapped like any other failure.
				cdPermitTypesDtolist = cdPermitTypesDao.getDynamicPermitMenuList(currentDate, role);

				// Entries are not trimmed: a setting of "A, B" yields " B", which matches no
				// permit code, so those rows fall into the leftover group.
				List<string> displayOrderMenuPermits = ODOWSettings.DisplayOrderMenuPermit.Split(',').ToList();
				List<Tuple<int, string>> orderList = new List<Tuple<int, string>>();
				// Positions start at 1 and follow the setting order. The join below relies on the
				// list's order, not on these numbers.
				int index = 1;
				foreach (string permitName in displayOrderMenuPermits)
				{
					Tuple<int, string> o = Tuple.Create(index, permitName);
					orderList.Add(o);
					index++;
				}
				// A LINQ join yields results in the order of the outer list, here the configured
				// order. For example, setting "B,A" with rows A, C, B gives B then A. A code
				// listed twice in the setting repeats its rows, and a code with several rows keeps
				// them all.
				var joined = from displayOrderMenuPermit in orderList
										 join cdPermitTypesDto in cdPermitTypesDtolist
										 on displayOrderMenuPermit.Item2 equals cdPermitTypesDto.PermitCd
										 select cdPermitTypesDto;
				// Rows whose code is not in the setting keep their data-access order. With the
				// example above, only C is left over.
				var orderdCdPermitTypesDtolist = cdPermitTypesDtolist.Where(t => !displayOrderMenuPermits.Contains(t.PermitCd)).ToList();
				// The join was built over the original list, so reassigning the variable here does
				// not change what is enumerated. The final order for the example is B, A, C.
				cdPermitTypesDtolist = joined.ToList();
				if (orderdCdPermitTypesDtolist != null && orderdCdPermitTypesDtolist.Any())
					cdPermitTypesDtolist.AddRange(orderdCdPermitTypesDtolist);
			}
			catch (Exception ex)
			{
				logger.fatal("Error in CdPermitTypesServiceImpl.getDynamicPermitMenuList()-Data[" + StringUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl.getDynamicPermitMenuList()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getDynamicPermitMenuList()");
			return cdPermitTypesDtolist;
		}

		/// <summary>
		/// Returns one page of rows as a DataSet. The page position, sort column, sort direction
		/// and page size pass straight through. The data-access call writes the total row count
		/// back through totalCount.
		/// </summary>
		public DataSet getCdPermitTypesDtoList(String baseJuris, string permitCd, string permitcategory, int CurrentIndex, String SortExpression, SortDirection sortDirection, int count, ref int totalCount)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getCdPermitTypesDtoList()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJur", baseJuris);
			mapper.Add("permitCode", permitCd);
			mapper.Add("permitcategory", permitcategory);

			DataSet cdPermitTypesDtolist = null;
			try
			{
				// totalCount is updated only when this call sets it. On failure, the caller's
				// value stays as the data-access code left it before throwing.
				cdPermitTypesDtolist = cdPermitTypesDao.getCdPermitTypesDtoList(baseJuris, permitCd, permitcategory, CurrentIndex, SortExpression, sortDirection, count, ref totalCount);
			}
			catch (Exception ex)
			{
				logger.fatal("Error in CdPermitTypesServiceImpl.getCdPermitTypesDtoList()-Data[" + AppUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl.getCdPermitTypesDtoList()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getCdPermitTypesDtoList()");
			return cdPermitTypesDtolist;
		}

		/// <summary>
		/// Reads through the factory's permit data-access object, not the permit types one used by
		/// getMaxPermitSeqNbr. The two maximum lookups may therefore read different data.
		/// </summary>
		public int getMaxPermitSeqNumber(String baseJuris, String permitCode)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getMaxPermitSeqNumber()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJur", baseJuris);
			mapper.Add("permitCode", permitCode);
			int maxPermitSequenceNbr;
			try
			{
				// The local is assigned only here. Because the catch always rethrows, it is
				// definitely assigned at the return.
				maxPermitSequenceNbr = PermitDataLayer.Dao.odowDaoFactory.getPermitDao().getMaxPermitSeqNumber(baseJuris, permitCode);
			}
			catch (Exception ex)
			{
				logger.fatal("Error in CdPermitTypesServiceImpl.getMaxPermitSeqNumber()-Data[" + AppUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl.getMaxPermitSeqNumber()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getMaxPermitSeqNumber()");
			return maxPermitSequenceNbr;
		}

		/// <summary>
		/// A plain pass-through that returns the data-access list for the tree view. A null from
		/// the data-access call reaches the caller as null, since the local starts as null rather
		/// than an empty list.
		/// </summary>
		public List<CdPermitTypesDto> getCdPermitTypesDtoListforTree(String baseJuris, String permitCd)
		{
			logger.debug("Entering in CdPermitTypesServiceImpl.getCdPermitTypesDtoListforTree()");
			Dictionary<string, Object> mapper = new Dictionary<string, object>();
			mapper.Add("baseJur", baseJuris);
			mapper.Add("permitCode", permitCd);

			List<CdPermitTypesDto> cdPermitTypesDtolist = null;
			try
			{
				cdPermitTypesDtolist = cdPermitTypesDao.getCdPermitTypesDtoListforTree(baseJuris, permitCd);
			}
			catch (Exception ex)
			{
				logger.fatal("Error in CdPermitTypesServiceImpl.getCdPermitTypesDtoListforTree()-Data[" + AppUtil.GiveStringOfParas(mapper) + "]" + ex.Message, ex);
				throw new Exception("Error in CdPermitTypesServiceImpl.getCdPermitTypesDtoListforTree()" + ex.Message, ex);
			}
			logger.debug("Ending of CdPermitTypesServiceImpl.getCdPermitTypesDtoListforTree()");
			return cdPermitTypesDtolist;
		}
	}
}
