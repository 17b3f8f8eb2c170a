namespace Api
{
	/// <summary>
	/// A server that messages are signed for and verified against.
	/// </summary>
	public class Server
	{
		/// <summary>
		/// The secret key that this side and the server share, used to sign and verify messages.
		/// </summary>
		public string Key;
	}
}
