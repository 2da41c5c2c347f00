namespace DalteRio.Service
{
    public partial class ExportService : IExportService
    {
        public MemoryStream ExportAllToExcelAsStream()
        {
            throw new NotImplementedException();
        }
    }
}
