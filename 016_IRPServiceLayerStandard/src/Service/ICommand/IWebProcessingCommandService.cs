/*
 * Declares operations on McsIrWebProcessDto records: insert returns nothing, while update,
 * updateTaxReturnWebProRecord and updateByUID return an int whose meaning the implementation
 * defines.
 */
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IWebProcessingCommandService
    {
        void insert(McsIrWebProcessDto webProcessingDto);

        int update(McsIrWebProcessDto webProcessingDto);

        void deleteRecordForExternalUser(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short suppNo);

        int updateTaxReturnWebProRecord(McsIrWebProcessDto webProcessingDto);

        /// <summary>
        /// Receives the new record, the session and the old record together, in that order.
        /// </summary>
        int updateByUID(McsIrWebProcessDto newWebProcessingDto, SessionContext SessionContext, McsIrWebProcessDto oldWebProcessingDto);
        void updateWebprocessingDet(SessionContext context, string status, string[] appType);
        void checkForDocumentsAndUpdateWbProcessing(int accountNbr, short fleetNo, short fleetExpCCYY, short fleetExpMM, short supNo, SessionContext context);
    }
}
