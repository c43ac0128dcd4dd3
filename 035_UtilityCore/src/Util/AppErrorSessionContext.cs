using Microsoft.AspNetCore.Http;
using System;
using Utility.Core.Vo;
using Utility.Standard.Vo;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// A class holding simple methods for interacting with session data.
    /// </summary>
    public class AppErrorSessionContext
    {
        /// <summary>
        /// Stores the session object
        /// </summary>
        protected ISession _Session;
        /// <summary>
        /// Every instance that uses the same key shares one error list in the session.
        /// </summary>
        protected string Key { get; set; }

        public AppErrorSessionContext(ISession session, string key)
        {
            _Session = session;
            Key = key;
        }

        /// <summary>
        /// Gets the current contents of the container.
        /// </summary>
        /// <returns>Returns the current Application Error.</returns>
        public AppErrors Get()
        {
            // Session values are JSON copies, so any change to this object is kept only after Set
            // is called again.
            AppErrors appErrors = _Session.Get<AppErrors>(Key);

            // On a first read, an empty container is stored at once so that later reads find the
            // key.
            if (appErrors == null)
            {
                appErrors = new AppErrors();
                _Session.Set<AppErrors>(Key, appErrors);
            }

            return appErrors;
        }
        
        /// <summary>
        /// Set the error container to the current application error provided.
        /// </summary>
        /// <param name="appError">The new error.</param>
        public void Set(AppErrors appError)
        {
            _Session.Set<AppErrors>(Key, appError);
        }
        
        /// <summary>
        /// Resets the page error to [No Error]
        /// </summary>
        public void Clear()
        {
            // Clears a copy and writes it back; without the Set call the session would keep the
            // old errors.
            AppErrors appError = Get();
            appError.clear();
            Set(appError);
        }
        
        /// <summary>
        /// Returns the size of the AppError.
        /// </summary>
        /// <returns>Returns the Size of the AppError</returns>
        public int Size()
        {
            return Get().size();
        }
        
        /// <summary>
        /// This method takes an app error object and merges
        /// it with the existing errors that are stored in the session under
        /// this context's key so it can be carried to the next page. To
        /// overwrite and just replace the existing error (instead of
        /// appending it) use the Set method instead.
        /// </summary>
        /// <param name="error">The error that should be added to the session.</param>
        public void AddAppError(AppError error)
        {
            // Reads, appends and writes back; two requests doing this at once on the same session
            // can each lose the other's addition.
            AppErrors appErrors = Get();
            appErrors.addAppError(error);

            Set(appErrors);
        }

        /// <summary>
        /// Add error string to existing app err.
        /// </summary>
        /// <param name="error">Error message to add.</param>
        public void AddAppError(string error)
        {
            // Only the exact empty string is skipped; whitespace is still added, and how null is
            // handled depends on StringUtil.
            if (!StringUtil.equalsIgnoreCase(error, String.Empty))
            {
                AddAppError(new AppError(error));
            }
        }

        /// <summary>
        /// This method takes an app err object and adds each error to the
        /// existing list of errors that's stored in the current session object.
        /// </summary>
        /// <param name="error">App err object to add errors from.</param>
        public void AddAppErrors(AppErrors error)
        {
            // A null container, a null array or an empty array adds nothing; each error goes
            // through its own session round trip.
            if ((error != null) && (error.AppError != null)
                && (error.AppError.Length > 0))
            {
                foreach (AppError appError in error.AppError)
                {
                    AddAppError(appError);
                }
            }
        }
    }
}
