namespace Api
{
	/// <summary>
	/// The type of assignment.
	/// </summary>
	public enum AssignmentType
	{
		/// <summary>
		/// A local user on the system, so DESKTOP-abc123\username.
		/// </summary>
		LocalUser = 0,

		/// <summary>
		/// A local group on the system, so DESKTOP-abc123\groupname.
		/// </summary>
		LocalGroup = 1,

		/// <summary>
		/// A user on the Active Directory domain, so DOMAIN\username.
		/// </summary>
		DomainUser = 2,

		/// <summary>
		/// A group on the Active Directory domain, so DOMAIN\groupname.
		/// </summary>
		DomainGroup = 3
	}
}
