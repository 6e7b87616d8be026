/*
 * Holds an integer identifier and a name as plain get/set properties, with no checks or defaults
 * applied.
 */
namespace ExtJs.Model
{
	public class Political
	{
		private int _tintPoliticalID;
		private string _strName;

		public int TintPoliticalID
		{
			get { return this._tintPoliticalID; }
			set { this._tintPoliticalID = value; }
		}
				
		public string StrName
		{
			get { return this._strName; }
			set { this._strName = value; }
		}
				
	}
}
