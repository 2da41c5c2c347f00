/*
 * Maps a Klaviyo account response: a list of accounts, each with an id and attributes that carry
 * the public API key.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace DalteRio.Models
{
	public class KlaviyoAccountResponse
	{
		public List<KlaviyoAccountData> Data { get; set; }
	}

	public class KlaviyoAccountData
	{
		public string Id { get; set; }
		public KlaviyoAccountAttributes Attributes { get; set; }
	}

	public class KlaviyoAccountAttributes
	{
		/// <summary>
		/// The JSON name is pinned because it is in snake case and the property name is not.
		/// </summary>
		[JsonPropertyName("public_api_key")]
		public string PublicApiKey { get; set; }
	}
}
