using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand
{
    /// <summary>
    /// Handles writes of audit mileage.
    /// </summary>
    public interface IAuditMileageCommandService
    {
        #region insertToCorrectionMileage
        /// <summary>
        /// This method for Audit Mileage data insert into Correction Mileage Table
        /// </summary>
        /// <param name="mileageDtos"></param>
        /// <param name="irpSessionContext"></param>
        /// <param name="remoteAddr"></param>
        /// <param name="commentList"></param>
        void insertToCorrectionMileage(List<MileageDto> mileageDtos, SessionContext irpSessionContext, string remoteAddr, List<CommentDtoVO> commentList, SupplementDto supplementDto=null);
        #endregion
    }
}
