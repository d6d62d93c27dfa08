using Xunit;

public class BuildTests
{
	[Fact]
	public void EncryptionRoundTripsAString()
	{
		string secret = Encryption.EncryptString("wrestler 01");
		Assert.NotEqual("wrestler 01", secret);
		Assert.Equal("wrestler 01", Encryption.DecryptString(secret));
	}
}
