/*
 * Declares equipment operations: paged listing with filters; create, update, delete and duplicate;
 * maintenance records per item; and an Excel template, import and export.
 */
using DalteRio.Models;
using DalteRio.Models.Database;

namespace DalteRio.Service
{
    public interface IEquipmentService
    {
        EquipmentContentModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10);
        bool Create(equipment model);
        bool Update(equipment model);
        bool DeleteEquipment(int equipmentId);
        bool UpdateFilters(FilterUpdateModel model);
        bool CreateMaintenance(equipmentmaintenance model);
        EquipmentMaintenanceTableModel MaintenanceTable(int equipmentId);
        /// <summary>
        /// Takes the new equipment together with the id of the source item, and returns an
        /// equipment object.
        /// </summary>
        equipment DuplicateEquipment(equipment model, int sourceId);
        (bool Success, string ErrorMessage) ImportEquipmentFromExcel(Stream excelStream);
        /// <summary>
        /// Returns template file bytes, while ImportEquipmentFromExcel reports success together
        /// with an error message.
        /// </summary>
        byte[] Template();
        byte[] ExportToExcel(string searchTerm = "");
        List<equipment> GetFilteredEquipment(string searchTerm);

    }
}
