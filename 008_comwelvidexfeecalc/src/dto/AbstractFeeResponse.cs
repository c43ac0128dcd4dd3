/*
 * Base response that collects VehicleErrorResponse entries in a ConcurrentBag, so several threads
 * may add errors to one response at once. Callers add errors one at a time or from a list, check
 * hasErrorResponse, then read them back by index or as a copied list.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace com.welvidex.feecalc.dto
{
	public abstract class AbstractFeeResponse
	{

		private ConcurrentBag<VehicleErrorResponse> errorResponses = new ConcurrentBag<VehicleErrorResponse>();

		public virtual void addErrorResponse(VehicleErrorResponse vehicleErrorResponse)
		{
			errorResponses.Add(vehicleErrorResponse);
		}

		public virtual void addErrorResponses(List<VehicleErrorResponse> vehicleErrorResponses)
		{
			vehicleErrorResponses.ForEach(i => errorResponses.Add(i));
		}

		public virtual VehicleErrorResponse getErrorResponse(int index)
		{
			// The index follows the bag's enumeration order, which ConcurrentBag does not tie to
			// insertion order. An index outside the current count throws.
			return errorResponses.ElementAt(index);
		}

		public virtual List<VehicleErrorResponse> getAllErrorResponses()
		{
			return  errorResponses.ToList();
		}

		public virtual bool hasErrorResponse()
		{
			return errorResponses.Count > 0;
		}

		public virtual string toString()
		{
			return errorResponses.ToString();
		}

	}


}
