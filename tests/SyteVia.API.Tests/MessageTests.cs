/*
 * Tests the request header rules of APIMessageRequest and the completed-event argument classes of
 * the asynchronous calls, with no service running.
 */
using System;
using System.Reflection;
using SyteVia.API.Services.Events;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;
using Xunit;

namespace SyteVia.API.Tests
{
	public class MessageTests
	{
		/// <summary>
		/// Culture defaults to "en", and an empty value returns it to that default. RootCulture is
		/// the part before the hyphen, and HasDefaultCulture holds while that root is "en". A user
		/// token counts only if it is a GUID other than the empty GUID. A machine token counts once
		/// one is set.
		/// </summary>
		[Fact]
		public void RequestHeaderRules()
		{
			APIMessageRequest request = new APIMessageRequest("key");
			Assert.Equal("en", request.Culture);
			Assert.Equal("en", request.RootCulture);
			Assert.False(request.HasUserToken);
			Assert.Equal(string.Empty, request.UserToken);
			Assert.False(request.HasRequestHeader);

			request.Culture = "en-US";
			Assert.Equal("en-US", request.Culture);
			Assert.Equal("en", request.RootCulture);
			Assert.True(request.HasDefaultCulture);
			request.Culture = "fr-CA";
			Assert.Equal("fr", request.RootCulture);
			Assert.False(request.HasDefaultCulture);
			request.Culture = "";
			Assert.Equal("en", request.Culture);

			request.UserToken = "not-a-guid";
			Assert.False(request.HasUserToken);
			request.UserToken = Guid.Empty.ToString();
			Assert.False(request.HasUserToken);
			request.UserToken = Guid.NewGuid().ToString();
			Assert.True(request.HasUserToken);

			Assert.False(request.HasMachineToken);
			request.MachineToken = "m";
			Assert.True(request.HasMachineToken);
		}

		/// <summary>
		/// The event args expose the response fields directly. Expiry is measured against now: one
		/// day ahead is valid, one day past is expired.
		/// </summary>
		[Fact]
		public void CompletedEventArgsGiveTheResult()
		{
			MachineData machine = new MachineData();
			GetDriverUpdatesCompletedEventArgs done = new GetDriverUpdatesCompletedEventArgs(new MachineDataResponse("ok", machine), null, false, null);
			Assert.Same(machine, done.MachineData);
			Assert.Equal("ok", done.State);
			Assert.True(done.HasResponseHeader);

			GetDriverFileDownloadCompletedEventArgs file = new GetDriverFileDownloadCompletedEventArgs(new FileDownloadResponse("g", null), null, false, null);
			Assert.Equal("g", file.FileGuid);
			Assert.Null(file.FileDownload);

			GetUserAccountInfoCompletedEventArgs account = new GetUserAccountInfoCompletedEventArgs(new UserAccountInfoResponse("REG", DateTime.Now.AddDays(1), 2), null, false, null);
			Assert.False(account.IsExpired);
			Assert.True(account.IsValid);
			Assert.Equal("REG", account.RegistrationKey);
			Assert.True(new GetUserAccountInfoCompletedEventArgs(new UserAccountInfoResponse("REG", DateTime.Now.AddDays(-1), 2), null, false, null).IsExpired);
		}

		/// <summary>
		/// Given an error, the properties return defaults instead of throwing: expired, invalid,
		/// zero licences, and null keys, state and lists.
		/// </summary>
		[Fact]
		public void CompletedEventArgsOnErrorGiveDefaults()
		{
			Exception error = new TimeoutException();
			GetUserAccountInfoCompletedEventArgs account = new GetUserAccountInfoCompletedEventArgs(null, error, false, null);
			Assert.Same(error, account.Error);
			Assert.True(account.IsExpired);
			Assert.False(account.IsValid);
			Assert.Equal(0, account.LicensesRemaining);
			Assert.Null(account.RegistrationKey);
			Assert.Null(account.State);
			Assert.False(account.HasResponseHeader);
			Assert.Null(new GetManufacturersCompletedEventArgs(null, error, false, null).Manufacturers);
			Assert.Null(new GetWhiteLabelMetaDataCompletedEventArgs(null, error, false, null).WhiteLabelID);

			// Result throws TargetInvocationException whenever an error is set, even though a
			// response was passed too.
			GenericApiMethodCompletedEventArgs failed = new GenericApiMethodCompletedEventArgs(new APIMessageResponse("x"), error, false, null);
			Assert.Throws<TargetInvocationException>(() => failed.Result);
		}
	}
}
