using com.welvidex.feecalc.dto;
using System;

namespace com.welvidex.feecalc.busobj
{
	/// <summary>
	/// Wrapper subclass for the AbstractFeeResponse class of a remote method.
	/// </summary>	
	[Serializable]
	public  class FeeResponse : AbstractFeeResponse
	{
		/// <summary>
		/// This adds no members. It only gives the base response type a concrete type in this
		/// namespace that can be created and serialized.
		/// </summary>
		public FeeResponse()
		{
		}
	}
}
