/*
 * Holds AuthMvtOfE, AuthMvtOfF, a permit name, a selection flag and a sequence number. One
 * constructor takes these from a list of permit definition entries, matched by PropertyId.
 */
using System.Collections.Generic;
using System.Linq;

namespace GenUtil.Dto.OO.Vo
{
    public class SvcAuthMvtOfDto
    {
        #region Members
        private string authMvtOfE;
        private string authMvtOfF;
        private string genSvcPermitName;
        private bool isSelect = false;
        private int seqNbr = 0;
        #endregion

        public SvcAuthMvtOfDto()
        {
        }

        /// <summary>
        /// The list must not be null, since Count is read first; an empty list leaves every
        /// property at its default.
        /// </summary>
        public SvcAuthMvtOfDto(List<CdPermitDefinitionDto> cdPermitDefinitionDtoList)
        {
            if (cdPermitDefinitionDtoList.Count > 0)
            {
                // Each lookup takes the first entry with the given PropertyId; when none matches,
                // ?. yields null for the strings.
                AuthMvtOfE =
                    cdPermitDefinitionDtoList.Where(a => a.PropertyId == 142).FirstOrDefault()?.
                        PropertyValue;

                AuthMvtOfF =
                    cdPermitDefinitionDtoList.Where(a => a.PropertyId == 143).FirstOrDefault()?.
                        PropertyValue;

                GenSvcPermitName =
                    cdPermitDefinitionDtoList.Where(a => a.PropertyId == 142).FirstOrDefault()?.
                        GenSvcPermitName;
                // ?? 0 turns a missing entry into 0, so SeqNbr stays 0 when no entry has
                // PropertyId 142.
                SeqNbr = cdPermitDefinitionDtoList.Where(a => a.PropertyId == 142).FirstOrDefault()?.DefinitionSeqNbr ?? 0;
            }
        }

        #region Properties

        public string AuthMvtOfE
        {
            get { return authMvtOfE; }
            set { authMvtOfE = value; }
        }

        public string AuthMvtOfF
        {
            get { return authMvtOfF; }
            set { authMvtOfF = value; }
        }

        public string GenSvcPermitName
        {
            get { return genSvcPermitName; }
            set { genSvcPermitName = value; }
        }

        public bool IsSelect
        {
            get { return isSelect; }
            set { isSelect = value; }
        }

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

        #endregion
    }
}
