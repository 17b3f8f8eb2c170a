using System;
using System.Security.Cryptography;
using System.Text;

namespace Api
{
	/// <summary>
	/// A message that is signed with an HMAC to prevent tampering and uses a timestamp to prevent replay attacks.
	/// </summary>
	public class SignedMessage
	{
		/// <summary>
		/// The message to be signed.
		/// </summary>
		public string Message;

		/// <summary>
		/// The timestamp of the message, which is the number of seconds since the Unix epoch.
		/// </summary>
		public uint Timestamp;

		/// <summary>
		/// The signature of the message, which is the HMAC-SHA256 of the message concatenated with the timestamp.
		/// </summary>
		public string Signature;

		/// <summary>
		/// Create a new signed message with the specified message.
		/// </summary>
		/// <param name="message">The message to be signed.</param>
		public SignedMessage(string message)
		{
			// The timestamp is fixed at construction, so signing later still covers the creation
			// time and ages from then.
			Message = message;
			Timestamp = GetTimestamp();
		}

		/// <summary>
		/// Sign the message with the specified key.
		/// </summary>
		/// <param name="key">The key to sign the message with.</param>
		/// <returns>The signature of the message.</returns>
		public string Sign(string key)
		{
			// The timestamp is appended as decimal text with no separator, so "ab" at 12 and "ab1"
			// at 2 would hash the same input. Verification must build the string the same way.
			Signature = ComputeHmacSha256(Message + Timestamp.ToString(), key);

			return Signature;
		}

		/// <summary>
		/// Sign the message with the specified server.
		/// </summary>
		/// <param name="server">The server to sign the message with.</param>
		/// <returns>The signature of the message.</returns>
		public string Sign(Server server)
		{
			return Sign(server.Key);
		}

		/// <summary>
		/// Verify that the signature of the message is valid.
		/// </summary>
		/// <param name="server">The server to verify the signature with.</param>
		/// <param name="maxAge">The maximum age of the message in seconds.</param>
		/// <returns>True if the signature is valid and the message is not too old, false otherwise.</returns>
		public bool IsSignatureValid(Server server, uint maxAge = 300)
		{
			// An unsigned message always fails. The bytes are compared in constant time, so the
			// time taken does not tell how much of a forged signature matches.
			bool isCorrect = Signature != null && CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(Signature), Encoding.UTF8.GetBytes(ComputeHmacSha256(Message + Timestamp.ToString(), server.Key)));

			uint now = GetTimestamp();
			// Takes the absolute difference in unsigned arithmetic, so a timestamp ahead of the
			// clock is measured the same as one behind it rather than wrapping to a huge value. A
			// message from 400 seconds in the future fails the default limit of 300.
			uint difference = Math.Max(now, Timestamp) - Math.Min(now, Timestamp);
			// The comparison is strict, so a message exactly maxAge seconds old is rejected. A
			// maxAge of zero rejects every message.
			bool isWithinTime = difference < maxAge;

			return isCorrect && isWithinTime;
		}

		/// <summary>
		/// Get the epoch timestamp either for now or for a specified date.
		/// </summary>
		/// <param name="datetime">The date and time to get the timestamp for.</param>
		/// <returns>The timestamp for the specified date and time.</returns>
		public static uint GetTimestamp(DateTime? datetime = null)
		{
			DateTime dateTimeToUse = DateTime.UtcNow;

			if (datetime.HasValue)
			{
				dateTimeToUse = datetime.Value;
			}

			// The Unix epoch is 1 January 1970
			DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

			// Subtract the epoch from the current time and convert the difference to seconds
			return (uint)(dateTimeToUse - epoch).TotalSeconds;
		}

		/// <summary>
		/// Compute an HMAC-SHA256 signature for the given message with the given key.
		/// </summary>
		/// <param name="message">The message to sign.</param>
		/// <param name="key">The key to sign the message with.</param>
		/// <returns>The Base64-encoded HMAC-SHA256 signature of the message.</returns>
		public static string ComputeHmacSha256(string message, string key)
		{
			byte[] messageBytes = Encoding.UTF8.GetBytes(message);
			byte[] keyBytes = Encoding.UTF8.GetBytes(key);

			using (var hmac = new HMACSHA256(keyBytes))
			{
				byte[] hash = hmac.ComputeHash(messageBytes);

				return Convert.ToBase64String(hash);
			}
		}
	}
}
