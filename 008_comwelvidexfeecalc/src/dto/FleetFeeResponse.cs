/*
 * Fleet-level response that overrides every error method of AbstractFeeResponse to keep errors in
 * its own List. Errors therefore stay in insertion order, getErrorResponse indexes directly into
 * the list, and getAllErrorResponses returns the live list rather than a copy.
 */
using System.Collections.Generic;

namespace com.welvidex.feecalc.dto
{
	public class FleetFeeResponse : AbstractFeeResponse
	{

		private List<VehicleErrorResponse> errorResponses = new List<VehicleErrorResponse>();

		public override void addErrorResponse(VehicleErrorResponse vehicleErrorResponse)
		{
			errorResponses.Add(vehicleErrorResponse);
		}

		public override void addErrorResponses(List<VehicleErrorResponse> vehicleErrorResponses)
		{
			errorResponses.AddRange(vehicleErrorResponses);
		}

		public override VehicleErrorResponse getErrorResponse(int index)
		{
			return errorResponses[index];
		}

		public override List<VehicleErrorResponse> getAllErrorResponses()
		{
			return errorResponses;
		}

		public override bool hasErrorResponse()
		{
			return errorResponses.Count > 0;
		}

		public override string toString()
		{
			return errorResponses.ToString();
		}
	}
}
