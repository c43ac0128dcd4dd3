using BRANELOR.GL.Gov.Ky.TC.Permit.Common;

using PermitDataLayer.bean;
using PermitDataLayer.interfaces;
using PermitDataLayer.exceptions;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// Holds no state and declares no members beyond an empty constructor; nothing here touches the
    /// database.
    /// </summary>
    class ODWorkQueueService
    {

        public ODWorkQueueService()
        {
             
        }
      
    }
   
}
