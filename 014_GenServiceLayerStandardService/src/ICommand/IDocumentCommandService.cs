/*
 * Declares writes for document records and for their links to IFTA, IRP and CPARS data, each using
 * the matching Dto type.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;


namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IDocumentCommandService
    {
        void insertMcsDocumentRelIftaDto(McsDocumentRelIftaDto mcsDocumentRelIftaDto);
        void updateMcsDocumentRelIftaDto(McsDocumentRelIftaDto mcsDocumentRelIftaDto);
        /// <summary>
        /// Only this delete returns an int; the document delete and the IRP link delete return
        /// nothing.
        /// </summary>
        int deleteMcsDocumentRelIftaDtoByDocNbr(int DocumentNbr);
        void insertMcsDocumentDto(McsDocumentDto mcsDocumentDto);

        void insertMcsDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocumentRelIrpDto);
        void updateMcsDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocumentRelIrpDto);
        void updateMcsDocumentDto(McsDocumentDto mcsDocumentDto);
        /// <summary>
        /// The document delete and the IRP link delete both take a document number; the CPARS link
        /// has only an insert.
        /// </summary>
        void deleteMcsDocumentDto(int docNo);
        void deleteMcsDocumentRelIrpDto(int docNo);
        void insertMcsDocumentRelCparsDto(McsDocumentRelCparsDto mcsDocRelCparsDto);
    }
}
