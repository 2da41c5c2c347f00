/*
 * Renders the paged, searchable list of blends for a BlendContentModel. It writes a hidden page
 * field, top pagination and a search box, then one card row per blend, then bottom pagination and
 * a script block. ExecuteAsync writes everything in document order: fixed markup through
 * WriteLiteral, single values through Write, and multi-part attributes through
 * BeginWriteAttribute, WriteAttributeValue and EndWriteAttribute. Model.Page and Model.TotalPages
 * decide which page links appear, and Model.PageSettings decides which columns and menu items
 * appear. The script reads and writes the #txtPage and #searchTerm inputs written here, so their
 * ids must stay in step with it.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Blend__Table), @"mvc.1.0.view", @"/Views/Blend/_Table.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
#nullable restore
#line 2 "/Views/_ViewImports.cshtml"
using DalteRio.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Authorization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Components;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Diagnostics;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Localization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "/Views/Blend/_Table.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "/Views/Blend/_Table.cshtml"
using DalteRio.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "/Views/Blend/_Table.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"1dd5475515164aed8090be9bc7d4aae170d16565e28d33655c7446c1b539bbc2", @"/Views/Blend/_Table.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"289ea89f85445f1d6d96bfef58d65cd6f20465216fc59c1c76e337f1f7a362a3", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Blend/_Table.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_Blend__Table : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<DalteRio.Models.BlendContentModel>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment into the page output from top to bottom. Nothing is awaited,
        /// which is why the async-without-await warning is switched off around it. Each composite
        /// attribute follows three steps. BeginWriteAttribute opens it, and its last argument is
        /// the number of value pieces that follow. Each WriteAttributeValue adds one piece: raw
        /// text when its last flag is true, and an HTML-encoded expression when it is false.
        /// EndWriteAttribute writes the closing quote. The declared count must match the pieces
        /// written, so adding or removing a piece means changing that count too.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The hidden txtPage input is the page number the client script works from. ChangePage
            // and the search handler overwrite it before calling ReloadContent, so its id must not
            // change.
            WriteLiteral("\n<!-- PAGE NUMBER-->\n<input hidden id=\"txtPage\"");
            BeginWriteAttribute("value", " value=\"", 89, "\"", 108, 1);
#nullable restore
#line (7,110)-(7,112) 10 "/Views/Blend/_Table.cshtml"
// The only value piece is Model.Page, HTML-encoded. For page 3 this renders value="3".
WriteAttributeValue("", 97, Model.Page, 97, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\n\n<!-- TABLE OPTIONS -->\n<div class=\"d-flex\">\n\n    <!-- PAGINATION TOP -->\n    <div class=\"flex-grow-1\">\n        <ul class=\"pagination\">\n\n            <!-- FIRST -->\n            <li");
            // Two pieces build this class: the fixed "page-item" and a conditional "disabled",
            // which is chosen only when Page is exactly 1. The First link's onclick always asks
            // for page 1, whatever the current page.
            BeginWriteAttribute("class", " class=\"", 292, "\"", 346, 2);
            WriteAttributeValue("", 300, "page-item", 300, 9, true);
#nullable restore
#line (16,314)-(16,342) 10 "/Views/Blend/_Table.cshtml"
WriteAttributeValue(" ", 309, Model.Page == 1 ? "disabled" : "", 310, 36, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n                <a class=\"page-link pointer text-body-secondary\" onclick=\"ChangePage(1)\">First</a>\n            </li>\n\n            <!-- BEFORE CURRENT -->\n");
#nullable restore
#line (24,14)-(24,29) 10 "/Views/Blend/_Table.cshtml"
             // The previous-page item exists only above page 1, so this link never asks for page
             // 0. For example, on Page 3 it renders a link labelled 2 that calls ChangePage(2).
             if (Model.Page > 1)
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <li class=\"page-item\">\n                    <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 657, "\"", 696, 3);
            WriteAttributeValue("", 667, "ChangePage(", 667, 11, true);
#nullable restore
#line (27,84)-(27,106) 10 "/Views/Blend/_Table.cshtml"
// The argument is one less than the current page. It is written between the literal "ChangePage("
// and ")" pieces, which is why this attribute declares three pieces.
WriteAttributeValue("", 678, Model.Page - 1, 678, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 695, ")", 695, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
            // The visible label repeats the same Page - 1 expression as the onclick, so the number
            // shown and the page requested always agree.
            Write(Model.Page - 1);
            WriteLiteral("</a>\n                </li>\n");
#nullable restore
#line (29,17)-(29,22) 10 "/Views/Blend/_Table.cshtml"
            }

#line default
#line hidden
#nullable disable
            // The current page is shown as a link with no onclick, so clicking it does nothing. It
            // is the only item styled with the custom subtle and emphasis classes.
            WriteLiteral("\n            <!-- CURRENT -->\n            <li class=\"page-item\">\n                <a class=\"page-link pointer bg-custom-subtle text-custom-emphasis\">");
            Write(Model.Page);
            WriteLiteral("</a>\n            </li>\n\n            <!-- AFTER CURRENT -->\n");
#nullable restore
#line (39,14)-(39,41) 10 "/Views/Blend/_Table.cshtml"
             // The next-page item appears only while Page is below TotalPages. On page 3 of 5 it
             // renders 4 calling ChangePage(4). On page 5 of 5 it is left out.
             if (Model.Page < Model.TotalPages)
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <li class=\"page-item\">\n                    <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 1143, "\"", 1182, 3);
            WriteAttributeValue("", 1153, "ChangePage(", 1153, 11, true);
#nullable restore
#line (42,84)-(42,106) 10 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 1164, Model.Page + 1, 1164, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 1181, ")", 1181, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
            // As with the previous link, the label and the onclick argument both use Page + 1 and
            // must be changed together.
            Write(Model.Page + 1);
            WriteLiteral("</a>\n                </li>\n");
#nullable restore
#line (44,17)-(44,22) 10 "/Views/Blend/_Table.cshtml"
            }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n            <!-- LAST -->\n            <li");
            BeginWriteAttribute("class", " class=\"", 1284, "\"", 1353, 2);
            WriteAttributeValue("", 1292, "page-item", 1292, 9, true);
#nullable restore
#line (47,26)-(47,64) 10 "/Views/Blend/_Table.cshtml"
// Last is disabled only when Page equals TotalPages exactly. With one page of results (Page 1,
// TotalPages 1), both First and Last carry "disabled" and neither neighbour link is written, so
// the current page is the only number shown.
WriteAttributeValue(" ", 1301, Model.Page == Model.TotalPages ? "disabled" : "", 1302, 51, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n                <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 1420, "\"", 1459, 3);
            WriteAttributeValue("", 1430, "ChangePage(", 1430, 11, true);
#nullable restore
#line (48,77)-(48,96) 10 "/Views/Blend/_Table.cshtml"
// The Last link jumps straight to TotalPages. For 5 pages this renders onclick="ChangePage(5)".
WriteAttributeValue("", 1441, Model.TotalPages, 1441, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 1458, ")", 1458, 1, true);
            EndWriteAttribute();
            WriteLiteral(">Last</a>\n            </li>\n        </ul>\n    </div>\n\n    <!-- SEARCH -->\n    <div");
            BeginWriteAttribute("class", " class=\"", 1542, "\"", 1550, 0);
            EndWriteAttribute();
            // The searchTerm id is read in two places in the script below: the Enter-key handler
            // and Export, which sends it to the export request. Renaming it breaks both.
            WriteLiteral(">\n        <input class=\"form-control\" id=\"searchTerm\" type=\"Search\" placeholder=\"Search\"");
            BeginWriteAttribute("value", " value=\"", 1639, "\"", 1664, 1);
#nullable restore
#line (55,142)-(55,157) 10 "/Views/Blend/_Table.cshtml"
// SearchTerm is echoed back HTML-encoded, so after a reload the box still shows what was searched.
// Because it is the attribute's only piece, a null SearchTerm makes Razor omit the value attribute
// entirely rather than write an empty one.
WriteAttributeValue("", 1647, Model.SearchTerm, 1647, 17, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\n    </div>\n</div>\n\n<!-- TABLE -->\n");
#nullable restore
#line (59,2)-(59,31) 10 "/Views/Blend/_Table.cshtml"
 // Model.Blend must not be null here, since Count is read on it directly. An empty list writes the
 // "No blends to display!" panel. The loop below then writes nothing, but both pagination bars and
 // the script are still written.
 if (Model.Blend.Count == 0)
{

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <div class=""accordion-item border border-2 rounded-3 bg-body-secondary p-3"">
        <i class=""fa-regular fa-face-frown me-2""></i> No blends to display!
    </div>
");
#nullable restore
#line (62,5)-(62,12) 10 "/Views/Blend/_Table.cshtml"
}

#line default
#line hidden
#nullable disable
            WriteLiteral("\n");
#nullable restore
#line (64,2)-(64,29) 10 "/Views/Blend/_Table.cshtml"
 // Picks one colour word per blend from an exact, case-sensitive match on BlendStatus. "Planned"
 // gives success, "In Progress" gives danger and "Completed" gives primary. Anything else,
 // including null, a different case or extra spaces, stays secondary. Only one of the three tests
 // can match, so their order does not matter. The word is later joined into class names such as
 // bg-success or text-danger-emphasis.
 foreach (var b in Model.Blend)
{
    string statusColour = "secondary";
    if (b.BlendStatus == "Planned") { statusColour = "success"; }
    if (b.BlendStatus == "In Progress") { statusColour = "danger"; }
    if (b.BlendStatus == "Completed") { statusColour = "primary"; }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <!-- SELECTED COLUMNS -->
    <div class=""accordion-header border rounded-3 bg-body-secondary mb-2"">
        <div class=""collapsed py-0"">
            <div class=""d-flex p-0"">

                <!-- COLOR COLUMN -->
                <div");
            // Builds the coloured strip at the row's left edge from six pieces. The colour word is
            // glued to "bg-" with an empty prefix, so "In Progress" yields class="bg-danger p-1
            // me-2 bg-gradient rounded-start-3".
            BeginWriteAttribute("class", " class=\"", 2417, "\"", 2477, 6);
            WriteAttributeValue("", 2425, "bg-", 2425, 3, true);
#nullable restore
#line (75,36)-(75,49) 15 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 2428, statusColour, 2428, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue(" ", 2440, "p-1", 2441, 4, true);
            WriteAttributeValue(" ", 2444, "me-2", 2445, 5, true);
            WriteAttributeValue(" ", 2449, "bg-gradient", 2450, 12, true);
            WriteAttributeValue(" ", 2461, "rounded-start-3", 2462, 16, true);
            EndWriteAttribute();
            WriteLiteral("> </div>\n\n                <!-- COLUMNS -->\n                <div class=\"d-flex flex-grow-1 row p-1\" data-bs-toggle=\"collapse\" data-bs-target=\"\">\n\n                    <!-- BLEND -->\n");
#nullable restore
#line (80,22)-(80,109) 15 "/Views/Blend/_Table.cshtml"
                     // Each optional column is written only if PageSettings.Columns has an entry
                     // whose ColumnName equals the exact text tested and whose Active flag is
                     // true. A column missing from the list is hidden, not shown. Both
                     // PageSettings and Columns must be non-null. The same test is repeated for
                     // every blend, although its result depends only on the model.
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Blend" && c.Active))
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                        <div class=""col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0"">
                            <div class=""h-100"">
                                <div class=""card-body px-2 py-1"">
                                    <span");
            // Twelve pieces make the "Blend to Produce" badge. For a Planned blend they render
            // "badge bg-success-subtle text-success-emphasis border border-success-subtle me-1".
            // Pieces with an empty prefix join directly onto the previous text, which is how "bg-"
            // + colour + "-subtle" becomes one class.
            BeginWriteAttribute("class", " class=\"", 3012, "\"", 3114, 12);
            WriteAttributeValue("", 3020, "badge", 3020, 5, true);
            WriteAttributeValue(" ", 3025, "bg-", 3026, 4, true);
#nullable restore
#line (84,52)-(84,65) 41 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 3029, statusColour, 3029, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3041, "-subtle", 3041, 7, true);
            WriteAttributeValue(" ", 3048, "text-", 3049, 6, true);
#nullable restore
#line (84,71)-(84,84) 41 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 3054, statusColour, 3054, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3066, "-emphasis", 3066, 9, true);
            WriteAttributeValue(" ", 3075, "border", 3076, 7, true);
            WriteAttributeValue(" ", 3082, "border-", 3083, 8, true);
#nullable restore
#line (84,93)-(84,106) 41 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 3090, statusColour, 3090, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3102, "-subtle", 3102, 7, true);
            WriteAttributeValue(" ", 3109, "me-1", 3110, 5, true);
            EndWriteAttribute();
            WriteLiteral(">Blend to Produce</span>");
#nullable restore
#line (84,124)-(84,137) 41 "/Views/Blend/_Table.cshtml"
                                                                     // ProductName goes straight after the badge with no
                                                                     // separating space in the markup. Like every Write
                                                                     // of a model value, it is HTML-encoded.
                                                                     Write(b.ProductName);

#line default
#line hidden
#nullable disable
            WriteLiteral("<br/>\n                                    <small><b>Main Lot Number: </b></small>");
#nullable restore
#line (85,80)-(85,88) 41 "/Views/Blend/_Table.cshtml"
                                                                     Write(b.MasterLot);

#line default
#line hidden
#nullable disable
            WriteLiteral(" <br/>\n                                    <small");
            BeginWriteAttribute("class", " class=\"", 3301, "\"", 3348, 5);
            WriteAttributeValue("", 3309, "fw-bold", 3309, 7, true);
            WriteAttributeValue(" ", 3316, "me-1", 3317, 5, true);
            WriteAttributeValue(" ", 3321, "text-", 3322, 6, true);
#nullable restore
#line (86,82)-(86,95) 41 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 3327, statusColour, 3327, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3339, "-emphasis", 3339, 9, true);
            EndWriteAttribute();
            WriteLiteral(">Batch Number:</small>\n                                    <small>");
#nullable restore
#line (87,44)-(87,84) 41 "/Views/Blend/_Table.cshtml"
                                                      // A null or empty Lot shows "N/A". A Lot made only
                                                      // of spaces is not caught and is written as-is.
                                                      Write(string.IsNullOrEmpty(b.Lot) ? "N/A" : b.Lot);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small> <br>\n");
#nullable restore
#line (88,40)-(88,50) 41 "/Views/Blend/_Table.cshtml"
                                    // This exact, case-sensitive test on "Completed" matches the
                                    // one that chose primary for statusColour. A completed blend
                                    // therefore shows the grey "Production Stage Completed" badge
                                    // instead of the stock badge.
                                    if (b.BlendStatus == "Completed")
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <span class=""badge bg-secondary text-white"">
                                            Production Stage Completed
                                        </span>
");
#nullable restore
#line (92,40)-(92,47) 41 "/Views/Blend/_Table.cshtml"
                                    }
                                    else
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                        <span");
            BeginWriteAttribute("class", " class=\"", 3959, "\"", 4039, 3);
            WriteAttributeValue("", 3967, "badge", 3967, 5, true);
#nullable restore
#line (94,87)-(94,166) 41 "/Views/Blend/_Table.cshtml"
// For blends not marked Completed, HasSufficientStock picks the badge colour here and the badge
// text below. True gives bg-success with "Sufficient Raw Material", and false gives bg-danger with
// "Not Enough Raw Material". The two conditionals test the same flag separately and must stay in
// step.
WriteAttributeValue(" ", 3972, b.HasSufficientStock ? "bg-success" : "bg-danger", 3973, 55, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue(" ", 4028, "text-white", 4029, 11, true);
            EndWriteAttribute();
            WriteLiteral(">\n                                            ");
#nullable restore
#line (95,45)-(95,123) 41 "/Views/Blend/_Table.cshtml"
                                       Write(b.HasSufficientStock ? "Sufficient Raw Material" : "Not Enough Raw Material");

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                                        </span>\n");
#nullable restore
#line (97,40)-(97,46) 41 "/Views/Blend/_Table.cshtml"
                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line (101,22)-(101,28) 15 "/Views/Blend/_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                    <!-- RECIPE DETAILS -->\n");
#nullable restore
#line (104,22)-(104,111) 15 "/Views/Blend/_Table.cshtml"
                     // The Recipe column shows RecipeName, EquipmentName as the output tank, and
                     // ABV. Its labels take their colour from the same statusColour word as the
                     // row strip.
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Recipe" && c.Active))
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                        <div class=""col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0"">
                            <div class=""card h-100 ms-1"">
                                <div class=""card-body px-2 py-1"">
                                    <small");
            BeginWriteAttribute("class", " class=\"", 4793, "\"", 4840, 5);
            WriteAttributeValue("", 4801, "fw-bold", 4801, 7, true);
            WriteAttributeValue(" ", 4808, "me-1", 4809, 5, true);
            WriteAttributeValue(" ", 4813, "text-", 4814, 6, true);
#nullable restore
#line (108,88)-(108,101) 50 "/Views/Blend/_Table.cshtml"
// The label colour is "text-" + colour + "-emphasis". For the fallback case this gives
// text-secondary-emphasis.
WriteAttributeValue("", 4819, statusColour, 4819, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 4831, "-emphasis", 4831, 9, true);
            EndWriteAttribute();
            WriteLiteral(">Recipe:</small>\n                                    <span>\n                                        ");
#nullable restore
#line (109,42)-(109,57) 50 "/Views/Blend/_Table.cshtml"
                                   Write(b.RecipeName);

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                                    </span>\n                                    <br/>\n                                    <small><b>Output Tank:</b> ");
#nullable restore
#line (112,64)-(112,82) 50 "/Views/Blend/_Table.cshtml"
                                                         Write(b.EquipmentName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\n                                    <br/>\n                                    <small");
            BeginWriteAttribute("class", " class=\"", 5219, "\"", 5266, 5);
            WriteAttributeValue("", 5227, "fw-bold", 5227, 7, true);
            WriteAttributeValue(" ", 5234, "me-1", 5235, 5, true);
            WriteAttributeValue(" ", 5239, "text-", 5240, 6, true);
#nullable restore
#line (114,85)-(114,98) 50 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 5245, statusColour, 5245, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 5257, "-emphasis", 5257, 9, true);
            EndWriteAttribute();
            WriteLiteral(">Expected ABV:</small>\n                                    <small>");
#nullable restore
#line (115,44)-(115,51) 50 "/Views/Blend/_Table.cshtml"
                                      // ABV is followed by the literal " %", so a value of 40
                                      // reads "40 %".
                                      Write(b.ABV);

#line default
#line hidden
#nullable disable
            WriteLiteral(" %</small>\n                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line (119,22)-(119,28) 15 "/Views/Blend/_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n");
#nullable restore
#line (121,21)-(121,59) 15 "/Views/Blend/_Table.cshtml"
                     // The unit label depends only on the model, not on the blend. Exactly
                     // "Metric" gives "Liters". Any other value, including null or "metric", gives
                     // "Gallons". It is declared inside the loop, so it is recomputed for each
                     // row, and it is used only by the volume column.
                     string unit = Model.UnitSystem == "Metric" ? "Liters" : "Gallons";

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                    <!-- VOLUME -->\n");
#nullable restore
#line (124,22)-(124,118) 15 "/Views/Blend/_Table.cshtml"
                     // The column name here includes a space, "Total Volume", and must match the
                     // ColumnName stored in the settings exactly.
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Total Volume" && c.Active))
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                        <div class=""col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0"">
                            <div class=""card h-100 ms-1"">
                                <div class=""card-body px-2 py-1"">
                                    <span class=""badge bg-body text-secondary-emphasis border border-secondary-subtle"">Total Produced Volume</span>
                                    <br/>
                                    ");
#nullable restore
#line (128,37)-(128,48) 50 "/Views/Blend/_Table.cshtml"
                               // The produced volume, a space and the unit are written as three
                               // separate parts. A ProducedVol of 500 with the Metric setting
                               // renders "500 Liters".
                               Write(b.ProducedVol);

#line default
#line hidden
#nullable disable
            WriteLiteral(" ");
#nullable restore
#line (128,50)-(128,54) 50 "/Views/Blend/_Table.cshtml"
                              Write(unit);

#line default
#line hidden
#nullable disable
            WriteLiteral("<br/>\n                                    <span class=\"badge bg-body text-secondary-emphasis border border-secondary-subtle\">Blend Type</span>\n                                    <br/>");
#nullable restore
#line (130,42)-(130,56) 50 "/Views/Blend/_Table.cshtml"
                                       Write(b.BlendType);

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line (134,22)-(134,28) 15 "/Views/Blend/_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                    \n                    <!-- DATES -->\n");
#nullable restore
#line (137,22)-(137,107) 15 "/Views/Blend/_Table.cshtml"
                     // Each date in this column is checked on its own: a default DateTime
                     // (MinValue) means no date and shows "N/A".
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Dates" && c.Active))
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                        <div class=""col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0"">
                            <div class=""card h-100 ms-1"">
                                <div class=""card-body px-2 py-1"">
                                    <small class=""fw-bold me-1"">Start Date:</small>
                                    <small>");
#nullable restore
#line (141,44)-(141,119) 50 "/Views/Blend/_Table.cshtml"
                                      // In the "dd/MM/yyyy" format the slash is the culture's date
                                      // separator, not a fixed character. The output therefore
                                      // uses the current culture's separator, with a two-digit
                                      // day, two-digit month and four-digit year.
                                      Write(b.StartDate == DateTime.MinValue ? "N/A" : b.StartDate.ToString("dd/MM/yyyy"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</small>
                                    <br/>
                                    <small class=""fw-bold me-1"">Expected Finish Date:</small>
                                    <small>");
#nullable restore
#line (143,44)-(143,137) 50 "/Views/Blend/_Table.cshtml"
                                      // Same MinValue-to-"N/A" rule and format as the start date,
                                      // so an unset expected finish date cannot appear as the year
                                      // 0001.
                                      Write(b.ExpectedFinishDate == DateTime.MinValue ? "N/A" : b.ExpectedFinishDate.ToString("dd/MM/yyyy"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</small>
                                    <br>
                                    <small class=""fw-bold me-1"">Finish Date:</small>
                                    <small>");
#nullable restore
#line (145,44)-(145,113) 50 "/Views/Blend/_Table.cshtml"
                                      // The actual finish date follows the same rule. A blend that
                                      // has started but not finished shows a real start date next
                                      // to "N/A" here.
                                      Write(b.FinishDate == DateTime.MinValue ? "N/A" : b.FinishDate.ToString("dd/MM/yyyy"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\n                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line (148,22)-(148,28) 15 "/Views/Blend/_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                    \n                    <!-- ADDITIONAL INFO -->\n");
#nullable restore
#line (151,22)-(151,119) 15 "/Views/Blend/_Table.cshtml"
                     // The Additional Info column shows the free-text Details field under a
                     // neutral grey badge that does not depend on status.
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Additional Info" && c.Active))
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                        <div class=""col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0"">
                            <div class=""card h-100 ms-1"">
                                <div class=""card-body px-2 py-1"">
                                    <span class=""badge bg-body text-secondary-emphasis border border-secondary-subtle"">Additional Info</span><br/>
                                    <small>");
#nullable restore
#line (155,44)-(155,96) 50 "/Views/Blend/_Table.cshtml"
                                      // A null or empty Details value shows "N/A". Any other text,
                                      // including whitespace, is written HTML-encoded.
                                      Write(string.IsNullOrEmpty(b.Details) ? "N/A" : b.Details);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\n                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line (158,22)-(158,28) 15 "/Views/Blend/_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                    <!-- STATUS -->\n");
#nullable restore
#line (161,22)-(161,99) 15 "/Views/Blend/_Table.cshtml"
                     // The Status column tints its whole card with the status colour and repeats
                     // the status text. That makes it the only column whose background changes
                     // with BlendStatus.
                     if (Model.PageSettings.Columns.Any(c => c.ColumnName == "Status" && c.Active))
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div class=\"col-sm-6 col-md-4 col-lg-3 col-xl-2 p-0\">\n                            <div");
            // The card background is "bg-" + colour + "-subtle". A Completed blend gets "card
            // bg-primary-subtle h-100 ms-1".
            BeginWriteAttribute("class", " class=\"", 8951, "\"", 8997, 6);
            WriteAttributeValue("", 8959, "card", 8959, 4, true);
            WriteAttributeValue(" ", 8963, "bg-", 8964, 4, true);
#nullable restore
#line (163,51)-(163,64) 50 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 8967, statusColour, 8967, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 8979, "-subtle", 8979, 7, true);
            WriteAttributeValue(" ", 8986, "h-100", 8987, 6, true);
            WriteAttributeValue(" ", 8992, "ms-1", 8993, 5, true);
            EndWriteAttribute();
            WriteLiteral(@">
                                <div class=""card-body px-2 py-1"">
                                    <span");
            // The "Status" header badge uses the same eleven-piece pattern as the Blend badge,
            // apart from the trailing me-1, so both badges colour alike.
            BeginWriteAttribute("class", " class=\"", 9107, "\"", 9204, 11);
            WriteAttributeValue("", 9115, "badge", 9115, 5, true);
            WriteAttributeValue(" ", 9120, "bg-", 9121, 4, true);
#nullable restore
#line (165,52)-(165,65) 52 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 9124, statusColour, 9124, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 9136, "-subtle", 9136, 7, true);
            WriteAttributeValue(" ", 9143, "text-", 9144, 6, true);
#nullable restore
#line (165,71)-(165,84) 52 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 9149, statusColour, 9149, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 9161, "-emphasis", 9161, 9, true);
            WriteAttributeValue(" ", 9170, "border", 9171, 7, true);
            WriteAttributeValue(" ", 9177, "border-", 9178, 8, true);
#nullable restore
#line (165,93)-(165,106) 52 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 9185, statusColour, 9185, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 9197, "-subtle", 9197, 7, true);
            EndWriteAttribute();
            WriteLiteral(">Status</span><br>\n                                    <span");
            // The status text span has no "badge" class, only colour classes. The inline style
            // lets long status text wrap and align left instead of overflowing the card.
            BeginWriteAttribute("class", " class=\"", 9265, "\"", 9322, 6);
            WriteAttributeValue("", 9273, "bg-", 9273, 3, true);
#nullable restore
#line (166,45)-(166,58) 51 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 9276, statusColour, 9276, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 9288, "-subtle", 9288, 7, true);
            WriteAttributeValue(" ", 9295, "text-", 9296, 6, true);
#nullable restore
#line (166,64)-(166,77) 51 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 9301, statusColour, 9301, 12, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 9313, "-emphasis", 9313, 9, true);
            EndWriteAttribute();
            WriteLiteral(" \n                                        style=\"word-break: break-word; white-space: unset; text-align: left\">\n                                        ");
#nullable restore
#line (168,42)-(168,101) 51 "/Views/Blend/_Table.cshtml"
                                   // A null or empty BlendStatus shows "N/A". Such a blend also
                                   // falls back to the secondary colour in the classes around it.
                                   Write(string.IsNullOrEmpty(b.BlendStatus) ? "N/A" : b.BlendStatus);

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                                    </span>\n                                </div>\n                            </div>\n                        </div>\n");
#nullable restore
#line (172,22)-(172,28) 15 "/Views/Blend/_Table.cshtml"
                    }

#line default
#line hidden
#nullable disable
            // Every blend gets a drop-start menu button, even when the settings allow none of its
            // items. In that case the menu opens empty.
            WriteLiteral(@"                </div>

                <!-- BUTTONS -->
                <div class=""btn-area"">
                    <div class=""btn-group dropstart pt-2 ps-3 pe-2"">
                        <button class=""btn btn-secondary btn-sm rounded-3 dropdown-toggle"" data-bs-toggle=""dropdown"">
                            <i class=""fa-solid fa-ellipsis-vertical mx-1""></i>
                        </button>
                        <ul class=""dropdown-menu"">
                            <li>
");
#nullable restore
#line (181,32)-(181,65) 15 "/Views/Blend/_Table.cshtml"
                                 // CreateEdit controls the first four items together: Edit, Start,
                                 // Print Label and Allocate Task. When it is false, none of them
                                 // are written.
                                 if (Model.PageSettings.CreateEdit)
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                <a class=\"dropdown-item pointer\"");
            BeginWriteAttribute("href", " href=\"", 10361, "\"", 10393, 2);
            // The edit link is a plain navigation to BlendDetails with the blend's Id as the id
            // query value. The Id is HTML-encoded but not URL-encoded.
            WriteAttributeValue("", 10368, "/BlendDetails?id=", 10368, 17, true);
#nullable restore
#line (183,68)-(183,71) 44 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 10385, b.Id, 10385, 8, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n                                    <i class=\"fa-solid fa-pen-to-square fa-sm me-1\"></i> Edit Blend\n                                </a>\n                                <a class=\"dropdown-item pointer\"");
            // StartBlend receives the Id unquoted. printBlendDetails below wraps the same Id in
            // single quotes, so the first gets whatever JavaScript value the text parses as and
            // the second always gets a string.
            BeginWriteAttribute("onclick", " onclick=\"", 10597, "\"", 10627, 3);
            WriteAttributeValue("", 10607, "StartBlend(", 10607, 11, true);
#nullable restore
#line (186,80)-(186,83) 34 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 10618, b.Id, 10618, 8, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 10626, ")", 10626, 1, true);
            EndWriteAttribute();
            WriteLiteral(">\n                                    <i class=\"fa-solid fa-play fa-sm me-2\"></i> Start Blend\n                                </a>\n                                <a class=\"dropdown-item pointer\"");
            BeginWriteAttribute("onclick", " onclick=\"", 10823, "\"", 10862, 3);
            WriteAttributeValue("", 10833, "printBlendDetails(\'", 10833, 19, true);
#nullable restore
#line (189,80)-(189,83) 34 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 10852, b.Id, 10852, 8, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 10860, "\')", 10860, 2, true);
            EndWriteAttribute();
            // Allocate Task has no onclick. The blend's Id reaches it only through the data-id
            // attribute, next to the btn-allocate-task class.
            WriteLiteral(">\n                                    <i class=\"fa-solid fa-print fa-sm me-2\"></i> Print Label\n                                </a>\n                                <a class=\"dropdown-item pointer btn-allocate-task\" data-id=\"");
#nullable restore
#line (192,112)-(192,115) 45 "/Views/Blend/_Table.cshtml"
Write(b.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\">\n                                    <i class=\"fa-solid fa-tasks fa-sm me-2\"></i> Allocate Task\n                                </a>\n");
#nullable restore
#line (195,37)-(195,44) 41 "/Views/Blend/_Table.cshtml"
                                }

#line default
#line hidden
#nullable disable
#nullable restore
#line (196,34)-(196,92) 41 "/Views/Blend/_Table.cshtml"
                                 // Both "All" and "Own" write the Delete item on every row. Any
                                 // other value, including null, leaves it out. Which rows a user
                                 // owns is not checked in this view.
                                 if (Model.PageSettings.Remove == "All" || Model.PageSettings.Remove == "Own")
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                <a class=\"dropdown-item text-danger-emphasis pointer\"");
            BeginWriteAttribute("onclick", " onclick=\"", 11494, "\"", 11520, 3);
            WriteAttributeValue("", 11504, "Delete(", 11504, 7, true);
#nullable restore
#line (198,89)-(198,92) 44 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 11511, b.Id, 11511, 8, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 11519, ")", 11519, 1, true);
            EndWriteAttribute();
            WriteLiteral(">\n                                    <i class=\"fa-solid fa-trash-can fa-sm me-2\"></i> Delete Blend\n                                </a>\n");
#nullable restore
#line (201,37)-(201,44) 41 "/Views/Blend/_Table.cshtml"
                                }

#line default
#line hidden
#nullable disable
            // Closes the menu, the row's flex container and the accordion header. Every opening
            // tag written for the row must be closed here, because the next blend starts right
            // after.
            WriteLiteral("                            </li>\n                        </ul>\n                    </div>\n                </div>\n            </div>\n        </div>\n    </div>\n");
#nullable restore
#line (209,2)-(209,6) 10 "/Views/Blend/_Table.cshtml"
}

#line default
#line hidden
#nullable disable
            // The bottom pagination repeats the top bar's rules exactly, with the same conditions
            // and the same ChangePage calls. Any change to the paging logic has to be made in both
            // places.
            WriteLiteral("\n<!-- PAGINATION BTM -->\n<div class=\"flex-grow-1 mt-3 mb-4\">\n    <ul class=\"pagination\">\n\n        <!-- FIRST -->\n        <li");
            BeginWriteAttribute("class", " class=\"", 11977, "\"", 12031, 2);
            WriteAttributeValue("", 11985, "page-item", 11985, 9, true);
#nullable restore
#line (216,17)-(216,45) 10 "/Views/Blend/_Table.cshtml"
WriteAttributeValue(" ", 11994, Model.Page == 1 ? "disabled" : "", 11995, 36, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n            <a class=\"page-link pointer text-body-secondary\" onclick=\"ChangePage(1)\">First</a>\n        </li>\n\n        <!-- BEFORE CURRENT -->\n");
#nullable restore
#line (224,12)-(224,27) 10 "/Views/Blend/_Table.cshtml"
         // Same rule as the top bar: the previous-page item exists only when Page is above 1.
         if (Model.Page > 1)
        {

#line default
#line hidden
#nullable disable
            WriteLiteral("            <li class=\"page-item\">\n                <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 12314, "\"", 12353, 3);
            WriteAttributeValue("", 12324, "ChangePage(", 12324, 11, true);
#nullable restore
#line (227,79)-(227,101) 10 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 12335, Model.Page - 1, 12335, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 12352, ")", 12352, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
            Write(Model.Page - 1);
            WriteLiteral("</a>\n            </li>\n");
#nullable restore
#line (229,15)-(229,20) 10 "/Views/Blend/_Table.cshtml"
        }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n        <!-- CURRENT -->\n        <li class=\"page-item\">\n            <a class=\"page-link pointer bg-custom-subtle text-custom-emphasis\">");
            Write(Model.Page);
            WriteLiteral("</a>\n        </li>\n\n        <!-- AFTER CURRENT -->\n");
#nullable restore
#line (239,12)-(239,39) 10 "/Views/Blend/_Table.cshtml"
         // Same rule as the top bar: the next-page item exists only while Page is below
         // TotalPages.
         if (Model.Page < Model.TotalPages)
        {

#line default
#line hidden
#nullable disable
            WriteLiteral("            <li class=\"page-item\">\n                <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 12756, "\"", 12795, 3);
            WriteAttributeValue("", 12766, "ChangePage(", 12766, 11, true);
#nullable restore
#line (242,79)-(242,101) 10 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 12777, Model.Page + 1, 12777, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 12794, ")", 12794, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
            Write(Model.Page + 1);
            WriteLiteral("</a>\n            </li>\n");
#nullable restore
#line (244,15)-(244,20) 10 "/Views/Blend/_Table.cshtml"
        }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n        <!-- LAST -->\n        <li");
            BeginWriteAttribute("class", " class=\"", 12881, "\"", 12950, 2);
            WriteAttributeValue("", 12889, "page-item", 12889, 9, true);
#nullable restore
#line (247,22)-(247,60) 10 "/Views/Blend/_Table.cshtml"
// Disables the bottom Last link under the same condition as the top one, Page equal to TotalPages.
WriteAttributeValue(" ", 12898, Model.Page == Model.TotalPages ? "disabled" : "", 12899, 51, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n            <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 13013, "\"", 13052, 3);
            WriteAttributeValue("", 13023, "ChangePage(", 13023, 11, true);
#nullable restore
#line (248,73)-(248,92) 10 "/Views/Blend/_Table.cshtml"
WriteAttributeValue("", 13034, Model.TotalPages, 13034, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 13051, ")", 13051, 1, true);
            EndWriteAttribute();
            // The client script starts here. ChangePage puts the requested number into #txtPage
            // and calls ReloadContent. The search box reacts only to Enter (key code 13): it
            // cancels the default submit, resets #txtPage to 1 so a new search starts on the first
            // page, then reloads. The script text continues across the following literal writes,
            // which are written back to back and join into one block.
            WriteLiteral(">Last</a>\n        </li>\n    </ul>\n</div>\n\n<script>\n    function ChangePage(page) { //CHANGE PAGE NUMBER\n        var page = $(\"#txtPage\").val(page);\n        ReloadContent();\n    }\n\n    $(\"#searchTerm\").keypress(function(e) { //SEARCH FUNCTION\n        var key = e.which;\n        if (key == 13) {  // the Enter key code\n            e.preventDefault(); \n            $(\"#txtPage\").val(\"1\");\n\n            ReloadContent();\n        }\n    });\n\n    function UpdateFilters() { // UPDATE FILTERS\n        var formData = new FormData();\n\n        $(\".filter-area .rdo-order\").each(function(index) {\n            var ord = $(this);\n            \n            formData.append(\"OrderBy[\" + index + \"].ColumnName\", ord.data(\'name\'));\n            formData.append(\"OrderBy[\" + index + \"].DisplayOrder\", ord.data(\'order\'));\n            formData.append(\"OrderBy[\" + index + \"].Active\", ord.is(\":checked\"));\n        });\n\n        $(\".filter-area .chk-col\").each(function(index) {\n            var col = $(this);\n            \n            formData.append(");
            // UpdateFilters posts every order radio and column checkbox under indexed names such
            // as Columns[0].ColumnName. ASP.NET Core model binding reads these into lists by
            // index, so the index must count up from zero without gaps. Active is sent as "true"
            // or "false" from the checked state. The page is reset to 1 first. processData and
            // contentType are set to false so jQuery sends the FormData unchanged, as multipart
            // with its own boundary. The relative URL resolves against the current page path, and
            // the list reloads only on success.
            WriteLiteral(@"""Columns["" + index + ""].ColumnName"", col.data('name'));
            formData.append(""Columns["" + index + ""].DisplayOrder"", col.data('order'));
            formData.append(""Columns["" + index + ""].Active"", col.is("":checked""));
        });

        $(""#txtPage"").val(""1"");

        $.ajax({
            url: 'blend/updatefilter',
            type: ""POST"",
            data: formData,
            processData: false,
            contentType: false,
            success: function (data) {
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

        fetch(`/blend/exportxlsx?searchTerm=${encodeURIComponent(searchTerm)}`)
            .then(response => {
                if (response.ok) {
        ");
            // Export needs an element with id exportButton in the page, because it writes to it
            // without a null check. It shows a spinner and disables the button, then fetches the
            // workbook for the URL-encoded search term. It downloads the blob through a hidden
            // anchor named BlendData.xlsx and releases the object URL. Any failure, including a
            // non-OK response, logs the error and alerts. The finally step restores the label and
            // re-enables the button in every case.
            WriteLiteral(@"            return response.blob();
                } else {
                    throw new Error(""Failed to export Excel file"");
                }
            })
            .then(blob => {
                const url = window.URL.createObjectURL(blob);
                const a = document.createElement(""a"");
                a.style.display = ""none"";
                a.href = url;
                a.download = ""BlendData.xlsx"";
                document.body.appendChild(a);
                a.click();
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
        /// These helpers are set by the Razor view activator before rendering, through the
        /// RazorInject attribute. The default! initialisers only quiet nullable warnings, and each
        /// property is replaced before ExecuteAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<DalteRio.Models.BlendContentModel> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
