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
        /// Sets without a CompanyId whose rows hang on a record of a set that has one: the parent set
        /// and the child's column that holds the parent's Id.
        /// </summary>
        private static readonly Dictionary<string, string[]> ParentSets = new Dictionary<string, string[]>
        {
            { "PurchaseOrderRawProduct", new[] { "PurchaseOrder", "PurchaseOrderId" } },
            { "ContactDeliveryWindow", new[] { "Contact", "ContactId" } },
            { "BottlingJobMaterial", new[] { "BottlingJob", "BottlingJobId" } },
            { "BottlingJobProcess", new[] { "BottlingJob", "BottlingJobId" } },
            { "RecipeCosting", new[] { "Recipe", "RecipeId" } },
            { "PricelistProduct", new[] { "Product", "ProductId" } }
        };

        /// <summary>
        /// Builds an .xlsx with one sheet per set of the context whose rows belong to a company (by
        /// CompanyId, by a parent record of ParentSets, or CompanySetting by its Id): a header row of
        /// column names and one row per record of the current company. The stream comes back at
        /// Position 0.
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
                    // The company's settings row has the company id as its Id.
                    string column = set.Name == "CompanySetting" ? "Id" : "CompanyId";
                    var typeArguments = new List<Type> { set.PropertyType.GetGenericArguments()[0] };
                    if (ParentSets.TryGetValue(set.Name, out var parent))
                    {
                        column = parent[1];
                        typeArguments.Add(_database.GetType().GetProperty(parent[0])!.PropertyType.GetGenericArguments()[0]);
                    }
                    if (entityType?.FindProperty(column) == null)
                    {
                        continue;
                    }

                    var columns = entityType.GetProperties().Select(p => p.Name).ToList();
                    SheetData sheetData = new SheetData(TextRow(columns));
                    var rows = (List<object>)GetType().GetMethod(parent == null ? nameof(CompanyRows) : nameof(ParentRows), BindingFlags.NonPublic | BindingFlags.Instance)!
                        .MakeGenericMethod(typeArguments.ToArray()).Invoke(this, new object[] { companyId, column })!;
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

        private List<object> CompanyRows<T>(int companyId, string column) where T : class
        {
            return _database.Set<T>().Where(e => EF.Property<int>(e, column) == companyId).ToList<object>();
        }

        private List<object> ParentRows<T, TParent>(int companyId, string column) where T : class where TParent : class
        {
            var parentIds = _database.Set<TParent>().Where(p => EF.Property<int>(p, "CompanyId") == companyId).Select(p => EF.Property<int>(p, "Id"));
            return _database.Set<T>().Where(e => parentIds.Contains(EF.Property<int>(e, column))).ToList<object>();
        }

        private static Row TextRow(IEnumerable<string> values)
        {
            return new Row(values.Select(v => new Cell { CellValue = new CellValue(v), DataType = CellValues.String }));
        }
    }
}
