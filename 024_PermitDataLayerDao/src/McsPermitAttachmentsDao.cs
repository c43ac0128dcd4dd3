/*
 * Declares permit attachments identified by account, attachment id, permit year, code, sequence,
 * supplement number and month.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitAttachmentsDao
    {
        void insertMcsPermitAttachmentsDto(McsPermitAttachmentsDto mcsPermitAttachmentsDto);
        /// <summary>
        /// The key order is permitCcyy, permitCd, seqNbr, supNbr, permitMm; permitCcyy, supNbr and
        /// permitMm are all short, so a swap compiles.
        /// </summary>
        McsPermitAttachmentsDto getMcsPermitAttachmentsDto(int accountNbr, int attachmentId, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm);
        void updateMcsPermitAttachmentsDto(McsPermitAttachmentsDto mcsPermitAttachmentsDto);
        void deleteMcsPermitAttachmentsDto(int accountNbr, int attachmentId, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm);
        /// <summary>
        /// Takes the get and delete key without attachmentId and returns a List instead of one DTO.
        /// </summary>
        List<McsPermitAttachmentsDto> getMcsPermitAttachmentsDtoBySuppliment(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm);
    }
}
