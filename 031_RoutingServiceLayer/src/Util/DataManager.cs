using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using GenUtil.Util;

namespace RoutingServiceLayer.Util
{
    /// <summary>
    /// DataManager provides a layer of abstration for the Data Layer. This class
    /// provides methods for basic commands. Any SQL implementation is built and
    /// then access via stored procedure.
    /// </summary>
    
    /// <summary>
    /// This class is used to handle all the data access in the system. It abstracts
    /// and provides two methods for data retrieval ReturnReader() and ReturnDataSet().
    /// ReturnReader is a database driven DataReader that accepts a command, command type
    /// and a dictionary of parameters. It returns the appropriate DataReader or a variation
    /// of one based on the type of database driver. ReturnDataSet functions in the same
    /// manner but returns a DataSet. This class is MsSql and OleDb compliant and is easily
    /// configured to work with other DbProviders.
    /// 
    /// The class also provides a facility for executing atomic batches of SQL code.
    /// This function ExecuteAtomic takes in a list of commands, command types, and param-
    /// eters. It processes them sequentially and if any errors occur it rolls back the work.
    /// If all operations return without error then the transaction is committed.
    /// 
    /// The provider to use is located in the DataManager.Provider property and the
    /// connection string for the current instance is located in the DataManager.ConnectionString
    /// property.
    /// 
    /// The constructors accept a parameter for the connection string to specify the connection
    /// information as well as a command/provider name.
    /// </summary>

    public class DataManager
    {
        #region Declarations

        /// <summary>
        /// Provider invariant name, fixed by the constructor and resolved through
        /// DbProviderFactories.GetFactory on every call.
        /// </summary>
        private string _Provider;
        private string _ConnectionString;
        /// <summary>
        /// Command timeout in seconds; the default of 180 is three minutes.
        /// </summary>
        private int _CommandTimeOut = 180;

        #endregion //Declarations

        /// <summary>
        /// Seconds. Of the methods here, only ReturnDataSet applies this value to its command.
        /// </summary>
        public int CommandTimeOut
        {
            get => _CommandTimeOut;
            set => _CommandTimeOut = value;
        }//CommandTimeOut

        #region Constructor

        /// <summary>
        /// Instantiates a DataManager for multiple use. Use this constructor when executing
        /// multiple data layer operations.
        /// </summary>
        /// <param name="ConnectionString">The connection string used by the data provider.</param>
        /// <param name="ProviderName">The data provider that will be used to access data.</param>
        public DataManager(string ConnectionString, string ProviderName)
        {
            _ConnectionString = ConnectionString;
            _Provider = ProviderName;
        }//DataManager

        #endregion //Constructor

        #region Encapsulation

        /// <summary>
        /// Returns the Provider for this instance of DataManager.
        /// </summary>
        public string Provider
        {
            get => _Provider;
        }//Provider


        /// <summary>
        /// Returns the Connection String in use for this instance of DataManager.
        /// </summary>
        public string ConnectionString
        {
            get => _ConnectionString;
        }//ConnectionString

        #endregion //Encapsulation

        private void LogError(string source, string entry)
        {
        }//LogError

        /// <summary>
        /// This method returns a DataReader that is SqlDataReader for MS DataSource, and an
        /// IDataReader otherwise. This method takes in a command type that supports sql or stored
        /// procedure. The parameter is a hashtable for easy passing of parameters too sql or stored
        /// procedure type commands.
        /// </summary>
        /// <param name="Command">Holds all the information to retrieve a DataSet.</param>
        /// <param name="Type">The type of command that is being issued can be sql or a stored procedure.</param>
        /// <param name="Parameter">The parameter declarations to be used in a stored procedure. It is a Dictionary
        /// where the keys are the stored procedure parameter declartionals and the values are the objects for the
        /// given parameter delcarations.</param>
        /// <returns>Returns a DataReader or IDataReader.</returns>
        public DbDataReader ReturnReader(string Command, CommandType Type, Dictionary<string, object> Parameter)
        {
            // The reader is declared outside the try so that the finally block can tell whether
            // the reader has taken over the connection.
            DbConnection conn = null;
            DbDataReader reader = null;

            try
            {
                // The factory is resolved on each call. A provider name that is not registered
                // throws here, before any connection is opened.
                DbProviderFactory fact = DbProviderFactories.GetFactory(_Provider);

                conn = fact.CreateConnection();
                conn.ConnectionString = ConnectionString;

                DbCommand cmd = fact.CreateCommand();

                conn.Open();
                cmd.Connection = conn;

                cmd.CommandText = Command;
                cmd.CommandType = Type;

                // A null dictionary means the command gets no parameters. An empty dictionary has
                // the same effect.
                if (Parameter != null)
                {
                    foreach (KeyValuePair<string, object> param in Parameter)
                    {
                        DbParameter cmdparam = fact.CreateParameter();

                        cmdparam.ParameterName = param.Key;
                        // The value is assigned as given, so the provider infers the parameter's
                        // database type from the object's runtime type.
                        cmdparam.Value = param.Value;

                        cmd.Parameters.Add(cmdparam);
                    }//foreach
                }//if

                // With CloseConnection, closing the reader also closes the connection. The caller
                // owns the reader and must close or dispose it, or the connection stays open.
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                return reader;
            }//try
            catch (SqlException se)
            {
                throw se;
            }//catch
            catch (DbException dbe)
            {
                throw dbe;
            }//catch
            catch (Exception e)
            {
                throw e;
            }//catch
            finally
            {
                // the reader closes the connection itself once it is closed
                if (conn != null && reader == null)
                {
                    // This runs only when no reader was created, meaning the call failed before
                    // ExecuteReader returned. In that case nothing else would close the
                    // connection.
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                }//if
            }//finally
        }//ReturnReader

