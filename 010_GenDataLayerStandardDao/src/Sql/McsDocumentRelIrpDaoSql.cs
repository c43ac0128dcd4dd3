/*
 * Stores, reads, changes and removes rows of MCS_DOCUMENT_REL_IRP, which tie a document number to
 * an account, fleet, expiry year and month, supplement, vehicle and module, and runs filtered list
 * queries, some joined with MCS_DOCUMENT for status. Public methods take a connection from the
 * injected IDao helper, build a command from a static SQL string, fill named parameters, execute,
 * map rows, and release command, reader and connection in finally. The document-tracking query
 * assembles its WHERE clause and parameter count at run time, fills a pivoted template, pages it
 * through the helper, and splits each row into one value object per document type chosen by
 * jurisdiction settings.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;


using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;

namespace GenDataLayer.Standard.Dao.Sql
{
	/// <summary>
	/// Data access for the document-to-vehicle link table, built on BasicDao for the shared
	/// _daoImpl, logger and schema name. The methods keep no state between calls: each opens its
	/// own connection through _daoImpl and closes it before returning, so one instance can serve
	/// successive calls. Insert, get, update and delete rethrow failures as Exception, while every
	/// list query rethrows as DaoException, so callers catching DaoException see only list
	/// failures.
	/// </summary>
	public class McsDocumentRelIrpDaoSql : BasicDao,McsDocumentRelIrpDao
	{
		/// <summary>
		/// The helper passed here supplies connections, commands and parameters, and typed column
		/// readers such as getIntValue and getShortValue, for every method. It is not checked for
		/// null; a null helper would surface on the first call as a NullReferenceException, which
		/// that method's catch then wraps and rethrows.
		/// </summary>
		public McsDocumentRelIrpDaoSql(IDao daoImpl) 
		{ 
			this._daoImpl=daoImpl;
			logger= new AppLogger(typeof(McsDocumentRelIrpDaoSql));
			this._isInitialized=true;
		}

		/// <summary>
		/// Writes one row from all thirteen DTO fields. DOC_NBR is taken from the DTO rather than
		/// generated here, so the caller must already hold the document number. LAST_UPD_TS and
		/// LAST_UPD_USERID are written exactly as the caller set them.
		/// </summary>
		public void insertMcsDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocumentRelIrpDto)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.insertMcsDocumentRelIrpDto()");
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			try
			{
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_INSERT_MCS_DOCUMENT_REL_IRP);
				// The size 13 must equal the number of PopulateIDbDataParameter calls below; a
				// larger count of calls would index past the end of the array and throw
				// IndexOutOfRangeException, which the catch turns into a wrapped Exception.
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,13);
				int count=0;
				// The names given here match the @ placeholders in
				// SQL_INSERT_MCS_DOCUMENT_REL_IRP, and the order follows the column list of that
				// INSERT.
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",mcsDocumentRelIrpDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"DOC_NBR",mcsDocumentRelIrpDto.DocNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"DOC_TYPE",mcsDocumentRelIrpDto.DocType);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_CCYY",mcsDocumentRelIrpDto.FlExpCcyy);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_MM",mcsDocumentRelIrpDto.FlExpMm);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_NBR",mcsDocumentRelIrpDto.FlNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"LAST_UPD_TS",mcsDocumentRelIrpDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"LAST_UPD_USERID",mcsDocumentRelIrpDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"MODULE_NAME",mcsDocumentRelIrpDto.ModuleName);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"OFFICE_ID",mcsDocumentRelIrpDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"SUP_NBR",mcsDocumentRelIrpDto.SupNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"VEH_ID",mcsDocumentRelIrpDto.VehId);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"WORKSTATION_ID",mcsDocumentRelIrpDto.WorkStationId);
				_daoImpl.AddRange(dbCommand,parameters);
				// The affected-row count returned by ExecuteNonQuery is not used, so the method
				// returns normally as long as the statement itself raises no error.
				dbCommand.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				// Only the message is logged here; the rethrown Exception keeps e as its inner
				// exception, so the original type and stack trace stay reachable for the caller.
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.insertMcsDocumentRelIrpDto():"+e.Message);
				throw new Exception("Exception in McsDocumentRelIrpDaoSql.insertMcsDocumentRelIrpDto():"+e.Message,e);
			}
			finally
			{
				// The finally block runs on success and on failure; the null checks cover a
				// failure in getDatabaseConnection or CreateIDbCommand before these locals were
				// assigned.
				if(dbCommand!=null)dbCommand.Dispose();
				if(connection!=null)connection.Close();
			}
			// Reached only on success, because the catch block always rethrows.
			logger.debug("Exiting McsDocumentRelIrpDaoSql.insertMcsDocumentRelIrpDto()");
		}


		/// <summary>
		/// Looks up a row by document number. If the reader yields no row the method returns null,
		/// so callers must handle a null result. Since the query filters on DOC_NBR alone and has
		/// no ORDER BY, when several rows share a number only the first one the reader yields is
		/// mapped.
		/// </summary>
		public McsDocumentRelIrpDto getMcsDocumentRelIrpDto(int docNbr)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDto()");
			McsDocumentRelIrpDto mcsDocumentRelIrpDto=null;
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			IDataReader dr=null;
			try
			{
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_GET_MCS_DOCUMENT_REL_IRP);
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,1);
				int count=0;
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"DOC_NBR",docNbr);
				_daoImpl.AddRange(dbCommand,parameters);
				dr=dbCommand.ExecuteReader();
				// A single Read is made; any further matching rows are left unread and discarded
				// when the reader is closed.
				if(dr.Read())
				{
					mcsDocumentRelIrpDto=rsToDto(dr);
				}
			}
			catch(Exception e)
			{
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDto():"+e.Message);
				throw new Exception("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDto():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(dr!=null)dr.Close();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDto()");
			return mcsDocumentRelIrpDto;
		}

		/// <summary>
		/// Overwrites every non-key column of the rows whose DOC_NBR matches the DTO, so the DTO
		/// must be fully populated: a field left at its default is passed to the helper and written
		/// like any other value. ACCOUNT_NBR is among the updated columns, so this call can move a
		/// link to another account.
		/// </summary>
		public void updateMcsDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocumentRelIrpDto)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.updateMcsDocumentRelIrpDto()");
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			try
			{
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_UPDATE_MCS_DOCUMENT_REL_IRP);
				// Thirteen parameters: the twelve SET columns plus DOC_NBR for the WHERE clause.
				// DOC_NBR is filled near the end rather than second as in the insert; only the
				// names have to match the placeholders.
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,13);
				int count=0;
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",mcsDocumentRelIrpDto.AccountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"DOC_TYPE",mcsDocumentRelIrpDto.DocType);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_CCYY",mcsDocumentRelIrpDto.FlExpCcyy);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_MM",mcsDocumentRelIrpDto.FlExpMm);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_NBR",mcsDocumentRelIrpDto.FlNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"LAST_UPD_TS",mcsDocumentRelIrpDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"LAST_UPD_USERID",mcsDocumentRelIrpDto.LastUpdUserid);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"MODULE_NAME",mcsDocumentRelIrpDto.ModuleName);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"OFFICE_ID",mcsDocumentRelIrpDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"SUP_NBR",mcsDocumentRelIrpDto.SupNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"VEH_ID",mcsDocumentRelIrpDto.VehId);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"DOC_NBR",mcsDocumentRelIrpDto.DocNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"WORKSTATION_ID",mcsDocumentRelIrpDto.WorkStationId);
				_daoImpl.AddRange(dbCommand,parameters);
				dbCommand.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.updateMcsDocumentRelIrpDto():"+e.Message);
				throw new Exception("Exception in McsDocumentRelIrpDaoSql.updateMcsDocumentRelIrpDto():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.updateMcsDocumentRelIrpDto()");
		}


		/// <summary>
		/// Removes all rows with the given document number. The affected-row count is not checked,
		/// so a number with no rows deletes nothing and still returns normally.
		/// </summary>
		public void deleteMcsDocumentRelIrpDto(int docNbr)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.deleteMcsDocumentRelIrpDto()");
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			try
			{
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_DELETE_MCS_DOCUMENT_REL_IRP);
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,1);
				int count=0;
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"DOC_NBR",docNbr);
				_daoImpl.AddRange(dbCommand,parameters);
				dbCommand.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.deleteMcsDocumentRelIrpDto():"+e.Message);
				throw new Exception("Exception in McsDocumentRelIrpDaoSql.deleteMcsDocumentRelIrpDto():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.deleteMcsDocumentRelIrpDto()");
		}


		/// <summary>
		/// Maps the reader's current row, so the caller must already have called Read and got true.
		/// It returns null only when the reader itself is null. Columns are read by name, which
		/// lets it work on SELECT * results and on joins that carry extra columns; DocStatus and
		/// DocRefNbr are not set here, which is why getMcsDocumentRelIrpDtoListWithStatus reads
		/// them after calling it. Year, month, fleet and supplement are read as short values.
		/// </summary>
		private McsDocumentRelIrpDto rsToDto(IDataReader dr)
		{
			McsDocumentRelIrpDto mcsDocumentRelIrpDto=null;
			if(dr!=null)
			{
				mcsDocumentRelIrpDto=new McsDocumentRelIrpDto();
				mcsDocumentRelIrpDto.AccountNbr=_daoImpl.getIntValue(dr,"ACCOUNT_NBR");
				mcsDocumentRelIrpDto.DocNbr=_daoImpl.getIntValue(dr,"DOC_NBR");
				mcsDocumentRelIrpDto.DocType=_daoImpl.getStringValue(dr,"DOC_TYPE");
				mcsDocumentRelIrpDto.FlExpCcyy=_daoImpl.getShortValue(dr,"FL_EXP_CCYY");
				mcsDocumentRelIrpDto.FlExpMm=_daoImpl.getShortValue(dr,"FL_EXP_MM");
				mcsDocumentRelIrpDto.FlNbr=_daoImpl.getShortValue(dr,"FL_NBR");
				mcsDocumentRelIrpDto.LastUpdTs=_daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
				mcsDocumentRelIrpDto.LastUpdUserid=_daoImpl.getStringValue(dr,"LAST_UPD_USERID");
				mcsDocumentRelIrpDto.ModuleName=_daoImpl.getStringValue(dr,"MODULE_NAME");
				mcsDocumentRelIrpDto.OfficeId=_daoImpl.getStringValue(dr,"OFFICE_ID");
				mcsDocumentRelIrpDto.SupNbr=_daoImpl.getShortValue(dr,"SUP_NBR");
				mcsDocumentRelIrpDto.VehId=_daoImpl.getIntValue(dr,"VEH_ID");
				mcsDocumentRelIrpDto.WorkStationId=_daoImpl.getStringValue(dr,"WORKSTATION_ID");
			}
			return mcsDocumentRelIrpDto;
		}

		/// <summary>
		/// Returns the links for one account, fleet, expiry year and month, supplement and module.
		/// The list is created before the query, so no match yields an empty list, not null. The
		/// int arguments are passed as given; the mapped DTO holds the short-typed columns.
		/// </summary>
		public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoList(int accountNbr,int fltNbr,int year,int month,int suppNbr,string moduleName)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoList()");
			List<McsDocumentRelIrpDto> mcsDocumentRelIrpList=new List<McsDocumentRelIrpDto>();
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			IDataReader dr=null;
			try
			{
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_GET_MCS_DOCUMENT_REL_IRP_LIST);
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,6);
				int count=0;
				// Parameters are filled in a different order from the method arguments and the
				// WHERE clause (year before fleet number); they are matched to the @ placeholders
				// by name.
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_CCYY",year);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_NBR",fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_MM",month);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"MODULE_NAME",moduleName);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"SUP_NBR",suppNbr);
				_daoImpl.AddRange(dbCommand,parameters);
				dr=dbCommand.ExecuteReader();
				// Each row read becomes one DTO through rsToDto; the list keeps the order the
				// database returns, which the query leaves unspecified.
				while(dr.Read())
				{
					mcsDocumentRelIrpList.Add(rsToDto(dr));
				}
			}			
			catch(Exception e)
			{
				// Unlike the single-row methods, the whole exception text of e is logged here, not
				// only its message.
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoList():"+e);
				throw new DaoException("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoList():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(dr!=null)dr.Close();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoList()");
			return mcsDocumentRelIrpList;
		}

		/// <summary>
		/// Returns the rows of the highest supplement number recorded for a vehicle and document
		/// type in one account, fleet, year and month. Example: rows with SUP_NBR 1, 2 and 2 match
		/// the filters; the subquery yields 2 and both SUP_NBR 2 rows come back. With no match MAX
		/// is NULL, the comparison matches nothing and the list is empty.
		/// </summary>
		public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpLastUpdateDtoList(int accountNbr,int fltNbr,int year,int month,int vehicleID,string documentType)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpLastUpdateDtoList()");
			List<McsDocumentRelIrpDto> mcsDocumentRelIrpList=new List<McsDocumentRelIrpDto>();
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			IDataReader dr=null;
			try
			{
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_GET_MCS_DOCUMENT_REL_IRP_LAST_UPDATE_LIST);
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,6);
				int count=0;
				// Each placeholder occurs twice in SQL_GET_MCS_DOCUMENT_REL_IRP_LAST_UPDATE_LIST,
				// once in the subquery and once in the outer WHERE; a single named parameter per
				// name serves both.
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_CCYY",year);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_NBR",fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_MM",month);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"DOC_TYPE",documentType);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"VEH_ID",vehicleID);
				_daoImpl.AddRange(dbCommand,parameters);
				dr=dbCommand.ExecuteReader();
				while(dr.Read())
				{
					mcsDocumentRelIrpList.Add(rsToDto(dr));
				}
			}			
			catch(Exception e)
			{
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpLastUpdateDtoList():"+e);
				throw new DaoException("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpLastUpdateDtoList():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(dr!=null)dr.Close();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpLastUpdateDtoList()");
			return mcsDocumentRelIrpList;
		}



		/// <summary>
		/// Same lookup as getMcsDocumentRelIrpDtoList without the supplement filter, so links from
		/// all supplements of the fleet period for that module are returned together; hence five
		/// parameters instead of six.
		/// </summary>
		public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForFleet(int accountNbr,int fltNbr,int year,int month,string moduleName)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForFleet()");
			List<McsDocumentRelIrpDto> mcsDocumentRelIrpList=new List<McsDocumentRelIrpDto>();
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			IDataReader dr=null;
			try
			{
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_FOR_FLEET);
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,5);
				int count=0;
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_CCYY",year);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_NBR",fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_MM",month);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"MODULE_NAME",moduleName);
				_daoImpl.AddRange(dbCommand,parameters);
				dr=dbCommand.ExecuteReader();
				while(dr.Read())
				{
					mcsDocumentRelIrpList.Add(rsToDto(dr));
				}
			}			
			catch(Exception e)
			{
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForFleet():"+e);
				throw new DaoException("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForFleet():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(dr!=null)dr.Close();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForFleet()");
			return mcsDocumentRelIrpList;
		}


		/// <summary>
		/// Same lookup as getMcsDocumentRelIrpDtoList narrowed to one vehicle through VEH_ID, which
		/// raises the parameter count to seven.
		/// </summary>
		public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithVehId(int accountNbr,int fltNbr,int year,int month,int suppNbr,int vehId,string moduleName)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithVehId()");
			List<McsDocumentRelIrpDto> mcsDocumentRelIrpList=new List<McsDocumentRelIrpDto>();
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			IDataReader dr=null;
			try
			{
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_WITH_VEHID);
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,7);
				int count=0;
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_CCYY",year);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_NBR",fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_MM",month);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"MODULE_NAME",moduleName);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"SUP_NBR",suppNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"VEH_ID",vehId);
				_daoImpl.AddRange(dbCommand,parameters);
				dr=dbCommand.ExecuteReader();
				while(dr.Read())
				{
					mcsDocumentRelIrpList.Add(rsToDto(dr));
				}
			}			
			catch(Exception e)
			{
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithVehId():"+e);
				throw new DaoException("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithVehId():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(dr!=null)dr.Close();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithVehId()");
			return mcsDocumentRelIrpList;
		}

		/// <summary>
		/// Returns links joined with MCS_DOCUMENT so that each DTO also carries the document
		/// status. The SQL fixes the module to the literal 'VEH' in its text. Rows are mapped
		/// inline instead of through rsToDto because DocStatus must also be read from the
		/// DOC_STAT_IND column of the joined table.
		/// </summary>
		public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForDelVeh(int accountNbr,int fltNbr,int year,int month,int suppNbr,int vehId,string moduleName)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForDelVeh()");
			List<McsDocumentRelIrpDto> mcsDocumentRelIrpList=new List<McsDocumentRelIrpDto>();
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			IDataReader dr=null;
			try
			{
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_FOR_DELETE_VEH);
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,7);
				int count=0;
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_CCYY",year);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_NBR",fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_MM",month);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"MODULE_NAME",moduleName);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"SUP_NBR",suppNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"VEH_ID",vehId);
				_daoImpl.AddRange(dbCommand,parameters);
				dr=dbCommand.ExecuteReader();
				// The field assignments mirror rsToDto, so a new column added there has to be
				// added here as well to keep both mappings equal.
				while(dr.Read())
				{
					McsDocumentRelIrpDto mcsDocumentRelIrpDto=new McsDocumentRelIrpDto();
					mcsDocumentRelIrpDto.AccountNbr=_daoImpl.getIntValue(dr,"ACCOUNT_NBR");
					mcsDocumentRelIrpDto.DocNbr=_daoImpl.getIntValue(dr,"DOC_NBR");
					mcsDocumentRelIrpDto.DocType=_daoImpl.getStringValue(dr,"DOC_TYPE");
					mcsDocumentRelIrpDto.FlExpCcyy=_daoImpl.getShortValue(dr,"FL_EXP_CCYY");
					mcsDocumentRelIrpDto.FlExpMm=_daoImpl.getShortValue(dr,"FL_EXP_MM");
					mcsDocumentRelIrpDto.FlNbr=_daoImpl.getShortValue(dr,"FL_NBR");
					mcsDocumentRelIrpDto.LastUpdTs=_daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
					mcsDocumentRelIrpDto.LastUpdUserid=_daoImpl.getStringValue(dr,"LAST_UPD_USERID");
					mcsDocumentRelIrpDto.ModuleName=_daoImpl.getStringValue(dr,"MODULE_NAME");
					mcsDocumentRelIrpDto.OfficeId=_daoImpl.getStringValue(dr,"OFFICE_ID");
					mcsDocumentRelIrpDto.SupNbr=_daoImpl.getShortValue(dr,"SUP_NBR");
					mcsDocumentRelIrpDto.VehId=_daoImpl.getIntValue(dr,"VEH_ID");
					mcsDocumentRelIrpDto.DocStatus=_daoImpl.getStringValue(dr,"DOC_STAT_IND");
					mcsDocumentRelIrpDto.WorkStationId=_daoImpl.getStringValue(dr,"WORKSTATION_ID");
					mcsDocumentRelIrpList.Add(mcsDocumentRelIrpDto);
				}
			}			
			catch(Exception e)
			{
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForDelVeh():"+e);
				throw new DaoException("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForDelVeh():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(dr!=null)dr.Close();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForDelVeh()");
			return mcsDocumentRelIrpList;
		}


		
		/// <summary>
		/// Builds one page of the document-tracking grid. Optional filters on vehicle and document
		/// status change both the SQL text and the number of parameters, sorting is appended from a
		/// filtered column expression, and the helper supplies a count and a paged command.
		/// totalCount is in-out: pass -1 to have it computed, otherwise the given value is reused.
		/// Each database row turns into several value objects, one per document type.
		/// </summary>
		public List<McsDocumentTrackingVO> getMcsDocumentTrackingVos(int accountNbr, int fltNbr
													, int year, int month, int suppNbr, int vehId,string documentStatus
													, string SortExpression, SortDirection SortDirection, int pageNbr, int pageSize, ref int totalCount)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.getMcsDocumentTrackingVos()");
			List<McsDocumentTrackingVO> mcsDocumentTrackingVOs=new List<McsDocumentTrackingVO>();
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			IDataReader dr=null;
			try
			{
				//set the sort direction
				string sortDirection=(int)SortDirection==0?"ASC":"DESC";
				//sort expression may only name a column
				if(StringUtil.isNotBlank(SortExpression))SortExpression=Regex.Replace(SortExpression,@"[^A-Za-z0-9_\.]",string.Empty);
				//list of dynamic where conditions
				string SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING_DYNAMIC_WHERE=string.Empty;
				//paged query string will dynamic order by appended 
				string SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING_PAGED=string.Empty;
				//total params in the query will be 5(AccNbr,fltNbr,ccyy,fltMonth,suppNbr) + vehId + status
				int totalParams=5;
				//based on vehicle id append condition
				if(vehId>0)
				{
					// A positive vehId narrows the grid to that vehicle; 0 or a negative value
					// adds no vehicle filter. Worked count: vehId 12 with a status other than
					// blank, A or O gives 5 + 1 + 1 = 7 parameters; vehId 0 with status O gives 5,
					// because the O filter below adds no parameter.
					SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING_DYNAMIC_WHERE+=" AND A.VEH_ID=@VEH_ID";
					totalParams++;
				}
				//based on status append filter condition
				if(StringUtil.isNotBlank(documentStatus) && !StringUtil.equalsIgnoreCaseOr(documentStatus,"A","O"))
				{
					// The status comparison is case-insensitive; a blank status or A adds no
					// status filter at all, and O is handled by the next block instead.
					SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING_DYNAMIC_WHERE+=" AND E.DOC_STAT_IND=@DOC_STAT_IND";
					totalParams++;
				}
				// Status O adds a NOT EXISTS subquery with no placeholders, so totalParams is not
				// raised. It drops vehicle rows for which some link with the same account, fleet,
				// year, month, supplement and vehicle points to an MCS_DOCUMENT row whose
				// DOC_STAT_IND is 'O'.
				if(StringUtil.isNotBlank(documentStatus) && StringUtil.equalsIgnoreCase(documentStatus,"O"))
				{
					// The subquery refers to alias A, the vehicle-supplement table of the tracking
					// template, so this text is valid only when placed at that template's {0}
					// position.
					SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING_DYNAMIC_WHERE+=" AND NOT EXISTS (SELECT 1 FROM "+BasicDao.SCHEMA_TRANS+".MCS_DOCUMENT_REL_IRP MI2, "+BasicDao.SCHEMA_TRANS
										+@".MCS_DOCUMENT MD2
						WHERE MI2.DOC_NBR=MD2.DOC_NBR
							AND MI2.ACCOUNT_NBR=A.ACCOUNT_NBR
							AND MI2.FL_NBR=A.FL_NBR
							AND MI2.FL_EXP_CCYY=A.FL_EXP_CCYY
							AND MI2.FL_EXP_MM=A.FL_EXP_MM
							AND MI2.SUP_NBR=A.SUP_NBR
							AND MI2.VEH_ID=A.VEH_ID
							AND MD2.DOC_STAT_IND='O')";
				}
				// Fills the {1} slot of the tracking template, the list of A.SRVC_TYPE_IND values
				// to exclude. When IsPlateReturnDate is set or the base jurisdiction is ID, the
				// list is 'AXF', 'VCF'; otherwise 'DEV' is excluded too, so rows with that service
				// type show up only under the first settings.
				string HVUTReserved1=string.Empty;
				if(Constants.IsPlateReturnDate|| StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris,"ID"))
				{
					HVUTReserved1="'AXF', 'VCF'";
				}
				else
				{
					HVUTReserved1="'AXF', 'VCF', 'DEV'";
				}
				// string.Format puts the dynamic conditions, an empty string when no optional
				// filter applies, at {0} and the service-type list at {1}. Because string.Format
				// parses braces, any literal brace added to the template text must be written
				// doubled.
				SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING_PAGED=string.Format(SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING
					,SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING_DYNAMIC_WHERE, HVUTReserved1);
				if(StringUtil.isNotBlank(SortExpression))
				{
					// Appended after the template's GROUP BY. The filter on SortExpression kept
					// only letters, digits, underscores and dots, so a value like PLATE_NBR desc
					// arrives as PLATE_NBRdesc; with PLATE_NBR and a nonzero SortDirection the
					// text becomes " ORDER BY PLATE_NBR DESC". A blank expression adds no ORDER
					// BY, and the same values are also passed to givePaged.
					SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING_PAGED+=" ORDER BY "+SortExpression+" "+sortDirection;
				}
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING_PAGED);
				// totalParams must equal the number of fills below; the two conditional fills
				// repeat the tests that raised totalParams, so a change to one condition must be
				// made to its twin or the array and the fills fall out of step.
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,totalParams);
				int count=0;
				// The five fixed values come first in every case; the optional VEH_ID and
				// DOC_STAT_IND follow only when their filters were added to the SQL text above.
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_NBR",fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_CCYY",year);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_MM",month);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"SUP_NBR",suppNbr);
				if(vehId>0)_daoImpl.PopulateIDbDataParameter(parameters[count++],"VEH_ID",vehId);
				if(StringUtil.isNotBlank(documentStatus) && !StringUtil.equalsIgnoreCaseOr(documentStatus,"A","O"))_daoImpl.PopulateIDbDataParameter(parameters[count++],"DOC_STAT_IND",documentStatus);
				// Only -1 triggers a count query, run by the helper over the same SQL and
				// parameters on this connection. A caller can pass -1 for the first page and hand
				// the returned count back for later pages to skip the extra query.
				if(totalCount==-1)
				{
					totalCount=_daoImpl.givePagedCount(connection,parameters,SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING_PAGED);
				}
				// The first command served only as the factory for the parameter array and is
				// never executed; the parameters are handed to the helper rather than added with
				// AddRange. givePaged returns the command actually run, and that one is disposed
				// in finally.
				dbCommand.Dispose();
				dbCommand=_daoImpl.givePaged(connection,parameters,SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING_PAGED
												,pageNbr,pageSize,SortExpression,sortDirection,totalCount);
				dr=dbCommand.ExecuteReader();
				while(dr.Read())
				{
					// One pivoted row expands into several list entries, so the list length is
					// rows times document types, not the page size. Example: base jurisdiction WV
					// outside demo mode yields HVUT, PVT and PF4, so a page of 10 rows returns 30
					// objects.
					mcsDocumentTrackingVOs.AddRange(rsToMcsDocumentTrackingVos(dr));
				}
			}			
			catch(Exception e)
			{
				// The whole exception text is logged; the rethrow wraps it in DaoException with e
				// kept as inner exception.
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentTrackingVos():"+e);
				throw new DaoException("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentTrackingVos():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(dr!=null)dr.Close();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.getMcsDocumentTrackingVos()");
			return mcsDocumentTrackingVOs;
		}		
		
		/// <summary>
		/// Turns one tracking row into a list of value objects, one per document type. Each entry
		/// copies the shared vehicle columns and takes its status from the pivot column named after
		/// the type, its document number from TYPE_NBR and its reference from TYPE_REF. HVUT is
		/// added first in every case; further types depend on Constants.IsDemo and the base
		/// jurisdiction. Adding a type here needs its three columns in the SELECT list and in the
		/// three PIVOT lists of the tracking SQL.
		/// </summary>
		private List<McsDocumentTrackingVO> rsToMcsDocumentTrackingVos(IDataReader dr)
		{
			List<McsDocumentTrackingVO> mcsDocumentTrackingVOs=new List<McsDocumentTrackingVO>();
			//HVUT
			McsDocumentTrackingVO mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
			mcsDocumentTrackingVO.DocType="HVUT";
			// A vehicle with no HVUT link leaves these pivot columns NULL in the row; what the
			// object receives then is up to the helper's getStringValue, getIntValue and
			// getLongValue.
			mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"HVUT");
			mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"HVUT_NBR");
			mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"HVUT_REF");
			mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

			// DC and CT add LSC here; other jurisdictions add BOSL only in demo mode. Entries
			// appear in the list in the order of these blocks, HVUT first.
			if(StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris,"DC","CT"))
			{
				//LSC
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="LSC";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"LSC");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"LSC_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"LSC_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);
			}
			else if(Constants.IsDemo)
			{
				//BOSL
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="BOSL";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"BOSL");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"BOSL_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"BOSL_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

			}

			// Demo mode or base jurisdiction ID, AB or BC adds SRF and OPR. DC reaches the INR and
			// IFC branch only outside demo mode, since demo mode takes the first branch. Worked
			// case: ID outside demo mode gives HVUT, then SRF and OPR, then the seven types of the
			// ID block below, ten entries per row.
			if(Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris,"ID","AB","BC"))
			{
				//SRF
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="SRF";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"SRF");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"SRF_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"SRF_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//OPR
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="OPR";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"OPR");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"OPR_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"OPR_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);
			}
			else if(StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris,"DC"))
			{
				//INR
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="INR";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"INR");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"INR_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"INR_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//IFC
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="IFC";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"IFC");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"IFC_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"IFC_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);
			}
			else
			{
				if(Constants.IsDemo)
				{
					//LSC
					mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
					mcsDocumentTrackingVO.DocType="LSC";
					mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"LSC");
					mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"LSC_NBR");
					mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"LSC_REF");
					mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

					//REG
					mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
					mcsDocumentTrackingVO.DocType="REG";
					mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"REG");
					mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"REG_NBR");
					mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"REG_REF");
					mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);
				}
			}
			//TTL
			if(Constants.IsDemo)
			{
				// TTL in demo mode; MO and MB add a TTL entry in their own block further down.
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="TTL";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"TTL");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"TTL_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"TTL_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);
			}

			//--from WV
			if(StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris,"WV"))
			{
				//PVT
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				// WV adds PVT and PF4. Traced outside demo mode, no earlier block fires for WV, so
				// each row gives HVUT, PVT and PF4.
				mcsDocumentTrackingVO.DocType="PVT";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"PVT");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"PVT_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"PVT_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//PF4
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="PF4";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"PF4");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"PF4_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"PF4_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);
			}

			//--from CT
			if(StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris,"CT"))
			{
				//INS
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				// CT adds eight types here. Traced outside demo mode: HVUT, LSC from the first
				// block, then INS, VI, POW, FADI, INQ, PLDT, SLI and PLRTN, ten entries per row.
				mcsDocumentTrackingVO.DocType="INS";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"INS");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"INS_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"INS_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//VI
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="VI";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"VI");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"VI_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"VI_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//POW
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="POW";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"POW");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"POW_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"POW_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//FADI
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="FADI";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"FADI");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"FADI_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"FADI_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//INQ
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="INQ";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"INQ");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"INQ_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"INQ_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//PLDT
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="PLDT";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"PLDT");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"PLDT_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"PLDT_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//SLI
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="SLI";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"SLI");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"SLI_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"SLI_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//PLRTN
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="PLRTN";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"PLRTN");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"PLRTN_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"PLRTN_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);
			}

			//for IXTAVAN
			if(StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris,"ID"))
			{
				//INS
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				// ID adds seven types: INS, POW, EDS, CBR, POS, POT and TRL. INS and POW are read
				// from the same pivot columns as in the CT block.
				mcsDocumentTrackingVO.DocType="INS";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"INS");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"INS_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"INS_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//POW
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="POW";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"POW");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"POW_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"POW_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//EDS
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="EDS";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"EDS");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"EDS_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"EDS_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//CBR
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="CBR";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"CBR");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"CBR_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"CBR_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//POS
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="POS";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"POS");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"POS_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"POS_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//POT
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="POT";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"POT");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"POT_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"POT_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);

				//TRL
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="TRL";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"TRL");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"TRL_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"TRL_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);
			}
			
			//--from MO and MB
			if(StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris,"MO","MB"))
			{
				//LSC
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				// MO and MB add LSC and TTL. Outside demo mode this block is the only one besides
				// HVUT that fires, giving three entries per row.
				mcsDocumentTrackingVO.DocType="LSC";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"LSC");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"LSC_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"LSC_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);
				
				//TTL
				mcsDocumentTrackingVO=new McsDocumentTrackingVO(rsToMcsDocumentTrackingVo(dr));
				mcsDocumentTrackingVO.DocType="TTL";
				mcsDocumentTrackingVO.DocStatus=_daoImpl.getStringValue(dr,"TTL");
				mcsDocumentTrackingVO.DocNbr=_daoImpl.getIntValue(dr,"TTL_NBR");
				mcsDocumentTrackingVO.DocRefNbr=_daoImpl.getLongValue(dr,"TTL_REF");
				mcsDocumentTrackingVOs.Add(mcsDocumentTrackingVO);
			}			
			// The list is never empty, because the HVUT entry is added unconditionally.
			return mcsDocumentTrackingVOs;
		}

		/// <summary>
		/// Reads the columns shared by all document types of one tracking row. VIN comes from
		/// VIN_ID and the title number from TITLE_NBR. Other grouped columns of the query, such as
		/// UNIT_NBR, TITLE_JUR and the flag columns, are not read here. Returns null only when the
		/// reader is null.
		/// </summary>
		private McsDocumentTrackingVO rsToMcsDocumentTrackingVo(IDataReader dr)
		{
			McsDocumentTrackingVO mcsDocumentTrackingVO=null;
			if(dr!=null)
			{
				mcsDocumentTrackingVO=new McsDocumentTrackingVO();
				mcsDocumentTrackingVO.AccountNbr=_daoImpl.getIntValue(dr,"ACCOUNT_NBR");
				mcsDocumentTrackingVO.FlNbr=_daoImpl.getShortValue(dr,"FL_NBR");
				mcsDocumentTrackingVO.FlExpCcyy=_daoImpl.getShortValue(dr,"FL_EXP_CCYY");
				mcsDocumentTrackingVO.FlExpMm=_daoImpl.getShortValue(dr,"FL_EXP_MM");
				mcsDocumentTrackingVO.SupNbr=_daoImpl.getShortValue(dr,"SUP_NBR");
				mcsDocumentTrackingVO.VehId=_daoImpl.getIntValue(dr,"VEH_ID");
				mcsDocumentTrackingVO.PlateNbr=_daoImpl.getStringValue(dr,"PLATE_NBR");
				mcsDocumentTrackingVO.OfficeId=_daoImpl.getStringValue(dr,"OFFICE_ID");
				mcsDocumentTrackingVO.Vin=_daoImpl.getStringValue(dr,"VIN_ID");
				mcsDocumentTrackingVO.TitleNo=_daoImpl.getStringValue(dr,"TITLE_NBR");
			}
			return mcsDocumentTrackingVO;
		}

		/// <summary>
		/// Returns the links whose joined MCS_DOCUMENT row has the outstanding status. That status
		/// value is part of the SQL text, set from Constants.DocumentStatus.OUTSTANDING when the
		/// static string is built, so it is not a parameter. Rows go through rsToDto, so the
		/// DOC_STAT_IND and DOC_REF_NBR selected by the query are not copied to the DTOs.
		/// </summary>
		public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithOutstandingstatus(int accountNbr,int fltNbr,int year,int month,int suppNbr,string moduleName)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithOutstandingstatus()");
			List<McsDocumentRelIrpDto> mcsDocumentRelIrpList=new List<McsDocumentRelIrpDto>();
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			IDataReader dr=null;
			try
			{
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_WITH_OUTSTANDING);
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,6);
				int count=0;
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_CCYY",year);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_NBR",fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_MM",month);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"SUP_NBR",suppNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"MODULE_NAME",moduleName);
				_daoImpl.AddRange(dbCommand,parameters);
				dr=dbCommand.ExecuteReader();
				while(dr.Read())
				{
					mcsDocumentRelIrpList.Add(rsToDto(dr));
				}
			}			
			catch(Exception e)
			{
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithOutstandingstatus():"+e);
				throw new DaoException("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithOutstandingstatus():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(dr!=null)dr.Close();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithVehId()");
			return mcsDocumentRelIrpList;
		}

	/// <summary>
	/// To Retrieve system collect fees based on doc status
	/// </summary>
	/// <param name="accountNbr"></param>
	/// <param name="fltNbr"></param>
	/// <param name="year"></param>
	/// <param name="month"></param>
	/// <param name="suppNbr"></param>
	/// <param name="moduleName"></param>
	/// <returns></returns>
		public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithStatus(int accountNbr,int fltNbr,int year,int month,int suppNbr,string moduleName,List<string> statusList)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithStatus()");
			List<McsDocumentRelIrpDto> mcsDocumentRelIrpList=new List<McsDocumentRelIrpDto>();
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			IDataReader dr=null;
			try
			{
				// Starts from the base SQL, which has no status condition; an empty statusList
				// leaves it that way, so links of any status are returned.
				string sqlGetMcsDocumentRelIrpDtoListWithStatus = SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_WITH_OUTSTANDING_SYS_COLLECTED;
				if(statusList.Count>0)
				{
					string[] statusParams=new string[statusList.Count];
					// One placeholder per requested status. Example: statusList {"O","C"} yields
					// "@DOC_STAT_IND0,@DOC_STAT_IND1" and the SQL gains "AND DOC.DOC_STAT_IND IN
					// (@DOC_STAT_IND0,@DOC_STAT_IND1)"; the values are bound as parameters, not
					// written into the SQL. A null statusList throws NullReferenceException on
					// Count, which the catch wraps as DaoException.
					for(int index=0;index<statusList.Count;index++)statusParams[index]="@DOC_STAT_IND"+index;
					string statusForSql=string.Join(",",statusParams);
					sqlGetMcsDocumentRelIrpDtoListWithStatus+=@"  AND DOC.DOC_STAT_IND IN ("+statusForSql+")";
				}
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,sqlGetMcsDocumentRelIrpDtoListWithStatus);
				// Six fixed parameters plus one per status; the two-status example needs 8 slots.
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,6+statusList.Count);
				int count=0;
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_CCYY",year);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_NBR",fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_MM",month);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"SUP_NBR",suppNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"MODULE_NAME",moduleName);
				for(int index=0;index<statusList.Count;index++)
				{
					// The suffix index here must match the one used when the placeholders were
					// built, so the value at position 0 binds to @DOC_STAT_IND0 and so on.
					_daoImpl.PopulateIDbDataParameter(parameters[count++],"DOC_STAT_IND"+index,statusList[index]);
				}
				_daoImpl.AddRange(dbCommand,parameters);
				dr=dbCommand.ExecuteReader();
				while(dr.Read())
				{
					// rsToDto fills the table columns; status and reference number are then read
					// from the joined MCS_DOCUMENT columns, which rsToDto does not touch.
					McsDocumentRelIrpDto mcsDocumentRelIrpDto=rsToDto(dr);
					mcsDocumentRelIrpDto.DocStatus=_daoImpl.getStringValue(dr,"DOC_STAT_IND");
					mcsDocumentRelIrpDto.DocRefNbr=_daoImpl.getLongValue(dr,"DOC_REF_NBR");
					mcsDocumentRelIrpList.Add(mcsDocumentRelIrpDto);
				}
			}			
			catch(Exception e)
			{
				logger.fatal("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithStatus():"+e);
				throw new DaoException("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithStatus():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(dr!=null)dr.Close();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListWithStatus()");
			return mcsDocumentRelIrpList;
		}


	/// <summary>
	/// To Retrieve Separate document declined case 
	/// </summary>
	/// <param name="accountNbr"></param>
	/// <param name="fltNbr"></param>
	/// <param name="year"></param>
	/// <param name="month"></param>
	/// <param name="suppNbr"></param>
	/// <param name="moduleName"></param>
	/// <returns></returns>
		public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListForSeparateDoc(int accountNbr,int fltNbr,int year,int month,int suppNbr,string docType,string DocStatus,string moduleName)
		{
			logger.debug("Entering McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForSeparateDoc()");
			List<McsDocumentRelIrpDto> mcsDocumentRelIrpList=new List<McsDocumentRelIrpDto>();
			IDbConnection connection=null;
			IDbCommand dbCommand=null;
			IDataReader dr=null;
            // Collects the arguments only for the error log in the catch block; it is filled
            // before the try so it is available there even when the failure happens early.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr",accountNbr);
            data.Add("fltNbr",fltNbr);
            data.Add("year",year);
            data.Add("month",month);
            data.Add("suppNbr",suppNbr);
            data.Add("docType",docType);
            data.Add("DocStatus",DocStatus);
            data.Add("moduleName",moduleName);
			try
			{
				string SQL_GET_MCS_DOC = "";
				string cond = "";
				int paraNbr = 0;
				// The base SQL binds account, fleet and expiry year; the conditions collected in
				// cond are appended to its end.
				SQL_GET_MCS_DOC = SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_FOR_SEPARATE_DOC;
				// -1 is the value that turns off the supplement filter; any other value, 0
				// included, is matched against MDI.SUP_NBR.
				if(suppNbr!=-1)
				{
					cond +=" AND MDI.SUP_NBR=@SUP_NBR";
				    paraNbr++;
				}
                // Blank document type, status or module each skip their filter. Example: suppNbr
                // -1, docType HVUT, other strings blank gives cond " AND MDI.DOC_TYPE=@DOC_TYPE"
                // and paraNbr 1.
                if (StringUtil.isNotBlank(docType))
				{
				    cond +=" AND MDI.DOC_TYPE=@DOC_TYPE";
				    paraNbr++;
				}
                if (StringUtil.isNotBlank(DocStatus))
				{
				    cond +=" AND MD.DOC_STAT_IND =@DOC_STAT_IND";
				    paraNbr++;
				}
                if (StringUtil.isNotBlank(moduleName))
				{
				    cond +=" AND MDI.MODULE_NAME=@MODULE_NAME";
					paraNbr++;
				}
				connection=_daoImpl.getDatabaseConnection();
				dbCommand=_daoImpl.CreateIDbCommand(connection,SQL_GET_MCS_DOC+cond);
				// Four fixed parameters plus one per condition added; in the example above that is
				// 5. The fills below repeat the tests on suppNbr, docType, DocStatus and
				// moduleName so the array is filled exactly.
				IDbDataParameter[] parameters=_daoImpl.CreateIDbDataParameter(dbCommand,4+paraNbr);
				int count=0;
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"ACCOUNT_NBR",accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_CCYY",year);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_NBR",fltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[count++],"FL_EXP_MM",month);
                if (suppNbr != -1)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[count++],"SUP_NBR",suppNbr);
				}
				if(StringUtil.isNotBlank(docType))
				{
                    _daoImpl.PopulateIDbDataParameter(parameters[count++], "DOC_TYPE", docType);
                }
                if (StringUtil.isNotBlank(DocStatus))
				{
                    _daoImpl.PopulateIDbDataParameter(parameters[count++], "DOC_STAT_IND", DocStatus);
				}
                if (StringUtil.isNotBlank(moduleName))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[count++], "MODULE_NAME", moduleName);
				}
				_daoImpl.AddRange(dbCommand,parameters);
				dr=dbCommand.ExecuteReader();
				// Mapped inline rather than through rsToDto so that DocStatus can also be read
				// from the joined MCS_DOCUMENT row; the other assignments mirror rsToDto.
				while(dr.Read())
				{
					McsDocumentRelIrpDto mcsDocumentRelIrpDto=new McsDocumentRelIrpDto();
					mcsDocumentRelIrpDto.AccountNbr=_daoImpl.getIntValue(dr,"ACCOUNT_NBR");
					mcsDocumentRelIrpDto.DocNbr=_daoImpl.getIntValue(dr,"DOC_NBR");
					mcsDocumentRelIrpDto.DocType=_daoImpl.getStringValue(dr,"DOC_TYPE");
					mcsDocumentRelIrpDto.FlExpCcyy=_daoImpl.getShortValue(dr,"FL_EXP_CCYY");
					mcsDocumentRelIrpDto.FlExpMm=_daoImpl.getShortValue(dr,"FL_EXP_MM");
					mcsDocumentRelIrpDto.FlNbr=_daoImpl.getShortValue(dr,"FL_NBR");
					mcsDocumentRelIrpDto.LastUpdTs=_daoImpl.getDateTimeValue(dr,"LAST_UPD_TS");
					mcsDocumentRelIrpDto.LastUpdUserid=_daoImpl.getStringValue(dr,"LAST_UPD_USERID");
					mcsDocumentRelIrpDto.ModuleName=_daoImpl.getStringValue(dr,"MODULE_NAME");
					mcsDocumentRelIrpDto.OfficeId=_daoImpl.getStringValue(dr,"OFFICE_ID");
					mcsDocumentRelIrpDto.SupNbr=_daoImpl.getShortValue(dr,"SUP_NBR");
					mcsDocumentRelIrpDto.VehId=_daoImpl.getIntValue(dr,"VEH_ID");
					mcsDocumentRelIrpDto.DocStatus=_daoImpl.getStringValue(dr,"DOC_STAT_IND");
					mcsDocumentRelIrpDto.WorkStationId=_daoImpl.getStringValue(dr,"WORKSTATION_ID");
					mcsDocumentRelIrpList.Add(mcsDocumentRelIrpDto);
				}
			}			
			catch(Exception e)
			{
                // The logged text includes the serialized arguments from data and the exception
                // itself, so a failing call can be traced to its inputs.
                logger.fatal("Exception occured in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForSeparateDoc()-Data[" + SerializationUtil.GiveStringOfParas(data) + "] @ " + e.Message, e);
				throw new DaoException("Exception in McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForSeparateDoc():"+e.Message,e);
			}
			finally
			{
				if(dbCommand!=null)dbCommand.Dispose();
				if(dr!=null)dr.Close();
				if(connection!=null)connection.Close();
			}
			logger.debug("Exiting McsDocumentRelIrpDaoSql.getMcsDocumentRelIrpDtoListForSeparateDoc()");
			return mcsDocumentRelIrpList;
		}

		/// <summary>
		/// The static SQL strings are built once, when the class is initialized, by joining
		/// BasicDao.SCHEMA_TRANS into the text; the schema prefix read at that moment is used for
		/// the rest of the process. This statement lists thirteen columns whose placeholder names
		/// match the insert method's fills.
		/// </summary>
		private static string SQL_INSERT_MCS_DOCUMENT_REL_IRP = @"Insert into "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP
            (ACCOUNT_NBR,
             DOC_NBR,
             DOC_TYPE,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             MODULE_NAME,
             OFFICE_ID,
             SUP_NBR,
             VEH_ID,WORKSTATION_ID)
            values
            (@ACCOUNT_NBR,@DOC_NBR,@DOC_TYPE,@FL_EXP_CCYY,@FL_EXP_MM,@FL_NBR,@LAST_UPD_TS,@LAST_UPD_USERID,@MODULE_NAME,@OFFICE_ID,@SUP_NBR,@VEH_ID,@WORKSTATION_ID)";

		/// <summary>
		/// SELECT * works with rsToDto because columns are read by name, so their order and any
		/// extra columns do not matter.
		/// </summary>
		private static string SQL_GET_MCS_DOCUMENT_REL_IRP = @"Select * from "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP
            where DOC_NBR =@DOC_NBR";

		/// <summary>
		/// DOC_NBR is the only key in the WHERE clause; every row with that number receives the
		/// same values.
		/// </summary>
		private static string SQL_UPDATE_MCS_DOCUMENT_REL_IRP = @"Update "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP
            set ACCOUNT_NBR =@ACCOUNT_NBR,
                DOC_TYPE =@DOC_TYPE,
                FL_EXP_CCYY =@FL_EXP_CCYY,
                FL_EXP_MM =@FL_EXP_MM,
                FL_NBR =@FL_NBR,
                LAST_UPD_TS =@LAST_UPD_TS,
                LAST_UPD_USERID =@LAST_UPD_USERID,
                MODULE_NAME =@MODULE_NAME,
                OFFICE_ID =@OFFICE_ID,
                SUP_NBR =@SUP_NBR,
                VEH_ID =@VEH_ID,WORKSTATION_ID=@WORKSTATION_ID
            where DOC_NBR =@DOC_NBR
";

		private static string SQL_DELETE_MCS_DOCUMENT_REL_IRP = @"Delete from "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP
            where DOC_NBR =@DOC_NBR";

		/// <summary>
		/// Exact match on all six values; the supplement and module filters are what separate it
		/// from the fleet-wide query below.
		/// </summary>
		private static string SQL_GET_MCS_DOCUMENT_REL_IRP_LIST = @"Select * from "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP
            where ACCOUNT_NBR =@ACCOUNT_NBR
            AND FL_NBR=@FL_NBR
            AND FL_EXP_CCYY=@FL_EXP_CCYY
            AND FL_EXP_MM=@FL_EXP_MM
            AND SUP_NBR=@SUP_NBR
            AND MODULE_NAME=@MODULE_NAME";

		/// <summary>
		/// The subquery and the outer query repeat the same five filters, so the MAX is taken over
		/// exactly the rows that can be returned.
		/// </summary>
		private static string SQL_GET_MCS_DOCUMENT_REL_IRP_LAST_UPDATE_LIST = @"SELECT *
FROM "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP
WHERE SUP_NBR=
  (SELECT MAX(SUP_NBR)
  FROM "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP
  WHERE ACCOUNT_NBR=@ACCOUNT_NBR
  AND FL_NBR=@FL_NBR
  AND FL_EXP_CCYY=@FL_EXP_CCYY
  AND FL_EXP_MM=@FL_EXP_MM
  AND VEH_ID=@VEH_ID
  AND DOC_TYPE=@DOC_TYPE
    )
  AND ACCOUNT_NBR=@ACCOUNT_NBR
  AND FL_NBR=@FL_NBR
  AND FL_EXP_CCYY=@FL_EXP_CCYY
  AND FL_EXP_MM=@FL_EXP_MM
  AND VEH_ID=@VEH_ID
  AND DOC_TYPE=@DOC_TYPE";

		/// <summary>
		/// Omits SUP_NBR, so links from all supplements of the fleet period come back.
		/// </summary>
		private static string SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_FOR_FLEET = @"Select * from "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP
            where ACCOUNT_NBR =@ACCOUNT_NBR
            AND FL_NBR=@FL_NBR
            AND FL_EXP_CCYY=@FL_EXP_CCYY
            AND FL_EXP_MM=@FL_EXP_MM
            AND MODULE_NAME=@MODULE_NAME";

		private static string SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_WITH_VEHID = @"Select * from "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP
            where ACCOUNT_NBR =@ACCOUNT_NBR
            AND FL_NBR=@FL_NBR
            AND FL_EXP_CCYY=@FL_EXP_CCYY
            AND FL_EXP_MM=@FL_EXP_MM
            AND SUP_NBR=@SUP_NBR
            AND VEH_ID=@VEH_ID
            AND MODULE_NAME=@MODULE_NAME";

		/// <summary>
		/// The comma join with conditions in WHERE behaves as an inner join, so links without a
		/// matching MCS_DOCUMENT row for the same account and document number are left out.
		/// </summary>
		private static string SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_FOR_DELETE_VEH = @" SELECT * FROM  "  + BasicDao.SCHEMA_TRANS + ".MCS_DOCUMENT_REL_IRP MDI,"+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT MD where MDI.ACCOUNT_NBR = MD.ACCOUNT_NBR
                    AND MD.DOC_NBR=MDI.DOC_NBR AND MDI.MODULE_NAME='VEH'  AND MDI.ACCOUNT_NBR=@ACCOUNT_NBR
                     AND MDI.FL_NBR=@FL_NBR AND MDI.FL_EXP_CCYY=@FL_EXP_CCYY  AND MDI.SUP_NBR=@SUP_NBR AND MDI.VEH_ID=@VEH_ID";

		/// <summary>
		/// Tracking template with {0} for extra WHERE conditions and {1} for excluded service
		/// types. INNER JOINs to MCS_IR_VEH and MCS_IR_REG keep only vehicle supplements that have
		/// both records; LEFT JOINs to the link and document tables keep vehicles without
		/// documents, whose pivot columns are then NULL. The three PIVOTs spread status, reference
		/// number and document number into one column per type, using type names suffixed with _NBR
		/// and _REF. The outer GROUP BY with MAX merges the partly filled pivot rows; because
		/// MODULE_NAME is grouped too, one vehicle with links under two modules yields two rows.
		/// </summary>
		private static string SQL_GET_MCS_DOCUMENT_REL_IRP_DTOS_FOR_DOCUMENT_TRACKING = @"SELECT ACCOUNT_NBR,
  FL_NBR,
  FL_EXP_CCYY,
  FL_EXP_MM,
  SUP_NBR,
  VEH_ID,
  SEQ_NBR,
  VIN_ID,
  PLATE_NBR,
  UNIT_NBR,
  TITLE_NBR,
  TITLE_JUR,
  MODULE_NAME,
  TITLE_F,
  FED_VEH_USE_TAX_F,
  CHNG_SUP_EFF_DT_F,
  PLATE_RETURN_F,
  ADVALOREM_F,
  NON_USE_F,
  OTHER_DOC_F,
  MCS_COMMENT,
  CAB_CARD_RETURN_F,
  OVERRIDE_F,
  MORE_DOC_F,
  OFFICE_ID,
  MAX(HVUT) HVUT,
  MAX(LSC) LSC,
  MAX(REG) REG,
  MAX(BOSL) BOSL,
  MAX(TTL) TTL,
  MAX(PVT) PVT,
  MAX(PF4) PF4,
  MAX(SRF) SRF,
  MAX(OPR) OPR,
  MAX(INR) INR,
  MAX(IFC) IFC,
  MAX(INS) INS,
  MAX(VI) VI,
  MAX(POW) POW,
  MAX(FADI) FADI,
  MAX(INQ) INQ,
  MAX(PLDT) PLDT,
  MAX(SLI) SLI,
  MAX(PLRTN) PLRTN,
MAX(EDS) EDS,
MAX(CBR) CBR,
MAX(POS) POS,
MAX(POT) POT,
MAX(TRL) TRL,

  MAX(HVUT_REF) HVUT_REF,
  MAX(LSC_REF) LSC_REF,
  MAX(REG_REF) REG_REF,
  MAX(BOSL_REF) BOSL_REF,
  MAX(TTL_REF) TTL_REF,
  MAX(PVT_REF) PVT_REF,
  MAX(PF4_REF) PF4_REF,
  MAX(SRF_REF) SRF_REF,
  MAX(OPR_REF) OPR_REF,
  MAX(INR_REF) INR_REF,
  MAX(IFC_REF) IFC_REF,
  MAX(INS_REF) INS_REF,
  MAX(VI_REF) VI_REF,
  MAX(POW_REF) POW_REF,
  MAX(FADI_REF) FADI_REF,
  MAX(INQ_REF) INQ_REF,
  MAX(PLDT_REF) PLDT_REF,
  MAX(SLI_REF) SLI_REF,
  MAX(PLRTN_REF) PLRTN_REF,
  MAX(EDS_REF) EDS_REF,
  MAX(CBR_REF) CBR_REF,
MAX(POS_REF) POS_REF,
MAX(POT_REF) POT_REF,
MAX(TRL_REF) TRL_REF,

  MAX(HVUT_NBR) HVUT_NBR,
  MAX(LSC_NBR) LSC_NBR,
  MAX(REG_NBR) REG_NBR,
  MAX(BOSL_NBR) BOSL_NBR,
  MAX(TTL_NBR) TTL_NBR,
  MAX(PVT_NBR) PVT_NBR,
  MAX(PF4_NBR) PF4_NBR,
  MAX(SRF_NBR) SRF_NBR,
  MAX(OPR_NBR) OPR_NBR,
  MAX(INR_NBR) INR_NBR,
  MAX(IFC_NBR) IFC_NBR,
  MAX(INS_NBR) INS_NBR,
  MAX(VI_NBR) VI_NBR,
  MAX(POW_NBR) POW_NBR,
  MAX(FADI_NBR) FADI_NBR,
  MAX(INQ_NBR) INQ_NBR,
  MAX(PLDT_NBR) PLDT_NBR,
  MAX(SLI_NBR) SLI_NBR,
  MAX(PLRTN_NBR) PLRTN_NBR,
 MAX(EDS_NBR) EDS_NBR,
 MAX(CBR_NBR) CBR_NBR,
 MAX(POS_NBR) POS_NBR,
 MAX(POT_NBR) POT_NBR,
 MAX(TRL_NBR) TRL_NBR
FROM
  (SELECT *
  FROM
    (SELECT A.ACCOUNT_NBR,
      A.FL_NBR,
      A.FL_EXP_CCYY,
      A.FL_EXP_MM,
      A.SUP_NBR,
      A.VEH_ID,
      A.SEQ_NBR,
      A.TITLE_F,
      A.FED_VEH_USE_TAX_F,
      A.CHNG_SUP_EFF_DT_F,
      A.PLATE_RETURN_F,
      A.ADVALOREM_F,
      A.NON_USE_F,
      A.OTHER_DOC_F,
      A.MCS_COMMENT,
      A.CAB_CARD_RETURN_F,
      A.OVERRIDE_F,
      A.MORE_DOC_F,
      A.OFFICE_ID,
      B.VIN_ID,
      C.PLATE_NBR,
      C.UNIT_NBR,
      C.TITLE_NBR,
      C.TITLE_JUR,
      D.MODULE_NAME,
      D.DOC_NBR,
      D.doc_type,
      D.doc_type+'_NBR' DOC_TYPE_NBR,
      D.doc_type+'_REF' DOC_TYPE_REF,
      E.doc_stat_ind,
      E.DOC_REF_NBR
    FROM "+BasicDao.SCHEMA_TRANS+@".MCS_IR_VEH_SUP A
    INNER JOIN "+BasicDao.SCHEMA_TRANS+@".MCS_IR_VEH B
    ON A.VEH_ID  =B.VEH_ID
    AND A.SEQ_NBR=B.SEQ_NBR
    INNER JOIN "+BasicDao.SCHEMA_TRANS+@".MCS_IR_REG C
    ON A.REG_ID=C.REG_ID
    LEFT JOIN "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP D
    ON A.ACCOUNT_NBR =D.ACCOUNT_NBR
    AND A.FL_NBR     =D.FL_NBR
    AND A.FL_EXP_CCYY=D.FL_EXP_CCYY
    AND A.FL_EXP_MM  =D.FL_EXP_MM
    AND A.SUP_NBR    =D.SUP_NBR
    AND A.VEH_ID     =D.VEH_ID
    LEFT JOIN "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT E
    ON D.DOC_NBR             =E.DOC_NBR
    WHERE A.ACCOUNT_NBR      =@ACCOUNT_NBR
    AND A.FL_NBR             =@FL_NBR
    AND A.FL_EXP_CCYY        =@FL_EXP_CCYY
    AND A.FL_EXP_MM          =@FL_EXP_MM
    AND A.SUP_NBR            =@SUP_NBR
    AND A.SRVC_TYPE_IND NOT IN ( {1} )
    AND (A.SUP_NBR NOT      IN
      (SELECT SUP_NBR
      FROM "+BasicDao.SCHEMA_TRANS+@".MCS_IR_SUP
      WHERE ACCOUNT_NBR     =@ACCOUNT_NBR
      AND FL_NBR            =@FL_NBR
      AND FL_EXP_CCYY       =@FL_EXP_CCYY
      AND FL_EXP_MM         =@FL_EXP_MM
      AND SUP_TYPE_IND NOT IN ( 'EOU' )
      )
    OR A.SRVC_TYPE_IND NOT                     IN ( 'AXF' ) )
    {0}
    ) as te 
    PIVOT( Max(doc_stat_ind) FOR  [DOC_TYPE] IN([HVUT],[LSC],[REG],[BOSL],[TTL],[PVT],[PF4],[SRF],[OPR],[INR],[IFC],[INS],[VI],[POW],[FADI],[INQ],[PLDT],[SLI],[PLRTN],[EDS],[CBR],[POS],[POT],[TRL])) AS p1
    PIVOT( Max(doc_ref_nbr) FOR  [DOC_TYPE_REF] IN([HVUT_REF],[LSC_REF],[REG_REF],[BOSL_REF],[TTL_REF],[PVT_REF],[PF4_REF],[SRF_REF],[OPR_REF],[INR_REF],[IFC_REF],[INS_REF],[VI_REF],[POW_REF],[FADI_REF],[INQ_REF],[PLDT_REF],[SLI_REF],[PLRTN_REF],[EDS_REF],[CBR_REF],[POS_REF],[POT_REF],[TRL_REF])) AS p2
    PIVOT( Max(DOC_NBR) FOR  [DOC_TYPE_NBR] IN([HVUT_NBR],[LSC_NBR],[REG_NBR],[BOSL_NBR],[TTL_NBR],[PVT_NBR],[PF4_NBR],[SRF_NBR],[OPR_NBR],[INR_NBR],[IFC_NBR],[INS_NBR],[VI_NBR],[POW_NBR],[FADI_NBR],[INQ_NBR],[PLDT_NBR],[SLI_NBR],[PLRTN_NBR],[EDS_NBR],[CBR_NBR],[POS_NBR],[POT_NBR],[TRL_NBR])) AS p3
  ) as t
GROUP BY ACCOUNT_NBR,
  FL_NBR,
  FL_EXP_CCYY,
  FL_EXP_MM,
  SUP_NBR,
  VEH_ID,
  SEQ_NBR,
  VIN_ID,
  PLATE_NBR,
  UNIT_NBR,
  TITLE_NBR,
  TITLE_JUR,
  MODULE_NAME,
  TITLE_F,
  FED_VEH_USE_TAX_F,
  CHNG_SUP_EFF_DT_F,
  PLATE_RETURN_F,
  ADVALOREM_F, 
  NON_USE_F,
  OTHER_DOC_F,
  MCS_COMMENT,
  CAB_CARD_RETURN_F,
  OVERRIDE_F,
  MORE_DOC_F,
  OFFICE_ID";

		/// <summary>
		/// Joins each link with its MCS_DOCUMENT row on document number and account, and fixes the
		/// status in the text to the outstanding constant; module is the last condition.
		/// </summary>
		private static string SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_WITH_OUTSTANDING = @"SELECT *,
       DOC.DOC_STAT_IND,
       DOC.DOC_REF_NBR
FROM   "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP DOCR,
       "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT DOC
WHERE  DOCR.DOC_NBR = DOC.DOC_NBR
       AND DOCR.ACCOUNT_NBR = DOC.ACCOUNT_NBR
       AND DOCR.ACCOUNT_NBR = @ACCOUNT_NBR
       AND DOCR.FL_NBR = @FL_NBR
       AND DOCR.FL_EXP_CCYY = @FL_EXP_CCYY
       AND DOCR.FL_EXP_MM = @FL_EXP_MM
       AND DOCR.SUP_NBR = @SUP_NBR 
       AND DOC.DOC_STAT_IND= '"+Constants.DocumentStatus.OUTSTANDING+@"'
       AND MODULE_NAME=@MODULE_NAME";

		/// <summary>
		/// Base for getMcsDocumentRelIrpDtoListWithStatus; it ends with a WHERE condition so that
		/// the " AND DOC.DOC_STAT_IND IN (...)" clause can be appended directly.
		/// </summary>
		private static string SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_WITH_OUTSTANDING_SYS_COLLECTED = @"SELECT *,
           DOC.DOC_STAT_IND,
           DOC.DOC_REF_NBR
    FROM   "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT_REL_IRP DOCR,
           "+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT DOC
    WHERE  DOCR.DOC_NBR = DOC.DOC_NBR
           AND DOCR.ACCOUNT_NBR = DOC.ACCOUNT_NBR
           AND DOCR.ACCOUNT_NBR = @ACCOUNT_NBR
           AND DOCR.FL_NBR = @FL_NBR
           AND DOCR.FL_EXP_CCYY = @FL_EXP_CCYY
           AND DOCR.FL_EXP_MM = @FL_EXP_MM
           AND DOCR.SUP_NBR = @SUP_NBR 
           AND MODULE_NAME=@MODULE_NAME";

		/// <summary>
		/// Base for getMcsDocumentRelIrpDtoListForSeparateDoc; it binds account, fleet and expiry
		/// year and ends inside the WHERE clause so the optional " AND ..." conditions can follow.
		/// </summary>
		private static string SQL_GET_MCS_DOCUMENT_REL_IRP_LIST_FOR_SEPARATE_DOC = @" SELECT * FROM  "+BasicDao.SCHEMA_TRANS+".MCS_DOCUMENT_REL_IRP MDI,"+BasicDao.SCHEMA_TRANS+@".MCS_DOCUMENT MD where MDI.ACCOUNT_NBR = MD.ACCOUNT_NBR
                    AND MD.DOC_NBR=MDI.DOC_NBR AND MDI.ACCOUNT_NBR=@ACCOUNT_NBR AND MDI.FL_NBR=@FL_NBR AND MDI.FL_EXP_CCYY=@FL_EXP_CCYY";

	}
}
