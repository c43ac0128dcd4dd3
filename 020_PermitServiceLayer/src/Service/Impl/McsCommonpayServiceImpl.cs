/*
 * Service over the common-pay DAO for McsCommonPayDto records. It inserts and updates a record
 * after stamping its audit fields from the current session, reads one record by session id or by
 * invoice number, and deletes by session id. Each call fetches the DAO from odowDaoFactory at the
 * point of use. Any failure is logged as fatal with its inputs and rethrown as a plain Exception
 * wrapping the original, rather than as a BusinessException.
 */
using GenDataLayer.Dao ;
using GenServiceLayer.service;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;

using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Transactions;

namespace PermitServiceLayer.Service.Impl
{
    public class McsCommonpayServiceImpl : McsCommonPayService
    {
        private static AppLogger logger = new AppLogger(typeof(McsCommonpayServiceImpl));

        public void insertMcsCommonPayDto(McsCommonPayDto commonPayDto)
        {
            logger.debug("Entering McsCommonpayServiceImpl.insertMcsCommonPayDto()");
            AppErrors appErrors = new AppErrors();
            // The session is read on each call, so the stamped user id follows whoever is current
            // when the method runs.
            SessionContext context = ODOWSettings.SessionContext;
            try
            {
                // Audit stamps are set on the caller's own dto, so the caller sees the new
                // LastUpdTs and LastUpdUserid after the call; DateTime.Now gives local time.
                commonPayDto.LastUpdTs = DateTime.Now;
                // The user id is stored upper-cased; a null user id throws here and is reported
                // the same way as a DAO failure.
                commonPayDto.LastUpdUserid = context.getUserId().ToUpper();

                odowDaoFactory.getMcsCommonPayDao().insertMcsCommonPayDto(commonPayDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommonpayServiceImpl.insertMcsCommonPayDto()-Data[" + StringUtil.InvokeMethods(commonPayDto) + "]" + e.Message, e);
                throw new Exception("Exception in McsCommonpayServiceImpl.insertMcsCommonPayDto():" + e.Message, e);
            }
            logger.debug("Exiting McsCommonpayServiceImpl.insertMcsCommonPayDto()");
        }

        public McsCommonPayDto getMcsCommonPayDto(int sessionId)
        {
            logger.debug("Entering McsCommonpayServiceImpl.getMcsCommonPayDto()");
            Dictionary<string, Object> context = new Dictionary<string, object>();

            context.Add("sessionId", sessionId); 

            // On success the DAO result always replaces this new dto, so a null from the DAO is
            // returned as null; on failure the method throws rather than returning it.
            McsCommonPayDto commonDto  = new McsCommonPayDto();
            try
            {
                commonDto = odowDaoFactory.getMcsCommonPayDao().getMcsCommonPayDto(sessionId); 
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommonpayServiceImpl.getMcsCommonPayDto()-Data[" + StringUtil.GiveStringOfParas(context) + "]" + e.Message, e);
                throw new Exception("Exception in McsCommonpayServiceImpl.getMcsCommonPayDto():" + e.Message, e);
            }
            logger.debug("Exiting McsCommonpayServiceImpl.getMcsCommonPayDto()");
            return commonDto ;
        }
        public void deleteMcsCommonPayDto(int SessionId)
        {
            logger.debug("Entering McsCommonpayServiceImpl.getMcsCommonPayDto()");
            Dictionary<string, Object> context = new Dictionary<string, object>();

            context.Add("SessionId", SessionId);

            try
            {
                // Deletes by session id; this layer neither checks that a row exists nor reports
                // how many rows were removed.
                odowDaoFactory.getMcsCommonPayDao().deleteMcsCommonPayDtoBySessionId(SessionId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommonpayServiceImpl.getMcsCommonPayDto()-Data[" + StringUtil.GiveStringOfParas(context) + "]" + e.Message, e);
                throw new Exception("Exception in McsCommonpayServiceImpl.getMcsCommonPayDto():" + e.Message, e);
            }
            logger.debug("Exiting McsCommonpayServiceImpl.getMcsCommonPayDto()");
         
        }

        public void updateMcsCommonPay(McsCommonPayDto commonPayDto)
        {
            logger.debug("Entering McsCommonpayServiceImpl.insertMcsCommonPayDto()");
            AppErrors appErrors = new AppErrors();
            SessionContext context = ODOWSettings.SessionContext;
            try
            {
                // Same stamping as insertMcsCommonPayDto, so an update also overwrites LastUpdTs
                // and LastUpdUserid with the current time and the upper-cased session user.
                commonPayDto.LastUpdTs = DateTime.Now;
                commonPayDto.LastUpdUserid = context.getUserId().ToUpper();

                odowDaoFactory.getMcsCommonPayDao().updateMcsCommonPayDto(commonPayDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommonpayServiceImpl.insertMcsCommonPayDto()-Data[" + StringUtil.InvokeMethods(commonPayDto) + "]" + e.Message, e);
                throw new Exception("Exception in McsCommonpayServiceImpl.insertMcsCommonPayDto():" + e.Message, e);
            }
            logger.debug("Exiting McsCommonpayServiceImpl.insertMcsCommonPayDto()");
        }

        public McsCommonPayDto getMcsCommonPayDtobyInvoiceNbr(int invoiceNbr)
        {
            logger.debug("Entering McsCommonpayServiceImpl.getMcsCommonPayDto()");
            Dictionary<string, Object> context = new Dictionary<string, object>();

            context.Add("sessionId", invoiceNbr);

            McsCommonPayDto commonDto = new McsCommonPayDto();
            try
            {
                // The lookup key here is the invoice number rather than the session id; as in
                // getMcsCommonPayDto, the DAO result replaces the placeholder dto.
                commonDto = odowDaoFactory.getMcsCommonPayDao().getMcsCommonPayDtobyInvoiceNbr(invoiceNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsCommonpayServiceImpl.getMcsCommonPayDto()-Data[" + StringUtil.GiveStringOfParas(context) + "]" + e.Message, e);
                throw new Exception("Exception in McsCommonpayServiceImpl.getMcsCommonPayDto():" + e.Message, e);
            }
            logger.debug("Exiting McsCommonpayServiceImpl.getMcsCommonPayDto()");
            return commonDto;
        }
    }
}
