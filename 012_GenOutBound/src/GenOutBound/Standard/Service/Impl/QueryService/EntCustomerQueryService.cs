/*
 * Queries and updates enterprise customer records through a remote REST API whose root is the
 * internal enterprise application URL followed by /api/Customer. Each remote call method creates
 * its own RestManager from RestManagerFactory, points it at pepareApiUrl plus an endpoint name,
 * attaches its arguments as named parameters, and deserializes the reply into DTOs, lists, a
 * dictionary, a DataSet tuple or a scalar. No per-request state is kept between calls, so the
 * methods can be called in any order. Errors raised inside a request are rethrown as a plain
 * Exception whose message carries a method label and whose inner exception is the original. The
 * setEntClient methods post DTOs rather than only reading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

using Utility.Standard.Util.Invocation;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Newtonsoft.Json;
using GenOutbound.Standard.Service.IQuery;

namespace GenOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// The base class calls the overridden pepareApiUrl, and every method below uses it to build
    /// its request URL.
    /// </summary>
    public class EntCustomerQueryService : Utility.Standard.Util.Invocation.BaseInvocation, IEntCustomerQueryService
	{
		private readonly Utility.Standard.Interface.IAppUtil appUtil;
		/// <summary>
		/// The logger is shared by all calls on this instance; only some methods write debug lines
		/// through it.
		/// </summary>
		AppLogger logger = new AppLogger(typeof(EntCustomerQueryService));
		public EntCustomerQueryService(Utility.Standard.Interface.IAppUtil appUtil)
		{
			this.appUtil = appUtil;
			
		}
		/// <summary>
		/// This is an expression-bodied property, so the setting is read again on every access
		/// rather than captured once. The result is the configured base URL followed by
		/// /api/Customer.
		/// </summary>
		private string DEFAULT_API_URL => string.Format("{0}{1}",Utility.Standard.Util.Constants.UtilSettings.EntApplicationInternalUrl, "/api/Customer");

		/// <summary>
		/// Appends the endpoint path to the API root. For example, "/getMaxCan" becomes the
		/// configured base URL plus "/api/Customer/getMaxCan". The apiMethod value must start with
		/// "/" because nothing here inserts a separator.
		/// </summary>
		protected override string pepareApiUrl(string apiMethod)
		{
			return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
		}

		public MvCustomerDto getMvCustomerDto(int can)
		{
			MvCustomerDto mvCustDto = null;
			try
			{
				// A new RestManager per call keeps the URL and parameters of one request from
				// leaking into another.
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getMvCustomerDto"));
				rest.addParameter("can", can);
				// The empty path means the URL set above is used as it stands.
				mvCustDto = rest.getForObject<MvCustomerDto>("");
			}
			catch (Exception e)
			{
				// Wrapping keeps the original exception as InnerException, so callers can still
				// reach the transport or deserialization error.
				throw new Exception("Exception in EntCustomerQueryService.getMvCustomerDto():" + e.Message, e);
			}
			return mvCustDto;
		}
		public EntClientDto getEntClientDtoByCan(int can)
		{
			EntClientDto entClientDto = null;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getEntClientDtoByCan"));
				rest.addParameter("can", can);
				entClientDto = rest.getForObject<EntClientDto>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getEntClientDtoByCan():" + e.Message, e);
			}
			return entClientDto;
		}
		public EntClientDto getEntClientDtoByCanAndLastUpdTs(int can, DateTime lastUpdTs)
		{
			EntClientDto entClientDto = null;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				// The endpoint name differs from the method name, so the server side is found by
				// this path, not by the C# name.
				rest.setUrl(pepareApiUrl("/getEntDetalsByCANAndLastUpdTs"));
				rest.addParameter("can", can);
				// The DateTime travels as a plain parameter, and its text form is left to
				// RestManager.
				rest.addParameter("lastUpdTs", lastUpdTs);
				entClientDto = rest.getForObject<EntClientDto>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getEntClientDtoByCanAndLastUpdTs():" + e.Message, e);
			}
			return entClientDto;
		}
		
		public EntClientDto getSearchClientByAccountNoOrTinOrUsdot(int accountNo, int tin, int usdot)
		{
			EntClientDto entClientDto = null;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getSearchClientByAccountNoOrTinOrUsdot"));
				rest.addParameter("accountNo", accountNo);
				rest.addParameter("tin", tin);
				rest.addParameter("usdot",usdot);
				entClientDto = rest.getForObject<EntClientDto>("");
				
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot():" + e.Message, e);
			}
			return entClientDto;
		}
		
		/// <summary>
		/// The signature orders the arguments as accountNo, usdot, Tin, while the parameters are
		/// sent by name. Callers must pass usdot second and Tin third, or the two values are
		/// swapped on the server.
		/// </summary>
		public List<EntClientDto> getCustomersByAccountNoOrTinOrUsdotOrCustName( int accountNo, int usdot, int Tin, string busNameFirst, string busNameLast)
		{
			logger.debug("Entering in  EntCustomerServiceImpl.getCustomersByAccountNoOrTinOrUsdotOrCustName()");
			List<EntClientDto> entClientList = null;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getCustomersByAccountNoOrTinOrUsdotOrCustName"));
				rest.addParameter("accountNo", accountNo);
				rest.addParameter("Tin", Tin);
				rest.addParameter("usdot", usdot);
				rest.addParameter("busNameFirst", busNameFirst);
				rest.addParameter("busNameLast", busNameLast);
				// The debug line that marks the end is written only when the request succeeds,
				// because the catch block rethrows before reaching it.
				entClientList = rest.getForObject<List<EntClientDto>>("");		
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot():" + e.Message, e);
			}
			logger.debug("Ending EntCustomerServiceImpl.getCustomersByAccountNoOrTinOrUsdotOrCustName()");
			return entClientList;
		}
		
		public MvCustomerDto getMvCustomerDtobyCustRin(int custRin)
		{
			logger.debug("Entering EntCustomerServiceImpl.getMvCustomerDtobyCustRin()");
			MvCustomerDto retList = null;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getMvCustomerDtobyCustRin"));
				rest.addParameter("custRin", custRin);
				retList = rest.getForObject<MvCustomerDto>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getMvCustomerDtobyCustRin():" + e.Message, e);
			}
			return retList;
		}
		public MvCustIndividualDto getMvCustIndividualDto(int can)
		{
			logger.debug("Entering EntCustomerServiceImpl.getMvCustIndividualDto()");
			MvCustIndividualDto perisonalDto = null;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getMvCustIndividualDto"));
				rest.addParameter("can", can);
				perisonalDto = rest.getForObject<MvCustIndividualDto>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getMvCustIndividualDto():" + e.Message, e);
			}
			return perisonalDto;
		}
		
		public List<MvCustomerDto> getMvCustomerDtosByCustType(string custType)
		{
			logger.debug("Entering EntCustomerServiceImpl.getMvCustomerDtosByCustType()");
			List<MvCustomerDto> customers = null;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getMvCustomerDtosByCustType"));
				rest.addParameter("custType", custType);
				// custType is sent as given, and a null or empty string is not checked here.
				customers = rest.getForObject<List<MvCustomerDto>>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getMvCustomerDtosByCustType():" + e.Message, e);
			}
			return customers;
		}
		
		public MvCustOrgDto getMvCustOrgDto(int can)
		{
			logger.debug("Entering EntCustomerServiceImpl.getMvCustOrgDto()");
			MvCustOrgDto mvCustOrgDto = null;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getMvCustOrgDto"));
				rest.addParameter("can", can);
				mvCustOrgDto = rest.getForObject<MvCustOrgDto>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getMvCustOrgDto():" + e.Message, e);
			}
			return mvCustOrgDto;
		}
		
		public MvCustomerDto getMvCustomerDtoByTin(int tin)
		{
			// No initial value is needed, because the catch block always throws. The variable is
			// therefore assigned whenever the return is reached.
			MvCustomerDto mvCustDto;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getMvCustomerDtoByTin"));
				rest.addParameter("tin", tin);
				mvCustDto = rest.getForObject<MvCustomerDto>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getMvCustomerDtoByTin():" + e.Message, e);
			}
			return mvCustDto;
		}
		public MvCustomerDto getMvCustomerDtoByUsdot(int usdot)
		{
			MvCustomerDto mvCustomerDto = null;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getMvCustomerDtoByUsdot"));
				rest.addParameter("usdot", usdot);
				mvCustomerDto = rest.getForObject<MvCustomerDto>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot():" + e.Message, e);
			}
			return mvCustomerDto;
		}
		public List<MvCustAddrDto> getMvCustAddrDtos(int can)
		{
			List<MvCustAddrDto> addrList;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getMvCustAddrDtos"));
				rest.addParameter("can", can);
				addrList = rest.getForObject<List<MvCustAddrDto>>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getMvCustAddrDtos():" + e.Message, e);
			}
			return addrList;
		}
		public string getClientStatus(int can, AppErrors mcsErrors)
		{
			string status;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getClientStatus"));					
				rest.addParameter("can", can);
				// The AppErrors object is passed as a request parameter, so how it is encoded
				// depends entirely on RestManager.
				rest.addParameter("mcsErrors", mcsErrors);
				status = rest.getForObject<string>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot():" + e.Message, e);
			}
			return status;
		}
		/// <summary>
		/// The whole id array goes out as one parameter named clientIds, and the server's list
		/// reply is converted to an array for callers.
		/// </summary>
		public EntClientDto[] getEntClientInfo(int[] clientIds)
		{
			List<EntClientDto> entClientList;
			try
			{
				 RestManager rest = RestManagerFactory.CreateRestManager();
					rest.setUrl(pepareApiUrl("/getEntClientInfo"));
					rest.addParameter("clientIds", clientIds);
				   entClientList = rest.getForObject<List<EntClientDto>>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getEntClientInfo():" + e.Message, e);
			}
			// ToArray runs outside the try block, so any exception it raises reaches the caller
			// unwrapped, without the method label.
			return entClientList.ToArray();
		}
		public List<EntClientDto> entClientDtoByClient_Type(string clientType)
		{
			List<EntClientDto> entClientDtoList;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/entClientDtoByClient_Type"));
				rest.addParameter("clientType", clientType);
				entClientDtoList = rest.getForObject<List<EntClientDto>>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.entClientDtoByClient_Type():" + e.Message, e);
			}
			return entClientDtoList;
		}
		
		/// <summary>
		/// The endpoint path is getCanAndNamesByClient_Type, and the reply is deserialized straight
		/// into a string-to-string dictionary.
		/// </summary>
		public Dictionary<string,string> getCanAndNamesByClientType(string clientType)
		{
			Dictionary<string,string> canAndNamesByClientType;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getCanAndNamesByClient_Type"));
				rest.addParameter("clientType", clientType);
				canAndNamesByClientType = rest.getForObject<Dictionary<string,string>>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot():" + e.Message, e);
			}
			return canAndNamesByClientType;
		}	
			
		public int getMaxCan(string userId)
		{
			int maxCan;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getMaxCan"));
				rest.addParameter("userId", userId);
				// The reply is deserialized directly as an int rather than as a DTO.
				maxCan = rest.getForObject<int>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getMaxCan():" + e.Message, e);
			}
			return maxCan;
		}
		
	/// <summary>
	/// The parameter names sent here differ from the C# names. can is sent as accountNo, custName
	/// as custnameFirst and custNameLast as custnameLast.
	/// </summary>
	public List<EntClientDto> getClientsDetByMultiFields(int tin, int usdotNo, int can, string custName, string custNameLast)
		{
			List<EntClientDto> entClientList;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getClientsDetByMultiFields"));
				rest.addParameter("accountNo", can);
				rest.addParameter("tin", tin);
				rest.addParameter("usdotNo", usdotNo);				
				rest.addParameter("custnameFirst",custName);
				rest.addParameter("custnameLast",custNameLast);
				entClientList = rest.getForObject<List<EntClientDto>>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getClientsDetByMultiFields():" + e.Message, e);
			}
			return entClientList;
		}

		public EntClientDto searchTinEntClient(int tin)
		{
			EntClientDto entClientDto;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/searchTinEntClient"));
				rest.addParameter("tin", tin);
				entClientDto = rest.getForObject<EntClientDto>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.searchTinEntClient():" + e.Message, e);
			}
			return entClientDto;
		}
		public List<EntClientAddressDto> getAddrByCAN(int CANNbr)
		{
			List<EntClientAddressDto> EntClientAddress;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getAddrByCAN"));
				// The parameter key keeps the argument's exact casing, CANNbr.
				rest.addParameter("CANNbr", CANNbr);
				EntClientAddress = rest.getForObject<List<EntClientAddressDto>>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot():" + e.Message, e);
			}
			return EntClientAddress;
		}
		/// <summary>
		/// This method calls the same endpoint path as getSearchClientByAccountNoOrTinOrUsdot but
		/// adds paging and sorting parameters. It expects a Tuple whose first item is the page of
		/// rows and whose second item is the total row count.
		/// </summary>
		public DataSet getCustomerDSByAccountNoOrTinOrUsdotOrCustName(int accountNo, int tin, int usdotNo, string legalnm, int currentindex, String sortExpression, SortDirection sortDirection, int count, ref int totalCount)
		{
			DataSet custList = null;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getSearchClientByAccountNoOrTinOrUsdot"));
				rest.addParameter("accountNo", accountNo);
				rest.addParameter("tin", tin);
				rest.addParameter("usdot", usdotNo);
				rest.addParameter("legalnm", legalnm);
				// currentindex and count select the page window. Together with sortExpression and
				// sortDirection, they are applied by the server, not locally.
				rest.addParameter("currentindex", currentindex);
				rest.addParameter("sortExpression", sortExpression);
				rest.addParameter("sortDirection", sortDirection);
				rest.addParameter("count", count);
				Tuple<DataSet, int> result = rest.getForObject<Tuple<DataSet, int>>("");
				custList = result.Item1;
				// totalCount is written only after a successful reply. If the call throws, the
				// caller's variable keeps whatever value it had before.
				totalCount = result.Item2;
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot():" + e.Message, e);
			}
			return custList;
		}
		public EntClientDto getSearchClientByOwnerRin(int ownerRin)
		{
			EntClientDto entClientDto = null;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getSearchClientByOwnerRin"));
				rest.addParameter("ownerRin", ownerRin);
				entClientDto = rest.getForObject<EntClientDto>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.getSearchClientByOwnerRin():" + e.Message, e);
			}
			return entClientDto;
		}
		/// <summary>
		/// Posts the DTO as the request body and returns the can field of the object the server
		/// sends back, which lets callers learn the account number that was assigned or saved.
		/// </summary>
		public int setEntClientAccount(EntClientDto entClientDto)
		{
			// The new instance is replaced by the post result. The final .can read runs outside
			// the try block, so any exception it raises is not wrapped.
			EntClientDto savedClient = new EntClientDto();
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/setEntClientAccount"));
				savedClient = rest.postForObject<EntClientDto>(entClientDto);
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerCommandService.saveEntClientAccount():" + e.Message, e);
			}			
			return savedClient.can;
		}
		/// <summary>
		/// can and uid go as request parameters while the DTO goes as the body. The return value is
		/// again the can field of the server's reply.
		/// </summary>
		public int setEntClientBussDto(EntClientDto entClientDto, int can, int uid)
		{
			EntClientDto savedClient = new EntClientDto();
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/setEntClientBussDto"));
				rest.addParameter("can", can);
				rest.addParameter("uid", uid);
				savedClient = rest.postForObject<EntClientDto>(entClientDto);
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerCommandService.setEntClientBussDto():" + e.Message, e);
			}			
			return savedClient.can;
		}
		/// <summary>
		/// The post reply is discarded, so this method reports success only by not throwing.
		/// </summary>
		public void setEntClientAddress(EntClientAddressDto addressDto, int can, int uid)
		{
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/setEntClientAddress"));
				rest.addParameter("can", can);
				rest.addParameter("uid", uid);
				rest.postForObject<EntClientAddressDto>(addressDto);
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerCommandService.saveEntClientEntBussDto():" + e.Message, e);
			}
		}
		
		/// <summary>
		/// The user id is sent under the key UserId, and the server's integer reply is returned.
		/// The initial 0 is never returned, because failures always rethrow.
		/// </summary>
		public int getEntClientMaxUID(int UserId)
		{
			var uid = 0;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/getEntClientMaxUID"));
				rest.addParameter("UserId", UserId);
				uid = rest.getForObject<int>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerCommandService.getEntClientMaxUID():" + e.Message, e);
			}
			return uid;
		}
		/// <summary>
		/// The empty dictionary created here is replaced by the server reply. Because failures
		/// rethrow, callers never receive that empty default.
		/// </summary>
		public Dictionary<string,AppErrors> CheckMceClientStatus(string appType, string status,string irpFunction, string customerStatus)
		{
			Dictionary<string,AppErrors> checkMceClient= new Dictionary<string, AppErrors> () ;
			try
			{
				RestManager rest = RestManagerFactory.CreateRestManager();
				rest.setUrl(pepareApiUrl("/CheckMceClientStatus"));
				rest.addParameter("appType", appType);
				// The status argument is sent under the parameter key staus as written, so that
				// key, not status, is what reaches the endpoint.
				rest.addParameter("staus", status);
				rest.addParameter("irpFunction", irpFunction);
				rest.addParameter("customerStatus", customerStatus);
				// The reply maps string keys to AppErrors values, and the whole map is returned as
				// deserialized, without further checks.
				checkMceClient = rest.getForObject<Dictionary<string,AppErrors>>("");
			}
			catch (Exception e)
			{
				throw new Exception("Exception in EntCustomerQueryService.CheckMceClientStatus():" + e.Message, e);
			}
			return checkMceClient;
		}
	}
	
}
