/*
 * Holds an integer identifier and a name for one sources record, with unchecked get/set
 * properties.
 */
namespace ExtJs.Model
{
	public class Sources
	{
		private int _intSourcesID;
		private string _strName;

		public int IntSourcesID
		{
			get { return this._intSourcesID; }
			set { this._intSourcesID = value; }
		}
				
		public string StrName
		{
			get { return this._strName; }
			set { this._strName = value; }
		}
				
	}
}
