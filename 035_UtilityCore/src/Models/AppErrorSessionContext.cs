/*
 * Keeps an AppErrors list in the session under one key. Get creates and stores an empty list when
 * the key is absent. Each change reads the list, alters it and writes it back with Set, so the
 * change reaches the session store.
 */
using Microsoft.AspNetCore.Http;
using Utility.Core.Extensions;
using Utility.Standard.Util;

namespace Utility.Core.Models
{
    public class AppErrorSessionContext
    {
        protected ISession _Session;

        protected string Key { get; set; }

        public AppErrorSessionContext(ISession session, string key)
        {
            _Session = session;
            Key = key;
        }

        public AppErrors Get()
        {
            AppErrors appErrors = _Session.Get<AppErrors>(Key);
            // Storing the new empty list means later reads under this key find it instead of
            // creating another.
            if (appErrors == null)
            {
                appErrors = new AppErrors();
                _Session.Set<AppErrors>(Key, appErrors);
            }
            return appErrors;
        }

        public void Set(AppErrors appError)
        {
            _Session.Set<AppErrors>(Key, appError);
        }

        public void Clear()
        {
            AppErrors appErrors = Get();
            appErrors.clear();
            Set(appErrors);
        }

        public int Size()
        {
            return Get().size();
        }

        public void AddAppError(AppError error)
        {
            AppErrors appErrors = Get();
            appErrors.addAppError(error);
            Set(appErrors);
        }

        public void AddAppError(string error)
        {
            // An empty message adds nothing.
            if (!StringUtil.equalsIgnoreCase(error, string.Empty))
            {
                AddAppError(new AppError(error));
            }
        }

        public void AddAppErrors(AppErrors error)
        {
            // A null wrapper, a null array or an empty array adds nothing. Otherwise each error
            // goes through AddAppError, so every error costs one session read and one session
            // write.
            if (error != null && error.AppError != null && error.AppError.Length != 0)
            {
                foreach (AppError appError in error.AppError)
                {
                    AddAppError(appError);
                }
            }
        }
    }
}
