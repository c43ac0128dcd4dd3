/*
 * Defines an exception for data-access failures that passes a message and inner cause to Exception
 * and exposes deadlock and timeout flags, both starting false.
 */
using System;


namespace GenDataLayer.Standard.Dao
{
    public class DaoException : Exception
    {
        private bool _isDeadLockFound = false;
        private bool _isTimedOut = false;

        public DaoException() : base()
        {
        }

        public DaoException(string arg0) : base(arg0)
        {
        }

        /// <summary>
        /// Keeps arg1 as InnerException so the underlying failure stays available.
        /// </summary>
        public DaoException(string arg0, Exception arg1) : base(arg0, arg1)
        {
        }

        public bool isDeadLockFound()
        {
            return _isDeadLockFound;
        }

        public bool isTimedOut()
        {
            return _isTimedOut;
        }
    }
}
