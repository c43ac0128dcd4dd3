/*
 * Data-access exception that carries deadlock and timeout flags, which callers can read beside the
 * message and inner exception.
 */
using System;

namespace IRPDataLayer.Standard.Dao {

	public class DaoException : Exception {

		private bool _isDeadLockFound = false;
		private bool _isTimedOut = false;

		public DaoException() : base() {
		}

		public DaoException(string arg0) : base(arg0) {
		}

		/// <summary>
		/// Keeps the original failure as the inner exception, so its stack trace stays available.
		/// </summary>
		public DaoException(string arg0, Exception arg1) : base(arg0, arg1) {
		}

		public bool isDeadLockFound() {
			return _isDeadLockFound;
		}

		public bool isTimedOut() {
			return _isTimedOut;
		}

	}
}
