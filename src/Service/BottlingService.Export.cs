/*
 * Builds an Excel workbook in memory that lists every bottling record of the current company, one
 * row per record, and returns the file as a byte array. Products, lots, equipment, recipes and
 * statuses are loaded once into dictionaries keyed by id, so each row finds its names by lookup
 * rather than by a query per row. The single sheet has a header row and data rows, each with
 * eleven text cells in the same order. The package is written into a memory stream that is read
 * only after the document is disposed.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using DalteRio.Models.Database;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;


namespace DalteRio.Service;

public partial class BottlingService : IBottlingService
{
    /// <summary>
    /// Each call runs six database queries and materializes all results before writing, so memory
    /// use grows with the company's data.
    /// </summary>
    public byte[] ExportToExcel(string searchTerm = "")
    {
        // Fetch data
        var products = _database.Product.Where(ct => ct.CompanyId == Database.CurrentCompanyId())
            .ToDictionary(ct => ct.Id, ct => ct);

        var lots = _database.Lot.Where(ct => ct.CompanyId == Database.CurrentCompanyId())
            .ToDictionary(ct => ct.Id, ct => ct);

        var equipment = _database.Equipment.Where(ct => ct.CompanyId == Database.CurrentCompanyId())
            .ToDictionary(ct => ct.Id, ct => ct);

        var recipes = _database.Recipe.Where(ct => ct.CompanyId == Database.CurrentCompanyId())
            .ToDictionary(ct => ct.Id, ct => ct);

        // Unlike the other lookups, statuses are not filtered by company, so every status row is
        // loaded.
        var statuses = _database.BottlingStatus.ToDictionary(ct => ct.Id, ct => ct);

        // The stream is declared outside the document's using block because the zip package is
        // only completely written to it when the document is disposed.
        using (MemoryStream stream = new MemoryStream())
        {
            // Initialize SpreadsheetDocument
            using (SpreadsheetDocument document =
                   SpreadsheetDocument.Create(stream,
                       SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                WorksheetPart worksheetPart =
                    workbookPart.AddNewPart<WorksheetPart>();
                // The worksheet starts with an empty SheetData, and the header and data rows are
                // appended to it later.
                worksheetPart.Worksheet = new Worksheet(new

                                                            SheetData());
                // A single Column element spanning columns 1 to 11 gives all eleven columns a
                // width of 25; CustomWidth marks that width as set explicitly.
                Columns columns = new Columns(new Column()
                {
                    Min = 1,
                    Max = 11, // Match the number of columns
                    Width = 25,
                    CustomWidth = true
                });
                // In the worksheet XML, column definitions must come before SheetData, so they are
                // inserted ahead of it rather than appended.
                worksheetPart.Worksheet.InsertBefore(columns,
                    worksheetPart.Worksheet.GetFirstChild<SheetData>());
                Sheets sheets = document.WorkbookPart
                    .Workbook
                    .AppendChild<Sheets>(new Sheets());

                // The Sheet entry links the workbook to the worksheet part through its
                // relationship id; without it the workbook would list no sheet.
                sheets.Append(new Sheet()
                {
                    Id =
                        document.WorkbookPart.GetIdOfPart(worksheetPart),
                    SheetId = 1,
                    Name = $@"Filling"
                });

                // Get the sheetData cell table
                SheetData sheetData =
                    worksheetPart.Worksheet.GetFirstChild<SheetData>();

                // The header cell order must match the cell order of each data row below, or
                // values land under the wrong titles.
                Row head = new Row();

                head.Append(
                    new Cell
                    {
                        CellValue = new CellValue($"Product"),
                        DataType = CellValues.String
                    },
                    new Cell
                    {
                        CellValue = new CellValue($"Main Lot Number"),
                        DataType = CellValues.String
                    },
                    new Cell
                    {
                        CellValue = new CellValue($"Batch Number"),
                        DataType = CellValues.String
                    },
                    new Cell
                    {
                        CellValue = new CellValue($"Ouput Tank"),
                        DataType = CellValues.String
                    },
                    new Cell
                    {
                        CellValue = new CellValue($"Quantity"),
                        DataType = CellValues.String
                    },
                    new Cell
                    {
                        CellValue = new CellValue($"Recipe"),
                        DataType = CellValues.String
                    },
                    new Cell
                    {
                        CellValue = new CellValue($"Start Date"),
                        DataType = CellValues.String
                    },
                    new Cell
                    {
                        CellValue = new CellValue($"Due Date"),
                        DataType = CellValues.String
                    },
                    new Cell
                    {
                        CellValue = new CellValue($"Finish Date"),
                        DataType = CellValues.String
                    },
                    new Cell
                    {
                        CellValue = new CellValue($"Status"),
                        DataType = CellValues.String
                    },
                    new Cell
                    {
                        CellValue = new CellValue($"Details"),
                        DataType = CellValues.String
                    }
                );

                sheetData.Append(head);

                // Bottlings are loaded into a list before any rows are written.
                var bottlings = _database.Bottling.Where(e => e.CompanyId == Database.CurrentCompanyId())
                    .ToList();

                foreach (var bottling in bottlings)
                {
                    // When an id has no match, the out variable is left null, and the cells below
                    // turn that into an empty string, so unmatched references produce blank cells
                    // instead of exceptions.
                    products.TryGetValue(bottling.ProductId, out var _product);
                    lots.TryGetValue(bottling.MasterLotId, out var _lot);
                    equipment.TryGetValue(bottling.EquipmentId, out var _equipment);
                    recipes.TryGetValue(bottling.RecipeId, out var _recipe);
                    statuses.TryGetValue(bottling.StatusId, out var _status);

                    var row = new Row();

                    // Every value is written as a string cell, including quantity and dates, so
                    // Excel treats them as text. A date equal to DateTime.MinValue counts as unset
                    // and shows N/A; any other date is written as yyyy-MM-dd with no time part.
                    row.Append(
                        new Cell
                        {
                            CellValue = new CellValue($"{_product?.Name ?? ""}"),
                            DataType = CellValues.String
                        },
                        new Cell
                        {
                            CellValue = new CellValue($"{_lot?.Name ?? ""}"),
                            DataType = CellValues.String
                        },
                        new Cell
                        {
                            CellValue = new CellValue($"{bottling.LotBottling}"),
                            DataType = CellValues.String
                        },
                        new Cell
                        {
                            CellValue = new CellValue($"{_equipment?.Name ?? ""}"),
                            DataType = CellValues.String
                        },
                        new Cell
                        {
                            CellValue = new CellValue($"{bottling.Quantity}"),
                            DataType = CellValues.String
                        },
                        new Cell
                        {
                            CellValue =
                                new CellValue($"{_recipe?.Name ?? ""}"),
                            DataType = CellValues.String
                        },
                        new Cell
                        {
                            CellValue = new CellValue($"{(bottling.StartDate != DateTime.MinValue ? bottling.StartDate.ToString("yyyy-MM-dd") : "N/A")}"),

                            DataType = CellValues.String
                        },
                        new Cell
                        {
                            CellValue = new CellValue($"{(bottling.DueDate != DateTime.MinValue ? bottling.DueDate.ToString("yyyy-MM-dd") : "N/A")}"),

                            DataType = CellValues.String
                        },
                        new Cell
                        {
                            CellValue = new CellValue($"{(bottling.FinishDate != DateTime.MinValue ? bottling.FinishDate.ToString("yyyy-MM-dd") : "N/A")}"),

                            DataType = CellValues.String
                        },
                        new Cell
                        {
                            CellValue =
                                new CellValue($"{_status?.Name ?? ""}"),
                            DataType = CellValues.String
                        },
                        new Cell
                        {
                            CellValue =
                                new CellValue($"{bottling.Details}"),
                            DataType = CellValues.String
                        }
                    );


                    // Rows are appended in the order the query returned them, since no sort is
                    // applied.
                    sheetData.Append(row);
                }

                // This saves the workbook XML into its part; the package is flushed to the stream
                // when the document is disposed at the end of the using block.
                workbookPart.Workbook.Save();
            }

            // This runs after the document is disposed but while the stream is still open, so the
            // copied array holds the complete package.
            return stream.ToArray();
        }
    }

}
