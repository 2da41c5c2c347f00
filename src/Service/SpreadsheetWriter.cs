using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DalteRio.Service
{
    /// <summary>
    /// Writes an .xlsx in memory with one sheet of string cells, the first row being the header.
    /// </summary>
    internal static class SpreadsheetWriter
    {
        /// <summary>
        /// One sheet named <paramref name="sheetName"/> holding <paramref name="rows"/> (header first) as string
        /// cells, with a width of 25 for as many columns as the header has.
        /// </summary>
        public static byte[] Workbook(string sheetName, IReadOnlyList<string?[]> rows)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (SpreadsheetDocument document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
                {
                    WorkbookPart workbookPart = document.AddWorkbookPart();
                    workbookPart.Workbook = new Workbook();
                    WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    worksheetPart.Worksheet = new Worksheet(new SheetData());
                    // Columns has to come before SheetData inside Worksheet.
                    worksheetPart.Worksheet.InsertBefore(new Columns(new Column() { Min = 1, Max = (uint)rows[0].Length, Width = 25, CustomWidth = true }),
                        worksheetPart.Worksheet.GetFirstChild<SheetData>());
                    workbookPart.Workbook.AppendChild(new Sheets()).Append(new Sheet() { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = sheetName });

                    SheetData sheetData = worksheetPart.Worksheet.GetFirstChild<SheetData>()!;
                    foreach (var values in rows)
                    {
                        sheetData.Append(new Row(values.Select(value => new Cell { CellValue = new CellValue(value ?? ""), DataType = CellValues.String })));
                    }

                    workbookPart.Workbook.Save();
                }

                // The package is complete only once the document is disposed.
                return stream.ToArray();
            }
        }
    }
}
