/*
 * Describes one contact as sent to Klaviyo for syncing: contact details, company details, opt-in
 * and active flags, extra properties, tags and an update time.
 */
using System.Collections.Generic;

namespace DalteRio.Models
{
    public class KlaviyoContactSyncModel
    {
        public string Email { get; set; }
        public string Phone { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public bool MarketingOptIn { get; set; }
        public bool Active { get; set; }
        public string CompanyType { get; set; }
        public string Currency { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Properties and Tags are nullable with no initializer, so a consumer must handle null as
        /// well as empty.
        /// </summary>
        public Dictionary<string, object>? Properties { get; set; }
        public List<string>? Tags { get; set; }
        public DateTime UpdatedAt { get; set; }
    }
}
