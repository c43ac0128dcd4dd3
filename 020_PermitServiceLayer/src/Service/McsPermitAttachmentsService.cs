/*
 * Declares a single read of the attachment list for one supplement. The supplement is given by
 * account, year, permit code, sequence, supplement number and permit month.
 */
using GenUtil.Dto.OO;
using System;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface McsPermitAttachmentsService
    {
        System.Collections.Generic.List<McsPermitAttachmentsDto> getMcsPermitAttachmentsDtoBySuppliment(int accountNbr, short permitCcyy, String permitCd, int seqNbr, short supNbr, short permitMm);
    }
}
