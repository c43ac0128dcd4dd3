/*
 * Implements the RMSService WCF contract by handing each operation to a DAO from odowDaoFactory, a
 * service from odowServiceLocator, or PermitServiceUtil. Each method logs its entry, makes one
 * delegated call inside a try, and logs its exit. On failure it logs at fatal level and rethrows a
 * new Exception that names the method and keeps the original as InnerException. The two DAO fields
 * are reassigned on each call that uses them, so they hold whichever DAO the latest call fetched.
 * The class keeps no other state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.Routing;
using GenUtil.Util;
using GenUtil.Dto.Routing.VO;
using PermitDataLayer.Dao;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;

namespace PermitUIC.service.Impl
{

    /// <summary>
    /// Allows hosting with or without ASP.NET compatibility mode, and accepts messages whatever To
    /// address they carry.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class RMSServiceImpl : RMSService
    {
        private AppLogger logger = new AppLogger(typeof(RMSServiceImpl));
        /// <summary>
        /// Both DAO fields are instance state, but each method assigns its DAO from the factory
        /// before using it, so no call depends on a value left by an earlier call.
        /// </summary>
        private ODSupplementDao odSupplementDao;
        private ODSupplementFeeDao odSupplementFeeDao;
        /// <summary>
        /// Looks a supplement up by invoice number through the supplement DAO's
        /// getSupplemetDetails. The result is whatever the DAO returns, null included.
        /// </summary>
        public ODSupplementDto getSupplemetDetailsByInvoiceNbr(int InvoiceNbr)
        {
            logger.debug("Entering RMSServiceImpl.getSupplemetDetailsByInvoiceNbr()");
            ODSupplementDto odSupplementDto = null;
            try
            {
                odSupplementDao = odowDaoFactory.getODSupplementDao();
                odSupplementDto = odSupplementDao.getSupplemetDetails(InvoiceNbr);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in RMSServiceImpl.getSupplemetDetailsByInvoiceNbr():" + e);
                throw new Exception("Exception in RMSServiceImpl.getSupplemetDetailsByInvoiceNbr():" + e.Message, e);
            }
            logger.debug("Exiting RMSServiceImpl.getSupplemetDetailsByInvoiceNbr()");
            return odSupplementDto;
        }

        /// <summary>
        /// Passes the key to the supplement-fee DAO in the order given: accountNumber, permitCd,
        /// permitCcyy, seqNbr, supNbr, permitMm.
        /// </summary>
        public List<ODSuppFeeDto> getSupplementFeeList(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering RMSServiceImpl.getSupplementFeeList()");
            List<ODSuppFeeDto> suppFeeList = null;
            try
            {
                odSupplementFeeDao = odowDaoFactory.getODSupplementFeeDao();
                suppFeeList = odSupplementFeeDao.getSupplementFeeList(accountNumber, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in RMSServiceImpl.getSupplementFeeList():" + e);
                throw new Exception("Exception in RMSServiceImpl.getSupplementFeeList():" + e.Message, e);
            }
            logger.debug("Exiting RMSServiceImpl.getSupplementFeeList()");
            return suppFeeList;
        }

        /// <summary>
        /// Delegates to the static PermitServiceUtil.getPermitCategory, with no DAO or service
        /// lookup involved.
        /// </summary>
        public string getPermitCategoryByPermitCd(string PermitCd)
        {
            logger.debug("Entering RMSServiceImpl.getPermitCategoryByPermitCd()");
            string result = string.Empty;
            try
            {
                result = PermitServiceUtil.getPermitCategory(PermitCd);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in RMSServiceImpl.getPermitCategoryByPermitCd():" + e);
                throw new Exception("Exception in RMSServiceImpl.getPermitCategoryByPermitCd():" + e.Message, e);
            }
            logger.debug("Exiting RMSServiceImpl.getPermitCategoryByPermitCd()");
            return result;
        }
        public McsPermitOdowLoadDimDto getMcsPermitOdowLoadDimDto(int LdUid)
        {
            logger.debug("Entering RMSServiceImpl.getMcsPermitOdowLoadDimDto()");
            McsPermitOdowLoadDimDto result = null;
            // The service is looked up before the try, so an exception from the lookup itself is
            // neither logged by this method nor wrapped.
            ODLoadDimensionService odLoadDimensionService = odowServiceLocator.getODLoadDimensionService();
            try
            {
                result = odLoadDimensionService.fetchLoadDimensionRecord(LdUid);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in RMSServiceImpl.getMcsPermitOdowLoadDimDto():" + e);
                throw new Exception("Exception in RMSServiceImpl.getMcsPermitOdowLoadDimDto():" + e.Message, e);
            }
            logger.debug("Exiting RMSServiceImpl.getMcsPermitOdowLoadDimDto()");
            return result;
        }

        public List<PermitLoadChartValDtoVo> getPermitLoadChartValDtoVoList(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid, string LanguagePreference)
        {
            logger.debug("Entering RMSServiceImpl.getPermitLoadChartValDtoVoList()");
            // The empty list is replaced by the service's result, null included. A failure
            // rethrows, so this empty list never stands for an error.
            List<PermitLoadChartValDtoVo> result = new List<PermitLoadChartValDtoVo>();
            try
            {
                result = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(basejurisdiction, permitcode, permitseqnbr, loadchartuid ,LanguagePreference);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in RMSServiceImpl.getPermitLoadChartValDtoVoList():" + e);
                throw new Exception("Exception in RMSServiceImpl.getPermitLoadChartValDtoVoList():" + e.Message, e);
            }
            logger.debug("Exiting RMSServiceImpl.getPermitLoadChartValDtoVoList()");
            return result;
        }
        public List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid)
        {
            logger.debug("Entering RMSServiceImpl.getMcsPermitAxleWgtDtos()");
            // As above, the initial empty list is overwritten by the axle-weight service's result,
            // and errors rethrow instead of returning it.
            List<PermitAxleWgtDtoVo> result = new List<PermitAxleWgtDtoVo>();
            try
            {
                result = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in RMSServiceImpl.getMcsPermitAxleWgtDtos():" + e);
                throw new Exception("Exception in RMSServiceImpl.getMcsPermitAxleWgtDtos():" + e.Message, e);
            }
            logger.debug("Exiting RMSServiceImpl.getMcsPermitAxleWgtDtos()");
            return result;
        }

        public McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid)
        {
            logger.debug("Entering RMSServiceImpl.getMaxMcsPermitRouteDto()");
            McsPermitRouteDto mcsPermitRouteDto = null;
            try
            {
                // The fully qualified name refers to the same odowServiceLocator used unqualified
                // elsewhere in this class.
                mcsPermitRouteDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(routeUid);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in RMSServiceImpl.getMaxMcsPermitRouteDto():" + e);
                throw new Exception("Exception in RMSServiceImpl.getMaxMcsPermitRouteDto():" + e.Message, e);
            }
            logger.debug("Exiting RMSServiceImpl.getMaxMcsPermitRouteDto()");
            return mcsPermitRouteDto;
        }

        public ODSupplementDto getSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            logger.debug("Entering RMSServiceImpl.getSupplement()");
            ODSupplementDto odSupplementDto = null;
            try
            {
                // Forwards the six key values in the same order they arrive, with supNbr before
                // permitMm.
                odSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(accountNumber, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in RMSServiceImpl.getSupplement():" + e);
                throw new Exception("Exception in RMSServiceImpl.getSupplement():" + e.Message, e);
            }
            logger.debug("Exiting RMSServiceImpl.getSupplement()");
            return odSupplementDto;
        }
    }
}
