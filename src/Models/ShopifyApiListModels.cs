/*
 * Newtonsoft.Json shapes for product lists, images and store users, with JsonProperty mapping
 * snake_case keys such as first_name onto PascalCase properties.
 */
using Newtonsoft.Json;

namespace DalteRio.Models
{
    public class ShopifyProductResponse
    {
        [JsonProperty("products")]
        public List<ShopifyProduct> Products { get; set; }
    }

    /// <summary>
    /// ShopifyImage has no attributes; Newtonsoft matches names case-insensitively when reading, so
    /// keys "id" and "src" still bind.
    /// </summary>
    public class ShopifyImage
    {
        public long Id { get; set; }       // Image ID
        public string Src { get; set; }    // Image URL
    }

    public class ShopifyUser
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("first_name")]
        public string FirstName { get; set; }

        [JsonProperty("last_name")]
        public string LastName { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("account_owner")]
        public bool AccountOwner { get; set; }

        [JsonProperty("locale")]
        public string Locale { get; set; }

        [JsonProperty("collaborator")]
        public bool Collaborator { get; set; }
    }

}
