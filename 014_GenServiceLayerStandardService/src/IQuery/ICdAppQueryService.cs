/*
 * Declares application code lookups: the full list, one entry by id, and a program area found by
 * its description.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICdAppQueryService
    {
        List<CdAppDto> getCdAppDtoList();
        CdAppDto getCdAppDto(string appId);
        string getProgAreaFromDesc(string progareadesc);
    }
}
