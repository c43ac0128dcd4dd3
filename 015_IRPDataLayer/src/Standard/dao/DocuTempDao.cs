using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Temporary document-tracking rows grouped by session id; paging, search and removal all act
    /// on one session's rows.
    /// </summary>
    public interface DocuTempDao
    {
        DocuTempDto[] fetchAllCollectedDocuTempDto(string sortExpression, SortDirection sortDirection,
           int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string VehId);

        /// <summary>
        /// Takes a range and a session id, while the overload below takes only the dto.
        /// </summary>
        int insertDocuTemp(DocuTempDto docuTempDto, int range, string sessionID);

        DocuTempDto[] fetchDocuTrackingToFill(string sortExpression, SortDirection sortDirection,
           int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo);

        /// <summary>
        /// pageNo picks one page of the session's rows; findMaxPageNo gives the upper bound.
        /// </summary>
        DocuTempDto[] fetchDocuTempDto(string sessionId, int sort, int pageNo);

        DocuTempDto[] searchUnitVinPlate(string sessionId, string unitNo, string vinId, string plateNo);

        /// <summary>
        /// Clears one session's rows; removeAllDocuTempDetails clears every session.
        /// </summary>
        int removeDocuTempDetails(string sessionId);

        int removeAllDocuTempDetails();

        int findMaxPageNo(string sessionId);

        int updateDocuTempTableDetails(DocuTempDto docuTempDto);

        int updateVehSuppTable(DocuTempDto docuTempDto);

        DocuTempDto[] fetchAllDetailsDocuTempDto(string sessionId);

        /// <summary>
        /// Status narrows the match for one vehicle under the full fleet and supplement key.
        /// </summary>
        DocuTempDto fetchDetailsVehId(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string vehId, string status);
        
        /// <summary>
        /// Renumbers pages for a session after a sort change, so must run before fetchDocuTempDto
        /// reads by page.
        /// </summary>
        void refreshDocuTempPageNumber(string sortExpression, SortDirection sortDirection, string sessionId, int pageSize);

        void insertDocuTemp(DocuTempDto docuTempDto);

        /**
         * <summary>
         * Checks the IRP_DOCUMENT_TRACKING table and fetches record based on the input params.
         * </summary>
         * <param name="accNo">The account number</param>
         * <param name="flNo">The fleet number</param>
         * <param name="flYear">The fleet expiration year</param>
         * <param name="flMonth">The fleet expiration month</param>
         * <param name="supNo">The supplement number</param>
         * <param name="vin">The VIN for the vehicle</param>
         * <returns>A <c>DocuTempDto</c> class instance.</returns> 
         */
        DocuTempDto fetchDocumentDetailForInvoice(int accNo, short flNo, short flYear, short flMonth, short supNo, string vin);
        
    }
}
