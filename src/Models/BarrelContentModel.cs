/*
 * Plain data holders for barrel records. One class is a task keyed by barrel, company, assigned
 * user and creating user. The others bundle a barrel's dropdowns, its row, and its stock-take and
 * top-up tables, each table carrying its own unit-system label that defaults to "Metric".
 */
using System.ComponentModel.DataAnnotations;
using DalteRio.Models.Database;

namespace DalteRio.Models
{
    /// <summary>
    /// Only the two dates are nullable, so a task may have no start or deadline, while the int ids
    /// fall back to zero when unset.
    /// </summary>
    public class BarrelTaskModel
    {
        public int Id { get; set; }
        public int BarrelId { get; set; }
        public string? Task { get; set; }
        public int AssignedUser { get; set; }
        public string? TaskInfo { get; set; }
        public string? Other { get; set; }
        public DateTime? StartingDate { get; set; }
        public DateTime? DeadlineDate { get; set; }
        public int CompanyId { get; set; }
        public int UserCreatedId { get; set; }
    }

    /// <summary>
    /// Both members start initialized, as an empty list and "Metric", so a freshly built table is
    /// never null and reads as metric until set.
    /// </summary>
    public class BarrelStockTakeTableModel
    {
        public List<BarrelStockTakeModel> StockTake { get; set; } = new List<BarrelStockTakeModel>();
        public string UnitSystem { get; set; } = "Metric";
    }

    public class TopUpTableModel
    {
        public List<TopUpModel> TopUp { get; set; } = new List<TopUpModel>();
        public string UnitSystem { get; set; } = "Metric";
    }

    public class BarrelContentDetailsModel
    {
        public CustomDropdownModel Equipments { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Products { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel Lots { get; set; } = new CustomDropdownModel();
        public CustomDropdownModel BarrelType { get; set; } = new CustomDropdownModel();
        public BarrelTableModel Barrel { get; set; } = new BarrelTableModel();
        public BarrelStockTakeTableModel BarrelDetails { get; set; } = new BarrelStockTakeTableModel();
        public TopUpTableModel TopUpDetails { get; set; } = new TopUpTableModel();
        public decimal TopUpAmount { get; set; }

        /// <summary>
        /// This top-level UnitSystem and TopUp list are separate from BarrelDetails.UnitSystem,
        /// TopUpDetails.UnitSystem and TopUpDetails.TopUp, and nothing in these classes keeps them
        /// equal.
        /// </summary>
        public string UnitSystem { get; set; } = "Metric";
        public List<TopUpModel> TopUp { get; set; } = new List<TopUpModel>();

    }

}
