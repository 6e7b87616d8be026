/*
 * Gives the table name and property-to-field maps for Sources, shaped like the Political mapping:
 * the identifier in one dictionary, the name in the other.
 */
using System;
using System.Collections.Generic;

namespace ExtJs.Model
{
	public class SourcesMapping
	{
		public static String GetTableName()
		{
			return "tbSources";
		}

		public static Dictionary<string, string> GetIdentityMapping()
		{
			Dictionary<string, string> identities = new Dictionary<string, string>();
			identities.Add("IntSourcesID", "intSourcesID");
			return identities;
		}

		public static Dictionary<string, string> GetBaseFieldMapping()
		{
			Dictionary<string, string> columns = new Dictionary<string, string>();
			columns.Add("StrName", "varName");
			return columns;
		}
	}
}
