/*
 * Pairs a sources identifier with a user identifier, both plain integers that are zero until set.
 */
namespace ExtJs.Model
{
	public class Recruitment
	{
		private int _intSourcesID;
		private int _intUserID;

		public int IntSourcesID
		{
			get { return this._intSourcesID; }
			set { this._intSourcesID = value; }
		}
				
		public int IntUserID
		{
			get { return this._intUserID; }
			set { this._intUserID = value; }
		}
				
	}
}
