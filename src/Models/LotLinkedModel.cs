/*
 * Carries a page of links between lot numbers with their creation times, along with search and
 * paging values and all lots and raw products the page offers.
 */
using Newtonsoft.Json;

namespace DalteRio.Models
{
    public class LotLinkTableModel
    {
        public int Id { get; set; }
        public string CurrentLotNumber { get; set; }
        public string LinkedLotNumber { get; set; }
        public DateTime? LinkCreatedAt { get; set; }
    }

    public class LotLinkedContentModel
    {
        public List<LotLinkTableModel> LotLinks { get; set; } = new List<LotLinkTableModel>();
        /// <summary>
        /// Defaults to 0, unlike the other page models, which start Page at 1.
        /// </summary>
        public int Page { get; set; }
        public int TotalPages { get; set; }
        public string SearchTerm { get; set; }
        public List<string> AllLots { get; set; } = new List<string>();
        public List<RawProductModel> RawProducts { get; set; } = new List<RawProductModel>();
    }
}
