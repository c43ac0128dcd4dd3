/*
 * Stamps a file-upload DTO with audit data taken from the session. insertMcsFileUploadDto sets the
 * creation, end and last-update times and user ids, plus the office and workstation, directly on
 * the object passed in. It makes no DAO call, so the caller sees the changes through its own
 * reference. Each time value reads the clock separately, and a null DTO or context ends up as the
 * wrapped exception.
 */
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class AuditCommandService : IAuditCommandService
    {
        private static readonly AppLogger Applogger = new AppLogger(typeof(AuditCommandService));
        private readonly IUtilSettings utilSettings;

        public AuditCommandService(IUtilSettings utilSettings)
        {
            this.utilSettings = utilSettings;
        }

        public void insertMcsFileUploadDto(McsFileUploadDto mcsFileUploadDto, SessionContext context)
        {
            Applogger.debug("Entering AuditServiceImpl.insertMcsFileUploadDto()");

            try
            {
                mcsFileUploadDto.CreateTs = System.DateTime.Now;
                mcsFileUploadDto.CreateUserid = context.UserId;
                mcsFileUploadDto.EndTs = System.DateTime.Now;
                mcsFileUploadDto.LastUpdTs = System.DateTime.Now;
                mcsFileUploadDto.LastUpdUserid = context.UserId;
                mcsFileUploadDto.OfficeId = context.OfficeId;
                mcsFileUploadDto.WorkStationId = context.WorkstationId;


            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in AuditServiceImpl.insertMcsFileUploadDto():" + ex);
                throw new Exception("Exception in AuditServiceImpl.insertMcsFileUploadDto():" + ex.Message, ex);
            }
            finally
            {
            }
            Applogger.debug("Exiting AuditServiceImpl.insertMcsFileUploadDto()");
        }

    }
}
