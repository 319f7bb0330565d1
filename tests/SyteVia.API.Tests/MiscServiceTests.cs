/*
 * Tests the misc service over HTTP through the shared fixture. It covers white-label metadata for
 * all labels, for one ID, and for unknown or non-numeric IDs, account info looked up by user
 * token, and the API key fault.
 */
using System;
using System.Linq;
using System.ServiceModel;
using SyteVia.API.Services;
using SyteVia.API.Services.Messages;
using Xunit;

namespace SyteVia.API.Tests
{
	[Collection("services")]
	public class MiscServiceTests
	{
		private readonly IMiscService _Client;

		public MiscServiceTests(ServiceFixture fixture)
		{
			_Client = fixture.Channel<IMiscService>("MiscService");
		}

		[Fact]
		public void WhiteLabelsAnswerAllOneOrNone()
		{
			WhiteLabelMetaDataResponse all = _Client.GetWhiteLabelMetaData(new WhiteLabelMetaDataRequest(ServiceFixture.Key));
			Assert.Equal(new[] { "Acme", "Globex" }, all.WhiteLabelMetaData.Select(w => w.Name));

			WhiteLabelMetaDataResponse one = _Client.GetWhiteLabelMetaData(new WhiteLabelMetaDataRequest(ServiceFixture.Key, "2"));
			Assert.Equal("2", one.WhiteLabelID);
			Assert.Equal("Globex", Assert.Single(one.WhiteLabelMetaData).Name);

			// An unknown ID and a non-numeric one both give an empty or null list rather than a
			// fault.
			Assert.Empty(_Client.GetWhiteLabelMetaData(new WhiteLabelMetaDataRequest(ServiceFixture.Key, "7")).WhiteLabelMetaData ?? new Types.WhiteLabelMetaData[0]);
			Assert.Empty(_Client.GetWhiteLabelMetaData(new WhiteLabelMetaDataRequest(ServiceFixture.Key, "x")).WhiteLabelMetaData ?? new Types.WhiteLabelMetaData[0]);
		}

		/// <summary>
		/// Only the fixture's user token has an account. A random GUID token gets an invalid,
		/// expired answer rather than a fault.
		/// </summary>
		[Fact]
		public void UserAccountInfoAnswersTheTokensAccountOnly()
		{
			UserAccountInfoResponse account = _Client.GetUserAccountInfo(new APIMessageRequest(ServiceFixture.Key, ServiceFixture.UserToken, "machine"));
			Assert.Equal("REG-1", account.RegistrationKey);
			Assert.Equal(3, account.LicensesRemaining);
			Assert.True(account.IsValid);
			Assert.False(account.IsExpired);

			UserAccountInfoResponse other = _Client.GetUserAccountInfo(new APIMessageRequest(ServiceFixture.Key, Guid.NewGuid().ToString(), "machine"));
			Assert.False(other.IsValid);
			Assert.True(other.IsExpired);
		}

		/// <summary>
		/// A wrong key faults with the fixed message "Invalid API key.", and a request with no key
		/// faults as well.
		/// </summary>
		[Fact]
		public void WrongOrMissingKeyIsAFault()
		{
			FaultException fault = Assert.Throws<FaultException>(() => _Client.GetWhiteLabelMetaData(new WhiteLabelMetaDataRequest("wrong")));
			Assert.Equal("Invalid API key.", fault.Message);
			Assert.Throws<FaultException>(() => _Client.GetUserAccountInfo(new APIMessageRequest()));
		}
	}
}
