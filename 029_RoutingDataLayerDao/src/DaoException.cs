/*
 * Wraps data-access failures in one exception type, and flags a SqlClient timeout found in the
 * inner exception so callers can check isTimedOut.
 */
using System;
using System.Data.SqlClient;

namespace RoutingDataLayer.Dao
{
    public class DaoException : Exception
    {
        private bool _isDeadLockFound;

        private bool _isTimedOut;

        public DaoException() { }

        public DaoException(string str) : base(str) { }

        public DaoException(string str, Exception t) : base(str, t)
        {
            // Number -2 is the SqlClient timeout code. Only an exact SqlException matches; any
            // other cause leaves the flag false.
            if (t.GetType() == typeof(SqlException) && ((SqlException)t).Number == -2)
            {
                _isTimedOut = true;
            }
        }

        public bool isDeadLockFound()
        {
            return _isDeadLockFound;
        }

        public bool isTimedOut()
        {
            return _isTimedOut;
        }

    }//End of class
}
