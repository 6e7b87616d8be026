/*
 * Supplies the table name and two property-to-field name maps for Political. Each method builds a
 * new dictionary on every call, so a caller's changes never carry over between calls.
 */
using System;
using System.Collections.Generic;

namespace ExtJs.Model
{
	public class PoliticalMapping
	{
		public static String GetTableName()
		{
			return "tbPolitical";
		}

		public static Dictionary<string, string> GetIdentityMapping()
		{
			Dictionary<string, string> identities = new Dictionary<string, string>();
			identities.Add("TintPoliticalID", "tintPoliticalID");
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
