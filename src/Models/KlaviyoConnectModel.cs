/*
 * Carries the keys and account id used to connect to Klaviyo.
 */
namespace DalteRio.Models
{
	public class KlaviyoConnectModel
	{
		public string PrivateApiKey { get; set; }
		public string AccountId { get; set; }
		public string PublicApiKey { get; set; }
	}
}
