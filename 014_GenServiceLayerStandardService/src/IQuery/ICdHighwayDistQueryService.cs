/*
 * Declares one lookup listing highway districts for a county code given as a string.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;


namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICdHighwayDistQueryService
    {
        List<CdHighwayDistDto> GetHighwayDistList(string countyCd);
    }
}
