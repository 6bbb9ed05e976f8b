/*
 * Gives static lookups of a translated term; the shorter overloads pass FixForRTL false and a
 * maximum line length of 0 to LocalizationManager.
 */
namespace I2.Loc
{
	using UnityEngine;

	public static class ScriptLocalization
	{
		public static string Get( string Term )			{ return Get(Term,false,0); }
		public static string Get( string Term, bool FixForRTL ) { return Get(Term, FixForRTL, 0);	}
		public static string Get( string Term, bool FixForRTL, int maxLineLengthForRTL )
		{
			return LocalizationManager.GetTermTranslation(Term, FixForRTL, maxLineLengthForRTL);
		}
	}
}
