/*
 * Carries one user's account, personal, education and contact data as plain get/set properties
 * that store exactly what they are given. No property validates, trims or converts its value, so
 * ranges and formats rest with whoever fills or reads the object. UserMapping pairs every property
 * here with a field name.
 */
using System;

namespace ExtJs.Model
{
	public class User
	{
		private int _intUserID;
		private string _strUserName;
		private string _strPassword;
		/// <summary>
		/// Sex, age and political values are stored as plain int with no range limit, so any int
		/// value is accepted.
		/// </summary>
		private int _tintSex;
		private int _tintAge;
		private int _tintPolitical;
		private int _sintHeight;
		private int _sintWeight;
		/// <summary>
		/// String fields start as null, and numeric fields as zero, until their setters run.
		/// </summary>
		private string _strGraduated;
		private string _strProfessional;
		/// <summary>
		/// Both DateTime fields stay at DateTime.MinValue until set, since DateTime is a value type
		/// and cannot be null.
		/// </summary>
		private DateTime _dtmGraduated;
		private string _strAddress;
		private string _strPhone;
		private string _strImagePath;
		private string _txtOther;
		private DateTime _dtmSubmit;

		/// <summary>
		/// Used as the key of the identity mapping rather than the base field mapping.
		/// </summary>
		public int IntUserID
		{
			get { return this._intUserID; }
			set { this._intUserID = value; }
		}
				
		public string StrUserName
		{
			get { return this._strUserName; }
			set { this._strUserName = value; }
		}
				
		public string StrPassword
		{
			get { return this._strPassword; }
			set { this._strPassword = value; }
		}
				
		public int TintSex
		{
			get { return this._tintSex; }
			set { this._tintSex = value; }
		}
				
		public int TintAge
		{
			get { return this._tintAge; }
			set { this._tintAge = value; }
		}
				
		public int TintPolitical
		{
			get { return this._tintPolitical; }
			set { this._tintPolitical = value; }
		}
				
		public int SintHeight
		{
			get { return this._sintHeight; }
			set { this._sintHeight = value; }
		}
				
		public int SintWeight
		{
			get { return this._sintWeight; }
			set { this._sintWeight = value; }
		}
				
		public string StrGraduated
		{
			get { return this._strGraduated; }
			set { this._strGraduated = value; }
		}
				
		public string StrProfessional
		{
			get { return this._strProfessional; }
			set { this._strProfessional = value; }
		}
				
		public DateTime DtmGraduated
		{
			get { return this._dtmGraduated; }
			set { this._dtmGraduated = value; }
		}
				
		public string StrAddress
		{
			get { return this._strAddress; }
			set { this._strAddress = value; }
		}
				
		public string StrPhone
		{
			get { return this._strPhone; }
			set { this._strPhone = value; }
		}
				
		public string StrImagePath
		{
			get { return this._strImagePath; }
			set { this._strImagePath = value; }
		}
				
		public string TxtOther
		{
			get { return this._txtOther; }
			set { this._txtOther = value; }
		}
				
		public DateTime DtmSubmit
		{
			get { return this._dtmSubmit; }
			set { this._dtmSubmit = value; }
		}
				
	}
}
