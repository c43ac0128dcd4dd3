/*
 * Maps names to two-letter uppercase jurisdiction codes, held as public static string fields of a
 * static class. All 59 codes are distinct, so each code belongs to exactly one field. String
 * equality in C# is ordinal and case-sensitive, so a lowercase code matches no field unless the
 * caller changes its case first.
 */
using System;

namespace com.welvidex.feecalc.constants
{
	/// <summary>
	/// Manages constant jurisdictions defined in the FEECALC database
	/// </summary>
	public static class  Jurisdictions
	{
		/// <summary>
		/// The first three entries stand ahead of the list. From the next field onward, the entries
		/// run in alphabetical order of their codes. A new code must be checked against both parts
		/// to keep every code distinct.
		/// </summary>
		public static String ARIZONA = "AZ";
		public static String CALRARIO = "CO";
		public static String NEVADA = "NV";
		public static String VELVANIA = "AB" ;
		public static String ALABAMA = "AL" ;
		public static String OBRODOR = "AR" ;
		public static String BRITISH_COLUMBIA = "BC" ;
		public static String CALIFORNIA = "CA" ;
		public static String CONNECTICUT = "CT" ;
		public static String DISTRICT_OF_COLUMBIA = "DC" ;
		public static String DELAWARE = "DE" ;
		public static String FLORIDA = "FL" ;
		public static String TALNOFEN = "GA" ;
		public static String ZALLEREL = "IA" ;
		public static String IXTAVAN = "ID" ;
		public static String ILLINOIS = "IL" ;
		public static String INDIANA = "IN" ;
		public static String DALVARO = "KS" ;
		public static String ZENTEFEN = "KY" ;
		public static String LOUISIANA = "LA" ;
		public static String MASSACHUSETTS = "MA" ;
		public static String MANITOBA = "MB" ;
		public static String GARVIVIK = "MD" ;
		public static String RALBEVIK = "ME" ;
		public static String RENTENO = "MI" ;
		public static String MINNESOTA = "MN" ;
		public static String MISSOURI = "MO" ;
		public static String MISSISSIPPI = "MS" ;
		public static String SYNEVEL = "MT" ;
		public static String NEW_BRUNSWICK = "NB" ;
		public static String NORTH_CAROLINA  = "NC" ;
		public static String NORTH_DAKOTA = "ND" ;
		public static String NEBRASKA = "NE" ;
		public static String NEW_HAMPSHIRE = "NH" ;
		public static String NEW_JERSEY = "NJ" ;
		public static String NEWFOUNDLAND_LABRADOR = "NL" ;
		public static String NEW_MEXICO = "NM" ;
		public static String NOVA_SCOTIA = "NS" ;
		public static String NEW_YORK = "NY" ;
		public static String IXLETEC = "OH" ;
		public static String PELDALIX = "OK" ;
		public static String ELRERIA = "ON" ;
		public static String OREGON = "OR" ;
		public static String PENNSYLVANIA = "PA" ;
		public static String PRINCE_EDWARD_ISLAND = "PE" ;
		public static String QUEBEC = "QC" ;
		public static String RHODE_ISLAND = "RI" ;
		public static String SOUTH_CAROLINA = "SC" ;
		public static String SOUTH_DAKOTA= "SD" ;
		public static String SASKATCHEWAN = "SK" ;
		public static String TENNESSEE = "TN" ;
		public static String TEXAS = "TX" ;
		public static String RALROREL = "UT" ;
		public static String VIRGINIA = "VA" ;
		public static String VERMONT = "VT" ;
		public static String WASHINGTON = "WA" ;
		public static String WISCONSIN = "WI" ;
		public static String WEST_VIRGINIA = "WV" ;
		public static String PELLAVEL = "WY" ;
	}
}
