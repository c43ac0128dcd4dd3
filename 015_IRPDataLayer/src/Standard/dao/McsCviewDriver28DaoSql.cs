/*
 * Maps rows of the MCS_CVIEW_DRIVER_28 table, in the SCHEMA_TRANS schema, to and from
 * McsCviewDriver28Dto objects through the injected IDao, which supplies connections, commands,
 * parameter arrays and typed column reads. Each public method opens its own connection, builds a
 * command from one of the static SQL strings at the bottom of the class, binds any named
 * parameters, runs the command, and closes the command and connection in a finally block. Each
 * table row fetched is turned into a DTO by rsToDto, so the single-row fetch and every list query
 * share one column mapping. Inserting a DTO whose Uid1 is zero takes a static lock and asks
 * getMaxId for the next key, and keeps the lock until the insert has finished. The list queries
 * extend their SQL before binding, adding optional filters, date windows, string-formatted
 * conditions and paging by row number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.Standard.Dao;
using System.Data.Common;
using System.Threading;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Interface;

namespace IRPDataLayer.Standard.Dao 
{
    /// <summary>
    /// This is an impl class is for McsCviewDriver28Dao interface. All the
    /// database related logic for the object of this type is encapsulated in this class.
    /// </summary>
	public class McsCviewDriver28DaoSql : BasicDao, McsCviewDriver28Dao
	{
	
		/// <summary> 
		/// Sole constructor, takes IDao as parameter.
		/// </summary>
		public McsCviewDriver28DaoSql(IDao daoImpl)
		{
			// Every other method in the class goes through this IDao for connections, commands,
			// parameters and column reads, so the instance does nothing useful until this
			// assignment has run.
			_daoImpl = daoImpl;
			// The logger is keyed on this class's type, so the entry, exit and failure messages
			// below are attributed to this class.
			logger = new AppLogger(typeof(McsCviewDriver28DaoSql)); 
			// _isInitialized and the other fields set here come from BasicDao; this constructor is
			// the only place in the class that sets them.
			_isInitialized = true;
		}
	
		/// <summary>
		/// Because the field is static, one lock is shared by every instance of this class in the
		/// process; it only orders threads that insert through insertMcsCviewDriver28Dto and does
		/// not coordinate with other processes or other code that writes UID1 values.
		/// </summary>
		private static readonly object uidAssignLock = new object();

		/// <summary> 
		/// This function is used to insert an object of McsCviewDriver28Dto into T0028_DRIVER table.
		/// </summary>
		/// <param name="mcsCviewDriver28Dto">An object of McsCviewDriver28Dto which is to be inserted.</param>   
		/// <exception cref="DaoException">Basic exception which is thrown if any error occurs in this function</exception>
		public void insertMcsCviewDriver28Dto(McsCviewDriver28Dto mcsCviewDriver28Dto)
		{
			logger.debug("Entering McsCviewDriver28DaoSql.insertMcsCviewDriver28Dto()");
			IDbConnection con = null;
			IDbCommand cmd = null;
			// Monitor.Enter sets this flag to true only once the lock is really held, so the
			// finally block releases the lock only when this call took it, including when an
			// exception interrupts the acquisition.
			bool uidLockTaken = false;
			try
			{
				// A Uid1 of zero means the caller wants a key assigned here; any nonzero Uid1 is
				// written exactly as given and skips the lock completely, so those inserts are not
				// ordered against assigned ones.
				if(mcsCviewDriver28Dto.Uid1 == 0)
				{
					// The lock is taken before the maximum is read and kept until the finally
					// block, so two threads in this process cannot both read the same maximum and
					// then both insert it.
					Monitor.Enter(uidAssignLock, ref uidLockTaken);
					// getMaxId uses its own connection and returns the current maximum plus one;
					// for example, if the highest UID1 in the table is 57, the DTO gets 58. The
					// caller's DTO object is changed, so after return it carries the key that was
					// written. A failure here arrives as a plain Exception, so it is not wrapped
					// by the DbException handler below, but the finally block still releases the
					// lock.
					mcsCviewDriver28Dto.Uid1 = getMaxId();
				}
				
				// The connection for the insert is separate from the one getMaxId opened and
				// closed, so the key read and the write are two distinct round trips joined only
				// by the lock.
				con = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(con, SQL_INSERT_MCS_CVIEW_DRIVER_28);
				// The array must have exactly one slot per parameter filled below; there are 42
				// calls, and one more call than slots would throw IndexOutOfRangeException on
				// para[paraCnt++]. Adding a column means adding it to the SQL text, adding a
				// populate call, and raising this count.
				IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 42);
				
				// paraCnt walks the array one slot per populate call, so the final value equals
				// the count passed above.
				int paraCnt = 0;
				
				// Each populate call pairs a parameter name with its DTO value; the name must
				// match an @ placeholder in SQL_INSERT_MCS_CVIEW_DRIVER_28, which lists all 42
				// columns with no default-valued columns left out.
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "CREATE_TS", mcsCviewDriver28Dto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FLEET_EXPIRE_DATE", mcsCviewDriver28Dto.FleetExpireDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FLEET_NUMBER", mcsCviewDriver28Dto.FleetNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FUEL", mcsCviewDriver28Dto.Fuel);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "GVW", mcsCviewDriver28Dto.Gvw);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "GVW_EXPIRE_DATE", mcsCviewDriver28Dto.GvwExpireDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "IFTA_LICENSE_NUMBER", mcsCviewDriver28Dto.IftaLicenseNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "INTERSTATE_FLAG", mcsCviewDriver28Dto.InterstateFlag);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "INVOICE_DATE", mcsCviewDriver28Dto.InvoiceDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "IRP_ACCOUNT_NUMBER", mcsCviewDriver28Dto.IrpAccountNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "IRP_CARRIER_ID_NUMBER", mcsCviewDriver28Dto.IrpCarrierIdNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "IRP_STATUS_CODE", mcsCviewDriver28Dto.IrpStatusCode);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "IRP_STATUS_DATE", mcsCviewDriver28Dto.IrpStatusDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "LAST_UPDATE_DATE", mcsCviewDriver28Dto.LastUpdateDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "LICENSE_PLATE_NUMBER", mcsCviewDriver28Dto.LicensePlateNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "MAKE", mcsCviewDriver28Dto.Make);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "MODEL", mcsCviewDriver28Dto.Model);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "MODEL_YEAR", mcsCviewDriver28Dto.ModelYear);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "NUMBER_OF_AXLES", mcsCviewDriver28Dto.NumberOfAxles);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "COMBINED_AXLES", mcsCviewDriver28Dto.CombinedAxles);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "OPERATOR_NAME", mcsCviewDriver28Dto.OperatorName);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "OWNER_NAME", mcsCviewDriver28Dto.OwnerName);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "PAYMENT_DATE", mcsCviewDriver28Dto.PaymentDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "REGISTRATION_EXPIRE_DATE", mcsCviewDriver28Dto.RegistrationExpireDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "REGISTRATION_START_DATE", mcsCviewDriver28Dto.RegistrationStartDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "SAFETY_CARRIER", mcsCviewDriver28Dto.SafetyCarrier);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "SUP_CREATE_TS", mcsCviewDriver28Dto.SupCreateTs);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "SUP_EFFECTIVE_DATE", mcsCviewDriver28Dto.SupEffectiveDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "SUP_NBR", mcsCviewDriver28Dto.SupNbr);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "SUP_TYPE", mcsCviewDriver28Dto.SupType);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "TITLE_JURISDICTION", mcsCviewDriver28Dto.TitleJurisdiction);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "TITLE_NUMBER", mcsCviewDriver28Dto.TitleNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "TYPE", mcsCviewDriver28Dto.Type);
				// Uid1 is read here after the possible assignment above, so an assigned key, not
				// zero, reaches the UID1 column.
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "UID1", mcsCviewDriver28Dto.Uid1);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "UNIT_NUMBER", mcsCviewDriver28Dto.UnitNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "UNLADEN_WEIGHT", mcsCviewDriver28Dto.UnladenWeight);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "VEH_SRVC_TYPE", mcsCviewDriver28Dto.VehSrvcType);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "VIN", mcsCviewDriver28Dto.Vin);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "WGT_GROUP_NBR", mcsCviewDriver28Dto.WgtGroupNbr);
				// In this statement FLT_TYPE is filled before XML_GEN_TS, while the update fills
				// them the other way round; the SQL text in both cases refers to each value by its
				// @ name.
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FLT_TYPE", mcsCviewDriver28Dto.FleetType);
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "XML_GEN_TS", mcsCviewDriver28Dto.XmlGenTs);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "STATUS", mcsCviewDriver28Dto.Status);

				// The parameters reach the command only through this call; until then the
				// populated array is not attached to the command.
				_daoImpl.AddRange(cmd, para);
				// The row count returned by ExecuteNonQuery is not checked, so success here means
				// only that the database raised no error.
				cmd.ExecuteNonQuery();
			}
			catch (DbException dbEx)
			{
				// The log line serializes the whole DTO through SerializationUtil.InvokeMethods,
				// so the failing row's values, including the assigned Uid1, appear in the fatal
				// message.
				logger.fatal("Exception in McsCviewDriver28DaoSql.insertMcsCviewDriver28Dto()" + "-Data[" + SerializationUtil.InvokeMethods(mcsCviewDriver28Dto) + "]:" + dbEx.Message);
				// Only DbException is caught and wrapped; the original is kept as the inner
				// exception so callers can reach the provider error, while other exception types
				// leave the method unchanged.
				throw new DaoException("Exception in McsCviewDriver28DaoSql.insertMcsCviewDriver28Dto():"+ dbEx.Message, dbEx);
			}
			finally
			{
				// The command is disposed and the connection closed before the lock is released,
				// so the next waiting inserter's getMaxId runs only after this insert has either
				// been written or has failed.
				if (cmd != null) cmd.Dispose();
				if (con != null) con.Close();
				// Releasing the lock is tied to the flag rather than to the Uid1 test, because
				// Uid1 has already been changed to a nonzero value by the time this block runs.
				if (uidLockTaken) Monitor.Exit(uidAssignLock);
			}
			logger.debug("Exiting McsCviewDriver28DaoSql.insertMcsCviewDriver28Dto()");
		}
	
		/// <summary> 
		/// This function is used to fetch an object of McsCviewDriver28Dto from T0028_DRIVER table on the basis of given arguments.
		/// </summary>
		/// <param name="uid1">Uid1 of the object of McsCviewDriver28Dto which is to be fetched.</param>   
		/// <returns>An object of McsCviewDriver28Dto containing the fetched data</returns>
		/// <exception cref="DaoException">Basic exception which is thrown if any error occurs in this function</exception>
		public McsCviewDriver28Dto getMcsCviewDriver28Dto(int uid1)
		{
			logger.debug("Entering McsCviewDriver28DaoSql.getMcsCviewDriver28Dto()");
			
			// The dictionary is used only to describe the lookup key in the failure log; it plays
			// no part in building the query.
			Dictionary<string,object> whereConditions = new Dictionary<string,object>();
			whereConditions.Add("uid1", uid1);
			McsCviewDriver28Dto dto = null;
			IDbConnection con= null;
			IDbCommand cmd = null;
			IDataReader dr = null;
			try
			{

				con = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_MCS_CVIEW_DRIVER_28);
				// A single slot is enough because the lookup binds only UID1.
				IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 1);

				int paraCnt = 0;
				
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "UID1", uid1);

				_daoImpl.AddRange(cmd, para);
				// SQL_GET_MCS_CVIEW_DRIVER_28 selects every column, which rsToDto needs since it
				// reads each column by name.
				dr = cmd.ExecuteReader();
				
				// Only the first row is read; if several rows shared a UID1, the rest would be
				// ignored, and if none match, dto stays null.
				if(dr.Read())
				{
					// rsToDto is called only after Read has returned true, so the reader is
					// positioned on a row when the columns are read.
					dto = rsToDto(dr);
				}
			}
			catch (DbException dbEx)
			{
				logger.fatal("Exception in McsCviewDriver28DaoSql.getMcsCviewDriver28Dto()" + "-Data[" + SerializationUtil.GiveStringOfParas(whereConditions) + "]:" + dbEx.Message);
				throw new DaoException("Exception in McsCviewDriver28DaoSql.getMcsCviewDriver28Dto():"+ dbEx.Message, dbEx);
			}
			finally
			{
				// The command is disposed before the reader is closed and the connection is closed
				// last; each step is guarded because a failure can leave any of them null.
				if(cmd != null) cmd.Dispose();
				if (dr != null) dr.Close();
				if (con != null) con.Close();
			}
			logger.debug("Exiting McsCviewDriver28DaoSql.getMcsCviewDriver28Dto()");
			// Callers must handle null, which is what they get when no row has the given UID1.
			return dto;
		}
	
		/// <summary> 
		/// This function is used to update the row represented by the object of McsCviewDriver28Dto in T0028_DRIVER table.
		/// </summary>
		/// <param name="mcsCviewDriver28Dto">An object of McsCviewDriver28Dto which is to be updated.</param>   
		/// <exception cref="DaoException">Basic exception which is thrown if any error occurs in this function</exception>
		public void updateMcsCviewDriver28Dto(McsCviewDriver28Dto mcsCviewDriver28Dto)
		{
			logger.debug("Entering McsCviewDriver28DaoSql.updateMcsCviewDriver28Dto()");
			IDbConnection con = null;
			IDbCommand cmd = null;
			try
			{
				con = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_MCS_CVIEW_DRIVER_28);
				// The update uses the same 42 values as the insert, but UID1 is filled last
				// because it appears only in the WHERE clause and is never changed by this
				// statement.
				IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 42);
				
				int paraCnt = 0;
				
				// The names set here must match the SET list in SQL_UPDATE_MCS_CVIEW_DRIVER_28;
				// every column is overwritten, so a DTO with unset properties writes their default
				// or empty values over the stored ones.
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "CREATE_TS", mcsCviewDriver28Dto.CreateTs);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FLEET_EXPIRE_DATE", mcsCviewDriver28Dto.FleetExpireDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FLEET_NUMBER", mcsCviewDriver28Dto.FleetNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FUEL", mcsCviewDriver28Dto.Fuel);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "GVW", mcsCviewDriver28Dto.Gvw);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "GVW_EXPIRE_DATE", mcsCviewDriver28Dto.GvwExpireDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "IFTA_LICENSE_NUMBER", mcsCviewDriver28Dto.IftaLicenseNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "INTERSTATE_FLAG", mcsCviewDriver28Dto.InterstateFlag);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "INVOICE_DATE", mcsCviewDriver28Dto.InvoiceDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "IRP_ACCOUNT_NUMBER", mcsCviewDriver28Dto.IrpAccountNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "IRP_CARRIER_ID_NUMBER", mcsCviewDriver28Dto.IrpCarrierIdNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "IRP_STATUS_CODE", mcsCviewDriver28Dto.IrpStatusCode);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "IRP_STATUS_DATE", mcsCviewDriver28Dto.IrpStatusDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "LAST_UPDATE_DATE", mcsCviewDriver28Dto.LastUpdateDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "LICENSE_PLATE_NUMBER", mcsCviewDriver28Dto.LicensePlateNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "MAKE", mcsCviewDriver28Dto.Make);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "MODEL", mcsCviewDriver28Dto.Model);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "MODEL_YEAR", mcsCviewDriver28Dto.ModelYear);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "NUMBER_OF_AXLES", mcsCviewDriver28Dto.NumberOfAxles);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "COMBINED_AXLES", mcsCviewDriver28Dto.CombinedAxles);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "OPERATOR_NAME", mcsCviewDriver28Dto.OperatorName);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "OWNER_NAME", mcsCviewDriver28Dto.OwnerName);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "PAYMENT_DATE", mcsCviewDriver28Dto.PaymentDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "REGISTRATION_EXPIRE_DATE", mcsCviewDriver28Dto.RegistrationExpireDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "REGISTRATION_START_DATE", mcsCviewDriver28Dto.RegistrationStartDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "SAFETY_CARRIER", mcsCviewDriver28Dto.SafetyCarrier);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "SUP_CREATE_TS", mcsCviewDriver28Dto.SupCreateTs);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "SUP_EFFECTIVE_DATE", mcsCviewDriver28Dto.SupEffectiveDate);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "SUP_NBR", mcsCviewDriver28Dto.SupNbr);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "SUP_TYPE", mcsCviewDriver28Dto.SupType);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "TITLE_JURISDICTION", mcsCviewDriver28Dto.TitleJurisdiction);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "TITLE_NUMBER", mcsCviewDriver28Dto.TitleNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "TYPE", mcsCviewDriver28Dto.Type);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "UNIT_NUMBER", mcsCviewDriver28Dto.UnitNumber);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "UNLADEN_WEIGHT", mcsCviewDriver28Dto.UnladenWeight);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "VEH_SRVC_TYPE", mcsCviewDriver28Dto.VehSrvcType);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "VIN", mcsCviewDriver28Dto.Vin);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "WGT_GROUP_NBR", mcsCviewDriver28Dto.WgtGroupNbr);
				// XML_GEN_TS is written like any other column, so updating a DTO read earlier
				// keeps or clears the generation timestamp according to the DTO's XmlGenTs value.
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "XML_GEN_TS", mcsCviewDriver28Dto.XmlGenTs);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FLT_TYPE", mcsCviewDriver28Dto.FleetType);
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "STATUS", mcsCviewDriver28Dto.Status);
				// UID1 selects the target row; a DTO whose Uid1 matches no row updates nothing and
				// raises no error, because the affected row count is not inspected.
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "UID1", mcsCviewDriver28Dto.Uid1);

				_daoImpl.AddRange(cmd, para);
				// The update assigns no key and takes no lock, so it relies entirely on the caller
				// supplying an existing Uid1.
				cmd.ExecuteNonQuery();
			}
			catch (DbException dbEx)
			{
				// The failure log records the full DTO, just as the insert does, so the rejected
				// values can be seen in the log.
				logger.fatal("Exception in McsCviewDriver28DaoSql.updateMcsCviewDriver28Dto()" + "-Data[" + SerializationUtil.InvokeMethods(mcsCviewDriver28Dto) + "]:" + dbEx.Message);
				throw new DaoException("Exception in McsCviewDriver28DaoSql.updateMcsCviewDriver28Dto():"+ dbEx.Message, dbEx);
			}
			finally
			{
				if (cmd != null) cmd.Dispose();
				if (con != null) con.Close();
			}
		logger.debug("Exiting McsCviewDriver28DaoSql.updateMcsCviewDriver28Dto()");
		}
	
		/// <summary> 
		/// This function is used to delete the row represented by the object of McsCviewDriver28Dto from T0028_DRIVER table.
		/// </summary>
		/// <param name="uid1">Uid1 of the object of McsCviewDriver28Dto which is to be deleted.</param>   
		/// <exception cref="DaoException">Basic exception which is thrown if any error occurs in this function</exception>
		public void deleteMcsCviewDriver28Dto(int uid1)
		{
			logger.debug("Entering McsCviewDriver28DaoSql.deleteMcsCviewDriver28Dto()");
			// As in the fetch, the dictionary exists only so the failure log can show which UID1
			// was being deleted.
			Dictionary<string,object> whereConditions = new Dictionary<string,object>();
			whereConditions.Add("uid1", uid1);
			IDbConnection con = null;
			IDbCommand cmd = null;
			try
			{

				con = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(con, SQL_DELETE_MCS_CVIEW_DRIVER_28);
				// Only UID1 is bound, matching the single placeholder in
				// SQL_DELETE_MCS_CVIEW_DRIVER_28.
				IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 1);

				int paraCnt = 0;
				
				_daoImpl.PopulateIDbDataParameter(para[paraCnt++], "UID1", uid1);

				_daoImpl.AddRange(cmd, para);
				// Deleting a UID1 that does not exist completes silently, since the returned row
				// count is discarded.
				cmd.ExecuteNonQuery();
			}
			catch (DbException dbEx)
			{
				logger.fatal("Exception in McsCviewDriver28DaoSql.deleteMcsCviewDriver28Dto()" + "-Data[" + SerializationUtil.GiveStringOfParas(whereConditions) + "]:" + dbEx.Message);
				throw new DaoException("Exception in McsCviewDriver28DaoSql.deleteMcsCviewDriver28Dto():"+ dbEx.Message, dbEx);
			}
			finally
			{
				if (cmd != null) cmd.Dispose();
				if (con != null) con.Close();
			}
			logger.debug("Exiting McsCviewDriver28DaoSql.deleteMcsCviewDriver28Dto()");
		}	
		
		/// <summary> 
		/// This function checks whether there is any row in T0028_DRIVER table is effected or not. If any row
		/// is effected then this function creates an object of McsCviewDriver28Dto and sets the fields according to T0028_DRIVER column variables.
		/// </summary>
		/// <param name="dr">An active IDataReader instance.</param>   
		/// <returns>An object of McsCviewDriver28Dto or null.</returns>
		private McsCviewDriver28Dto rsToDto(IDataReader dr)
		{
			logger.debug("entering McsCviewDriver28DaoSql.rsToDto()");
			McsCviewDriver28Dto dto = null;
			// A null reader gives a null result rather than an exception; callers in this class
			// always pass a reader that has just returned true from Read.
			if (dr != null)
			{
				// A fresh DTO is built for each row, so list results never share an instance
				// between rows.
				dto = new McsCviewDriver28Dto();
				// Each property is filled through the IDao getter that matches its type, reading
				// the column by name; how each getter treats a database NULL is decided inside
				// IDao.
				dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
				dto.FleetExpireDate = _daoImpl.getDateTimeValue(dr, "FLEET_EXPIRE_DATE");
				// FLEET_NUMBER, NUMBER_OF_AXLES, COMBINED_AXLES, SUP_NBR and WGT_GROUP_NBR are
				// read as short values, while GVW, IRP_ACCOUNT_NUMBER, IRP_CARRIER_ID_NUMBER,
				// SAFETY_CARRIER, UID1 and UNLADEN_WEIGHT are read as int; changing a column type
				// means changing the getter here too.
				dto.FleetNumber = _daoImpl.getShortValue(dr, "FLEET_NUMBER");
				dto.Fuel = _daoImpl.getStringValue(dr, "FUEL");
				dto.Gvw = _daoImpl.getIntValue(dr, "GVW");
				dto.GvwExpireDate = _daoImpl.getDateTimeValue(dr, "GVW_EXPIRE_DATE");
				dto.IftaLicenseNumber = _daoImpl.getStringValue(dr, "IFTA_LICENSE_NUMBER");
				dto.InterstateFlag = _daoImpl.getStringValue(dr, "INTERSTATE_FLAG");
				dto.InvoiceDate = _daoImpl.getDateTimeValue(dr, "INVOICE_DATE");
				dto.IrpAccountNumber = _daoImpl.getIntValue(dr, "IRP_ACCOUNT_NUMBER");
				dto.IrpCarrierIdNumber = _daoImpl.getIntValue(dr, "IRP_CARRIER_ID_NUMBER");
				dto.IrpStatusCode = _daoImpl.getStringValue(dr, "IRP_STATUS_CODE");
				dto.IrpStatusDate = _daoImpl.getDateTimeValue(dr, "IRP_STATUS_DATE");
				dto.LastUpdateDate = _daoImpl.getDateTimeValue(dr, "LAST_UPDATE_DATE");
				dto.LicensePlateNumber = _daoImpl.getStringValue(dr, "LICENSE_PLATE_NUMBER");
				dto.Make = _daoImpl.getStringValue(dr, "MAKE");
				dto.Model = _daoImpl.getStringValue(dr, "MODEL");
				// MODEL_YEAR is read as a string, not a number, so year values are carried as text
				// through the DTO.
				dto.ModelYear = _daoImpl.getStringValue(dr, "MODEL_YEAR");
				dto.NumberOfAxles = _daoImpl.getShortValue(dr, "NUMBER_OF_AXLES");
				dto.CombinedAxles = _daoImpl.getShortValue(dr, "COMBINED_AXLES");
				dto.OperatorName = _daoImpl.getStringValue(dr, "OPERATOR_NAME");
				dto.OwnerName = _daoImpl.getStringValue(dr, "OWNER_NAME");
				dto.PaymentDate = _daoImpl.getDateTimeValue(dr, "PAYMENT_DATE");
				dto.RegistrationExpireDate = _daoImpl.getDateTimeValue(dr, "REGISTRATION_EXPIRE_DATE");
				dto.RegistrationStartDate = _daoImpl.getDateTimeValue(dr, "REGISTRATION_START_DATE");
				dto.SafetyCarrier = _daoImpl.getIntValue(dr, "SAFETY_CARRIER");
				dto.SupCreateTs = _daoImpl.getDateTimeValue(dr, "SUP_CREATE_TS");
				dto.SupEffectiveDate = _daoImpl.getDateTimeValue(dr, "SUP_EFFECTIVE_DATE");
				dto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
				dto.SupType = _daoImpl.getStringValue(dr, "SUP_TYPE");
				dto.TitleJurisdiction = _daoImpl.getStringValue(dr, "TITLE_JURISDICTION");
				dto.TitleNumber = _daoImpl.getStringValue(dr, "TITLE_NUMBER");
				dto.Type = _daoImpl.getStringValue(dr, "TYPE");
				// UID1 is read into the DTO, so a DTO loaded here can be passed straight to the
				// update or delete methods.
				dto.Uid1 = _daoImpl.getIntValue(dr, "UID1");
				dto.UnitNumber = _daoImpl.getStringValue(dr, "UNIT_NUMBER");
				dto.UnladenWeight = _daoImpl.getIntValue(dr, "UNLADEN_WEIGHT");
				dto.VehSrvcType = _daoImpl.getStringValue(dr, "VEH_SRVC_TYPE");
				dto.Vin = _daoImpl.getStringValue(dr, "VIN");
				dto.WgtGroupNbr = _daoImpl.getShortValue(dr, "WGT_GROUP_NBR");
				// The DTO property FleetType maps to the FLT_TYPE column; the insert and update
				// use the same column name.
				dto.FleetType = _daoImpl.getStringValue(dr, "FLT_TYPE");
                // XML_GEN_TS is read as a DateTime, even though getT0028DriverDtosByDateRange can
                // also compare that column with an empty string in SQL.
                dto.XmlGenTs = _daoImpl.getDateTimeValue(dr, "XML_GEN_TS");
				dto.Status = _daoImpl.getStringValue(dr, "STATUS");
			}
			logger.debug("Exiting McsCviewDriver28DaoSql.rsToDto()");
			return dto;
		}

        /// <summary>
		/// This function trucates records from T0028_DRIVER table
		/// </summary>
		/// <returns>returns a int, which is number of records trucated </returns>
        /// <exception cref="DaoException">Basic exception which is thrown if any error occurs in this function</exception>
		public int truncateMcsCviewDriver28()
        {
            logger.debug("entering McsCviewDriver28DaoSql.truncateMcsCviewDriver28()");
			IDbConnection con = null;
			IDbCommand cmd = null;
            // rowsAffected starts at zero and keeps that value if the command fails before
            // returning.
            int rowsAffected = 0;
			try
			{
				con = _daoImpl.getDatabaseConnection();
                // TRUNCATE TABLE removes every row of the table in one statement without a WHERE
                // clause, and the command binds no parameters.
                cmd = _daoImpl.CreateIDbCommand(con, TRUNCATE_FROM_MCS_CVIEW_DRIVER_28);
                // The value returned is whatever count the provider reports for the TRUNCATE
                // statement, and it is passed straight back to the caller.
                rowsAffected = cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				// The exception object itself is passed to the logger as well as its message, so
				// the stack trace can be recorded.
				logger.fatal("Exception in " +  " McsCviewDriver28DaoSql.truncateMcsCviewDriver28() - Exception : " + e.Message, e);
				throw new DaoException("McsCviewDriver28DaoSql.truncateMcsCviewDriver28() : " + e.Message, e);
			}
            finally
            {
                logger.debug("exiting McsCviewDriver28DaoSql.truncateMcsCviewDriver28() ");
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsCviewDriver28DaoSql.truncateMcsCviewDriver28()");
            return rowsAffected;
        }

        /// <summary>
        /// This function returns a List containing the most recent records form the T0028_DRIVER table on
        /// the basis of given arguments.
        /// </summary>
        /// <param name="accountNbr">IRP account number of the carrier which is to be fetched.</param>
        /// <param name="fltNbr">Fleet number of the carrier which is to be fetched.</param>
        /// <param name="suppNbr">Supplement number of the carrier which is to be fetched.</param>
        /// <param name="fleetExpDate">Fleet expire date of the carrier which is to be fetched.</param>
        /// <param name="VINId">Optional VIN Id.</param>
        /// <returns>Returns a List containing the most recent records form the T0028_DRIVER table.</returns>
        public List<McsCviewDriver28Dto> getLatestT0028RecordsByRegInfo(int accountNbr, int fltNbr, short suppNbr, DateTime fleetExpDate, string VINId, DateTime recordBeforeTs, bool chkPaymentDone)
        {
            logger.debug("Entering McsCviewDriver28DaoSql.getLatestT0028RecordsByRegInfo()");

            Dictionary<string, object> whereConditions = new Dictionary<string, object>();
            IDataReader dr = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            // The list is created before the query runs, so a search that matches no rows returns
            // an empty list rather than null.
            List<McsCviewDriver28Dto> records = new List<McsCviewDriver28Dto>();

            try
            {
                con = _daoImpl.getDatabaseConnection();
                // Four parameters are always bound: account, fleet, supplement and fleet expire
                // date; prmCnt grows only when the VIN filter is added.
                int prmCnt = 4;
                // The base query keeps, for each VIN under the given account, fleet, supplement
                // and fleet expire date, only the row with the highest UID1, and then drops it if
                // any row for the same account and VIN has a higher UID1 under any fleet or
                // supplement.
                string sqlToExecute = FETCH_LATEST_T0028_RECORD_BY_SUP_REG_INFO;
                // The payment filter is a fixed SQL fragment with no placeholder, so it adds no
                // parameter and leaves prmCnt unchanged.
                if(chkPaymentDone)
                {
                    sqlToExecute += " AND D28.PAYMENT_DATE IS NOT NULL ";
                }              
                // A blank or null VINId leaves the query unfiltered by VIN, so every VIN matching
                // the registration keys is returned.
                if (StringUtil.isNotBlank(VINId))
                {
                    sqlToExecute += " AND D28.VIN = @VIN";
                    // The VIN clause adds one placeholder; for example, with chkPaymentDone true
                    // and a VIN given, the SQL gets both fragments and the array has five slots.
                    prmCnt++;
                }
                cmd = _daoImpl.CreateIDbCommand(con, sqlToExecute);
                // The array size must equal the number of populate calls below; both the SQL
                // fragment and the VIN parameter are governed by the same isNotBlank test, and the
                // two tests must stay identical.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, prmCnt);

                int paraCnt = 0;

                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "IRP_ACCOUNT_NUMBER", accountNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FLEET_NUMBER", fltNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "SUP_NBR", suppNbr);
                // FLEET_EXPIRE_DATE is compared for equality, so the DateTime passed must match
                // the stored value exactly, including any time part.
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FLEET_EXPIRE_DATE", fleetExpDate);
                // This repeats the VIN test so the fifth slot is filled only when the SQL contains
                // @VIN.
                if (StringUtil.isNotBlank(VINId))
                {
                    _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "VIN", VINId);
                }
                _daoImpl.AddRange(cmd, para);
                dr = cmd.ExecuteReader();
                
                // Every row the query returns becomes one DTO in the order the database produces,
                // since the query has no ORDER BY.
                while (dr.Read())
                {
                    McsCviewDriver28Dto dto = rsToDto(dr);
                    records.Add(dto);
                }
            }
            catch (DbException dbEx)
            {
                // whereConditions is never filled in this method, so the logged data section
                // carries no parameter values.
                logger.fatal("Exception in McsCviewDriver28DaoSql.getLatestT0028RecordsByRegInfo()" + "-Data[" + SerializationUtil.GiveStringOfParas(whereConditions) + "]:" + dbEx.Message);
                throw new DaoException("Exception in McsCviewDriver28DaoSql.getLatestT0028RecordsByRegInfo():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsCviewDriver28DaoSql.getLatestT0028RecordsByRegInfo()");
            // The list may contain several vehicles for the same registration keys, one per VIN
            // that passed both conditions of the query.
            return records;
        }

        /// <summary>
        /// This function returns a List containing the records from the T0028_DRIVER table on
        /// the basis of given date range.
        /// </summary>
        /// <param name="fromDate">Date From.</param>
        /// <param name="toDate">Date To.</param>
        /// <param name="startIndex">Low Index</param>
        /// <param name="endIndex">High Index</param>
        /// <param name="onlyDeletedVehicles">True is only deleted vehicles to be processed else false</param>
        /// <param name="currentTransaction">current transaction type to be processed A or D</param>
        /// <returns>Returns a List containing the records form the T0028_DRIVER table.</returns>
        public List<McsCviewDriver28Dto> getT0028DriverDtosByDateRange(DateTime fromDate, DateTime toDate, int startIndex, int endIndex, bool onlyDeletedVehicles, string currentTransaction)
        {
            logger.debug("Entering McsCviewDriver28DaoSql.getT0028DriverDtosByDateRange()");

            Dictionary<string, object> whereConditions = new Dictionary<string, object>();
            IDataReader dr = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            List<McsCviewDriver28Dto> records = new List<McsCviewDriver28Dto>();

            try
            {
                con = _daoImpl.getDatabaseConnection();

                // The template holds a {0} placeholder for extra conditions, and the base query
                // keeps only the highest-UID1 row per VIN, account, supplement effective date and
                // registration start and expire dates, among rows in the date window whose STATUS
                // is not 'D'.
                string sqlToExecute = SQL_T0028_DAILY;
                // extraTable collects the SQL fragments that are joined by AND and substituted for
                // {0}.
                string extraTable = string.Empty;

                // One of the two status filters is always added, so every result either has
                // IRP_STATUS_CODE '900' or does not; no call returns both groups together.
                if (onlyDeletedVehicles)
                {
                    extraTable += " AND T28.IRP_STATUS_CODE = '900'";
                }
                else
                {
                    extraTable += " AND T28.IRP_STATUS_CODE != '900'";
                }

                // The extra XML_GEN_TS condition is added only when currentTransaction equals
                // Constants.CviewOperationCodes.ALL; it keeps rows whose XML_GEN_TS is NULL or
                // compares equal to an empty string.
                if (currentTransaction == Constants.CviewOperationCodes.ALL)
                {
                    extraTable += " AND (T28.XML_GEN_TS = '' OR T28.XML_GEN_TS IS NULL)";
                }

                // string.Format puts the fragments where {0} sits, after the join conditions and
                // before the row numbering is filtered by page, so the filters change which rows
                // get numbers and therefore which rows fall on each page.
                sqlToExecute = string.Format(sqlToExecute, extraTable);

                cmd = _daoImpl.CreateIDbCommand(con, sqlToExecute);
                // Four parameters are bound no matter which fragments were added, because the
                // fragments contain only literal values.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 4);

                int paraCnt = 0;

                // DATE1 is an inclusive lower bound and DATE2 an exclusive upper bound on
                // SUP_EFFECTIVE_DATE, or on CREATE_TS for rows whose effective date is already at
                // or before the server's current time.
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "DATE1", fromDate);
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "DATE2", toDate);
                // ROW_NUM_IS starts at 1 and BETWEEN includes both ends, so startIndex 1 and
                // endIndex 100 return the first 100 rows, and the next page is 101 to 200.
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "LOWERINDEX", startIndex);
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "UPPERINDEX", endIndex);
                
                _daoImpl.AddRange(cmd, para);
                dr = cmd.ExecuteReader();
                
                // Rows are read in the order the database returns them; the outer query has no
                // ORDER BY, so the numbering order is not promised for the returned rows.
                while (dr.Read())
                {
                    McsCviewDriver28Dto dto = rsToDto(dr);
                    records.Add(dto);
                }
            }
            catch (DbException dbEx)
            {
                logger.fatal("Exception in McsCviewDriver28DaoSql.getT0028DriverDtosByDateRange()" + "-Data[" + SerializationUtil.GiveStringOfParas(whereConditions) + "]:" + dbEx.Message);
                throw new DaoException("Exception in McsCviewDriver28DaoSql.getT0028DriverDtosByDateRange():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsCviewDriver28DaoSql.getT0028DriverDtosByDateRange()");
            return records;
        }

        /// <summary>
        /// This function returns a List containing the records from the T0028_DRIVER table on
        /// the basis of given index.
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns>Returns a List containing the records form the T0028_DRIVER table.</returns>
        public List<McsCviewDriver28Dto> getT0028DriverDtos(int startIndex, int endIndex)
        {
            logger.debug("Entering McsCviewDriver28DaoSql.getT0028DriverDtos()");

            // whereConditions stays empty here too, so a failure log shows no paging values.
            Dictionary<string, object> whereConditions = new Dictionary<string, object>();
            IDataReader dr = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            List<McsCviewDriver28Dto> records = new List<McsCviewDriver28Dto>();

            try
            {
                con = _daoImpl.getDatabaseConnection();
                // extraTable1 is empty and is substituted for both {0} and {1}, so those two
                // positions add nothing to the query.
                string extraTable1 = string.Empty;
                string extraTable2 = string.Empty;
                // The template keeps, for each VIN, account and registration start and expire
                // dates, the highest-UID1 row with a non-empty plate, and additionally requires
                // that row to carry the latest FLEET_EXPIRE_DATE recorded for its VIN and plate.
                string modifiedSql = GET_T0028_DRIVER_DTOS;
                // GETDATE() plus an integer adds that many days on SQL Server; with a grace period
                // setting of 5, rows whose supplement becomes effective up to five days from now
                // are included. The setting is converted to an integer with
                // StringUtil.ConvertToInt before being written into the SQL text.
                extraTable2 += " AND SUP_EFFECTIVE_DATE <= (GETDATE()+ " + StringUtil.ConvertToInt(Constants.UtilSettings.FUTURE_EFF_GRACE_PERIOD).ToString() + ")";
                // The third argument fills {2}, which lies only in subquery B, so the grace-period
                // limit decides which fleet expire date counts as the latest for each VIN and
                // plate, while subquery A is not limited by it.
                modifiedSql = string.Format(modifiedSql, extraTable1, extraTable1, extraTable2);

                cmd = _daoImpl.CreateIDbCommand(con, modifiedSql);
                // Only the two paging bounds are parameters; the grace period is written into the
                // SQL text as a number.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 2);

                int paraCnt = 0;

                // As with the date-range query, the bounds are 1-based and inclusive on
                // ROW_NUM_IS.
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "LOWERINDEX", startIndex);
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "UPPERINDEX", endIndex);

                _daoImpl.AddRange(cmd, para);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    McsCviewDriver28Dto dto = rsToDto(dr);
                    records.Add(dto);
                }
            }
            catch (DbException dbEx)
            {
                logger.fatal("Exception in McsCviewDriver28DaoSql.getT0028DriverDtos()" + "-Data[" + SerializationUtil.GiveStringOfParas(whereConditions) + "]:" + dbEx.Message);
                throw new DaoException("Exception in McsCviewDriver28DaoSql.getT0028DriverDtos():" + dbEx.Message, dbEx);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsCviewDriver28DaoSql.getT0028DriverDtos()");
            return records;
        }

        /// <summary> 
        /// This function fech max uid from T0028_DRIVER table.
        /// </summary>
        /// <returns>Max uid1 as a int</returns>
        /// <exception cref="DaoException">Basic exception which is thrown if any error occurs in this function</exception>
        public int getMaxId()
        {
            logger.debug("Entering McsCviewDriver28DaoSql.getMaxId()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            // id starts at -1 so that, after the increment below, a reader that yields no row
            // produces 0.
            int id = -1;
            try
            {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, GET_MAX_ID);
                // The query returns a single aggregate column, MAX_ID, which is read by name
                // below.
                dr = cmd.ExecuteReader();
                // The value read is whatever IDao's getIntValue returns for the MAX_ID column,
                // including for an empty table where MAX yields NULL.
                if (dr.Read())
                {
                    id = _daoImpl.getIntValue(dr, "MAX_ID");
                }
                // The increment turns the current maximum into the next key; for example, a
                // maximum of 57 becomes 58.
                ++id;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCviewDriver28DaoSql.getMaxId()" + e.Message, e);
                // Every failure, database or otherwise, is rethrown as a plain Exception rather
                // than DaoException, so code that catches only DaoException will not catch it.
                throw new Exception("Exception in McsCviewDriver28DaoSql.getMaxId()" + e.Message, e);
            }
            finally
            {
                // The reader is closed first, then the command disposed, then the connection
                // closed; each is checked for null because the failure may come before it was
                // created.
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("exiting McsCviewDriver28DaoSql.getMaxId()");
            // The result is only a candidate key; this method does not reserve it, and the insert
            // method's lock is what keeps callers in this process from sharing one value.
            return id;
        }

        /// <summary>
        /// This function returns a List containing duplicate records from the T0028_DRIVER table on
        /// the basis of given args.
        /// </summary>
        /// <param name="fromDate">From Date.</param>
        /// <param name="toDate">To Date.</param>
        /// <returns>Returns a List containing the records form the T0028_DRIVER table.</returns>
        /// <exception cref="DaoException">Generic Exception which is thrown if any error occurs in this function</exception>
        public List<McsCviewDriver28Dto> getDuplicateVehiclesFromDriverTable(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering McsCviewDriver28DaoSql.getDuplicateVehiclesFromDriverTable()");

            Dictionary<string, object> whereConditions = new Dictionary<string, object>();
            // The dictionary holds the two dates solely for the failure log.
            whereConditions.Add("FROM_DATE", fromDate);
            whereConditions.Add("TO_DATE", toDate);
            IDataReader dr = null;
            IDbConnection con = null;
            IDbCommand cmd = null;
            List<McsCviewDriver28Dto> records = new List<McsCviewDriver28Dto>();

            try
            {
                con = _daoImpl.getDatabaseConnection();

                // The query returns each row in the window for which another row in the window has
                // the same account, VIN, plate number and owner name and a later
                // FLEET_EXPIRE_DATE, so the older copies are returned and the row with the latest
                // expiry is not.
                cmd = _daoImpl.CreateIDbCommand(con, GET_DUOLICATE_VEHICLES_DRIVER_28);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 2);

                int paraCnt = 0;

                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FROM_DATE", fromDate);
                // FROM_DATE and TO_DATE each appear twice in the SQL, for the outer row and the
                // EXISTS subquery, but each is bound once by name.
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "TO_DATE", toDate);

                _daoImpl.AddRange(cmd, para);
                dr = cmd.ExecuteReader();
                // Results are not ordered, and a vehicle with several later copies still appears
                // once per older row, since EXISTS does not multiply the outer rows.
                while (dr.Read())
                {
                    McsCviewDriver28Dto dto = rsToDto(dr);
                    records.Add(dto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsCviewDriver28DaoSql.getDuplicateVehiclesFromDriverTable()" + "-Data[" + SerializationUtil.GiveStringOfParas(whereConditions) + "]:" + ex.Message);
                // Any failure is rethrown as a plain Exception that wraps the original.
                throw new Exception("Exception in McsCviewDriver28DaoSql.getDuplicateVehiclesFromDriverTable()" + ex.Message, ex);
            }
            finally
            {
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("exiting McsCviewDriver28DaoSql.getDuplicateVehiclesFromDriverTable()");
            return records;
        }

        /// <summary>
        /// This function is used get list of non-renewed invoiced vehicles which are there in supplement header table
        /// and for which, respective record does not exist in T0028 driver table
        /// </summary>
        /// <param name="fleetExpYear">Fleet expire year to check</param>
        /// <param name="fleetExpMonth">Fleet expire month to check</param>
        /// <returns>Returns list of non-renewed invoiced vehicles</returns>
        /// <exception cref="DaoException">Generic Exception which is thrown if any error occurs in this function</exception>
        public List<McsCviewDriver28Dto> getNonRenewedInvoicedVehiclesForT0028(short fleetExpYear, short fleetExpMonth)
        {
            logger.debug("Entering at McsCviewDriver28DaoSql.getNonRenewedInvoicedVehiclesForT0028()");
            IDataReader dr = null;
            List<McsCviewDriver28Dto> dtos = new List<McsCviewDriver28Dto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            Dictionary<string, object> whereConditions = new Dictionary<string, object>();
            whereConditions.Add("fleetExpYear", fleetExpYear);
            whereConditions.Add("fleetExpMonth", fleetExpMonth);

            try
            {
                con = _daoImpl.getDatabaseConnection();
                // The query starts from supplements with SUP_STAT_IND 'I' for the given fleet
                // expire year and month, follows them through the vehicle-supplement and vehicle
                // tables to each VIN, and returns driver rows for the same account, fleet and VIN
                // that have a lower supplement number and an effective date no later than the
                // supplement's.
                cmd = _daoImpl.CreateIDbCommand(con, GET_INVOICED_NON_RENEWED_VEHICLES);
                // Two slots match the two year and month placeholders.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 2);

                int paraCnt = 0;

                // Year and month are bound as short values, matching the method's parameter types.
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "FL_EXP_MM", fleetExpMonth);

                _daoImpl.AddRange(cmd, para);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The driver row must also have IRP_STATUS_CODE '100', a null or empty STATUS,
                    // and the highest UID1 among blank-status rows for its account, fleet, VIN,
                    // safety carrier and plate, so one DTO is produced for each matching
                    // supplement and vehicle join.
                    dtos.Add(rsToDto(dr));
                }
            }
            catch (Exception ex)
            {
                // The exception object is logged together with the year and month, then wrapped in
                // a plain Exception.
                logger.fatal("Exception occured in McsCviewDriver28DaoSql.getNonRenewedInvoicedVehiclesForT0028()" + "-Data[" + SerializationUtil.GiveStringOfParas(whereConditions) + "] @ " + ex.Message, ex);
                throw new Exception("Exception @ McsCviewDriver28DaoSql.getNonRenewedInvoicedVehiclesForT0028() @ " + ex.Message, ex);
            }
            finally
            {
                // The connection is closed before the command is disposed here, the reverse of the
                // order used in most other methods.
                if (con != null) con.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting from McsCviewDriver28DaoSql.getNonRenewedInvoicedVehiclesForT0028()");
            return dtos;
        }

        /// <summary>
        /// This function is used to get the list vehicles which are in fleet expire current, T0028 is ready to submit
        /// and there is a duplicate(same account, same usdot) which is live but with different plate
        /// </summary>
        /// <param name="fromDate">Date From</param>
        /// <param name="toDate">Date To</param>
        /// <returns>Returns the list vehicle</returns>
        /// <exception cref="DaoException">Generic Exception which is thrown if any error occurs in this function</exception>
        public List<McsCviewDriver28Dto> getVehiclesForDiffPlateAndUSDOTForT0028(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering at McsCviewDriver28DaoSql.getVehiclesForDiffPlateAndUSDOTForT0028()");
            IDataReader dr = null;
            List<McsCviewDriver28Dto> dtos = new List<McsCviewDriver28Dto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            Dictionary<string, object> whereConditions = new Dictionary<string, object>();
            whereConditions.Add("fromdate", fromDate);
            whereConditions.Add("toDate", toDate);
            try
            {
                con = _daoImpl.getDatabaseConnection();
                // D28 is the newest row for an account, fleet, expire date and VIN whose
                // XML_GEN_TS is NULL, whose STATUS is not 'D', and which falls in the date window;
                // CD28 is the newest row for that account, fleet and VIN that has status code
                // '100' and a non-null XML_GEN_TS.
                cmd = _daoImpl.CreateIDbCommand(con, GET_VEHICLES_DIFF_PLATES_USDOT);
                // Both placeholders are used only inside the D28 subquery, so two slots are
                // enough.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(cmd, 2);

                int paraCnt = 0;

                // DATE1 is inclusive and DATE2 exclusive, the same window rule as the other
                // date-range queries.
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "DATE1", fromDate);
                _daoImpl.PopulateIDbDataParameter(para[paraCnt++], "DATE2", toDate);

                _daoImpl.AddRange(cmd, para);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The DTOs come from CD28, the older already-generated row, and they are
                    // returned only when D28 has a higher UID1, an equal or later fleet expire
                    // date, a different plate, and a different SAFETY_CARRIER value.
                    dtos.Add(rsToDto(dr));
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with both dates, then rethrown as a plain Exception.
                logger.fatal("Exception occured in McsCviewDriver28DaoSql.getVehiclesForDiffPlateAndUSDOTForT0028()" + "-Data[" + SerializationUtil.GiveStringOfParas(whereConditions) + "] @ " + ex.Message, ex);
                throw new Exception("Exception @ McsCviewDriver28DaoSql.getVehiclesForDiffPlateAndUSDOTForT0028() @ " + ex.Message, ex);
            }
            finally
            {
                if (con != null) con.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting from McsCviewDriver28DaoSql.getVehiclesForDiffPlateAndUSDOTForT0028()");
            return dtos;
        }

        #region SQL_QUERIES
        /// <summary>
        /// The column list and the VALUES list must line up one for one and use the same @ names
        /// that the insert method populates; all 42 columns appear, UID1 among them.
        /// </summary>
        private static String SQL_INSERT_MCS_CVIEW_DRIVER_28 = "Insert into " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28
            (CREATE_TS,
             FLEET_EXPIRE_DATE,
             FLEET_NUMBER,
             FUEL,
             GVW,
             GVW_EXPIRE_DATE,
             IFTA_LICENSE_NUMBER,
             INTERSTATE_FLAG,
             INVOICE_DATE,
             IRP_ACCOUNT_NUMBER,
             IRP_CARRIER_ID_NUMBER,
             IRP_STATUS_CODE,
             IRP_STATUS_DATE,
             LAST_UPDATE_DATE,
             LICENSE_PLATE_NUMBER,
             MAKE,
             MODEL,
             MODEL_YEAR,
             NUMBER_OF_AXLES,
             COMBINED_AXLES,
             OPERATOR_NAME,
             OWNER_NAME,
             PAYMENT_DATE,
             REGISTRATION_EXPIRE_DATE,
             REGISTRATION_START_DATE,
             SAFETY_CARRIER,
             SUP_CREATE_TS,
             SUP_EFFECTIVE_DATE,
             SUP_NBR,
             SUP_TYPE,
             TITLE_JURISDICTION,
             TITLE_NUMBER,
             TYPE,
             UID1,
             UNIT_NUMBER,
             UNLADEN_WEIGHT,
             VEH_SRVC_TYPE,
             VIN,
             WGT_GROUP_NBR,
             FLT_TYPE,
             XML_GEN_TS,
             STATUS)
            values
            (@CREATE_TS,
             @FLEET_EXPIRE_DATE,
             @FLEET_NUMBER,
             @FUEL,
             @GVW,
             @GVW_EXPIRE_DATE,
             @IFTA_LICENSE_NUMBER,
             @INTERSTATE_FLAG,
             @INVOICE_DATE,
             @IRP_ACCOUNT_NUMBER,
             @IRP_CARRIER_ID_NUMBER,
             @IRP_STATUS_CODE,
             @IRP_STATUS_DATE,
             @LAST_UPDATE_DATE,
             @LICENSE_PLATE_NUMBER,
             @MAKE,
             @MODEL,
             @MODEL_YEAR,
             @NUMBER_OF_AXLES,
             @COMBINED_AXLES,
             @OPERATOR_NAME,
             @OWNER_NAME,
             @PAYMENT_DATE,
             @REGISTRATION_EXPIRE_DATE,
             @REGISTRATION_START_DATE,
             @SAFETY_CARRIER,
             @SUP_CREATE_TS,
             @SUP_EFFECTIVE_DATE,
             @SUP_NBR,
             @SUP_TYPE,
             @TITLE_JURISDICTION,
             @TITLE_NUMBER,
             @TYPE,
             @UID1,
             @UNIT_NUMBER,
             @UNLADEN_WEIGHT,
             @VEH_SRVC_TYPE,
             @VIN,
             @WGT_GROUP_NBR,
             @FLT_TYPE,
             @XML_GEN_TS,
             @STATUS)";

        /// <summary>
        /// SELECT * returns every column so that rsToDto can read each one by name; a column
        /// dropped from the table would make that mapping fail.
        /// </summary>
        private static String SQL_GET_MCS_CVIEW_DRIVER_28 = "Select * from " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28
            where UID1 = @UID1";

        /// <summary>
        /// Every column except UID1 is assigned, and UID1 appears only in the WHERE clause, so the
        /// key of a row is never changed by an update.
        /// </summary>
        private static String SQL_UPDATE_MCS_CVIEW_DRIVER_28 = "Update " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28
            set CREATE_TS = @CREATE_TS,
                FLEET_EXPIRE_DATE = @FLEET_EXPIRE_DATE,
                FLEET_NUMBER = @FLEET_NUMBER,
                FUEL = @FUEL,
                GVW = @GVW,
                GVW_EXPIRE_DATE = @GVW_EXPIRE_DATE,
                IFTA_LICENSE_NUMBER = @IFTA_LICENSE_NUMBER,
                INTERSTATE_FLAG = @INTERSTATE_FLAG,
                INVOICE_DATE = @INVOICE_DATE,
                IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER,
                IRP_CARRIER_ID_NUMBER = @IRP_CARRIER_ID_NUMBER,
                IRP_STATUS_CODE = @IRP_STATUS_CODE,
                IRP_STATUS_DATE = @IRP_STATUS_DATE,
                LAST_UPDATE_DATE = @LAST_UPDATE_DATE,
                LICENSE_PLATE_NUMBER = @LICENSE_PLATE_NUMBER,
                MAKE = @MAKE,
                MODEL = @MODEL,
                MODEL_YEAR = @MODEL_YEAR,
                NUMBER_OF_AXLES = @NUMBER_OF_AXLES,
                COMBINED_AXLES= @COMBINED_AXLES,
                OPERATOR_NAME = @OPERATOR_NAME,
                OWNER_NAME = @OWNER_NAME,
                PAYMENT_DATE = @PAYMENT_DATE,
                REGISTRATION_EXPIRE_DATE = @REGISTRATION_EXPIRE_DATE,
                REGISTRATION_START_DATE = @REGISTRATION_START_DATE,
                SAFETY_CARRIER = @SAFETY_CARRIER,
                SUP_CREATE_TS = @SUP_CREATE_TS,
                SUP_EFFECTIVE_DATE = @SUP_EFFECTIVE_DATE,
                SUP_NBR = @SUP_NBR,
                SUP_TYPE = @SUP_TYPE,
                TITLE_JURISDICTION = @TITLE_JURISDICTION,
                TITLE_NUMBER = @TITLE_NUMBER,
                TYPE = @TYPE,
                UNIT_NUMBER = @UNIT_NUMBER,
                UNLADEN_WEIGHT = @UNLADEN_WEIGHT,
                VEH_SRVC_TYPE = @VEH_SRVC_TYPE,
                VIN = @VIN,
                WGT_GROUP_NBR = @WGT_GROUP_NBR,
                FLT_TYPE=@FLT_TYPE,
                XML_GEN_TS = @XML_GEN_TS,
                STATUS = @STATUS
            where UID1 = @UID1
";

        /// <summary>
        /// Only the row with the given UID1 is removed.
        /// </summary>
        private static String SQL_DELETE_MCS_CVIEW_DRIVER_28 = "Delete from " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28
            where UID1 = @UID1";

        /// <summary>
        /// The table name is built from SCHEMA_TRANS, like every other statement here, so all
        /// statements run against the same schema.
        /// </summary>
        private static String TRUNCATE_FROM_MCS_CVIEW_DRIVER_28 = "TRUNCATE TABLE " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_28";

        /// <summary>
        /// This query returns a dataset containing the latest record form the T0028_DRIVER table on the basis of Account, Fleet, 
        /// Supplement and Fleet Expire Date value.
        /// </summary>
        private static String FETCH_LATEST_T0028_RECORD_BY_SUP_REG_INFO = @"SELECT *
                                                                        FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 D28
                                                                        WHERE  D28.IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER
                                                                               AND D28.FLEET_NUMBER = @FLEET_NUMBER
                                                                               AND D28.SUP_NBR = @SUP_NBR
                                                                               AND D28.FLEET_EXPIRE_DATE = @FLEET_EXPIRE_DATE
                                                                               AND D28.UID1 = (SELECT Max(UID1)
                                                                                              FROM  " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 D28_1
                                                                                              WHERE  D28_1.IRP_ACCOUNT_NUMBER = D28.IRP_ACCOUNT_NUMBER
                                                                                                     AND D28_1.FLEET_NUMBER = D28.FLEET_NUMBER
                                                                                                     AND D28_1.SUP_NBR = D28.SUP_NBR
                                                                                                     AND D28_1.FLEET_EXPIRE_DATE = D28.FLEET_EXPIRE_DATE
                                                                                                     AND D28_1.VIN = D28.VIN)
                                                                               AND NOT EXISTS (SELECT 1
                                                                                               FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 D28_2
                                                                                               WHERE  D28_2.IRP_ACCOUNT_NUMBER = D28.IRP_ACCOUNT_NUMBER
                                                                                                      AND D28_2.VIN = D28.VIN
                                                                                                      AND D28_2.UID1 > D28.UID1) ";


        /// <summary>
        /// This query returns a dataset containing T0028_DRIVER dtos on the basis of given date range.
        /// </summary>
        /// <remarks>
        /// Dyanmic placeholders are :
        /// 1) DATE1 - From Date
        /// 2) DATE2 - To Date
        /// 3) {0} - extra conditions on status code and xml generation
        /// </remarks>
        private static String SQL_T0028_DAILY = @"SELECT *
                                    FROM   (SELECT Row_number()
                                                     OVER (
                                                       ORDER BY T28.IRP_ACCOUNT_NUMBER,
                                                       T28.FLEET_NUMBER,
                                                       T28.FLEET_EXPIRE_DATE,
                                                       T28.VIN,
                                                       T28.IRP_ACCOUNT_NUMBER,
                                                       T28.REGISTRATION_START_DATE,
                                                       T28.REGISTRATION_EXPIRE_DATE DESC ) AS ROW_NUM_IS,
                                                   T28.*
                                            FROM   (SELECT T28.*
                                                    FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 T28
                                                    WHERE  ( (SUP_EFFECTIVE_DATE >= @DATE1 AND SUP_EFFECTIVE_DATE < @DATE2)
                                                              OR ( CREATE_TS  >= @DATE1 AND CREATE_TS < @DATE2
                                                                 AND SUP_EFFECTIVE_DATE <= Getdate() )) AND ISNULL(STATUS,'') != 'D') AS T28,
                                                   (SELECT Max(UID1) AS UID1,
                                                           VIN,
                                                           IRP_ACCOUNT_NUMBER,
                                                           SUP_EFFECTIVE_DATE,
                                                           REGISTRATION_START_DATE,
                                                           REGISTRATION_EXPIRE_DATE
                                                    FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 T28
                                                    WHERE  ( (SUP_EFFECTIVE_DATE >= @DATE1 AND  SUP_EFFECTIVE_DATE < @DATE2)
                                                              OR ( CREATE_TS  >= @DATE1 AND  CREATE_TS < @DATE2
                                                                 AND SUP_EFFECTIVE_DATE <= Getdate() )) AND ISNULL(STATUS,'') !='D'
                                                    GROUP  BY VIN,
                                                              IRP_ACCOUNT_NUMBER,
                                                              SUP_EFFECTIVE_DATE,
                                                              REGISTRATION_START_DATE,
                                                              REGISTRATION_EXPIRE_DATE) T28A
                                            WHERE  T28.VIN = T28A.VIN
                                                   AND T28.IRP_ACCOUNT_NUMBER = T28A.IRP_ACCOUNT_NUMBER
                                                   AND T28.SUP_EFFECTIVE_DATE = T28A.SUP_EFFECTIVE_DATE
                                                   AND T28.REGISTRATION_START_DATE = T28A.REGISTRATION_START_DATE
                                                   AND T28.REGISTRATION_EXPIRE_DATE = T28A.REGISTRATION_EXPIRE_DATE
                                                   AND T28.UID1 = T28A.UID1 {0}) X
                                    WHERE  ROW_NUM_IS BETWEEN @LOWERINDEX AND @UPPERINDEX ";
                      
            
        /// <summary>
        /// This query returns a dataset containing T0028_DRIVER dtos.
        /// </summary>
        /// <remarks>
        /// Dyanmic placeholders are :
        /// 1) 1st and 2nd - changedvehicles
        /// 2) 3rd - extra attrbutes
        /// </remarks>
        private static String GET_T0028_DRIVER_DTOS = @"SELECT *
        FROM   (SELECT Row_number()
                 OVER (
                   ORDER BY T28.IRP_ACCOUNT_NUMBER,
                   T28.FLEET_NUMBER, 
                   T28.FLEET_EXPIRE_DATE, 
                   T28.VIN, 
                   T28.REGISTRATION_START_DATE, 
                   T28.REGISTRATION_EXPIRE_DATE DESC ) AS ROW_NUM_IS,
               T28.*
        FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 T28,
               (SELECT Max(UID1) UID1,
                       IRP_ACCOUNT_NUMBER,
                       VIN,
                       REGISTRATION_START_DATE,
                       REGISTRATION_EXPIRE_DATE
                FROM  " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 
                WHERE  LICENSE_PLATE_NUMBER != ''
                {0} GROUP  BY VIN,
                          IRP_ACCOUNT_NUMBER,
                          REGISTRATION_START_DATE,
                          REGISTRATION_EXPIRE_DATE) A,
                (SELECT Max(FLEET_EXPIRE_DATE) FLEET_EXPIRE_DATE,
                       VIN,
                       LICENSE_PLATE_NUMBER
                FROM   " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28
                WHERE  LICENSE_PLATE_NUMBER != ''
                {1} {2} GROUP  BY VIN,
                          LICENSE_PLATE_NUMBER) B
        WHERE  T28.UID1 = A.UID1
               AND T28.LICENSE_PLATE_NUMBER = B.LICENSE_PLATE_NUMBER
               AND T28.VIN = B.VIN
               AND T28.FLEET_EXPIRE_DATE = B.FLEET_EXPIRE_DATE) X
               WHERE  ROW_NUM_IS BETWEEN @LOWERINDEX AND @UPPERINDEX ";

        /// <summary>
        /// The alias MAX_ID is the name getMaxId reads, so the alias and that read must change
        /// together.
        /// </summary>
        private static String GET_MAX_ID = "SELECT MAX(UID1) AS MAX_ID FROM " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_28";

        /// <summary>
        /// This query returns a dataset containing T0028_DRIVER duplicate dtos.
        /// </summary>
        private static String GET_DUOLICATE_VEHICLES_DRIVER_28 = @"SELECT *
                                                                FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 A
                                                                WHERE  ( A.SUP_EFFECTIVE_DATE >= @FROM_DATE
                                                                         AND A.SUP_EFFECTIVE_DATE < @TO_DATE
                                                                          OR ( A.CREATE_TS >= @FROM_DATE
                                                                               AND A.CREATE_TS < @TO_DATE
                                                                               AND A.SUP_EFFECTIVE_DATE <= Getdate() ) )
                                                                       AND EXISTS (SELECT 1
                                                                                   FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28
                                                                                   WHERE  IRP_ACCOUNT_NUMBER = A.IRP_ACCOUNT_NUMBER
                                                                                          AND VIN = A.VIN
                                                                                          AND LICENSE_PLATE_NUMBER = A.LICENSE_PLATE_NUMBER
                                                                                          AND OWNER_NAME = A.OWNER_NAME
                                                                                          AND FLEET_EXPIRE_DATE > A.FLEET_EXPIRE_DATE
                                                                                          AND ( SUP_EFFECTIVE_DATE >= @FROM_DATE
                                                                                                AND SUP_EFFECTIVE_DATE < @TO_DATE
                                                                                                 OR ( CREATE_TS >= @FROM_DATE
                                                                                                      AND CREATE_TS < @TO_DATE
                                                                                                      AND SUP_EFFECTIVE_DATE <= Getdate() ) ))";

        /// <summary>
        /// This query returns a dataset containing T0028_DRIVER non renewed invoiced dtos.
        /// </summary>
        private static String GET_INVOICED_NON_RENEWED_VEHICLES = @"SELECT D28.*
                                                                FROM " + SCHEMA_TRANS + @".MCS_IR_SUP S,
                                                                     " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS,
                                                                     " + SCHEMA_TRANS + @".MCS_IR_VEH V,
                                                                     " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 D28
                                                                WHERE  S.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                                       AND S.FL_NBR = VS.FL_NBR
                                                                       AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                                                       AND S.FL_EXP_MM = VS.FL_EXP_MM
                                                                       AND S.SUP_NBR = VS.SUP_NBR
                                                                       AND VS.VEH_ID = V.VEH_ID
                                                                       AND VS.SEQ_NBR = V.SEQ_NBR
                                                                       AND D28.IRP_ACCOUNT_NUMBER = S.ACCOUNT_NBR
                                                                       AND D28.FLEET_NUMBER = S.FL_NBR
                                                                       AND D28.SUP_NBR < S.SUP_NBR
                                                                       AND D28.SUP_EFFECTIVE_DATE <= S.SUP_EFF_DT
                                                                       AND D28.VIN = V.VIN_ID
                                                                       AND D28.IRP_STATUS_CODE = '100'
                                                                       AND ISNULL(D28.STATUS,'')=''
                                                                       AND D28.UID1 = (SELECT MAX(UID1)
                                                                                       FROM  " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 DTEMP
                                                                                       WHERE  DTEMP.IRP_ACCOUNT_NUMBER = D28.IRP_ACCOUNT_NUMBER
                                                                                              AND DTEMP.FLEET_NUMBER = D28.FLEET_NUMBER
                                                                                              AND DTEMP.VIN = D28.VIN
                                                                                              AND DTEMP.SAFETY_CARRIER=D28.SAFETY_CARRIER
																		                      AND DTEMP.LICENSE_PLATE_NUMBER=D28.LICENSE_PLATE_NUMBER
                                                                                              AND ISNULL(DTEMP.STATUS,'')='')
                                                                       AND S. SUP_STAT_IND = 'I'
                                                                       AND S.FL_EXP_CCYY = @FL_EXP_CCYY
                                                                       AND S.FL_EXP_MM = @FL_EXP_MM ";

        /// <summary>
        /// This query returns a dataset containing T0028_DRIVER vehicles with diffrent plate and usdot.
        /// </summary>
        private static String GET_VEHICLES_DIFF_PLATES_USDOT = @"SELECT CD28.*
                                                                    FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 D28,
                                                                         " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28 CD28
                                                                    WHERE  D28.IRP_ACCOUNT_NUMBER = CD28.IRP_ACCOUNT_NUMBER
                                                                           AND D28.FLEET_NUMBER = CD28.FLEET_NUMBER
                                                                           AND D28.FLEET_EXPIRE_DATE >= CD28.FLEET_EXPIRE_DATE
                                                                           AND D28.VIN = CD28.VIN
                                                                           AND D28.UID1 = (SELECT Max(UID1)
                                                                                           FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28
                                                                                           WHERE  IRP_ACCOUNT_NUMBER = D28.IRP_ACCOUNT_NUMBER
                                                                                                  AND FLEET_NUMBER = D28.FLEET_NUMBER
                                                                                                  AND FLEET_EXPIRE_DATE = D28.FLEET_EXPIRE_DATE
                                                                                                  AND VIN = D28.VIN
                                                                                                  AND XML_GEN_TS IS NULL
                                                                                                  AND ( ( SUP_EFFECTIVE_DATE >= @DATE1
                                                                                                          AND SUP_EFFECTIVE_DATE < @DATE2 )
                                                                                                         OR ( CREATE_TS >= @DATE1
                                                                                                              AND CREATE_TS < @DATE2
                                                                                                              AND SUP_EFFECTIVE_DATE <= Getdate() ) )
                                                                                                  AND ISNULL(STATUS, '') != 'D')
                                                                           AND CD28.UID1 = (SELECT Max(UID1)
                                                                                            FROM " + SCHEMA_TRANS + @".MCS_CVIEW_DRIVER_28
                                                                                            WHERE  IRP_ACCOUNT_NUMBER = D28.IRP_ACCOUNT_NUMBER
                                                                                                   AND FLEET_NUMBER = D28.FLEET_NUMBER
                                                                                                   AND VIN = D28.VIN
                                                                                                   AND IRP_STATUS_CODE = '100'
                                                                                                   AND XML_GEN_TS IS NOT NULL)
                                                                           AND D28.UID1 > CD28.UID1
                                                                           AND D28.LICENSE_PLATE_NUMBER != CD28.LICENSE_PLATE_NUMBER
                                                                           AND D28.SAFETY_CARRIER != CD28.SAFETY_CARRIER ";
        #endregion

	}
}
