/*
 * Runs SQL commands through an ADO.NET provider picked at runtime by invariant name, opening a new
 * connection for each call from the stored connection string. Every method gets a
 * DbProviderFactory from DbProviderFactories.GetFactory, builds the command, copies each
 * dictionary entry into a provider parameter by name and value, and closes the connection in a
 * finally block if it is still open. ReturnReader returns an open reader, ReturnDataSet buffers
 * all results, Execute returns one scalar as text, and ExecuteAtomic runs a list of commands in
 * one transaction. Providers supplies the SqlClient invariant name to pass as ProviderName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace PermitServiceLayer.Util
{
    public class DataManager
    {

        /// <summary>
        /// Invariant provider name passed to DbProviderFactories.GetFactory on every call; only the
        /// constructor sets it.
        /// </summary>
        private string _Provider = null;
        private string _ConnectionString = null;
        /// <summary>
        /// Seconds, 180 by default. Only ReturnDataSet reads it, copying it onto its select
        /// command.
        /// </summary>
        private int _CommandTimeOut = 180;

        public int CommandTimeOut
        {
            get { return _CommandTimeOut; }
            set { _CommandTimeOut = value; }
        }

        public string Provider
        {
            get { return _Provider; }
        }

        public string ConnectionString
        {
            get { return _ConnectionString; }
        }

        /// <summary>
        /// Only stores both strings and validates or opens nothing, so an unknown provider name
        /// first fails when a method calls GetFactory, which throws ArgumentException for it.
        /// </summary>
        public DataManager(string ConnectionString, string ProviderName)
        {
            _ConnectionString = ConnectionString;
            _Provider = ProviderName;
        }

        private void LogError(string source, string entry)
        {
            
        }

        /// <summary>
        /// Returns a reader over a connection that stays open. The caller owns the reader and must
        /// close or dispose it, and doing so also closes the connection.
        /// </summary>
        public DbDataReader ReturnReader(string Command, CommandType Type, Dictionary<string, object> Parameter)
        {
            DbConnection connection = null;
            try
            {
                DbProviderFactory factory = DbProviderFactories.GetFactory(_Provider);
                connection = factory.CreateConnection();
                connection.ConnectionString = ConnectionString;
                
                DbCommand cmd = factory.CreateCommand();
                // The connection is opened before the command is attached, and no CommandTimeout
                // is set here, so the provider's default timeout applies.
                connection.Open();
                cmd.Connection = connection;

                cmd.CommandText = Command;
                cmd.CommandType = Type;
                
                // A null dictionary means the command is run with no parameters.
                if (Parameter != null)
                {
                    foreach (KeyValuePair<string, object> kvp in Parameter)
                    {
                        DbParameter Dparam = factory.CreateParameter();
                        Dparam.ParameterName = kvp.Key;
                        Dparam.Value = kvp.Value;
                        cmd.Parameters.Add(Dparam);
                    }
                }
                // With CommandBehavior.CloseConnection, closing the reader also closes the
                // connection. If this call throws, the local still refers to the connection and
                // the finally block closes it.
                DbDataReader output = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // Clearing the local keeps the finally block from closing the connection that the
                // returned reader still reads from.
                connection = null;
                return output;
            }
            catch (SqlException e)
            {
                throw e;
            }
            catch (DbException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Only failure paths reach this with a non-null connection, because the success
                // path clears the local first.
                if (connection != null)
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Fills one table per result set the command returns. Like the other methods, it honours
        /// the Type argument.
        /// </summary>
        public DataSet ReturnDataSet(string Command, CommandType Type, Dictionary<string, object> Parameter)
        {

            DbConnection connection = null;
            try
            {
                DataSet StuffToReturn = new DataSet();
                DbProviderFactory factory = DbProviderFactories.GetFactory(_Provider);
                connection = factory.CreateConnection();
                connection.ConnectionString = ConnectionString;

                DbDataAdapter cmd = factory.CreateDataAdapter();
                // The select command comes from the connection itself, so it is already bound to
                // it; only the parameters come from the factory.
                cmd.SelectCommand = connection.CreateCommand();
                cmd.SelectCommand.CommandText = Command;
                cmd.SelectCommand.CommandType = Type;
                cmd.SelectCommand.CommandTimeout = _CommandTimeOut;

                if (Parameter != null)
                {
                    foreach (KeyValuePair<string, object> kvp in Parameter)
                    {
                        DbParameter Dparam = factory.CreateParameter();
                        Dparam.ParameterName = kvp.Key;
                        Dparam.Value = kvp.Value;
                        cmd.SelectCommand.Parameters.Add(Dparam);
                    }
                }
                // Fill opens the closed connection itself and closes it again when finished, so on
                // success the finally block usually finds it closed. A failing statement or a
                // missing parameter throws from here.
                cmd.Fill(StuffToReturn);
                return StuffToReturn;
            }
            catch (SqlException e)
            {
                throw e;
            }
            catch (DbException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (connection != null)
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Runs Command[i] in order on one connection and one transaction, pairing it with
        /// Parameter[i], and collects each scalar in the same order. Any failure rolls back every
        /// command already run and rethrows, so either all of them commit or none do. Parameter
        /// must not be null but may be shorter than Command.
        /// </summary>
        public List<string> ExecuteAtomic(List<string> Command, CommandType Type, List<Dictionary<string, object>> Parameter)
        {
            List<string> Ret = new List<string>();
            DbConnection connection = null;

            try
            {
                DbProviderFactory factory = DbProviderFactories.GetFactory(_Provider);
                connection = factory.CreateConnection();
                connection.ConnectionString = ConnectionString;

                connection.Open();
                DbTransaction transaction = connection.BeginTransaction();
                try
                {
                    for (int i = 0; i < Command.Count; i++)
                    {
                        DbCommand cmd = factory.CreateCommand();
                        cmd.Connection = connection;
                        cmd.Transaction = transaction;
                        cmd.CommandText = Command[i];

                        cmd.CommandType = Type;

                        // Missing or null entries run with no parameters. Example: three commands
                        // with a two-entry Parameter list run the third command without
                        // parameters.
                        if (Parameter.Count > i)
                            if (Parameter[i] != null)
                            {
                                foreach (KeyValuePair<string, object> kvp in Parameter[i])
                                {
                                    DbParameter Dparam = factory.CreateParameter();
                                    Dparam.ParameterName = kvp.Key;
                                    Dparam.Value = kvp.Value;
                                    cmd.Parameters.Add(Dparam);
                                }
                            }
                        // The direct cast needs the scalar to be a string or null. A command that
                        // returns no rows adds null. A numeric or DBNull result throws
                        // InvalidCastException, which rolls back the whole batch.
                        Ret.Add((string)cmd.ExecuteScalar());
                    }
                    // Commit runs only after every command has succeeded, and the results are
                    // returned only then.
                    transaction.Commit();
                    return Ret;
                }
                catch (Exception)
                {
                    // Undoes all work done so far in the transaction before the exception goes on
                    // to the outer handlers and to the finally block that closes the connection.
                    transaction.Rollback();
                    throw;
                }
            }
            catch (SqlException e)
            {
                throw e;
            }
            catch (DbException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (connection != null)
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }

        }

        /// <summary>
        /// Runs one command on its own connection and returns the first column of the first row as
        /// text.
        /// </summary>
        public string Execute(string Command, CommandType Type, Dictionary<string, object> Parameter)
        {
            DbConnection connection = null;
            try
            {
                DbProviderFactory factory = DbProviderFactories.GetFactory(_Provider);
                connection = factory.CreateConnection();
                connection.ConnectionString = ConnectionString;
                DbCommand cmd = factory.CreateCommand();
                connection.Open();
                cmd.Connection = connection;

                cmd.CommandText = Command;
                cmd.CommandType = Type;

                if (Parameter != null)
                {
                    foreach (KeyValuePair<string, object> kvp in Parameter)
                    {
                        DbParameter Dparam = factory.CreateParameter();
                        Dparam.ParameterName = kvp.Key;
                        Dparam.Value = kvp.Value;
                        cmd.Parameters.Add(Dparam);
                    }
                }
                // Convert.ToString turns a null result (no rows) or a DBNull value into an empty
                // string and formats numbers with the current culture.
                string ReturnVal = Convert.ToString(cmd.ExecuteScalar());

                return ReturnVal;
            }
            catch (SqlException e)
            {
                throw e;
            }
            catch (DbException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (connection != null)
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }

        }
    }

    /// <summary>
    /// Holds provider invariant names for the DataManager constructor. The private constructor
    /// keeps the class from being instantiated.
    /// </summary>
    public class Providers
    {
        private Providers()
        {
        }

        public static string Sqlprovider
        {
            // DbProviderFactories maps this invariant name to the SqlClient factory.
            get { return "System.Data.SqlClient"; }
        }
    }
}
