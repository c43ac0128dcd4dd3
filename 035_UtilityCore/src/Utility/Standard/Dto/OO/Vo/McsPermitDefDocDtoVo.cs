/*
 * Extends the permit document DTO with screen state: a delete check flag, a status text with a map
 * of document statuses, a reference number, and a received flag and date. It is built either empty
 * or from a base DTO, whose values it copies field by field.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.OO;

namespace Utility.Standard.Dto.OO.Vo
{
    public class McsPermitDefDocDtoVo : McsPermitDefDocDto
    {
        /// <summary>
        /// Backs ChkDeleDte and is false until set.
        /// </summary>
        private bool chkDelete;
        /// <summary>
        /// Neither constructor creates this map, so it stays null until a caller assigns one.
        /// </summary>
        private Dictionary<string, string> documentStatuses;
        private string status;
        private int documentRefNo;

        /// <summary>
        /// Leaves every base and added member at its default.
        /// </summary>
        public McsPermitDefDocDtoVo()
        {
        }

        /// <summary>
        /// Copies only the listed base members into the new object. The fields added by this class
        /// keep their default values.
        /// </summary>
        public McsPermitDefDocDtoVo(McsPermitDefDocDto mcsPermitDefDocDto)
        {
            // A null argument throws NullReferenceException at this first read.
            this.BaseJur = mcsPermitDefDocDto.BaseJur;
            this.DocDesc = mcsPermitDefDocDto.DocDesc;
            this.DocId = mcsPermitDefDocDto.DocId;
            this.DocName = mcsPermitDefDocDto.DocName;
            this.IsMandatory = mcsPermitDefDocDto.IsMandatory;
            this.LastUpdTs = mcsPermitDefDocDto.LastUpdTs;
            this.LastUpdUserid = mcsPermitDefDocDto.LastUpdUserid;
            this.OfficeId = mcsPermitDefDocDto.OfficeId;
            this.PermitCd = mcsPermitDefDocDto.PermitCd;
            this.PermitSeqNbr = mcsPermitDefDocDto.PermitSeqNbr;
            this.IsMandatoryForAmendment = mcsPermitDefDocDto.IsMandatoryForAmendment;
            this.IsMandatoryForCancellation = mcsPermitDefDocDto.IsMandatoryForCancellation;
            this.IsMandatoryForHold = mcsPermitDefDocDto.IsMandatoryForHold;
            this.IsMandatoryForNew = mcsPermitDefDocDto.IsMandatoryForNew;
            this.IsMandatoryForRenewal = mcsPermitDefDocDto.IsMandatoryForRenewal;
            this.IsMandatoryForReplacement = mcsPermitDefDocDto.IsMandatoryForReplacement;
        }

        /// <summary>
        /// The property name ChkDeleDte is part of the public surface, so renaming it would break
        /// callers and bindings.
        /// </summary>
        public bool ChkDeleDte
        {
            get
            {
                return chkDelete;
            }

            set
            {
                chkDelete = value;
            }
        }

        public Dictionary<string, string> DocumentStatuses
        {
            get
            {
                return documentStatuses;
            }

            set
            {
                documentStatuses = value;
            }
        }

        /// <summary>
        /// Plain text, separate from DocumentStatuses; nothing here ties the two together.
        /// </summary>
        public string Status
        {
            get
            {
                return status;
            }

            set
            {
                status = value;
            }
        }

        /// <summary>
        /// An int, so an unset reference reads 0, not null.
        /// </summary>
        public int DocumentRefNo
        {
            get
            {
                return documentRefNo;
            }

            set
            {
                documentRefNo = value;
            }
        }

        /// <summary>
        /// The copy constructor does not fill this, so it is null until set.
        /// </summary>
        public string ReceivedF { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so when unset it holds DateTime.MinValue, and the copy
        /// constructor never sets it.
        /// </summary>
        public System.DateTime ReceivedDt { get; set; }
}
}
