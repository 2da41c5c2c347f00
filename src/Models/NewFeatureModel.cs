/*
 * Holds one page of released and upcoming features for a searchable, paged list; SearchTerm starts
 * empty and Page starts at 0.
 */
using DalteRio.Models.Database;

namespace DalteRio.Models
{
    
    public class NewFeatureModel
    {
        public List<newfeature> Features { get; set; } = new List<newfeature>();
        public List<UpcomingFeatures> UpcomingFeatures { get; set; } = new List<UpcomingFeatures>();


        public string SearchTerm { get; set; } = "";

        public int TotalPages { get; set; }
        public int Page { get; set; }
    }
}
