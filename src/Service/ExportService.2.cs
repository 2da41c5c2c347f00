using System.Reflection;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.EntityFrameworkCore;

namespace DalteRio.Service
{
    public partial class ExportService : IExportService
    {
        /// <summary>
        /// Builds an .xlsx with one sheet per set of the context whose rows have a CompanyId: a header
        /// row of column names and one row per record of the current company. The stream comes
        /// back at Position 0.
        /// </summary>
        public MemoryStream ExportAllToExcelAsStream()
        {
            int companyId = Database.CurrentCompanyId();
            var stream = new MemoryStream();
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());

                var sets = _database.GetType().GetProperties()
                    .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>));
                foreach (var set in sets)
                {
                    var entityType = _database.Model.FindEntityType(set.PropertyType.GetGenericArguments()[0]);
                    if (entityType?.FindProperty("CompanyId") == null)
                    {
                        continue;
                    }

                    var columns = entityType.GetProperties().Select(p => p.Name).ToList();
                    SheetData sheetData = new SheetData(TextRow(columns));
                    var rows = (List<object>)GetType().GetMethod(nameof(CompanyRows), BindingFlags.NonPublic | BindingFlags.Instance)!
                        .MakeGenericMethod(entityType.ClrType).Invoke(this, new object[] { companyId })!;
                    foreach (var row in rows)
                    {
                        var entry = _database.Entry(row);
                        sheetData.Append(TextRow(columns.Select(c => $"{entry.Property(c).CurrentValue}")));
                    }

                    WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    worksheetPart.Worksheet = new Worksheet(sheetData);
                    sheets.Append(new Sheet()
                    {
                        Id = workbookPart.GetIdOfPart(worksheetPart),
                        SheetId = (uint)sheets.Count() + 1,
                        Name = set.Name
                    });
                }
            }

            // The controller hands the stream to File() without rewinding it.
            stream.Position = 0;
            return stream;
        }

        private List<object> CompanyRows<T>(int companyId) where T : class
        {
            return _database.Set<T>().Where(e => EF.Property<int>(e, "CompanyId") == companyId).ToList<object>();
        }

        private static Row TextRow(IEnumerable<string> values)
        {
            return new Row(values.Select(v => new Cell { CellValue = new CellValue(v), DataType = CellValues.String }));
        }
    }
}
