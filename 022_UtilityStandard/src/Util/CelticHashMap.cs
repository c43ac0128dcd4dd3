/*
 * Keeps a string-keyed dictionary, plus an execution status and a description string. Both put and
 * get pass keys through StringUtil.upperCase, so they normalize keys the same way. A new instance
 * starts empty with status Default. setSuccessfulStatus and setUnSuccessfulStatus change the
 * status, and the latter also stores its message in the field that Description and getDescription
 * read.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard.Util
{
    // Extended Map with Keys as "Celtic Case Insensitive Keys"
    [Serializable]
    public class CelticHashMap : CelticMap
    {
        private ExecutionStatus executionStatus;

        private String _description;

        private Dictionary<string, Object> internalMap = null;

        private static AppLogger logger = new AppLogger(typeof(CelticHashMap));



        public CelticHashMap()
        {
            internalMap = new Dictionary<string, Object>();
            executionStatus = ExecutionStatus.Default;
        }

        public ExecutionStatus _executionStatus
        {
            get
            {
                return executionStatus;
            }
            set
            {
                executionStatus = value;
            }
        }


  
        // Set Status to Successful
        public void setSuccessfulStatus()
        {

            executionStatus = ExecutionStatus.Successful;

        }

        // Set Status to Unsuccessful
        public void setUnSuccessfulStatus(String msg)
        {
            executionStatus = ExecutionStatus.UnSuccessful;
            _description = msg;
        }

        public String Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        public Object get(Object key)
        {

            // Any object can serve as key; its ToString text goes through the same normalization
            // put applies, so get("Id") finds a value stored by put("id", x) whenever upperCase
            // gives both the same text.
            String keyStr = StringUtil.upperCase((key.ToString() == null ? "" : key.ToString()));
            // Indexing a Dictionary with a key that was never put throws KeyNotFoundException
            // instead of returning null.
            return internalMap[keyStr];

        }

        public void put(String key, Object value)
        {

            String keyStr = StringUtil.upperCase(key);
            if (internalMap.ContainsKey(keyStr))
            {
                Object oldValue = internalMap[keyStr];
                // Removing first is needed because Dictionary.Add throws on an existing key, so
                // the net effect is an overwrite.
                Boolean b = internalMap.Remove(keyStr);
                if (b)
                {

                    logger.debug("CelticHashMap.put() : Old value of key  '" + key + "' replaced ." + (oldValue != null ? oldValue.ToString() : null));
                }
            }
            internalMap.Add(keyStr, value);
        }



        public bool isSuccessful()
        {
            bool successful = false;
            // Both Default and UnSuccessful give false.
            if (executionStatus == ExecutionStatus.Successful)
            {
                successful = true;
            }
            return successful;
        }

        public void setDescription(String description)
        {
            this._description = description;
        }

        public String getDescription()
        {
            return _description;
        }


    }
}
