namespace Api
{
	/// <summary>
	/// Possible types of settings for permissions.
	/// </summary>
	public enum SettingType
	{
		/// <summary>
		/// A text setting, so a string of characters, such as a username/password combination.
		/// </summary>
		Text = 0,

		/// <summary>
		/// A multiple choice setting, so a choice from a list of options.
		/// </summary>
		Choice = 1
	}
}
