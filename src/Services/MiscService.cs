using System;
using SyteVia.API.Common.Data;
using SyteVia.API.Services.Messages;
using SyteVia.API.Types;

namespace SyteVia.API.Services
{
	/// <summary>
	/// White labels and user accounts, from the catalogue.
	/// </summary>
	public class MiscService : APIServiceBase, IMiscService
	{
		public MiscService(Catalog catalog)
			: base(catalog)
		{
		}

		/// <summary>
		/// Every white label for an empty WhiteLabelID, otherwise those whose ID equals it.
		/// </summary>
		public WhiteLabelMetaDataResponse GetWhiteLabelMetaData(WhiteLabelMetaDataRequest msg)
		{
			CheckAPIKey(msg);
			int id;
			bool all = string.IsNullOrEmpty(msg.WhiteLabelID);
			bool isNumber = int.TryParse(msg.WhiteLabelID, out id);
			WhiteLabelMetaData[] whiteLabels = Catalog.WhiteLabels.FindAll(delegate(WhiteLabelMetaData w)
			{
				return all || (isNumber && w.WhiteLabelID == id);
			}).ToArray();
			return new WhiteLabelMetaDataResponse(msg.WhiteLabelID, whiteLabels);
		}

		/// <summary>
		/// The licence of the account whose user token is the request header's; an empty answer
		/// (not valid, expired) for any other token.
		/// </summary>
		public UserAccountInfoResponse GetUserAccountInfo(APIMessageRequest msg)
		{
			CheckAPIKey(msg);
			CatalogAccount account = Catalog.Accounts.Find(delegate(CatalogAccount a)
			{
				return !string.IsNullOrEmpty(a.UserToken) && a.UserToken == msg.UserToken;
			});
			if (account == null)
				return new UserAccountInfoResponse();
			return new UserAccountInfoResponse(account.RegistrationKey, account.LicenseExpiration, account.LicensesRemaining);
		}
	}
}
