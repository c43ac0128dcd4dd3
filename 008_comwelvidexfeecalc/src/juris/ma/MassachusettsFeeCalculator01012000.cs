namespace com.welvidex.feecalc.juris.ma
{
	/// <summary>
	/// Fee Calculator for 01/01/2000
	/// </summary>
	/// <seealso cref= MassachusettsFeeCalculator </seealso>
	public class MassachusettsFeeCalculator01012000 : MassachusettsFeeCalculator
	{

	}
}
