/*
 * Renders the event hire list as an HTML fragment: a hidden page number, top and bottom
 * pagination, a search box, one card row per hire record and a script block that drives paging,
 * searching, filter updates and Excel export. The model, EventHireContentModel, supplies Page,
 * TotalPages, SearchTerm and the EventHire rows, plus PageSettings, whose Columns list picks the
 * detail cards shown and whose CreateEdit and Remove values pick the menu actions. ExecuteAsync
 * writes everything in one ordered pass, mixing raw markup with HTML-encoded model values, so the
 * markup order is exactly the call order. The script keeps its paging state in the hidden txtPage
 * input: ChangePage, the Enter handler on the search box and UpdateFilters all set it before
 * calling ReloadContent, and UpdateFilters first posts the filter, sort and column choices to
 * eventhire/updatefilter.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_EventHire__Table), @"mvc.1.0.view", @"/Views/EventHire/_Table.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "C:\Users\Melsavex\source\repos\DalteRio\Views\_ViewImports.cshtml"
using DalteRio;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "C:\Users\Melsavex\source\repos\DalteRio\Views\_ViewImports.cshtml"
using DalteRio.Models;

#line default
#line hidden
#nullable disable
    // SHA256 hashes of this view and of the imports file it depends on, kept as metadata so the
    // Razor hosting layer can tell whether this class still matches those files; the hash text is
    // opaque and must not be edited by hand.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"c55862611314c5e6879cf7f5e17605f52a0c4c6397e5422ed31a3dc2fc4fbe76", @"/Views/EventHire/_Table.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"289ea89f85445f1d6d96bfef58d65cd6f20465216fc59c1c76e337f1f7a362a3", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/EventHire/_Table.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_EventHire__Table : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<DalteRio.Models.EventHireContentModel>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment top to bottom into the page's output; nothing is buffered or
        /// reordered, so moving a Write or WriteLiteral call moves that markup. The async body has
        /// no await, which is why warning 1998 is switched off around it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The hidden txtPage input is the single place the current page number lives on the
            // client. ChangePage, the search Enter handler and UpdateFilters all write into it, so
            // its id must stay unique on the page for the jQuery lookups to hit it.
            WriteLiteral("\n<!-- PAGE NUMBER-->\n<input hidden id=\"txtPage\"");
            // The last argument is the number of WriteAttributeValue pieces that follow before
            // EndWriteAttribute. With exactly one piece, a null or false value drops the whole
            // attribute; any other value writes the prefix, the value and the closing quote.
            BeginWriteAttribute("value", " value=\"", 93, "\"", 112, 1);
#nullable restore
#line 4 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
// Model.Page goes through the HTML encoder as a non-literal value, so the hidden input starts with
// the page the server just rendered, for example value="3".
WriteAttributeValue("", 101, Model.Page, 101, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Top pagination list. It shows at most five items: First, the previous page, the
            // current page, the next page and Last, never a full run of page numbers.
            WriteLiteral(" />\n\n<!-- TABLE OPTIONS -->\n<div class=\"d-flex\">\n\n    <!-- PAGINATION TOP -->\n    <div class=\"flex-grow-1\">\n        <ul class=\"pagination\">\n\n            <!-- FIRST -->\n            <li");
            BeginWriteAttribute("class", " class=\"", 296, "\"", 350, 2);
            WriteAttributeValue("", 304, "page-item", 304, 9, true);
#nullable restore
#line 12 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
// The space prefix is written even when the expression yields an empty string, so the class reads
// "page-item disabled" on page 1 and "page-item " with a trailing space on any other page.
WriteAttributeValue(" ", 313, Model.Page==1 ? "disabled" : "", 314, 36, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // First always calls ChangePage(1); on page 1 only the disabled class marks it
            // inactive, and the onclick is still present.
            WriteLiteral(">\n                <a class=\"page-link pointer text-body-secondary\" onclick=\"ChangePage(1)\">First</a>\n            </li>\n\n            <!-- BEFORE CURRENT -->\n");
#nullable restore
#line 17 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
             // The previous-page item is left out entirely on page 1 rather than disabled. With
             // Page 3 it renders a link labelled 2 that calls ChangePage(2).
             if (Model.Page > 1) 
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <li class=\"page-item\">\n                    <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 661, "\"", 700, 3);
            WriteAttributeValue("", 671, "ChangePage(", 671, 11, true);
#nullable restore
#line 19 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
// The subtraction is done on the server and written encoded between the literal "ChangePage(" and
// ")", giving for example onclick="ChangePage(2)".
WriteAttributeValue("", 682, Model.Page - 1, 682, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 699, ")", 699, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 19 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                       Write(Model.Page - 1);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n                </li>\n");
#nullable restore
#line 21 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
            }

#line default
#line hidden
#nullable disable
            // The current page is shown as a highlighted link with no onclick, so clicking it does
            // not reload anything.
            WriteLiteral("\n            <!-- CURRENT -->\n            <li class=\"page-item\">\n                <a class=\"page-link pointer bg-custom-subtle text-custom-emphasis\">");
#nullable restore
#line 24 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                            Write(Model.Page);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n            </li>\n\n            <!-- AFTER CURRENT -->\n");
#nullable restore
#line 27 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
             // The next-page item is rendered only while Page is below TotalPages. With Page 3 and
             // TotalPages 5 it renders 4; with Page 5 and TotalPages 5 it is left out.
             if (Model.Page < Model.TotalPages) 
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <li class=\"page-item\">\n                    <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 1147, "\"", 1186, 3);
            WriteAttributeValue("", 1157, "ChangePage(", 1157, 11, true);
#nullable restore
#line 29 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
// Computed on the server, so Page 3 yields onclick="ChangePage(4)" and the label 4 written just
// below.
WriteAttributeValue("", 1168, Model.Page+1, 1168, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 1185, ")", 1185, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 29 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                       Write(Model.Page+1);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n                </li>\n");
#nullable restore
#line 31 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
            }

#line default
#line hidden
#nullable disable
            // Last item: same pattern as First, but disabled when Page equals TotalPages, so a
            // single-page result (Page 1, TotalPages 1) shows both First and Last disabled.
            WriteLiteral("\n            <!-- LAST -->\n            <li");
            BeginWriteAttribute("class", " class=\"", 1288, "\"", 1357, 2);
            WriteAttributeValue("", 1296, "page-item", 1296, 9, true);
#nullable restore
#line 34 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue(" ", 1305, Model.Page == Model.TotalPages ? "disabled" : "", 1306, 51, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n                <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 1424, "\"", 1463, 3);
            WriteAttributeValue("", 1434, "ChangePage(", 1434, 11, true);
#nullable restore
#line 35 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
// Last jumps straight to TotalPages, written as a number inside the onclick call.
WriteAttributeValue("", 1445, Model.TotalPages, 1445, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 1462, ")", 1462, 1, true);
            EndWriteAttribute();
            WriteLiteral(">Last</a>\n            </li>\n        </ul>\n    </div>\n\n    <!-- SEARCH -->\n    <div");
            // A count of zero means no values follow, so the div gets an empty class attribute.
            BeginWriteAttribute("class", " class=\"", 1546, "\"", 1554, 0);
            EndWriteAttribute();
            WriteLiteral(">\n        <input class=\"form-control\" id=\"searchTerm\" type=\"Search\" placeholder=\"Search\"");
            // Refills the search box with the term the results were filtered by, so the term
            // survives a reload of this fragment.
            BeginWriteAttribute("value", " value=\"", 1643, "\"", 1668, 1);
#nullable restore
#line 39 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
// A single non-literal value: if SearchTerm is null the value attribute is dropped and the box is
// empty, otherwise the term is HTML-encoded so quotes in it cannot end the attribute early.
WriteAttributeValue("", 1651, Model.SearchTerm, 1651, 17, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\n    </div>\n</div>\n\n<!-- TABLE -->\n");
#nullable restore
#line 45 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
 // An empty row list shows one notice instead of cards; the loop below then writes nothing and
 // both pagination bars are still rendered.
 if (Model.EventHire.Count == 0) 
{

#line default
#line hidden
#nullable disable
            WriteLiteral("    <div class=\"accordion-item border border-2 rounded-3 bg-body-secondary p-3\">\n        <i class=\"fa-regular fa-face-frown me-2\"></i> No event hire to display!\n    </div>\n");
#nullable restore
#line 49 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral("\n");
#nullable restore
#line 51 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
 // One card row per hire record, written in the order the model's list already has; this view does
 // no sorting or filtering of its own.
 foreach (var eventhire in Model.EventHire) 
{
    // Status colour used for the left stripe, the badges and the status card. Any status not
    // matched below, including null or empty, keeps "secondary".
    string color = "secondary";

    // The three checks are independent ifs, but since each compares against a different exact
    // string at most one can match. The comparison is ordinal and case-sensitive, so "planned"
    // keeps "secondary".
    if (eventhire.EventHireStatus == "Planned") {
        color = "success";
    }
    // "In Progress" must match with its single space and capitals to get "warning".
    if (eventhire.EventHireStatus == "In Progress") {
        color = "warning";
    }
    // Example: a "Completed" row gets "primary", giving the stripe class "bg-primary" and badge
    // classes "bg-primary-subtle text-primary-emphasis border border-primary-subtle".
    if (eventhire.EventHireStatus == "Completed") {
        color = "primary";
    }

#line default
#line hidden
#nullable disable
            // Opens the row: a thin coloured stripe on the left, a wrapping grid of cards in the
            // middle and the action menu on the right.
            WriteLiteral("    <!-- SELECTED COLUMNS -->\n    <div class=\"accordion-header border rounded-3 bg-body-secondary mb-2\">\n        <div class=\"collapsed py-0\">\n            <div class=\"d-flex p-0\">\n\n                <!-- COLOR COLUMN -->\n                <div");
            // Six pieces joined into one class value; for a "Planned" row the result is
            // "bg-success p-1 me-2 bg-gradient rounded-start-3".
            BeginWriteAttribute("class", " class=\"", 2446, "\"", 2506, 6);
            WriteAttributeValue("", 2454, "bg-", 2454, 3, true);
#nullable restore
#line 67 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
// The colour word is the only dynamic piece; it has an empty prefix so it joins straight onto
// "bg-".
WriteAttributeValue("", 2457, color, 2457, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue(" ", 2469, "p-1", 2470, 4, true);
            WriteAttributeValue(" ", 2473, "me-2", 2474, 5, true);
            WriteAttributeValue(" ", 2478, "bg-gradient", 2479, 12, true);
            WriteAttributeValue(" ", 2490, "rounded-start-3", 2491, 16, true);
            EndWriteAttribute();
            WriteLiteral("></div>\n\n                <!-- COLUMNS -->\n                <div class=\"d-flex flex-grow-1 row p-1\" data-bs-toggle=\"collapse\" data-bs-target=\"\">\n\n                    <!-- product NAME -->\n");
#nullable restore
#line 72 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                     // Each card is shown only if PageSettings.Columns holds an entry with this
                     // exact ColumnName whose Active flag is true. The lookup runs again for every
                     // row, and a missing entry hides the card just as an inactive one does.
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Product Rented" && c.Active)) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div class=\"col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0\">\n                            <div class=\"card h-100 ms-1\">\n                                <div class=\"card-body px-2 py-1\">\n                                    <span");
            // Eleven pieces build the badge classes, with the colour spliced in three times
            // between fixed prefixes and suffixes such as "-subtle" and "-emphasis".
            BeginWriteAttribute("class", " class=\"", 3066, "\"", 3163, 11);
            WriteAttributeValue("", 3074, "badge", 3074, 5, true);
            WriteAttributeValue(" ", 3079, "bg-", 3080, 4, true);
#nullable restore
#line 77 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 3083, color, 3083, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3095, "-subtle", 3095, 7, true);
            WriteAttributeValue(" ", 3102, "text-", 3103, 6, true);
#nullable restore
#line 77 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 3108, color, 3108, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3120, "-emphasis", 3120, 9, true);
            WriteAttributeValue(" ", 3129, "border", 3130, 7, true);
            WriteAttributeValue(" ", 3136, "border-", 3137, 8, true);
#nullable restore
#line 77 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 3144, color, 3144, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3156, "-subtle", 3156, 7, true);
            EndWriteAttribute();
            WriteLiteral(">Product Rented</span>\n                                    <span>");
#nullable restore
#line 78 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                     // Write HTML-encodes the product name, so markup characters
                                     // in it appear as text.
                                     Write(eventhire.ProductName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span><br>\n                                    <span");
            BeginWriteAttribute("class", " class=\"", 3299, "\"", 3396, 11);
            WriteAttributeValue("", 3307, "badge", 3307, 5, true);
            WriteAttributeValue(" ", 3312, "bg-", 3313, 4, true);
#nullable restore
#line 79 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 3316, color, 3316, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3328, "-subtle", 3328, 7, true);
            WriteAttributeValue(" ", 3335, "text-", 3336, 6, true);
#nullable restore
#line 79 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 3341, color, 3341, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3353, "-emphasis", 3353, 9, true);
            WriteAttributeValue(" ", 3362, "border", 3363, 7, true);
            WriteAttributeValue(" ", 3369, "border-", 3370, 8, true);
#nullable restore
#line 79 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 3377, color, 3377, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3389, "-subtle", 3389, 7, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 79 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                                                        // The custom format "0" prints no decimal places, so
                                                                                                        // a quantity of 3.0 shows as "3 x Unit".
                                                                                                        Write(eventhire.Quantity.ToString("0"));

#line default
#line hidden
#nullable disable
            WriteLiteral(" x Unit</span><br />\n                                    <small");
            BeginWriteAttribute("class", " class=\"", 3489, "\"", 3536, 5);
            WriteAttributeValue("", 3497, "fw-bold", 3497, 7, true);
            WriteAttributeValue(" ", 3504, "me-1", 3505, 5, true);
            WriteAttributeValue(" ", 3509, "text-", 3510, 6, true);
#nullable restore
#line 80 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 3515, color, 3515, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3527, "-emphasis", 3527, 9, true);
            EndWriteAttribute();
            WriteLiteral(">Batch Number:</small>\n                                    <small>");
#nullable restore
#line 81 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                      // An empty or null batch value shows "N/A" rather than a
                                      // blank.
                                      Write(String.IsNullOrEmpty(eventhire.Lot) ? "N/A" : eventhire.Lot);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small> \n                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line 85 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                    \n                    <!-- CUSTOMER -->\n");
#nullable restore
#line 88 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                     // Customer name and rental period card, controlled by the "Customer & Rental
                     // Dates" column entry.
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Customer & Rental Dates" && c.Active)) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div class=\"col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0\">\n                            <div class=\"card h-100 ms-1\">\n                                <div class=\"card-body px-2 py-1\">\n                                    <small><b>Customer: </b>");
#nullable restore
#line 91 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                      Write(eventhire.ContactName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\n                                    <br />\n                                    <small><b>Rental From </b>");
#nullable restore
#line 93 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                        // DateTime.MinValue stands for an unset date and
                                                        // prints as an empty string. Otherwise the format
                                                        // gives day, month and four-digit year, and the
                                                        // slashes follow the current culture's date
                                                        // separator.
                                                        Write(eventhire.RentalFrom == DateTime.MinValue ? "" : eventhire.RentalFrom.ToString("dd/MM/yyyy"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\n                                    <small><b>to: </b>");
#nullable restore
#line 94 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                 // Same rule as the start date: an unset end date
                                                 // prints nothing, so the line reads "to:" with no
                                                 // value.
                                                 Write(eventhire.RentalTo == DateTime.MinValue ? "" : eventhire.RentalTo.ToString("dd/MM/yyyy"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\n                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line 98 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                    <!-- ORDER -->\n");
#nullable restore
#line 101 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                     // Order card: shows OrderNumber under the "Invoice Number" label and the
                     // payment status text as stored.
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Order Details" && c.Active)) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div class=\"col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0\">\n                            <div class=\"card h-100 ms-1\">\n                                <div class=\"card-body px-2 py-1\">\n                                    <small><b>Invoice Number: </b>");
#nullable restore
#line 104 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                             Write(eventhire.OrderNumber);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\n                                    <br />\n                                    <small><b>Payment Status: </b>");
#nullable restore
#line 106 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                         Write(eventhire.OrderPaymentStatus);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\n                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line 110 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                    <!-- START & DUE DATE -->\n");
#nullable restore
#line 113 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                     // Controlled by the "Item Returned" column entry; shows the two return flags
                     // as Yes or No.
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Item Returned" && c.Active)) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div class=\"col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0\">\n                            <div class=\"card h-100 ms-1\">\n                                <div class=\"card-body px-2 py-1\">\n                                    <small><b>Return Checked: </b>");
#nullable restore
#line 116 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                             // Booleans are mapped to Yes and No here, whereas
                                                             // the data attributes on the Close Hire link below
                                                             // carry the raw True or False text.
                                                             Write(eventhire.ReturnChecked ? "Yes" : "No");

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\n                                    <br>\n                                    <small><b>Deposit Returned: </b>");
#nullable restore
#line 118 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                              Write(eventhire.DepositReturned ? "Yes" : "No");

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\n                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line 122 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                    <!-- ADDITIONAL INFO -->\n");
#nullable restore
#line 125 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                     // Free-text details card, shown when the "Details" column entry is active;
                     // the text is HTML-encoded by Write.
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Details" && c.Active)) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div class=\"col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0\">\n                            <div class=\"card h-100 ms-1\">\n                                <div class=\"card-body px-2 py-1\">\n                                    <span class=\"badge bg-body text-secondary-emphasis border border-secondary-subtle\">Additional Information</span><br/>\n                                    <small>");
#nullable restore
#line 128 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                      Write(eventhire.Details);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small><br/>\n                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line 132 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                    <!-- STATUS -->\n");
#nullable restore
#line 135 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                     // Status card: the whole card takes the subtle background of the status
                     // colour, for example "card bg-warning-subtle h-100 ms-1" for "In Progress".
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Status" && c.Active)) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div class=\"col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0\">\n                            <div");
            BeginWriteAttribute("class", " class=\"", 7239, "\"", 7285, 6);
            WriteAttributeValue("", 7247, "card", 7247, 4, true);
            WriteAttributeValue(" ", 7251, "bg-", 7252, 4, true);
#nullable restore
#line 137 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 7255, color, 7255, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 7267, "-subtle", 7267, 7, true);
            WriteAttributeValue(" ", 7274, "h-100", 7275, 6, true);
            WriteAttributeValue(" ", 7280, "ms-1", 7281, 5, true);
            EndWriteAttribute();
            WriteLiteral(">\n                                <div class=\"card-body px-2 py-1\">\n                                    <span");
            BeginWriteAttribute("class", " class=\"", 7395, "\"", 7492, 11);
            WriteAttributeValue("", 7403, "badge", 7403, 5, true);
            WriteAttributeValue(" ", 7408, "bg-", 7409, 4, true);
#nullable restore
#line 138 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 7412, color, 7412, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 7424, "-subtle", 7424, 7, true);
            WriteAttributeValue(" ", 7431, "text-", 7432, 6, true);
#nullable restore
#line 138 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 7437, color, 7437, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 7449, "-emphasis", 7449, 9, true);
            WriteAttributeValue(" ", 7458, "border", 7459, 7, true);
            WriteAttributeValue(" ", 7465, "border-", 7466, 8, true);
#nullable restore
#line 138 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 7473, color, 7473, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 7485, "-subtle", 7485, 7, true);
            EndWriteAttribute();
            WriteLiteral(">Status</span><br>\n                                    <span");
            BeginWriteAttribute("class", " class=\"", 7553, "\"", 7587, 3);
            WriteAttributeValue("", 7561, "text-", 7561, 5, true);
#nullable restore
#line 139 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 7566, color, 7566, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 7578, "-emphasis", 7578, 9, true);
            EndWriteAttribute();
            WriteLiteral(" \n                                        style=\"word-break: break-word; white-space: unset; text-align: left\">\n                                        ");
#nullable restore
#line 141 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                   // Shows the raw status text, or "N/A" when it is null or empty;
                                   // such rows also keep the "secondary" colour.
                                   Write(String.IsNullOrEmpty(eventhire.EventHireStatus) ? "N/A" : eventhire.EventHireStatus);

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                                    </span><br />\n                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line 146 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            // Action menu for the row. Every action link sits inside the same single list item, so
            // the permission checks below only add or omit links.
            WriteLiteral("                </div>\n\n                <!-- BUTTONS -->\n                <div class=\"btn-area\">\n                    <div class=\"btn-group dropstart pt-2 ps-3 pe-2\">\n                        <button class=\"btn btn-secondary btn-sm rounded-3 dropdown-toggle\" data-bs-toggle=\"dropdown\">\n                            <i class=\"fa-solid fa-ellipsis-vertical mx-1\"></i>\n                        </button>\n                        <ul class=\"dropdown-menu\">\n                            <li>\n");
#nullable restore
#line 156 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                 // CreateEdit gates four links together: Edit Hire, Download
                                 // Invoice, Start Hire and Close Hire.
                                 if (Model.PageSettings.CreateEdit){

#line default
#line hidden
#nullable disable
            // The edit link carries the row's current values as data attributes. HTML treats
            // attribute names case-insensitively, so data-StatusId reaches the DOM as
            // data-statusid and must be read under the lowercase name.
            WriteLiteral("                                    <a class=\"dropdown-item btn-update-eventhire pointer\" data-id=\"");
#nullable restore
#line 157 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                                             Write(eventhire.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\n                                        data-StatusId=\"");
#nullable restore
#line 158 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                  // Each value goes through Write, so it is
                                                  // HTML-encoded and cannot break out of the
                                                  // surrounding double-quoted attribute.
                                                  Write(eventhire.StatusId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-ProductId=\"");
#nullable restore
#line 158 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                             Write(eventhire.ProductId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-OrderNumber=\"");
#nullable restore
#line 158 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                                                                 // data-OrderNumber carries OrderId, not the
                                                                                                                 // OrderNumber shown on the order card.
                                                                                                                 Write(eventhire.OrderId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\n                                        data-orderdate=\"");
#nullable restore
#line 159 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                   // OrderDate uses its default ToString, so its text
                                                   // follows the server's current culture rather than
                                                   // the fixed day/month/year pattern used for the
                                                   // rental dates.
                                                   Write(eventhire.OrderDate);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\n                                        data-RentalFrom=\"");
#nullable restore
#line 160 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                    // These rental dates are formatted without the
                                                    // MinValue check used on the card, so an unset date
                                                    // reaches the attribute as the formatted minimum
                                                    // date.
                                                    Write(eventhire.RentalFrom.ToString("dd/MM/yyyy"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-RentalTo=\"");
#nullable restore
#line 160 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                                                   Write(eventhire.RentalTo.ToString("dd/MM/yyyy"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-Quantity=\"");
#nullable restore
#line 160 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                                                                                             // Quantity is written with its default formatting
                                                                                                                                             // here, not the "0" format used on the card.
                                                                                                                                             Write(eventhire.Quantity);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\n                                        data-Details=\"");
#nullable restore
#line 161 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                  // Details may hold any text; Write encodes quotes
                                                  // and angle brackets, so the attribute stays well
                                                  // formed.
                                                  Write(eventhire.Details);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-ContactId=\"");
#nullable restore
#line 161 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                            Write(eventhire.ContactId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\">\n                                        <i class=\"fa-solid fa-pen-to-square fa-sm me-2\"></i> Edit Hire\n                                    </a>\n                                    <a class=\"dropdown-item pointer\"");
            // Download link target built from three pieces: a fixed path with the query start, the
            // row's OrderId, and a fixed second parameter; it opens in a new tab.
            BeginWriteAttribute("href", " href=\"", 9393, "\"", 9450, 3);
            WriteAttributeValue("", 9400, "/OrderDocuments/PrintQuote?id=", 9400, 30, true);
#nullable restore
#line 164 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 9430, eventhire.OrderId, 9430, 13, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 9443, "&type=2", 9443, 7, true);
            EndWriteAttribute();
            WriteLiteral(" target=\"_blank\">\n                                        <i class=\"fa-solid fas fa-receipt fa-sm me-2\" aria-hidden=\"true\"></i> Download Invoice\n                                    </a>\n                                    <a class=\"dropdown-item pointer\"");
            BeginWriteAttribute("onclick", " onclick=\"", 9705, "\"", 9739, 3);
            WriteAttributeValue("", 9715, "StartEventHire(", 9715, 15, true);
#nullable restore
#line 167 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
// Start Hire calls StartEventHire with the row Id, for example onclick="StartEventHire(7)".
WriteAttributeValue("", 9730, eventhire.Id, 9730, 8, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 9738, ")", 9738, 1, true);
            EndWriteAttribute();
            // The Close Hire link carries the row Id, its OrderId and the two return flags for the
            // closing form.
            WriteLiteral(">\n                                        <i class=\"fa-solid fa-play fa-sm me-2\"></i> Start Hire\n                                    </a>\n                                    <a class=\"dropdown-item pointer btn-update-closeeventhire\" data-id=\"");
#nullable restore
#line 170 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                                                  Write(eventhire.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-order-id=\"");
#nullable restore
#line 170 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                                                      Write(eventhire.OrderId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\"\n                                        data-ReturnChecked=\"");
#nullable restore
#line 171 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                      // A bool written with Write becomes "True" or
                                                      // "False", so script reading these attributes gets
                                                      // text, not a boolean.
                                                      Write(eventhire.ReturnChecked);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" \n                                        data-DepositReturned=\"");
#nullable restore
#line 172 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                       Write(eventhire.DepositReturned);

#line default
#line hidden
#nullable disable
            WriteLiteral("\">\n                                        <i class=\"fa-solid fa-pen-to-square fa-sm me-2\"></i> Close Hire\n                                    </a>\n");
#nullable restore
#line 175 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                }

#line default
#line hidden
#nullable disable
#nullable restore
#line 176 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                 // Either Remove value shows the Delete link on every row; any
                                 // other value, including null, hides it.
                                 if (Model.PageSettings.Remove == "All" || Model.PageSettings.Remove == "Own")
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                    <a class=\"dropdown-item text-danger-emphasis pointer\"");
            // The attribute prefix includes a line break and indentation before onclick. Five
            // pieces follow: "Delete(", the Id, ",", a space-prefixed OrderId and ")", giving for
            // example onclick="Delete(5, 12)".
            BeginWriteAttribute("onclick", " \n                                    onclick=\"", 10603, "\"", 10681, 5);
            WriteAttributeValue("", 10650, "Delete(", 10650, 7, true);
#nullable restore
#line 178 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 10657, eventhire.Id, 10657, 8, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 10665, ",", 10665, 1, true);
#nullable restore
#line 178 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue(" ", 10666, eventhire.OrderId, 10667, 13, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 10680, ")", 10680, 1, true);
            EndWriteAttribute();
            WriteLiteral(">\n                                        <i class=\"fa-solid fa-trash-can fa-sm me-2\"></i> Delete Hire\n                                    </a>\n");
#nullable restore
#line 181 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                }

#line default
#line hidden
#nullable disable
            // Closes the menu and the row's card wrappers; these closing tags must stay paired
            // with the openings written at the start of the loop body.
            WriteLiteral("                            </li>\n                        </ul>\n                    </div>\n                </div>\n            </div>\n        </div>\n    </div>\n");
#nullable restore
#line 189 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
}

#line default
#line hidden
#nullable disable
            // Bottom pagination repeats the top bar's rules, so both bars always show the same
            // state and call the same ChangePage function.
            WriteLiteral("\n<!-- PAGINATION BTM -->\n<div class=\"flex-grow-1 mt-3 mb-4\">\n    <ul class=\"pagination\">\n\n        <!-- FIRST -->\n        <li");
            BeginWriteAttribute("class", " class=\"", 11145, "\"", 11199, 2);
            WriteAttributeValue("", 11153, "page-item", 11153, 9, true);
#nullable restore
#line 195 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue(" ", 11162, Model.Page == 1 ? "disabled" : "", 11163, 36, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n            <a class=\"page-link pointer text-body-secondary\" onclick=\"ChangePage(1)\">First</a>\n        </li>\n\n        <!-- BEFORE CURRENT -->\n");
#nullable restore
#line 200 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
         // Same rule as the top bar: the previous-page link exists only when Page is above 1.
         if (Model.Page > 1) 
        {

#line default
#line hidden
#nullable disable
            WriteLiteral("            <li class=\"page-item\">\n                <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 11482, "\"", 11521, 3);
            WriteAttributeValue("", 11492, "ChangePage(", 11492, 11, true);
#nullable restore
#line 202 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 11503, Model.Page - 1, 11503, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 11520, ")", 11520, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 202 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                   Write(Model.Page - 1);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n            </li>\n");
#nullable restore
#line 204 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
        }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n        <!-- CURRENT -->\n        <li class=\"page-item\">\n            <a class=\"page-link pointer bg-custom-subtle text-custom-emphasis\">");
#nullable restore
#line 207 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                        Write(Model.Page);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n        </li>\n\n        <!-- AFTER CURRENT -->\n");
#nullable restore
#line 210 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
         // Same rule as the top bar: the next-page link exists only while Page is below
         // TotalPages.
         if (Model.Page < Model.TotalPages) 
        {

#line default
#line hidden
#nullable disable
            WriteLiteral("            <li class=\"page-item\">\n                <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 11924, "\"", 11963, 3);
            WriteAttributeValue("", 11934, "ChangePage(", 11934, 11, true);
#nullable restore
#line 212 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 11945, Model.Page+1, 11945, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 11962, ")", 11962, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 212 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
                                                                       Write(Model.Page+1);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n            </li>\n");
#nullable restore
#line 214 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
        }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n        <!-- LAST -->\n        <li");
            BeginWriteAttribute("class", " class=\"", 12049, "\"", 12118, 2);
            WriteAttributeValue("", 12057, "page-item", 12057, 9, true);
#nullable restore
#line 217 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
// Disabled on the last page, matching the top bar's Last item.
WriteAttributeValue(" ", 12066, Model.Page == Model.TotalPages ? "disabled" : "", 12067, 51, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n            <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 12181, "\"", 12220, 3);
            WriteAttributeValue("", 12191, "ChangePage(", 12191, 11, true);
#nullable restore
#line 218 "C:\Users\Melsavex\source\repos\DalteRio\Views\EventHire\_Table.cshtml"
WriteAttributeValue("", 12202, Model.TotalPages, 12202, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 12219, ")", 12219, 1, true);
            EndWriteAttribute();
            // Script block. ChangePage stores the requested page in txtPage and reloads; pressing
            // Enter (key code 13) in the search box cancels the default submit, resets txtPage to
            // 1 so a new search starts on the first page, and reloads. UpdateFilters builds
            // indexed form names such as StringFilters[0].ColumnName, the shape ASP.NET Core model
            // binding reads back into collections.
            WriteLiteral(">Last</a>\n        </li>\n    </ul>\n</div>\n\n<script>\n    function ChangePage(page) { //CHANGE PAGE NUMBER\n        var page = $(\"#txtPage\").val(page);\n        ReloadContent();\n    }\n\n    $(\"#searchTerm\").keypress(function(e) { //SEARCH FUNCTION\n        var key = e.which;\n        if (key == 13) {  // the Enter key code\n            e.preventDefault(); \n            $(\"#txtPage\").val(\"1\");\n\n            ReloadContent();\n        }\n    });\n\n    function UpdateFilters() { // UPDATE FILTERS\n        var formData = new FormData();\n\n        //EVENT STATUS\n        formData.append(\"StringFilters[0].ColumnName\", \"EventHireStatus\");\n        formData.append(\"StringFilters[0].SelectedValue\", $(\'#hidEventHireStatus\').val());\n\n        //PRODUCT RENTED\n        formData.append(\"StringFilters[1].ColumnName\", \"ProductId\");\n        formData.append(\"StringFilters[1].SelectedValue\", $(\'#hidProductId\').val());\n\n        //CLIENT\n        formData.append(\"IntFilters[0].ColumnName\", \"ClientId\");\n        formData.append(\"IntFilters[0].SelectedV");
            // Sort and column entries take their index from jQuery's each, so they run from 0 with
            // no gaps, as index-based collection binding needs. Checkbox state is sent as the text
            // true or false. txtPage is reset to 1 before posting because the filters change which
            // rows exist.
            WriteLiteral(@"alue"", $('#ddl-filter-client').val());

        $("".filter-area .rdo-order"").each(function(index) {
            var ord = $(this);
            
            formData.append(""OrderBy["" + index + ""].ColumnName"", ord.data('name'));
            formData.append(""OrderBy["" + index + ""].DisplayOrder"", ord.data('order'));
            formData.append(""OrderBy["" + index + ""].Active"", ord.is("":checked""));
        });

        $("".filter-area .chk-col"").each(function(index) {
            var col = $(this);
            
            formData.append(""Columns["" + index + ""].ColumnName"", col.data('name'));
            formData.append(""Columns["" + index + ""].DisplayOrder"", col.data('order'));
            formData.append(""Columns["" + index + ""].Active"", col.is("":checked""));
        });

        $(""#txtPage"").val(""1"");

        $.ajax({
            url: 'eventhire/updatefilter',
            type: ""POST"",
            data: formData,
            processData: false,
            contentType: false,
            success: function (data");
            // ReloadContent runs only on a successful post, so a failed filter update leaves the
            // current content in place. Export sends the search box's text, or an empty string,
            // URL-encoded to /eventhire/exportxlsx and shows a spinner on the export button while
            // it waits.
            WriteLiteral(@") {
                ReloadContent();
            }
        });
    }

    function Export() 
    {
        const searchTerm = document.getElementById(""searchTerm"")?.value || """";

        const button = document.querySelector(""#exportButton""); // Ensure this has the ID
        button.innerHTML = '<i class=""fa-solid fa-spinner fa-spin""></i> Exporting...';
        button.disabled = true;

        fetch(`/eventhire/exportxlsx?searchTerm=${encodeURIComponent(searchTerm)}`)
            .then(response => {
                if (response.ok) {
                    return response.blob();
                } else {
                    throw new Error(""Failed to export Excel file"");
                }
            })
            .then(blob => {
                const url = window.URL.createObjectURL(blob);
                const a = document.createElement(""a"");
                a.style.display = ""none"";
                a.href = url;
                a.download = ""EventHireData.xlsx"";
                document.body.appendChild(a);
");
            // The file is downloaded through a hidden link to an object URL, which is revoked
            // right after the click to release the blob. Any failure, including a non-OK response,
            // logs and alerts, and finally always restores the button label and re-enables it.
            WriteLiteral(@"                a.click();
                window.URL.revokeObjectURL(url);
            })
            .catch(error => {
                console.error(""Error exporting Excel:"", error);
                alert(""Failed to export Excel file."");
            })
            .finally(() => {
                button.innerHTML = '<i class=""fa-solid fa-cloud-arrow-down me-1""></i> Export';
                button.disabled = false;
            });
    }
</script>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked with RazorInject are set by the MVC view activator before ExecuteAsync
        /// runs; the default! initialisers only satisfy nullable checks and are replaced at
        /// activation.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<DalteRio.Models.EventHireContentModel> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
