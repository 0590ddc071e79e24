/*
 * Holds three static string-to-integer lookup tables that the whole program shares.
 */
using System.Collections.Generic;

internal class HelpLookups
{
	internal static Dictionary<string, int> firstLookup;

	internal static Dictionary<string, int> secondLookup;

	internal static Dictionary<string, int> thirdLookup;
}