        /// <summary>
        /// This method returns a dataset object that has be populated with data as requested
        /// by the type ofcommand given for a particular data provider. This method takes in a
        /// command type that supports sql or stored procedure. The parameter is a dictionary to
        /// easily pass parameter to a command of sql or stored procedure type.
        /// </summary>
        /// <param name="Command">Holds all the information to retrieve a DataSet.</param>
        /// <param name="Type">The type of command that is being issued can be sql or a stored procedure.</param>
        /// <param name="Parameter">The parameter declarations to be used in a stored procedure. It is a Dictionary
        /// where the keys are the stored procedure parameter declartionals and the values are the objects for the
        /// given parameter delcarations.</param>
        /// <returns>Returns a DataSet populated by the command that as issued.</returns>
        public DataSet ReturnDataSet(string Command, CommandType Type, Dictionary<string, object> Parameter)
        {
            DbConnection conn = null;

            try
            {
                // A new DataSet is built on each call. Fill adds one table for each result set the
                // command returns.
                DataSet dset = new DataSet();
                DbProviderFactory fact = DbProviderFactories.GetFactory(_Provider);

                conn = fact.CreateConnection();
                conn.ConnectionString = ConnectionString;

                DbDataAdapter adapter = fact.CreateDataAdapter();

                // The command comes from the connection itself, so it is already bound to that
                // connection.
                adapter.SelectCommand = conn.CreateCommand();
                adapter.SelectCommand.CommandText = Command;
                adapter.SelectCommand.CommandType = Type;
                // set the commandto the user defined value or the default if it is not set.
                adapter.SelectCommand.CommandTimeout = this._CommandTimeOut;

                if (Parameter != null)
                {
                    foreach (KeyValuePair<string, object> param in Parameter)
                    {
                        DbParameter cmdparam = fact.CreateParameter();

                        cmdparam.ParameterName = param.Key;
                        cmdparam.Value = param.Value;

                        adapter.SelectCommand.Parameters.Add(cmdparam);
                    }//foreach
                }//if

                // Fill opens the closed connection itself and closes it again afterwards, so no
                // explicit Open is needed.
                adapter.Fill(dset);

                return dset;
            }//try
            catch (SqlException se)
            {
                throw se;
            }//catch
            catch (DbException dbe)
            {
                throw dbe;
            }//catch
            catch (Exception e)
            {
                throw e;
            }//catch
            finally
            {
                // This closes the connection if a failure left it open.
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                }//if
            }//finally            
        }//ReturnDataSet

