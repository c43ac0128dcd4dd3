/*
 * Exposes a GET endpoint that looks up vehicle data for a VIN through the injected DAO and returns
 * that list. Any failure is rethrown with a prefixed message.
 */
using IRPDataLayer.Standard.Dao;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace IRPMvc.Core.Controllers.API
{
	[Route("api/NADA")]
	[Controller]
	public class NADAController : ControllerBase
	{
		private readonly NADAVehicleDao _nADAVehicleDao;
		public NADAController(NADAVehicleDao nADAVehicleDao)
		{
			_nADAVehicleDao = nADAVehicleDao;
		}
		[HttpGet]
		[Route("getVinInformation")]
		public List<NADAVehicleDto> getVinInformation(string vin)
		{
			List<NADAVehicleDto> List = null;
			try
			{
				List = _nADAVehicleDao.getVinInformation(vin);
			}
			catch (Exception ex)
			{
				// The caught exception is passed as the inner exception, so its stack trace is
				// kept.
				throw new Exception("Exception in NADAQueryService.getVinInformation():" + ex.Message, ex);
			}
			return List;
		}
	}
}
