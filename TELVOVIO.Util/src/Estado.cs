/*
 * Two-letter codes for Brazil's 26 states and the Federal District, held as static readonly
 * strings whose values equal their own field names; for example, Estado.SP is "SP".
 */
namespace TELVOVIO.Util
{
	public class Estado
	{
		/// <summary>
		/// The constructor sets nothing: all the data is static, so instances carry no state.
		/// </summary>
		public Estado()
		{
		}
		/// <summary>
		/// The codes run in alphabetical order, AC through TO, 27 in all.
		/// </summary>
		public static readonly string AC = "AC";
		public static readonly string AL = "AL";
		public static readonly string AM = "AM";
		public static readonly string AP = "AP";
		public static readonly string BA = "BA";
		public static readonly string CE = "CE";
		public static readonly string DF = "DF";
		public static readonly string ES = "ES";
		public static readonly string GO = "GO";
		public static readonly string MA = "MA";
		public static readonly string MG = "MG";
		public static readonly string MS = "MS";
		public static readonly string MT = "MT";
		public static readonly string PA = "PA";
		public static readonly string PB = "PB";
		public static readonly string PE = "PE";
		public static readonly string PI = "PI";
		public static readonly string PR = "PR";
		public static readonly string RJ = "RJ";
		public static readonly string RN = "RN";
		public static readonly string RO = "RO";
		public static readonly string RR = "RR";
		public static readonly string RS = "RS";
		public static readonly string SC = "SC";
		public static readonly string SE = "SE";
		public static readonly string SP = "SP";
		public static readonly string TO = "TO";
		
	}
}
