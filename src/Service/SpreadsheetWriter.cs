using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DalteRio.Service
{
    /// <summary>
    /// Writes an .xlsx in memory with one sheet, the first row being the header.
    /// </summary>
    internal static class SpreadsheetWriter
    {
        /// <summary>
        /// One sheet named <paramref name="sheetName"/> holding <paramref name="rows"/> (header first),
        /// with a width of 25 for as many columns as the header has. Numbers stay numbers, dates are
        /// written yyyy-MM-dd, other values as text, and a blank cell stays empty.
        /// </summary>
        public static byte[] Workbook(string sheetName, IReadOnlyList<object?[]> rows)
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
                        sheetData.Append(new Row(values.Select(Cell)));
                    }

                    workbookPart.Workbook.Save();
                }

                // The package is complete only once the document is disposed.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A date as a table's export writes it; DateTime.MinValue (not set) is "N/A".
        /// </summary>
        public static string Date(DateTime date)
        {
            return date != DateTime.MinValue ? date.ToString("yyyy-MM-dd") : "N/A";
        }

        private static Cell Cell(object? value)
        {
            if (value is int or decimal)
            {
                return new Cell { CellValue = new CellValue(Convert.ToDecimal(value)), DataType = CellValues.Number };
            }

            return new Cell { CellValue = new CellValue(value is DateTime date ? date.ToString("yyyy-MM-dd") : $"{value}"), DataType = CellValues.String };
        }
    }
}
