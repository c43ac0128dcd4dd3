using System;
using System.Linq;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;
using GenUtil.Dto;
using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;

namespace PermitServiceLayer.Service.Impl {
    /**Last. Manual, do not use Tool.*/
    public class McsPermitLoadChartServiceImpl : McsPermitLoadChartService {

        /**Manual End*/

        private static AppLogger logger = new AppLogger(typeof(McsPermitLoadChartServiceImpl));

        // Normal Methods

        /// <summary>
        ///  This funciton will return list of Load Chart Dto
        /// </summary>
        /// <param name="baseJur">User Jurisdiction</param>
        /// <param name="permitCd">Permit Code</param>
        /// <param name="permitSeqNbr">Permit Sequence No</param>
        /// <returns>List of Load Chart Dtos</returns>
        public List<McsPermitLoadChartDtoVo> getMcsPermitLoadChartDtoVos(string baseJur, string permitCd, int permitSeqNbr) {
            logger.debug("Entering McsPermitLoadChartServiceImpl.getMcsPermitLoadChartDtoVos()");
            Dictionary<string, object> map = new Dictionary<string, object>();
            map.Add("baseJur", baseJur);
            map.Add("permitCd", permitCd);
            map.Add("permitSeqNbr", permitSeqNbr);
            List<McsPermitLoadChartDtoVo> results = null;
            //Calling the Dao Layer to get the Load Chart Dtos
            try {

                // Only DbException is wrapped; other failures propagate unchanged.
                results = (List<McsPermitLoadChartDtoVo>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartDao().getMcsPermitLoadChartDtoVos(baseJur, permitCd, permitSeqNbr);
            } catch (System.Data.Common.DbException ex) {
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.getMcsPermitLoadChartDtoVos()-Data[" + StringUtil.GiveStringOfParas(map) + "]:" + ex.Message);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.getMcsPermitLoadChartDtoVos():" + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitLoadChartServiceImpl.getMcsPermitLoadChartDtoVos()");
            //Returning List of Load Chart Dtos
            return results;
        }


        /// <summary>
        ///  This funciton will return list of Load Chart Dto
        /// </summary>
        /// <param name="baseJur">User Jurisdiction</param>
        /// <param name="permitCd">Permit Code</param>
        /// <param name="permitSeqNbr">Permit Sequence No</param>
        /// <returns>List of Load Chart Dtos</returns>
        public List<McsPermitLoadChartDto> getMcsPermitLoadChartDtos(string baseJur, string permitCd, int permitSeqNbr) {
            logger.debug("Entering McsPermitLoadChartServiceImpl.getMcsPermitLoadChartDto()");


            //Array to hold the Dtos
            List<McsPermitLoadChartDto> results = new List<McsPermitLoadChartDto>();

            //Calling the Dao Layer to get the Load Chart Dtos
            try {

                // The empty list created above is replaced by the DAO result, so an empty result
                // depends on what the DAO returns, not on this initialiser.
                results = (List<McsPermitLoadChartDto>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartDao().getMcsPermitLoadChartDtos(baseJur, permitCd, permitSeqNbr);
            } catch (Exception ex) {
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.getMcsPermitLoadChartDto():" + ex);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.getMcsPermitLoadChartDto():" + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitLoadChartServiceImpl.getMcsPermitLoadChartDto()");
            //Returning List of Load Chart Dtos
            return results;
        }



        /// <summary>
        ///  This funciton will return list of String main Load Types
        /// </summary>
        /// <param name="baseJur">User Jurisdiction</param>
        /// <param name="permitCd">Permit Code</param>
        /// <param name="permitSeqNbr">Permit Sequence No</param>
        /// <param name="LanguagePreference">Users Language Preference</param>
        /// <returns>List of load categories</returns>
        public List<string> getLoadCategoryByPermit(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference) {
            logger.debug("Entering McsPermitLoadChartServiceImpl.getLoadCategoryByPermit()");


            //Array to hold the Dtos
            List<string> results = new List<string>();


            //Calling the Dao Layer to get the Load Chart Dtos
            try {

                // Categories are returned in the text of LanguagePreference, so later lookups must
                // pass category values in that same language.
                results = (List<string>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartDao().getLoadCategoryByPermit(baseJur, permitCd, permitSeqNbr, LanguagePreference);
            } catch (Exception ex) {
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.getLoadCategoryByPermit():" + ex);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.getLoadCategoryByPermit():" + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitLoadChartServiceImpl.getLoadCategoryByPermit()");
            //Returning List of load categories
            return results;
        }
        /// <summary>
        ///  This funciton will return list of Sub load types for the corresponding Load Type
        /// </summary>
        /// <param name="category">category</param>
        /// <param name="baseJur">User Jurisdiction</param>
        /// <param name="permitCd">Permit Code</param>
        /// <param name="permitSeqNbr">Permit Sequence No</param>
        /// <param name="LanguagePreference">Users Language Preference</param>
        /// <returns>List of sub categories</returns>
        public List<string> getSubCategoryByCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string category) {
            logger.debug("Entering McsPermitLoadChartServiceImpl.getSubCategoryByCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string category)()");


            //Array to hold the Dtos
            List<string> results = new List<string>();

            //Calling the Dao Layer to get the Load Chart Dtos
            try {

                // category must be a value returned by getLoadCategoryByPermit for the same permit
                // and language.
                results = (List<string>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartDao().getSubCategoryByCategory(baseJur, permitCd, permitSeqNbr, LanguagePreference, category);
            } catch (Exception ex) {
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.getSubCategoryByCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string category)():" + ex);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.getSubCategoryByCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string category)():" + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitLoadChartServiceImpl.getSubCategoryByCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string category)()");
            //Returning List of sub categories
            return results;
        }

        /// <summary>
        ///  This funciton will return list of main Load Types based on Permit, Category, Subtype
        /// </summary>
        /// <param name="categoryVal">category</param>
        /// <param name="subCategoryVal">sub category</param>
        /// <param name="baseJur">User Jurisdiction</param>
        /// <param name="permitCd">Permit Code</param>
        /// <param name="permitSeqNbr">Permit Sequence No</param>
        /// <param name="LanguagePreference">Users Language Preference</param>
        /// <returns>List of collection of string</returns>
        public List<string> getLoadTypeBySubCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string categoryVal, string subCategoryVal) {
            logger.debug("Entering McsPermitLoadChartServiceImpl.getLoadTypeBySubCategory()");


            //Array to hold the Dtos
            List<string> results = new List<string>();


            //Calling the Dao Layer to get the Load Chart Dtos
            try {

                // The narrowing chain runs category, then sub category, then load type, each step
                // filtered by the values chosen before it.
                results = (List<string>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartDao().getLoadTypeBySubCategory(baseJur, permitCd, permitSeqNbr, LanguagePreference, categoryVal, subCategoryVal);
            } catch (Exception ex) {
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.getLoadTypeBySubCategory():" + ex);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.getLoadTypeBySubCategory():" + ex.Message, ex);
            }

            logger.debug("Exiting McsPermitLoadChartServiceImpl.getLoadTypeBySubCategory()");
            //Returning List of load types
            return results;
        }
        /// <summary>
        ///  This funciton will return list of equipment types based on Permit, Category, Subtype, types
        /// </summary>
        /// <param name="categoryVal">category</param>
        /// <param name="subCategoryVal">sub category</param>
        /// <param name="loadtypeVal">load type</param>
        /// <param name="baseJur">User Jurisdiction</param>
        /// <param name="permitCd">Permit Code</param>
        /// <param name="permitSeqNbr">Permit Sequence No</param>
        /// <param name="LanguagePreference">Users Language Preference</param>
        /// <returns>List of collection of string</returns>
        public List<string> getEquipmentTypeByLoadType(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string categoryVal, string subCategoryVal,string loadtypeVal) {
            logger.debug("Entering McsPermitLoadChartServiceImpl.getEquipmentTypeByLoadSubType()");
            //Array to hold the Dtos
            List<string> results = new List<string>();
            //Calling the Dao Layer to get the Load Chart Dtos
            try {

                // loadtypeVal must come from getLoadTypeBySubCategory for the same category and
                // sub category.
                results = (List<string>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartDao().getEquipmentTypeByLoadType(baseJur, permitCd, permitSeqNbr, LanguagePreference, categoryVal, subCategoryVal, loadtypeVal);
            } catch (Exception ex) {
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.getEquipmentTypeByLoadSubType():" + ex);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.getEquipmentTypeByLoadSubType():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitLoadChartServiceImpl.getEquipmentTypeByLoadSubType()");
            //Returning List of equipment types
            return results;
        }

        public McsPermitLoadChartDto GetMcwPermiLoadChartDtoByCombination(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string category, string subCategoryVal, string loadtype, string equipmenttype) {
            logger.debug("Entering McsPermitLoadChartServiceImpl.GetMcwPermiLoadChartDtoByCombinations()");
            //Calling the Dao Layer to get the Load Chart Dto for the combination
            McsPermitLoadChartDto results = null;
            try {
                // Returns null unless the DAO finds the one chart row for this category, sub
                // category, load type and equipment type.
                results = (McsPermitLoadChartDto)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartDao().GetMcwPermiLoadChartDtoByCombination(baseJur, permitCd, permitSeqNbr, LanguagePreference, category, subCategoryVal, loadtype, equipmenttype);
            } catch (Exception ex) {
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.GetMcwPermiLoadChartDtoByCombinations():" + ex);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.GetMcwPermiLoadChartDtoByCombinations():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitLoadChartServiceImpl.GetMcwPermiLoadChartDtoByCombinations()");
            return results;
        }

        public List<PermitLoadChartValDtoVo> GetPermitLoadChartValDtoVos(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid,string LanguagePreference) {
            logger.debug("Entering McsPermitLoadChartServiceImpl.GetPermitLoadChartValDtoVos()");
            //list to return
            List<PermitLoadChartValDtoVo> results = new List<PermitLoadChartValDtoVo>();
            try {
                results = (List<PermitLoadChartValDtoVo>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartValDao().GetPermitLoadChartValDtoVos(basejurisdiction, permitcode, permitseqnbr, loadchartuid,LanguagePreference);
            } catch (Exception ex) {
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.GetPermitLoadChartValDtoVos():" + ex);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.GetPermitLoadChartValDtoVos():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitLoadChartServiceImpl.GetPermitLoadChartValDtoVos()");
            return results;
        }

        /// <summary>
        /// Unlike GetPermitLoadChartValDtoVos, no load chart uid is given; selection is left to the
        /// DAO.
        /// </summary>
        public List<PermitLoadChartValDtoVo> GetPermitLoadChartAutoSelected(string basejurisdiction, string permitcode, int permitseqnbr, string LanguagePreference) {
            logger.debug("Entering McsPermitLoadChartServiceImpl.GetPermitLoadChartAutoSelected()");
            //list to return
            List<PermitLoadChartValDtoVo> results = new List<PermitLoadChartValDtoVo>();
            try {
                results = (List<PermitLoadChartValDtoVo>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartValDao().GetPermitLoadChartAutoSelected(basejurisdiction, permitcode, permitseqnbr,LanguagePreference);
            } catch (Exception ex) {
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.GetPermitLoadChartAutoSelected():" + ex);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.GetPermitLoadChartAutoSelected():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitLoadChartServiceImpl.GetPermitLoadChartAutoSelected()");
            return results;
        }

        public List<McsPermitLoadChartDto> GetPermitLoadChartDtos(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid) {
            logger.debug("Entering McsPermitLoadChartServiceImpl.GetPermitLoadChartDtos()");
            List<McsPermitLoadChartDto> results = new List<McsPermitLoadChartDto>();
            try {
                results = (List<McsPermitLoadChartDto>)PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartDao().GetPermitLoadChartDtos(basejurisdiction, permitcode, permitseqnbr, loadchartuid);
            } catch (Exception ex) {
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.GetPermitLoadChartDtos():" + ex);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.GetPermitLoadChartDtos():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitLoadChartServiceImpl.GetPermitLoadChartDtos()");
            return results;
        }

        /// <summary>
        /// For annual permits not already forwarded, decides from the load chart rows whether the
        /// supplement must go to an issuer and appends one work-queue reason per row to
        /// mcsWorkQueueReasonsDtos.
        /// </summary>
        public void CheckLoadFordwordToIssuer(SessionContext context, ODSupplementDto odSupplementDto, WorkflowParamVo workflowParamVo, List<GenUtil.dto.McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos) {
            logger.debug("Entering McsPermitLoadChartServiceImpl.CheckLoadAutoIssuece()");
            try {
                // A flag already set to "Y" is never cleared here, so an earlier forwarding
                // decision is kept; non-annual permits are left untouched.
                if (ODOWSettings.SessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.ANNUAL) && workflowParamVo.ForwardToIssuerFlag !="Y") {
                    McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
                    // With no load dimension record, neither the flag nor the reasons list is
                    // changed.
                    if (mcsPermitOdowLoadDimDto != null) {
                        List<PermitLoadChartValDtoVo> permitLoadChartValDtoVoList = PermitDataLayer.Dao.odowDaoFactory.getMcsPermitLoadChartValDao()
                                .GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, odSupplementDto.PermitDefSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);
                        // One row that disallows auto issuance is enough to forward the whole
                        // supplement; for example three rows Y, N, Y give YES.
                        if (permitLoadChartValDtoVoList.Where(a => a.AllwAutoIssuance.Trim() == Constants.NO).Count() > 0) {
                            workflowParamVo.ForwardToIssuerFlag = Constants.YES;
                        } else {
                            // An empty row list counts as fully auto-issuable and sets the flag to
                            // NO.
                            workflowParamVo.ForwardToIssuerFlag = Constants.NO;
                        }
                        permitLoadChartValDtoVoList.ForEach(a => {
                            // ReasonValue is YES where the row blocks auto issuance, so reasons
                            // mirror the rule used for the flag, one entry per row whether or not
                            // it blocks.
                            mcsWorkQueueReasonsDtos.Add(new GenUtil.dto.McsWorkQueueReasonsDto() {
                                ReasonEnText = a.LoadCategoryEn,
                                ReasonValue = a.AllwAutoIssuance.Trim().Equals(Constants.NO) ? Constants.YES : Constants.NO,
                                ReasonFrText = a.LoadCategoryFr
                            });
                        });
                    }
                }
            } catch (Exception ex) {
                // Any failure, including a null AllwAutoIssuance, is wrapped here and may leave
                // the flag set while reasons are only partly added.
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.CheckLoadAutoIssuece():" + ex);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.CheckLoadAutoIssuece():" + ex.Message, ex);
            }
            logger.debug("Exiting McsPermitLoadChartServiceImpl.CheckLoadAutoIssuece()");
        }

    }

}
