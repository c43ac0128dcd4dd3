/*
 * Declares transaction log writes: a permit back-out, an update and an error update.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System.Collections;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface ITransLogCommandService
    {
        /// <summary>
        /// Takes extra parameters in an untyped Hashtable and returns an AppErrors.
        /// </summary>
        AppErrors permitBackOut(int transId, string programGrpId, SessionContext irpSessionContext, string path, string baseJuris, Hashtable addlParameters);

        void updateTransLogDto(TransLogDto translogDto);
        /// <summary>
        /// Identifies the entry by a service transaction id and a log uid, both long, and takes the
        /// row image text.
        /// </summary>
        void UpdateTranlogForError(long serviceTransID, long transLogUid, string Userid, string rowImageText);
    }
}
