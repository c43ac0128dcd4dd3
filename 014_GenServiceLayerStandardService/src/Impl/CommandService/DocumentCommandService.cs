/*
 * Forwards document and document-relation writes to four DAOs: McsDocumentDao for the document
 * itself, and one each for its IRP, IFTA and CPARS relation records. Every public method calls
 * exactly one DAO method with its argument unchanged and logs entry and exit at debug level. On
 * failure it logs the full exception at fatal level and rethrows it wrapped in a plain Exception
 * that keeps the original as InnerException. The class keeps no state besides the injected DAOs
 * and does not link a document to its relations, so any needed order of calls is up to the caller.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.IFTA;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class DocumentCommandService : IDocumentCommandService
    {
        readonly McsDocumentDao _McsDocumentDao;
        readonly McsDocumentRelIrpDao _McsDocumentRelIrpDao;
        readonly McsDocumentRelIftaDao _McsDocumentRelIftaDao;
        readonly McsDocumentRelCparsDao _McsDocumentRelCparsDao;

        /// <summary>
        /// The constructor stores the four DAOs without checks. A null one fails only when a method
        /// that uses it is called, and that failure then surfaces through the wrapping catch.
        /// </summary>
        public DocumentCommandService(McsDocumentDao mcsDocumentDao,McsDocumentRelIrpDao mcsDocumentRelIrpDao,McsDocumentRelIftaDao mcsDocumentRelIftaDao, McsDocumentRelCparsDao mcsDocumentRelCparsDao)
        {
            _McsDocumentDao = mcsDocumentDao;
            _McsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _McsDocumentRelIftaDao = mcsDocumentRelIftaDao;
            _McsDocumentRelCparsDao = mcsDocumentRelCparsDao;
        }

        public void insertMcsDocumentDto(McsDocumentDto mcsDocumentDto)
        {
            Applogger.debug("Entering DocumentServiceImpl.insertMcsDocumentDto()");
            // The exit message is logged only on success, since each catch in this class ends by
            // throwing.
            try
            {
                _McsDocumentDao.insertMcsDocumentDto(mcsDocumentDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.insertMcsDocumentDto():" + ex?.ToString());
                // Callers get System.Exception rather than the DAO's own exception type, so they
                // must inspect InnerException to tell failures apart.
                throw new Exception("Exception in DocumentServiceImpl.insertMcsDocumentDto():" + ex.Message, ex);
            }
            finally
            {
            }

            Applogger.debug("Exiting DocumentServiceImpl.insertMcsDocumentDto()");
        }

        /// <summary>
        /// Only the IRP relation DAO is called here; no document row is written.
        /// </summary>
        public void insertMcsDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocumentRelIrpDto)
        {
            Applogger.debug("Entering DocumentServiceImpl.insertMcsDocumentRelIrpDto()");
            try
            {
                _McsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.insertMcsDocumentRelIrpDto():" + ex?.ToString());
                throw new Exception("Exception in DocumentServiceImpl.insertMcsDocumentRelIrpDto():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DocumentServiceImpl.insertMcsDocumentRelIrpDto()");
        }

        /// <summary>
        /// Updates go through the same DAO as inserts and pass the whole DTO.
        /// </summary>
        public void updateMcsDocumentDto(McsDocumentDto mcsDocumentDto)
        {
            Applogger.debug("Entering DocumentServiceImpl.updateMcsDocumentDto()");
            try
            {
                // This call reaches no relation DAO. Each relation kind has its own update method,
                // except CPARS, which has none here.
                _McsDocumentDao.updateMcsDocumentDto(mcsDocumentDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.updateMcsDocumentDto():" + ex?.ToString());
                throw new Exception("Exception in DocumentServiceImpl.updateMcsDocumentDto():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DocumentServiceImpl.updateMcsDocumentDto()");
        }

        public void updateMcsDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocumentRelIrpDto)
        {
            Applogger.debug("Entering DocumentServiceImpl.updateMcsDocumentRelIrpDto()");
            try
            {
                // The IRP update passes the DTO exactly as given; no document fields are changed
                // alongside it.
                _McsDocumentRelIrpDao.updateMcsDocumentRelIrpDto(mcsDocumentRelIrpDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.updateMcsDocumentRelIrpDto():" + ex?.ToString());
                throw new Exception("Exception in DocumentServiceImpl.updateMcsDocumentRelIrpDto():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DocumentServiceImpl.updateMcsDocumentRelIrpDto()");
        }

        /// <summary>
        /// Deletes through McsDocumentDao by document number only and calls no relation DAO. The
        /// IRP and IFTA deletes are separate calls.
        /// </summary>
        public void deleteMcsDocumentDto(int docNo)
        {
            Applogger.debug("Entering DocumentServiceImpl.deleteMcsDocumentDto()");
            try
            {
                _McsDocumentDao.deleteMcsDocumentDto(docNo);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.deleteMcsDocumentDto():" + ex?.ToString());
                throw new Exception("Exception in DocumentServiceImpl.deleteMcsDocumentDto():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DocumentServiceImpl.deleteMcsDocumentDto()");
        }

        /// <summary>
        /// Deletes IRP relation data by document number and returns nothing, unlike the IFTA
        /// delete.
        /// </summary>
        public void deleteMcsDocumentRelIrpDto(int docNo)
        {
            Applogger.debug("Entering DocumentServiceImpl.deleteMcsDocumentRelIrpDto()");
            try
            {
                _McsDocumentRelIrpDao.deleteMcsDocumentRelIrpDto(docNo);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.deleteMcsDocumentRelIrpDto():" + ex?.ToString());
                throw new Exception("Exception in DocumentServiceImpl.deleteMcsDocumentRelIrpDto():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DocumentServiceImpl.deleteMcsDocumentRelIrpDto()");
        }

        /// <summary>
        /// CPARS relations can only be inserted through this class; it has no update or delete for
        /// them.
        /// </summary>
        public void insertMcsDocumentRelCparsDto(McsDocumentRelCparsDto mcsDocRelCparsDto)
        {
            Applogger.debug("Entering DocumentServiceImpl.insertMcsDocumentRelCparsDto()");
            try
            {
                _McsDocumentRelCparsDao.insertMcsDocumentRelCparsDto(mcsDocRelCparsDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.insertMcsDocumentRelCparsDto():" + ex?.ToString());
                throw new Exception("Exception in DocumentServiceImpl.insertMcsDocumentRelCparsDto():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DocumentServiceImpl.insertMcsDocumentRelCparsDto()");
        }

        /// <summary>
        /// Inserts an IFTA relation through McsDocumentRelIftaDao alone.
        /// </summary>
        public void insertMcsDocumentRelIftaDto(McsDocumentRelIftaDto mcsDocumentRelIftaDto)
        {
            Applogger.debug("Entering in DocumentServiceImpl.insertMcsDocumentRelIftaDto()");
            try
            {
                _McsDocumentRelIftaDao.insertMcsDocumentRelIftaDto(mcsDocumentRelIftaDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.insertMcsDocumentRelIftaDto():" + ex?.ToString());
                throw new Exception("Exception in DocumentServiceImpl.insertMcsDocumentRelIftaDto():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DocumentServiceImpl.insertMcsDocumentRelIftaDto()");
        }

        /// <summary>
        /// Mirrors the IFTA insert, using the DAO's update call instead.
        /// </summary>
        public void updateMcsDocumentRelIftaDto(McsDocumentRelIftaDto mcsDocumentRelIftaDto)
        {
            Applogger.debug("Entering in DocumentServiceImpl.updateMcsDocumentRelIftaDto()");
            try
            {
                _McsDocumentRelIftaDao.updateMcsDocumentRelIftaDto(mcsDocumentRelIftaDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.updateMcsDocumentRelIftaDto():" + ex?.ToString());
                throw new Exception("Exception in DocumentServiceImpl.updateMcsDocumentRelIftaDto():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DocumentServiceImpl.updateMcsDocumentRelIftaDto()");
        }

        /// <summary>
        /// Returns the DAO's int result unchanged. When the delete fails, a caller gets no value,
        /// only the wrapped exception.
        /// </summary>
        public int deleteMcsDocumentRelIftaDtoByDocNbr(int DocumentNbr)
        {
            Applogger.debug("Entering in DocumentServiceImpl.deleteMcsDocumentRelIftaDtoByDocNbr()");

            // Declared without a value; the compiler accepts the return below because the catch
            // always throws, so result is set whenever control reaches it.
            int result;

            try
            {
                result = _McsDocumentRelIftaDao.deleteMcsDocumentRelIftaDtoByDocNbr(DocumentNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DocumentServiceImpl.deleteMcsDocumentRelIftaDtoByDocNbr():" + ex?.ToString());
                throw new Exception("Exception in DocumentServiceImpl.deleteMcsDocumentRelIftaDtoByDocNbr():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DocumentServiceImpl.deleteMcsDocumentRelIftaDtoByDocNbr()");

            return result;
        }
        /// <summary>
        /// The logger is static, so one instance is shared by all objects of this class and exists
        /// before any method runs.
        /// </summary>
        static readonly AppLogger Applogger = new AppLogger(typeof(DocumentCommandService));

    }
}
