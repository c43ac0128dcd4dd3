/*
 * Declares one operation that accepts a response XML string and returns nothing.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPUICOutbound.Standard.Service.IQuery
{
    public interface VelleNoQr006Bp0003QueryService
    {
        #region Public Methods

        /// <summary>
        /// Send CJIN Response
        /// </summary>
        /// <param name="reponseXML">String</param>
        void SendCJINResponse(string reponseXML);

        #endregion
    }
}
