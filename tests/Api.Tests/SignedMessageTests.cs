/*
 * Tests for SignedMessage against a server's shared key. Signing with the key string or with the
 * server gives the same signature. Verification fails after the message or timestamp changes, with
 * another key, when unsigned, or when the timestamp lies outside the allowed age.
 */
namespace Api.Tests
{
	using System;
	using Xunit;

	public class SignedMessageTests
	{
		[Fact]
		public void SignedWithServerVerifiesWithIt()
		{
			var server = new Server { Key = "k1" };
			var message = new SignedMessage("hello");

			Assert.Equal(message.Sign("k1"), message.Sign(server));
			Assert.True(message.IsSignatureValid(server));
		}

		[Fact]
		public void VerificationRejectsTamperingWrongKeyUnsignedAndAge()
		{
			var server = new Server { Key = "k1" };

			var tampered = new SignedMessage("hello");
			tampered.Sign(server);
			tampered.Message = "hellO";
			Assert.False(tampered.IsSignatureValid(server));

			var retimed = new SignedMessage("hello");
			retimed.Sign(server);
			// The timestamp is part of what is signed, so moving it by one second after signing
			// breaks verification.
			retimed.Timestamp -= 1;
			Assert.False(retimed.IsSignatureValid(server));

			var signed = new SignedMessage("hello");
			signed.Sign(server);
			Assert.False(signed.IsSignatureValid(new Server { Key = "k2" }));
			// A maximum age of 0 rejects even a freshly signed message.
			Assert.False(signed.IsSignatureValid(server, 0));

			Assert.False(new SignedMessage("hello").IsSignatureValid(server));

			var old = new SignedMessage("hello");
			old.Timestamp -= 300;
			old.Sign(server);
			// A message about 300 seconds old fails a limit of 300 but passes one of 400.
			Assert.False(old.IsSignatureValid(server, 300));
			Assert.True(old.IsSignatureValid(server, 400));

			var ahead = new SignedMessage("hello");
			ahead.Timestamp += 400;
			ahead.Sign(server);
			// A timestamp 400 seconds in the future is refused under the default limit.
			Assert.False(ahead.IsSignatureValid(server));
		}

		[Fact]
		public void TimestampOfAFixedUtcDate()
		{
			// The timestamp counts whole seconds since the Unix epoch in UTC.
			Assert.Equal(1000000000u, SignedMessage.GetTimestamp(new DateTime(2001, 9, 9, 1, 46, 40, DateTimeKind.Utc)));
		}
	}
}
