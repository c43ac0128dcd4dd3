/*
 * Declares a file-generation operation driven by a from and to date range and a BatchResponse, and
 * a bulk insert that takes a list of DestinyDto; neither returns a value.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;


namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IDestinyCommandService
    {
        void generateFileForDestiny(SessionContext context, DateTime fromDate, DateTime toDate,
                                    BatchResponse batchresponse);
        void insertDestinyDtos(List<DestinyDto> destinyDtos);

      }
}
