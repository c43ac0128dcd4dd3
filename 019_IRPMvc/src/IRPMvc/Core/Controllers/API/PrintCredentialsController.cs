/*
 * Returns a credential PDF stored on the server, read from a caller-supplied path and encoded as
 * Base64 for a print client. The path is accepted only if the file exists and its full path starts
 * with the full path of one of the configured credential folders. Otherwise ErrorCode 2 and "File
 * not found" are returned. sessionAbandon runs in the finally block on every outcome, including
 * that early return.
 */
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using System;
using System.IO;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers.API
{
	[Route("api/PrintCredentials")]
	[Controller]
	public class PrintCredentialsController : ControllerBase
	{
		private readonly ISessionQueryService _iSessionQueryService;
		// The folders the credential documents listed to the print client are written in (cab card, MV1, MV2, vehicle permit, shipping document).
		private static readonly string[] CredentialFolders = { Constants.ReportFolderPath.IRP.CabCardPdf, Constants.ReportFolderPath.IRP.MV1PdfPath,
			Constants.ReportFolderPath.IRP.MV2PdfPath, Constants.ReportFolderPath.IRP.VehiclePermitPdfPath, Constants.ReportFolderPath.IRP.ShippingDocument };

		public PrintCredentialsController(ISessionQueryService iSessionQueryService)
		{
			_iSessionQueryService = iSessionQueryService;
		}
		[HttpGet]
		[Route("getPDFForPrinting")]
		public GetPDFResponse getPDFForPrinting(string request)
		{
			GetPDFResponse response = new GetPDFResponse();
			try
			{
				string path = request;
				// Both paths are normalised with GetFullPath before the ordinal prefix comparison,
				// so relative segments are resolved first and letter case must match exactly.
				if (!System.IO.File.Exists(path) || !Array.Exists(CredentialFolders, folder => System.IO.Path.GetFullPath(path).StartsWith(System.IO.Path.GetFullPath(folder), StringComparison.Ordinal)))
				{
					response.ErrorCode = 2;
					response.ErrorMessage = "File not found";
					return response;
				}
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
				using (System.IO.FileStream fileStream = fileInfo.OpenRead())
				{
					// The whole file is read into one buffer. Convert.ToInt32 throws for files
					// longer than int.MaxValue bytes, and that surfaces as the wrapped exception
					// below.
					int bytesSize = System.Convert.ToInt32(fileStream.Length);

					byte[] bytes = new byte[bytesSize];
					fileStream.Read(bytes, 0, bytesSize);
					fileStream.Close();

					response.FileBase64 = System.Convert.ToBase64String(bytes);
				}
			}
			catch (Exception e)
			{
				throw new Exception("Exception in PrintCredentialsActivityQueryService.getPDFForPrinting():" + e.Message, e);
			}
			finally
			{
				_iSessionQueryService.sessionAbandon();
			}
			return response;
		}
	}
}
