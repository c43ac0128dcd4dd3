using System;
using System.Data.SqlClient;





namespace GenDataLayer.Dao
{
    /// <summary>
    /// This exception provides the additional information for DAO layer
    /// </summary>

    public class DaoException : Exception
    {
        private bool _isDeadLockFound = false;
        private bool _isTimedOut = false;

        /// <summary>
        /// Neither timeout nor deadlock is flagged by this constructor or the message-only one.
        /// </summary>
        public DaoException()
        {
        }
      
        public DaoException(String arg0) :
            base(arg0)
        {
        }

        /// <summary>
        /// Flags a SQL Server timeout (error number -2) carried by the inner exception.
        /// </summary>
        /// <param name="arg0"></param>
        /// <param name="arg1"></param>
        public DaoException(String arg0, Exception arg1) :
            base(arg0, arg1)
        {
            // Exact type match, so only a SqlException inner error is inspected and any other
            // inner exception leaves the timeout flag false.
            if (arg1.GetType() == typeof(SqlException))
            {
                // SQL Server reports a client command or connection timeout as error number -2;
                // other numbers, such as deadlocks, leave the flag false.
                if (((SqlException)arg1).Number == -2)
                {
                    _isTimedOut = true;
                }
                
            }
         }

  

        /// <summary>
        /// No constructor shown sets this flag, so it returns false unless something else assigns
        /// it.
        /// </summary>
        public bool isDeadLockFound()
        {
            return _isDeadLockFound;
        }

        /// <summary>
        /// Callers can test this to tell a timeout apart from other database errors without
        /// unpacking the inner SqlException themselves.
        /// </summary>
        public bool isTimedOut()
        {
            return _isTimedOut;
        }
    }

}
