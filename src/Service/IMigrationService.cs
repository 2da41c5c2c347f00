/*
 * Declares spreadsheet import. It reads an Excel stream's headers, previews rows, counts rows,
 * looks up field mappings per entity and imports data through a header-to-field mapping.
 */
using DalteRio.Models;

namespace DalteRio.Service
{
    public interface IMigrationService
    {
        MigrationModel PageContent(int page = 0, string searchTerm = "", int pageSize = 10, List<string> entityNames = null);
        (bool Success, List<string> Headers, string ErrorMessage) ReadExcelHeaders(Stream excelStream);
        /// <summary>
        /// The field mapping is a string-to-string dictionary, and importType selects what is
        /// imported.
        /// </summary>
        ImportResult ImportMappedData(Stream excelStream, Dictionary<string, string> fieldMapping, string importType);
        /// <summary>
        /// Each preview row comes back as a string-keyed dictionary, with maxRows given by the
        /// caller.
        /// </summary>
        List<Dictionary<string, string>> ReadExcelPreviewData(Stream excelStream, List<string> headers, int maxRows);
        List<FieldMappingConfigModel> GetFieldMappings(string entityName);
        int GetTotalRowsCount(Stream excelStream);
        /// <summary>
        /// Takes the headers found and an array of required field names, and returns a count.
        /// </summary>
        int CountFullyMappedRows(Stream excelStream, List<string> headers, string[] requiredFields);
        List<(string Key, string Label)> GetFieldDisplayNames();
    }
}
