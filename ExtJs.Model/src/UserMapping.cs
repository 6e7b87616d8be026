/*
 * Gives the table name and property-to-field maps for User: IntUserID alone forms the identity
 * map, and the other fifteen properties form the base field map.
 */
using System;
using System.Collections.Generic;

namespace ExtJs.Model
{
	public class UserMapping
	{
		public static String GetTableName()
		{
			return "tbUser";
		}

		public static Dictionary<string, string> GetIdentityMapping()
		{
			Dictionary<string, string> identities = new Dictionary<string, string>();
			identities.Add("IntUserID", "intUserID");
			return identities;
		}

		public static Dictionary<string, string> GetBaseFieldMapping()
		{
			// Dictionary.Add throws ArgumentException on a duplicate key, so each property name
			// may appear only once in this list; IntUserID is left out of it.
			Dictionary<string, string> columns = new Dictionary<string, string>();
			columns.Add("StrUserName", "varUserName");
			columns.Add("StrPassword", "varPassword");
			columns.Add("TintSex", "tintSex");
			columns.Add("TintAge", "tintAge");
			columns.Add("TintPolitical", "tintPolitical");
			columns.Add("SintHeight", "sintHeight");
			columns.Add("SintWeight", "sintWeight");
			columns.Add("StrGraduated", "varGraduated");
			columns.Add("StrProfessional", "varProfessional");
			columns.Add("DtmGraduated", "dtmGraduated");
			columns.Add("StrAddress", "varAddress");
			columns.Add("StrPhone", "varPhone");
			columns.Add("StrImagePath", "varImagePath");
			columns.Add("TxtOther", "txtOther");
			columns.Add("DtmSubmit", "dtmSubmit");
			return columns;
		}
	}
}
