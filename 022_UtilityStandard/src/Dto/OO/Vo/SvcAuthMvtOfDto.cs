/*
 * Builds a view object from a list of permit definition rows by picking values out by property id.
 * The list constructor is the one that fills fields from data; the parameterless one leaves
 * everything at its defaults for callers to set.
 */
using System.Collections.Generic;
using System.Linq;

namespace Utility.Standard.Dto.OO.Vo
{
    public class SvcAuthMvtOfDto
    {

        public SvcAuthMvtOfDto() { }
        public SvcAuthMvtOfDto(List<CdPermitDefinitionDto>cdPermitDefinitionDtoList)
        {
            // The list must not be null, since Count is read first; an empty list skips every
            // lookup.
            if(cdPermitDefinitionDtoList.Count > 0)
            {
                // A value whose row (PropertyId 142 or 143) is missing from the list keeps its
                // default.
                AuthMvtOfE = cdPermitDefinitionDtoList.Where(a => a.PropertyId == 142).FirstOrDefault()?.PropertyValue;
                // Row 142 supplies AuthMvtOfE, GenSvcPermitName and SeqNbr, and row 143 supplies
                // AuthMvtOfF; when several rows share an id, the first in list order wins.
                AuthMvtOfF = cdPermitDefinitionDtoList.Where(a => a.PropertyId == 143).FirstOrDefault()?.PropertyValue;
                GenSvcPermitName = cdPermitDefinitionDtoList.Where(a => a.PropertyId == 142).FirstOrDefault()?.GenSvcPermitName;
                // The ?. makes the result nullable, and ?? 0 turns a missing 142 row into SeqNbr
                // 0.
                SeqNbr =cdPermitDefinitionDtoList.Where(a => a.PropertyId == 142).FirstOrDefault()?.DefinitionSeqNbr ?? 0;
            }

        }
        private string authMvtOfE;
        public string AuthMvtOfE
        {
            get { return authMvtOfE; }
            set { authMvtOfE = value; }
        }
        private string authMvtOfF;
        public string AuthMvtOfF
        {
            get { return authMvtOfF; }
            set { authMvtOfF = value; }
        }
        private string genSvcPermitName;
        public string GenSvcPermitName
        {
            get { return genSvcPermitName; }
            set { genSvcPermitName = value; }
        }
        /// <summary>
        /// IsSelect is never set from the list and stays false until a caller changes it.
        /// </summary>
        private bool isSelect;

        public bool IsSelect
        {
            get { return isSelect; }
            set { isSelect = value; }
        }
        private int seqNbr;

        public int SeqNbr
        {
            get { return seqNbr; }
            set { seqNbr = value; }
        }

    }
}
