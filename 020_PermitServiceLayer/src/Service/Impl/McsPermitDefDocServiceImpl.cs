/*
 * Reads permit definition document records for a jurisdiction, permit code and sequence number
 * through the DAO from odowDaoFactory. The Max variant also sets each record's IsMandatory to YES
 * or NO from the per-transaction boolean that matches transType. The read methods catch only
 * DbException: they log it as fatal with the formatted parameters and rethrow it wrapped in a
 * plain Exception. Any other exception reaches the caller unwrapped.
 */
using System;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using GenUtil.Dto;
using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service.Impl {
    /**Last. Manual, do not use Tool.*/
    public class McsPermitDefDocServiceImpl : McsPermitDefDocService {

        /**Manual End*/

        private static AppLogger logger = new AppLogger(typeof(McsPermitDefDocServiceImpl));
        // Normal Methods

        public void insertMcsPermitDefDocDto(McsPermitDefDocDto mcsPermitDefDocDto) {
        }

        public List<McsPermitDefDocDto> getMcsPermitDefDocDto(string baseJur, string permitCd, int permitSeqNbr) {
            logger.debug("Entering McsPermitDefDocServiceImpl.getMcsPermitDefDocDto()");
            // The map is used only to format the parameters into the fatal log message. It is
            // built before the try block so the catch block can use it.
            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("baseJur", baseJur);
            map.Add("permitCd", permitCd);
            map.Add("permitSeqNbr", permitSeqNbr);

            List<McsPermitDefDocDto> results = null;
            try {
                // The DAO result is cast to List and returned as is, so an empty list or null from
                // the DAO reaches the caller unchanged.
                results = (List<McsPermitDefDocDto>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitDefDocDao().getMcsPermitDefDocDto(baseJur, permitCd, permitSeqNbr);
            } catch (System.Data.Common.DbException ex) {
                logger.fatal("Exception in McsPermitDefDocServiceImpl.getMcsPermitDefDocDto()-Data[" + StringUtil.GiveStringOfParas(map) + "]:" + ex.Message);
                throw new Exception("Exception in McsPermitDefDocServiceImpl.getMcsPermitDefDocDto():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitDefDocServiceImpl.getMcsPermitDefDocDto()");
            return results;
        }

        public List<McsPermitDefDocDto> getMcsPermitDefDocDtoMax(string baseJur, string permitCd, int permitSeNbr, string transType) {
            logger.debug("Entering McsPermitDefDocServiceImpl.getMcsPermitDefDocDtoMax()");
            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("baseJur", baseJur);
            map.Add("permitCd", permitCd);
            // The key stays "permitSeqNbr" even though the parameter is named permitSeNbr, so log
            // output matches the other method. transType is not logged.
            map.Add("permitSeqNbr", permitSeNbr);

            List<McsPermitDefDocDto> results = null;
            try {
                results = (List<McsPermitDefDocDto>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitDefDocDao().getMcsPermitDefDocDtoMax(baseJur, permitCd, permitSeNbr);
                // The branches are tested in order and the first match decides. NEW_REQUEST and
                // NEW_PERMIT both use IsMandatoryForNew. If transType matches none of the
                // branches, IsMandatory keeps whatever value the DAO set.
                if (StringUtil.equalsIgnoreCaseOr(transType, new string[] { ODOWConstants.PermitSupplementType.NEW_REQUEST, ODOWConstants.PermitSupplementType.NEW_PERMIT })) {
                    // Example: with transType NEW_PERMIT, a record with IsMandatoryForNew true
                    // gets IsMandatory = Constants.YES, and one with false gets Constants.NO. The
                    // list must not be null here, because the NullReferenceException that ForEach
                    // would throw is not a DbException and escapes the handler.
                    results.ForEach(dto => dto.IsMandatory = dto.IsMandatoryForNew ? Constants.YES : Constants.NO);
                } else if (StringUtil.equalsIgnoreCase(transType, ODOWConstants.PermitSupplementType.RENEW_PERMIT)) {
                    results.ForEach(dto => dto.IsMandatory = dto.IsMandatoryForRenewal ? Constants.YES : Constants.NO);
                } else if (StringUtil.equalsIgnoreCase(transType, ODOWConstants.PermitSupplementType.REPLACEMENT)) {
                    results.ForEach(dto => dto.IsMandatory = dto.IsMandatoryForReplacement ? Constants.YES : Constants.NO);
                } else if (StringUtil.equalsIgnoreCase(transType, ODOWConstants.PermitSupplementType.AMEND_PERMIT)) {
                    results.ForEach(dto => dto.IsMandatory = dto.IsMandatoryForAmendment ? Constants.YES : Constants.NO);
                } else if (StringUtil.equalsIgnoreCase(transType, ODOWConstants.PermitSupplementType.HOLD_PERMIT)) {
                    results.ForEach(dto => dto.IsMandatory = dto.IsMandatoryForHold ? Constants.YES : Constants.NO);
                } else if (StringUtil.equalsIgnoreCase(transType, ODOWConstants.PermitSupplementType.CANCEL_PERMIT)) {
                    results.ForEach(dto => dto.IsMandatory = dto.IsMandatoryForCancellation ? Constants.YES : Constants.NO);
                }
            } catch (System.Data.Common.DbException ex) {
                // Same log and wrap pattern as getMcsPermitDefDocDto: the caller gets a plain
                // Exception with the DbException as its inner exception.
                logger.fatal("Exception in McsPermitDefDocServiceImpl.getMcsPermitDefDocDtoMax()-Data[" + StringUtil.GiveStringOfParas(map) + "]:" + ex.Message);
                throw new Exception("Exception in McsPermitDefDocServiceImpl.getMcsPermitDefDocDtoMax():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitDefDocServiceImpl.getMcsPermitDefDocDtoMax()");
            return results;
        }

        public void updateMcsPermitDefDocDto(McsPermitDefDocDto mcsPermitDefDocDto) {
        }

        public void deleteMcsPermitDefDocDto(string baseJur, int docId, string permitCd, int permitSeqNbr) {
        }
    }//end of class
}//end of namespace