        /// <summary>
        /// This method with combining a series of sql and or stored procedure callsqcan be
        /// used to execute an atomic operation. All the commands are executed within a transaction
        /// to prevent possible data corruption.
        /// </summary>
        /// <param name="Commands">Holds the stored procedure or sql code to be executed.</param>
        /// <param name="Type">The type of command that is being issued can be sql or a stored procedure.</param>
        /// <param name="Parameter">The parameter declarations to be used in a stored procedure. It is a Dictionary
        /// where the keys are the stored procedure parameter declartionals and the values are the objects for the
        /// given parameter delcarations.</param>
        public List<string> ExecuteAtomic(List<string> Command, CommandType Type, List<Dictionary<string, object>> Parameter)
        {
            string currentCommand = string.Empty;
            List<string> transReturn = new List<string>();

            DbConnection conn = null;

            try
            {
                DbProviderFactory fact = DbProviderFactories.GetFactory(_Provider);
                conn = fact.CreateConnection();
                conn.ConnectionString = ConnectionString;
                conn.Open();

                // The whole batch runs in one transaction. Each command must have Transaction set
                // to it, because SqlClient rejects commands on a connection that has a pending
                // local transaction unless they are enlisted.
                DbTransaction trans = conn.BeginTransaction();

                try
                {
                    // Commands run in list order, and the results keep that order. An empty list
                    // commits an empty transaction and returns an empty list. Parameter must not
                    // be null. A missing or null entry at index i means command i runs with no
                    // parameters.
                    for (int i = 0; i < Command.Count; i++)
                    {
                        DbCommand cmd = fact.CreateCommand();
                        cmd.Connection = conn;
                        cmd.Transaction = trans;

                        cmd.CommandText = Command[i];
                        currentCommand = Command[i];
                        cmd.CommandType = Type;

                        // check if there is a parameter for this order or i have previous parameters else none for this order
                        if (Parameter.Count > i && Parameter[i] != null)
                        {
                            foreach (KeyValuePair<string, object> param in Parameter[i])
                            {
                                DbParameter cmdparams = fact.CreateParameter();
                                cmdparams.ParameterName = param.Key;
                                cmdparams.Value = param.Value;
                                cmd.Parameters.Add(cmdparams);
                            }//foreach
                        }//if
                        // The scalar result must be a string or null. Any other type, DBNull
                        // included, throws InvalidCastException and rolls back the whole batch. If
                        // no rows come back, null is added.
                        transReturn.Add((string)cmd.ExecuteScalar());
                    }//for
                    // The commit happens only after every command has succeeded.
                    trans.Commit();

                    return transReturn;
                }//try
                catch (Exception ex)
                {
                    // Any failure undoes all commands already run in the batch. The exception is
                    // then rethrown so the caller sees it.
                    trans.Rollback();
                    throw ex;
                }//catch
            }//try
            catch (SqlException se)
            {
                throw se;
            }//catch
            catch (DbException dbe)
            {
                throw dbe;
            }//catch
            catch (Exception e)
            {
                throw e;
            }//catch
            finally
            {
                // The connection is closed whether the batch committed or rolled back.
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                }//if
            }//finally
        }//ExecuteAtomic

        /// <summary>
        /// This method returns the result of the command issued to a given data provider.
        /// This method excutes commands of type stored procedure, and type sql.The parameter
        /// is a Dictionary to make parameter passing to a command of type stored procedure or sql
        /// easy.
        /// </summary>
        /// <param name="Command">Holds the Stored Procedure or Sql the will be acted upon.</param>
        /// <param name="Type">Indicated the type of sql execution will be used, either StoredProcedure
        /// or sql.</param>
        /// <param name="Parameter">The parameter declarations to be used in a stored procedure. It is a Dictionary
        /// where the keys are the stored procedure parameter declartionals and the values are the objects for the
        /// given parameter delcarations.</param>
        public string Execute(string Command, CommandType Type, Dictionary<string, object> Parameter)
        {
            DbConnection conn = null;

            try
            {
                DbProviderFactory fact = DbProviderFactories.GetFactory(_Provider);

                conn = fact.CreateConnection();
                conn.ConnectionString = ConnectionString;

                DbCommand cmd = fact.CreateCommand();

                conn.Open();
                cmd.Connection = conn;

                cmd.CommandText = Command;
                cmd.CommandType = Type;

                if (Parameter != null)
                {
                    foreach (KeyValuePair<string, object> param in Parameter)
                    {
                        DbParameter cmdparam = fact.CreateParameter();

                        cmdparam.ParameterName = param.Key;
                        cmdparam.Value = param.Value;

                        cmd.Parameters.Add(cmdparam);
                    }//foreach
                }//if

                // Convert.ToString maps a null or DBNull result to an empty string. A command with
                // no result set therefore returns "".
                return Convert.ToString(cmd.ExecuteScalar());
            }//try
            catch (SqlException se)
            {
                throw se;
            }//catch
            catch (DbException dbe)
            {
                throw dbe;
            }//catch
            catch (Exception e)
            {
                throw e;
            }//catch
            finally
            {
                if (conn != null)
                {
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                }//if
            }//finally
        }//Execute
    }//DataManager
}//namespace
