/*
 * Holds the data for lab records in three shapes: a page model with search, paging, dropdown
 * options and settings, an upload model that pairs a lab record with an optional file, and a flat
 * row model for the lab table. The classes only carry values between the data layer and the views.
 */
using DalteRio.Models.Database;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace DalteRio.Models
{
    public class LabContentModel
    {
        public string SearchTerm { get; set; } = "";
        public int Page { get; set; } = 1;
        /// <summary>
        /// Starts at 10 rather than 0, so until the real count is assigned the model reports ten
        /// pages.
        /// </summary>
        public int TotalPages { get; set; } = 10;
        public List<LabTableModel> Labs { get; set; } = new List<LabTableModel>();
        public PermissionModel PageSettings = new PermissionModel();
        public CustomDropdownModel? Recipes;
        public CustomDropdownModel? Contacts;
        public CustomDropdownModel? Products;
        public CustomDropdownModel? TestType;
        public CustomDropdownModel? MasterLot;
        public CustomDropdownMultipleStringModel? StatusLab;
        public string UnitSystem { get; set; } = "Metric";
        public SettingPageModel CompanySettings { get; set; } = new SettingPageModel();
    }

    public class UpdateLabReceivedModel
    {
        public lab Lab { get; set; }
        /// <summary>
        /// Nullable so a request with no file still binds; code reading it must check for null
        /// before opening the stream.
        /// </summary>
        public IFormFile? LabFile { get; set; }
    }

    public class LabTableModel
    {
        public int Id { get; set; }
        public string LabStatus { get; set; }
        public int LabStatusId { get; set; }
        public string ProductName { get; set; }
        public int ProductId { get; set; }
        public decimal SampleSize { get; set; }
        public string UOM { get; set; }
        public int ContactId { get; set; }
        public string CompanyName { get; set; } // Contact name
        public int RecipeId { get; set; }
        /// <summary>
        /// Non-nullable, so a row without a sent or received date carries DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime DateSent { get; set; }
        public DateTime DateReceived { get; set; }
        public string Details { get; set; }
        public string ContactPersonName { get; set; }
        public string RecipeName { get; set; }
        public int Type { get; set; }
        public string TypeName { get; set; }
        public string Lot { get; set; }
        public int MasterLotId { get; set; }
        public string MasterLot { get; set; }
        public int FileId { get; set; }
        public string FileUrl { get; set; }
        public string FileDisplayName { get; set; }
        public string FileAwsKey { get; set; }
        public string FullFileDisplayName { get; set; } = "";
    }
}
