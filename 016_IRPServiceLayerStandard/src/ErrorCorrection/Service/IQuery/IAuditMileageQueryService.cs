using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
{
    /// <summary>
    /// Reads and checks audit mileage for the session's fleet.
    /// </summary>
    public interface IAuditMileageQueryService
    {   
        #region fetchSupNb
        /// <summary>
		/// Fetch Supplement Nbr from Interstate table
		/// </summary>
		/// <returns></returns>
        SupplementDto[] fetchSupNbr(SessionContext irpSessionContext);
        #endregion
        #region Fetch Mileage details

        /// <summary>
		/// Fetch Mileage Details from Original table
		/// </summary>
		/// <returns></returns>
        CorrectionMileageDto[] fetchMileageDetails(SessionContext irpSessionContext, string countryCode);
        #endregion
        #region validate

        /// <summary>
		/// Validate Audit Mileage data
		/// </summary>
		/// <param name="mileageDtos">List MileageDto</param>
		/// <param name="irpSessionContext">SessionContext</param>
		/// <returns> AppErrors object </returns>
        AppErrors validate(List<MileageDto> mileageDtos, SessionContext irpSessionContext);

        /// <summary>
        /// Same shape as fetchMileageDetails, but the rows are read from the original mileage
        /// table.
        /// </summary>
        CorrectionMileageDto[] fetchMileageDetailsFromOriginal(SessionContext irpSessionContext, string countryCode);
        #endregion

    }
}
