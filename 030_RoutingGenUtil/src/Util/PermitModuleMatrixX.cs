/*
 * Serializable holders for a permit module matrix: PermitMatrixObj pairs a permit type string with
 * a tab settings string, and PermitModuleMatrix holds a list of those pairs.
 */
#region


using System;
using System.Collections.Generic;

#endregion

namespace RoutingGenUtil.Util
{
    [Serializable]
    public class PermitMatrixObj
    {
        private String permitType;
        private String tabSettings;

        public String PermitType
        {
            get { return permitType; }
            set { permitType = value; }
        }

        public String TabSettings
        {
            get { return tabSettings; }
            set { tabSettings = value; }
        }

        public static Boolean ModuleExists(string matrixKey, String moduleName)
        {
            Boolean result = false;
            return result;
        }
    }
    [Serializable]
   public class PermitModuleMatrix
   {
       
       /// <summary>
       /// Not initialized, so PermitMatrixObjects is null until a list is assigned.
       /// </summary>
       private List<PermitMatrixObj> permitMatrixObjects;

       public List<PermitMatrixObj> PermitMatrixObjects
       {
           get { return permitMatrixObjects; }
           set { permitMatrixObjects = value; }
       }
   }
}
