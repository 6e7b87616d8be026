/*
 * Gives the table name and property-to-field maps for Recruitment, building fresh dictionaries on
 * each call.
 */
using System;
using System.Collections.Generic;

namespace ExtJs.Model
{
	public class RecruitmentMapping
	{
		public static String GetTableName()
		{
			return "tbRecruitment";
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
			// IntSourcesID is listed here as well as in the identity map, so it appears in both
			// dictionaries.
			columns.Add("IntSourcesID", "intSourcesID");
			columns.Add("IntUserID", "intUserID");
			return columns;
		}
	}
}
