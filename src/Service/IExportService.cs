/*
 * Declares a single export that returns an Excel workbook as a MemoryStream.
 */
namespace DalteRio.Service
{
    public interface IExportService
    {
        MemoryStream ExportAllToExcelAsStream();
    }
}
