/*
 * Keeps a key/value map together with an execution outcome and a description message, so one
 * object carries both results and success state. put and get pass keys through
 * StringUtil.upperCase before storing or looking them up, so both must use the same normalized
 * form. setSuccessfulStatus and setUnSuccessfulStatus record the outcome that isSuccessful later
 * reads. The failure setter also stores the message that Description and getDescription return.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace GenUtil.Util
{
    #region CelticMap classes
    [Serializable]
    public class CelticHashMap : CelticMap
    {
        private Dictionary<string, object> internalMap;
        private ExecutionStatus executionStatus;
        private String _description;
       
        private static AppLogger logger = new AppLogger(typeof(CelticHashMap));

        public CelticHashMap()
        {
            internalMap = new Dictionary<string, object>();
            // New maps start in ExecutionStatus.Default, which isSuccessful reports as false until
            // setSuccessfulStatus is called.
            executionStatus = ExecutionStatus.Default;
        }
        public ExecutionStatus _executionStatus
        {
            get { return executionStatus; }
            set { executionStatus = value; }
        }

        public void setSuccessfulStatus()
        {
            executionStatus = ExecutionStatus.Successful;
        }

        public void setUnSuccessfulStatus(String msg)
        {
            executionStatus = ExecutionStatus.UnSuccessful;
            // The failure setter also overwrites the description, the same field that Description
            // and setDescription write.
            _description = msg;
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        #region CelticMap methods
        public object get(object key)
        {
            // Lookup uses the dictionary indexer, so a key that was never put throws
            // KeyNotFoundException instead of returning null.
            string tempKey = StringUtil.upperCase(key.ToString() == null ? "" : key.ToString());
            return internalMap[tempKey];
        }

        public void put(string key, object value)
        {
            string mKey = StringUtil.upperCase(key);
            // Replacing goes through Remove then Add so the old value can be logged at debug
            // level; a later put for the same normalized key overwrites the earlier one.
            if (internalMap.ContainsKey(mKey))
            {
                object oldValue = internalMap[mKey];
                if (internalMap.Remove(mKey))
                    logger.debug("Old value of key  '" + key + "' replaced ." + (oldValue == null ? null : oldValue.ToString()));
            }
            internalMap.Add(mKey, value);
        }

        public bool isSuccessful()
        {
            bool returnValue = false;
            // Only Successful counts; Default and UnSuccessful both give false.
            if (this.executionStatus == ExecutionStatus.Successful)
            {
                returnValue = true;
            }
            return returnValue;
        }

        public void setDescription(String description)
        {
            _description = description;
        }


        public String getDescription()
        {
            return _description;
        }


        #endregion




    }
    #endregion


}
