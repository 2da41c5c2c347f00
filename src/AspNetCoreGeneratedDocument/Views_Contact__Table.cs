/*
 * Renders the contact list fragment for a ContactContentModel: hidden inputs holding the current
 * page and the selected business type, a row of clickable business-type badges with counts, a
 * dismissible category note, top and bottom pagination, a search box, and one accordion entry per
 * contact. All output comes from ExecuteAsync, which walks the model from top to bottom and writes
 * markup in statement order, so moving a statement moves its HTML. The selected business type is
 * read once from the first IntFilters entry. It is reused for the hidden input, for badge
 * filtering and for the thick border on the active badge. Each contact row builds a collapse id
 * from its contact Id, which links the expand button to a panel filled by the _TableDetails
 * partial. Client behaviour is wired only through onclick calls to ChangeType, ChangePage,
 * MarkCategoryMessageAsRead and Delete, and through Bootstrap data attributes.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Contact__Table), @"mvc.1.0.view", @"/Views/Contact/_Table.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
using DalteRio;

#line default
#line hidden
#nullable disable
#nullable restore
using DalteRio.Models;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"ed95f1c5fdfba5d07f9cd285c45bfbf7fe04d154a2999a74a0259e07f797e793", @"/Views/Contact/_Table.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"289ea89f85445f1d6d96bfef58d65cd6f20465216fc59c1c76e337f1f7a362a3", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Contact/_Table.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Contact__Table : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<ContactContentModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment in one pass. It contains no await, which is why warning 1998
        /// is disabled around it, so it completes synchronously and returns a finished task. The
        /// injected Html helper must already be set when it runs, because the contact loop calls
        /// Html.Raw and Html.Partial.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
  
    // First() throws InvalidOperationException when IntFilters is empty, so the model must always
    // carry at least one filter. Only that first filter is treated as the business-type selection.
    // SelectedValue is nullable: null means no type is selected, and every later comparison with
    // it then yields false for equality.
    int? businessType = Model.PageSettings.IntFilters.First().SelectedValue;

#line default
#line hidden
#nullable disable
            // Writes the current page and the selected business type into hidden inputs with the
            // ids txtPage and hidBusinessType. Script on the page can then read the state this
            // fragment was rendered with.
            WriteLiteral("\n<!-- PAGE NUMBER-->\n<input hidden id=\"txtPage\"");
            BeginWriteAttribute("value", " value=\"", 174, "\"", 193, 1);
#nullable restore
// Model.Page is written as the sole attribute value, HTML-encoded by the Razor writer. For
// example, page 3 yields value="3".
WriteAttributeValue("", 182, Model.Page, 182, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\n<input hidden id=\"hidBusinessType\"");
            BeginWriteAttribute("value", " value=\"", 232, "\"", 255, 1);
#nullable restore
// Razor leaves out an attribute whose single value is null. When no business type is selected, the
// hidBusinessType input therefore gets no value attribute at all, rather than an empty one.
WriteAttributeValue("", 240, businessType, 240, 15, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@" />

<!-- COMPANY TYPE -->
<div class=""card mb-3 shadow-sm rounded-3"">
    <div class=""card-body p-2 pb-1"">
        <div class=""options-status"">
");
#nullable restore
             // One badge per BusinessTypeCount entry, in the order the model supplies them.
             // Entries are not sorted or de-duplicated here.
             foreach (var bType in Model.BusinessTypeCount) {
                // A badge is skipped only when all three hold: its count is zero or less, it is
                // not the selected type, and its Id is not -1. For example, Id 3 with Count 0 is
                // still shown while type 3 is selected. With no selection, businessType != 3 is
                // true, so it is hidden. An entry with Id -1 is never skipped, whatever its count.
                if (bType.Count <= 0 && businessType != bType.Id && bType.Id != -1) continue;

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <span");
            // The class attribute is assembled from 16 parts, the count given as the last
            // argument. Literal parts carry a leading space where needed, and the color parts are
            // joined directly onto their prefixes. A Color of "info", for example, gives
            // text-info-emphasis, bg-info-subtle and border-info-subtle.
            BeginWriteAttribute("class", " class=\"", 602, "\"", 775, 16);
            WriteAttributeValue("", 610, "badge", 610, 5, true);
            WriteAttributeValue(" ", 615, "px-3", 616, 5, true);
            WriteAttributeValue(" ", 620, "mb-1", 621, 5, true);
            WriteAttributeValue(" ", 625, "pointer", 626, 8, true);
            WriteAttributeValue(" ", 633, "rounded-pill", 634, 13, true);
            WriteAttributeValue(" ", 646, "text-", 647, 6, true);
#nullable restore
WriteAttributeValue("", 652, bType.Color, 652, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 663, "-emphasis", 663, 9, true);
            WriteAttributeValue(" ", 672, "bg-", 673, 4, true);
#nullable restore
WriteAttributeValue("", 676, bType.Color, 676, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 687, "-subtle", 687, 7, true);
            WriteAttributeValue(" ", 694, "border", 695, 7, true);
            WriteAttributeValue(" ", 701, "border-", 702, 8, true);
#nullable restore
WriteAttributeValue("", 709, bType.Color, 709, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 720, "-subtle", 720, 7, true);
#nullable restore
// Adds border-4 only to the badge whose Id equals the selected type, which makes the active filter
// stand out. When no type is selected, the comparison is false for every badge, so none gets the
// thicker border.
WriteAttributeValue(" ", 727, businessType == bType.Id ? "border-4" : "", 728, 47, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The onclick handler calls ChangeType with this badge's Id, so Id 3 renders
            // onclick="ChangeType(3)". The Id is emitted as a bare number inside the script text.
            BeginWriteAttribute("onclick", " \n                        onclick=\"", 776, "\"", 831, 3);
            WriteAttributeValue("", 811, "ChangeType(", 811, 11, true);
#nullable restore
WriteAttributeValue("", 822, bType.Id, 822, 8, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 830, ")", 830, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
                                                                   // Write HTML-encodes the type name and its count. A
                                                                   // vertical rule span separates the two inside the
                                                                   // badge.
                                                                   Write(bType.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(" <span class=\"vr mx-2\"></span> ");
#nullable restore
                                                                                               Write(bType.Count);

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                    </span>\n");
#nullable restore
            }

#line default
#line hidden
#nullable disable
            // Opens the category message footer. It is always rendered, and only its visibility
            // depends on the page settings.
            WriteLiteral("        </div>\n    </div>\n\n    <div class=\"category-message card-footer text-custom-emphasis\"");
            BeginWriteAttribute("style", " style=\"", 1039, "\"", 1114, 1);
#nullable restore
// When ShowCategoryMessage is false, the footer is hidden with display: none but stays in the DOM.
// When it is true, an empty string is written, which produces style="" and leaves the element
// visible.
WriteAttributeValue("", 1047, Model.PageSettings.ShowCategoryMessage ? "" : "display: none;", 1047, 67, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The close icon calls MarkCategoryMessageAsRead. This fragment renders the message
            // but does not change ShowCategoryMessage itself.
            WriteLiteral(">\n        <small>Contact types can be created, edited, or removed in the Company Settings.</small>\n        <i class=\"fa-solid fa-circle-xmark mt-1 text-secondary float-end pointer\" onclick=\"MarkCategoryMessageAsRead()\"></i>\n    </div>\n</div>\n\n<!-- TABLE OPTIONS -->\n<div class=\"d-flex\">\n\n    <!-- PAGINATION TOP -->\n    <div class=\"flex-grow-1\">\n        <ul class=\"pagination\">\n\n            <!-- FIRST -->\n            <li");
            BeginWriteAttribute("class", " class=\"", 1536, "\"", 1590, 2);
            WriteAttributeValue("", 1544, "page-item", 1544, 9, true);
#nullable restore
// The First item gets the disabled class only on page 1. On page 4 the class is just "page-item"
// followed by an empty conditional part.
WriteAttributeValue(" ", 1553, Model.Page == 1 ? "disabled" : "", 1554, 36, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n                <a class=\"page-link pointer text-body-secondary\" onclick=\"ChangePage(1)\">First</a>\n            </li>\n\n            <!-- BEFORE CURRENT -->\n");
#nullable restore
             // The previous-page link appears only past page 1. On page 3 it shows 2 and calls
             // ChangePage(2), so page 1 never offers a link to page 0.
             if (Model.Page > 1) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <li class=\"page-item\">\n                    <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 1901, "\"", 1940, 3);
            WriteAttributeValue("", 1911, "ChangePage(", 1911, 11, true);
#nullable restore
WriteAttributeValue("", 1922, Model.Page - 1, 1922, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 1939, ")", 1939, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
                                                                                                                       Write(Model.Page - 1);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n                </li>\n");
#nullable restore
            }

#line default
#line hidden
#nullable disable
            // The current page is rendered as a plain highlighted item without an onclick handler.
            WriteLiteral(@"
            <!-- CURRENT -->
            <li class=""page-item"">
                <a class=""page-link pointer bg-custom-subtle text-custom-emphasis"">");
#nullable restore
                                                                             Write(Model.Page);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n            </li>\n\n            <!-- AFTER CURRENT -->\n");
#nullable restore
             // The next-page link appears only while Page is below TotalPages. Page 3 of 5 shows 4
             // and calls ChangePage(4). Page 5 of 5 shows nothing.
             if (Model.Page < Model.TotalPages) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                <li class=\"page-item\">\n                    <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 2387, "\"", 2426, 3);
            WriteAttributeValue("", 2397, "ChangePage(", 2397, 11, true);
#nullable restore
WriteAttributeValue("", 2408, Model.Page + 1, 2408, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2425, ")", 2425, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
                                                                                                                       Write(Model.Page + 1);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n                </li>\n");
#nullable restore
            }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n            <!-- LAST -->\n            <li");
            BeginWriteAttribute("class", " class=\"", 2528, "\"", 2597, 2);
            WriteAttributeValue("", 2536, "page-item", 2536, 9, true);
#nullable restore
// The Last item is disabled only when Page equals TotalPages exactly. Page 5 of 5 gives "page-item
// disabled", and page 2 of 5 gives "page-item".
WriteAttributeValue(" ", 2545, Model.Page == Model.TotalPages ? "disabled" : "", 2546, 51, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@">
                <a class=""page-link pointer text-body-secondary""");
            BeginWriteAttribute("onclick", " onclick=\"", 2664, "\"", 2703, 3);
            WriteAttributeValue("", 2674, "ChangePage(", 2674, 11, true);
#nullable restore
// The Last link always targets TotalPages, whatever the current page. With 7 pages it renders
// onclick="ChangePage(7)".
WriteAttributeValue("", 2685, Model.TotalPages, 2685, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 2702, ")", 2702, 1, true);
            EndWriteAttribute();
            WriteLiteral(">Last</a>\n            </li>\n        </ul>\n    </div>\n\n    <!-- SEARCH -->\n    <div");
            BeginWriteAttribute("class", " class=\"", 2786, "\"", 2794, 0);
            EndWriteAttribute();
            // The search box has the id searchTerm and is pre-filled with the term that produced
            // this list.
            WriteLiteral(">\n        <input class=\"form-control\" id=\"searchTerm\" type=\"Search\" placeholder=\"Search\"");
            BeginWriteAttribute("value", " value=\"", 2883, "\"", 2908, 1);
#nullable restore
// SearchTerm is HTML-encoded into the value attribute. If it is null, Razor omits the value
// attribute altogether, so the box renders empty.
WriteAttributeValue("", 2891, Model.SearchTerm, 2891, 17, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@" />
    </div>
</div>

<!-- NO ITEMS -->
");
#nullable restore
 // The empty-state notice is an extra block, not a replacement. The contact loop below then simply
 // writes nothing, and the bottom pagination still renders.
 if (Model.Contacts.Count == 0) {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <div class=""accordion-item border border-2 rounded-3 bg-body-secondary p-3"">
        <i class=""fa-regular fa-face-frown me-2""></i> No contacts to display!
    </div>
");
#nullable restore
}

#line default
#line hidden
#nullable disable
            WriteLiteral("\n<!-- TABLE -->\n");
#nullable restore
 // Each contact produces two sibling blocks: a header row with the summary columns and buttons,
 // then a collapsible panel with the full details.
 foreach (var item in Model.Contacts) {
    // Builds a per-contact element id. Contact Id 42 gives "collapse-42". The same string is used
    // for the button's data-bs-target, for aria-controls and for the panel's id, so it must be
    // unique on the page, which depends on distinct contact Ids.
    var collapse = $"collapse-{item.Contact.Id}";

#line default
#line hidden
#nullable disable
            WriteLiteral(@"    <!-- SELECTED COLUMNS -->
    <div class=""accordion-header border rounded-3 bg-body-secondary mb-2"">
        <div class=""collapsed py-0"">
            <div class=""d-flex p-0"">

                <!-- COLOR COLUMN -->
                <div");
            // The narrow color strip on the left edge takes its background class from the company
            // type color. A color of "primary", for example, yields "p-1 me-2 bg-primary
            // bg-gradient rounded-start-3".
            BeginWriteAttribute("class", " class=\"", 3503, "\"", 3573, 6);
            WriteAttributeValue("", 3511, "p-1", 3511, 3, true);
            WriteAttributeValue(" ", 3514, "me-2", 3515, 5, true);
            WriteAttributeValue(" ", 3519, "bg-", 3520, 4, true);
#nullable restore
WriteAttributeValue("", 3523, item.CompanyTypeColor, 3523, 22, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue(" ", 3545, "bg-gradient", 3546, 12, true);
            WriteAttributeValue(" ", 3557, "rounded-start-3", 3558, 16, true);
            EndWriteAttribute();
            WriteLiteral("></div>\n\n                <!-- COLUMNS -->\n                <div class=\"d-flex flex-grow-1 row p-1\">\n\n                    <!-- NAME -->\n                    <div class=\"col-sm-6 col-lg-4 col-xl-2 p-0\">\n                        <div class=\"h-100\">\n                            <div class=\"card-body px-2 py-1\">\n                                <span");
            // The company name badge reuses the type color three times, for the subtle background,
            // the subtle border and the emphasis text. The badge has user-select-all, so a single
            // click selects the whole name.
            BeginWriteAttribute("class", " class=\"", 3916, "\"", 4059, 12);
            WriteAttributeValue("", 3924, "badge", 3924, 5, true);
            WriteAttributeValue(" ", 3929, "bg-", 3930, 4, true);
#nullable restore
WriteAttributeValue("", 3933, item.CompanyTypeColor, 3933, 22, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3955, "-subtle", 3955, 7, true);
            WriteAttributeValue(" ", 3962, "border", 3963, 7, true);
            WriteAttributeValue(" ", 3969, "border-", 3970, 8, true);
#nullable restore
WriteAttributeValue("", 3977, item.CompanyTypeColor, 3977, 22, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 3999, "-subtle", 3999, 7, true);
            WriteAttributeValue(" ", 4006, "text-", 4007, 6, true);
#nullable restore
WriteAttributeValue("", 4012, item.CompanyTypeColor, 4012, 22, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 4034, "-emphasis", 4034, 9, true);
            WriteAttributeValue(" ", 4043, "user-select-all", 4044, 16, true);
            EndWriteAttribute();
            // The inline style lets the badge text wrap and align left, overriding the badge's
            // no-wrap default so long company names stay inside the column.
            WriteLiteral(" style=\"word-break: break-word; white-space: unset; text-align: left\">");
#nullable restore
                                                                                                                                                                                                            Write(item.Contact.CompanyName);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</span>
                                <br/>
                                ");
#nullable restore
                                // Html.Raw writes this string without encoding, so the markup is
                                // built by hand here. The contact person name is passed through
                                // WebUtility.HtmlEncode before it is inserted. A null or empty
                                // name shows the "No Contact Person" text instead. Both branches
                                // tint the icon with the company type color.
                                Write(Html.Raw(string.IsNullOrEmpty(item.Contact.ContactPersonName) ? "<small><i class='fa-solid fa-user-tie me-1 text-" + item.CompanyTypeColor + "-emphasis'></i> No Contact Person</small>" : $"<small class='user-select-all'><i class='fa-solid fa-user-tie me-1 text-{item.CompanyTypeColor}-emphasis'></i>{System.Net.WebUtility.HtmlEncode(item.Contact.ContactPersonName)}</small>"));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                <br/>
                                <small class=""text-muted""><i class='fa-regular fa-building me-1 text-muted'></i> ");
#nullable restore
                                                                                                           // The company type name is written through Write,
                                                                                                           // which HTML-encodes it.
                                                                                                           Write(item.CompanyTypeName);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</small>
                            </div>
                        </div>
                    </div>

                    <!-- CONTACT DETAILS -->
");
#nullable restore
                    var email = item.Contact.Email;
                    var emailList = !string.IsNullOrWhiteSpace(email) 
                        ? email.Replace(" ", "").Split('/').ToList() 
                        : new List<string> { "N/A" };

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                    <div class=""col-sm-6 col-lg-4 col-xl-4 p-0"">
                        <div class=""card h-100 ms-1"">
                            <div class=""card-body px-2 py-1"">
                                <small><i");
            BeginWriteAttribute("class", " class=\"", 5578, "\"", 5645, 6);
            WriteAttributeValue("", 5586, "fa-solid", 5586, 8, true);
            WriteAttributeValue(" ", 5594, "fa-phone", 5595, 9, true);
            WriteAttributeValue(" ", 5603, "text-", 5604, 6, true);
#nullable restore
WriteAttributeValue("", 5609, item.CompanyTypeColor, 5609, 22, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 5631, "-emphasis", 5631, 9, true);
            WriteAttributeValue(" ", 5640, "me-1", 5641, 5, true);
            EndWriteAttribute();
            WriteLiteral("></i> ");
#nullable restore
                                                                                                                      // The default phone line is always written, even
                                                                                                                      // when its value is empty. The other phone kinds
                                                                                                                      // below are conditional.
                                                                                                                      Write(item.ContactPhone.Default);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small><br/>\n                                \n");
#nullable restore
                                 // Mobile, DDI and Fax rows are hidden only when the value is
                                 // exactly the string "N/A". The model must therefore supply "N/A"
                                 // for missing numbers. A null or empty value passes the check and
                                 // renders a row with an icon and no number.
                                 if (item.ContactPhone.Mobile != "N/A") {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                    <small class=""user-select-all"" style=""word-break: break-all;"">
                                        <i");
            BeginWriteAttribute("class", " class=\"", 5973, "\"", 6055, 6);
            WriteAttributeValue("", 5981, "fa-solid", 5981, 8, true);
            WriteAttributeValue(" ", 5989, "fa-mobile-screen-button", 5990, 24, true);
            WriteAttributeValue(" ", 6013, "text-", 6014, 6, true);
#nullable restore
WriteAttributeValue("", 6019, item.CompanyTypeColor, 6019, 22, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 6041, "-emphasis", 6041, 9, true);
            WriteAttributeValue(" ", 6050, "me-1", 6051, 5, true);
            EndWriteAttribute();
            WriteLiteral("></i> ");
#nullable restore
                                                                                                                                   Write(item.ContactPhone.Mobile);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                    </small>
                                    <br/>
");
#nullable restore
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n");
#nullable restore
                                 if (item.ContactPhone.DDI != "N/A") {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                    <small class=""user-select-all"" style=""word-break: break-all;"">
                                        <i");
            BeginWriteAttribute("class", " class=\"", 6455, "\"", 6529, 6);
            WriteAttributeValue("", 6463, "fa-solid", 6463, 8, true);
            WriteAttributeValue(" ", 6471, "fa-phone-volume", 6472, 16, true);
            WriteAttributeValue(" ", 6487, "text-", 6488, 6, true);
#nullable restore
WriteAttributeValue("", 6493, item.CompanyTypeColor, 6493, 22, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 6515, "-emphasis", 6515, 9, true);
            WriteAttributeValue(" ", 6524, "me-1", 6525, 5, true);
            EndWriteAttribute();
            WriteLiteral("></i> ");
#nullable restore
                                                                                                                    Write(item.ContactPhone.DDI);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                    </small>
                                    <br/>
");
#nullable restore
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n");
#nullable restore
                                 if (item.ContactPhone.Fax != "N/A") {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                    <small class=""user-select-all"" style=""word-break: break-all;"">
                                        <i");
            BeginWriteAttribute("class", " class=\"", 6926, "\"", 6991, 6);
            WriteAttributeValue("", 6934, "fa-solid", 6934, 8, true);
            WriteAttributeValue(" ", 6942, "fa-fax", 6943, 7, true);
            WriteAttributeValue(" ", 6949, "text-", 6950, 6, true);
#nullable restore
WriteAttributeValue("", 6955, item.CompanyTypeColor, 6955, 22, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 6977, "-emphasis", 6977, 9, true);
            WriteAttributeValue(" ", 6986, "me-1", 6987, 5, true);
            EndWriteAttribute();
            WriteLiteral("></i> ");
#nullable restore
                                                                                                                  Write(item.ContactPhone.Fax);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                    </small>
                                    <br/>
");
#nullable restore
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n");
#nullable restore
                                 // This branch takes the list produced above for a blank email,
                                 // and it also takes an email field whose text is literally "N/A".
                                 // Either way one plain "N/A" line is written, without
                                 // user-select-all.
                                 if (emailList.Count == 1 && emailList[0] == "N/A") {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                    <small><i");
            BeginWriteAttribute("class", " class=\"", 7318, "\"", 7388, 6);
            WriteAttributeValue("", 7326, "fa-solid", 7326, 8, true);
            WriteAttributeValue(" ", 7334, "fa-envelope", 7335, 12, true);
            WriteAttributeValue(" ", 7346, "text-", 7347, 6, true);
#nullable restore
WriteAttributeValue("", 7352, item.CompanyTypeColor, 7352, 22, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 7374, "-emphasis", 7374, 9, true);
            WriteAttributeValue(" ", 7383, "me-1", 7384, 5, true);
            EndWriteAttribute();
            WriteLiteral("></i> N/A</small><br/>\n");
#nullable restore
                                } else {
#line default
#line hidden
#nullable disable
#nullable restore
                                         // Each address from the split gets its own selectable
                                         // line, in the order it appeared in the email field.
                                         foreach (var e in emailList) {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                        <small class=""user-select-all"" style=""word-break: break-all;""><i");
            BeginWriteAttribute("class", " class=\"", 7734, "\"", 7804, 6);
            WriteAttributeValue("", 7742, "fa-solid", 7742, 8, true);
            WriteAttributeValue(" ", 7750, "fa-envelope", 7751, 12, true);
            WriteAttributeValue(" ", 7762, "text-", 7763, 6, true);
#nullable restore
WriteAttributeValue("", 7768, item.CompanyTypeColor, 7768, 22, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 7790, "-emphasis", 7790, 9, true);
            WriteAttributeValue(" ", 7799, "me-1", 7800, 5, true);
            EndWriteAttribute();
            WriteLiteral("></i> ");
#nullable restore
                                                                                                                                     Write(e);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small><br/>\n");
#nullable restore
                                        }
                                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n");
#nullable restore
                                 // The VAT row is written only when the VAT field is non-empty.
                                 if (!string.IsNullOrEmpty(item.Contact.VAT)) {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                    <small class=""user-select-all"" style=""word-break: break-all;"">
                                        <i");
            BeginWriteAttribute("class", " class=\"", 8157, "\"", 8226, 6);
            WriteAttributeValue("", 8165, "fa-solid", 8165, 8, true);
            WriteAttributeValue(" ", 8173, "fa-hashtag", 8174, 11, true);
            WriteAttributeValue(" ", 8184, "text-", 8185, 6, true);
#nullable restore
WriteAttributeValue("", 8190, item.CompanyTypeColor, 8190, 22, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 8212, "-emphasis", 8212, 9, true);
            WriteAttributeValue(" ", 8221, "me-1", 8222, 5, true);
            EndWriteAttribute();
            WriteLiteral("></i>\n                                        ");
#nullable restore
                                   Write(string.IsNullOrEmpty(item.Contact.VAT) ? "N/A" : item.Contact.VAT);

#line default
#line hidden
#nullable disable
            WriteLiteral("\n                                    </small>\n");
#nullable restore
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral("                            </div>\n                        </div>\n                    </div>\n\n                    <!-- ADDRESS -->\n");
#nullable restore
                    // Collects the billing address lines, zip code, city, region and the resolved
                    // country name in display order. The list is typed string? because any of
                    // these parts may be missing.
                    var addressComponents = new List<string?>
                    {
                        item.Contact.BillingAddress1,
                        item.Contact.BillingAddress2,
                        item.Contact.BillingAddress3,
                        item.Contact.BillingAddress4,
                        item.Contact.BillingAddress5,
                        item.Contact.BillingZipCode,
                        item.Contact.BillingCity,
                        item.Contact.BillingRegion,
                        item.BillingCountryName
                    };
                    // Joins only the non-null, non-empty parts with ", ". Parts "A1", null, "Z",
                    // "C" give "A1, Z, C". Whitespace-only parts are kept, because the filter uses
                    // IsNullOrEmpty. If every part is empty, the result is an empty string and the
                    // Address card shows no text.
                    var fullAddress = string.Join(", ", addressComponents.Where(s => !string.IsNullOrEmpty(s)));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                    <div class=""col-sm-6 col-lg-4 col-xl-4 p-0"">
                        <div class=""card h-100 ms-1"">
                            <div class=""card-body px-2 py-1"">
                                <span class=""badge bg-body text-secondary-emphasis border border-secondary-subtle"">Address</span><br class=""d-none d-sm-block""/>
                                <span class=""text-sm-end user-select-all""><small>");
#nullable restore
                                                                             Write(fullAddress);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</small></span>
                            </div>
                        </div>
                    </div>
                    
                    <!-- ADDITIONAL INFO -->
                    <div class=""col-sm-6 col-lg-12 col-xl-2 p-0"">
                        <div class=""card h-100 ms-1"">
                            <div class=""card-body px-2 py-1"">
                                <span class=""badge bg-body text-secondary-emphasis border border-secondary-subtle"">Additional Info</span><br class=""d-none d-sm-block""/>
                                <small>");
#nullable restore
                                  // Falls back to "N/A" when the additional info is null or empty.
                                  // Otherwise the text is HTML-encoded by Write.
                                  Write(string.IsNullOrEmpty(item.Contact.BillingAdditionalInfo) ? "N/A" : item.Contact.BillingAdditionalInfo);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small><br/>\n                            </div>\n                        </div>\n                    </div>\n                </div>\n\n                <!-- BUTTONS -->\n                <div class=\"btn-area\">\n                    <div class=\"btn-group dropstart pt-2 ps-3\">\n                        <button class=\"btn btn-secondary btn-sm dropdown-toggle rounded-3\" data-bs-toggle=\"dropdown\">\n                            <i class=\"fa-solid fa-ellipsis-vertical mx-1\"></i>\n                        </button>\n                        <ul class=\"dropdown-menu\">\n                            <li>\n");
#nullable restore
                                 // The Edit entry appears only when the CreateEdit setting is
                                 // true. Its link goes to the details page for this contact.
                                 if (Model.PageSettings.CreateEdit) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                    <a class=\"dropdown-item\"");
            BeginWriteAttribute("href", " href=\"", 11191, "\"", 11233, 2);
            WriteAttributeValue("", 11198, "/ContactDetails?Id=", 11198, 19, true);
#nullable restore
// The contact Id is appended to the query string. Id 42 gives href="/ContactDetails?Id=42".
WriteAttributeValue("", 11217, item.Contact.Id, 11217, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n                                        <i class=\"fa-solid fa-pen-to-square fa-sm me-2\"></i> Edit Contact\n                                    </a>\n");
#nullable restore
                                }

#line default
#line hidden
#nullable disable
#nullable restore
                                 // The Delete entry is shown when Remove is exactly "All", or when
                                 // it is exactly "Own" and this contact was created by the current
                                 // user. The comparison is case-sensitive, so "all" or any other
                                 // value hides the entry. For example, Remove "Own" with
                                 // UserCreatedId 7 and CurrentUserId 7 shows Delete, while
                                 // CurrentUserId 8 hides it.
                                 if (Model.PageSettings.Remove == "All" || (Model.PageSettings.Remove == "Own" && item.Contact.UserCreatedId == Model.PageSettings.CurrentUserId)) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                    <li>\n                                        <a class=\"dropdown-item text-danger-emphasis pointer\"");
            BeginWriteAttribute("onclick", " onclick=\"", 11764, "\"", 11798, 3);
            WriteAttributeValue("", 11774, "Delete(", 11774, 7, true);
#nullable restore
// Delete receives the contact Id as a bare number, for example onclick="Delete(42)".
WriteAttributeValue("", 11781, item.Contact.Id, 11781, 16, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 11797, ")", 11797, 1, true);
            EndWriteAttribute();
            WriteLiteral(">\n                                            <i class=\"fa-solid fa-trash-can fa-sm me-2\"></i> Delete Contact\n                                        </a>\n                                    </li>\n");
#nullable restore
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                            </li>
                        </ul>
                    </div>

                    <div class=""py-1 ps-3 pe-2 mb-1"">
                        <button class=""btn btn-secondary btn-sm rounded-3 btn-collapse"" data-bs-toggle=""collapse"" data-bs-target=""#");
#nullable restore
                                                                                                                                                   // The collapse id is written after the literal '#',
                                                                                                                                                   // forming a selector such as #collapse-42 that
                                                                                                                                                   // Bootstrap uses to find the panel this button
                                                                                                                                                   // toggles.
                                                                                                                                                   Write(collapse);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" aria-expanded=\"false\"");
            BeginWriteAttribute("aria-controls", " aria-controls=\"", 12341, "\"", 12368, 1);
#nullable restore
// aria-controls repeats the same id without the '#'. It must match the panel id below for
// assistive technology to link the two.
WriteAttributeValue("", 12357, collapse, 12357, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n                            <i class=\"fa-solid fa-angle-down fa-sm\"></i>\n                        </button>\n                    </div>\n                </div>\n            </div>\n        </div>\n    </div>\n");
            WriteLiteral("    <!-- ALL COLUMNS COLLAPSE -->\n    <div");
            // The panel's id must equal the button's target id, or the toggle has nothing to open.
            BeginWriteAttribute("id", " id=\"", 12616, "\"", 12632, 1);
#nullable restore
WriteAttributeValue("", 12621, collapse, 12621, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // data-bs-parent makes Bootstrap close any other open panel under the element with id
            // accordionTable when this one opens, so at most one contact's details are expanded at
            // a time.
            WriteLiteral(" class=\"accordion-collapse collapse\" data-bs-parent=\"#accordionTable\">\n        ");
#nullable restore
   // Renders the _TableDetails partial with the current contact item as its model, inside the
   // collapsible panel. Html.Partial runs synchronously and returns the partial's HTML to be
   // written here.
   Write(Html.Partial("_TableDetails", item));

#line default
#line hidden
#nullable disable
            WriteLiteral("\n    </div>\n");
#nullable restore
}

#line default
#line hidden
#nullable disable
            // The bottom pagination repeats the top pagination's rules: First disabled on page 1,
            // previous and next links only when they exist, Last disabled on the final page. A
            // change to one block must be made to both to keep them consistent.
            WriteLiteral(@"
<!-- PAGINATION BTM -->
<div class=""flex-grow-1 mt-3 mb-4"">
    <ul class=""pagination"">

        <!-- FIRST -->
        <li");
            BeginWriteAttribute("class", " class=\"", 12886, "\"", 12940, 2);
            WriteAttributeValue("", 12894, "page-item", 12894, 9, true);
#nullable restore
WriteAttributeValue(" ", 12903, Model.Page == 1 ? "disabled" : "", 12904, 36, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@">
            <a class=""page-link pointer text-body-secondary"" onclick=""ChangePage(1)"">First</a>
        </li>

        <!-- BEFORE CURRENT -->
");
#nullable restore
         // Same guard as the top block. The previous link is omitted on page 1, so no
         // ChangePage(0) is ever emitted.
         if (Model.Page > 1) {

#line default
#line hidden
#nullable disable
            WriteLiteral("            <li class=\"page-item\">\n                <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 13223, "\"", 13262, 3);
            WriteAttributeValue("", 13233, "ChangePage(", 13233, 11, true);
#nullable restore
WriteAttributeValue("", 13244, Model.Page - 1, 13244, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 13261, ")", 13261, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
                                                                                                                       Write(Model.Page - 1);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n            </li>\n");
#nullable restore
        }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
        <!-- CURRENT -->
        <li class=""page-item"">
            <a class=""page-link pointer bg-custom-subtle text-custom-emphasis"">");
#nullable restore
                                                                         Write(Model.Page);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n        </li>\n\n        <!-- AFTER CURRENT -->\n");
#nullable restore
         // Same guard as the top block. The next link is omitted once Page reaches TotalPages.
         if (Model.Page < Model.TotalPages) {

#line default
#line hidden
#nullable disable
            WriteLiteral("            <li class=\"page-item\">\n                <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 13665, "\"", 13704, 3);
            WriteAttributeValue("", 13675, "ChangePage(", 13675, 11, true);
#nullable restore
WriteAttributeValue("", 13686, Model.Page + 1, 13686, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 13703, ")", 13703, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
                                                                                                                       Write(Model.Page + 1);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\n            </li>\n");
#nullable restore
        }

#line default
#line hidden
#nullable disable
            WriteLiteral("\n        <!-- LAST -->\n        <li");
            BeginWriteAttribute("class", " class=\"", 13790, "\"", 13859, 2);
            WriteAttributeValue("", 13798, "page-item", 13798, 9, true);
#nullable restore
WriteAttributeValue(" ", 13807, Model.Page == Model.TotalPages ? "disabled" : "", 13808, 51, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\n            <a class=\"page-link pointer text-body-secondary\"");
            BeginWriteAttribute("onclick", " onclick=\"", 13922, "\"", 13961, 3);
            WriteAttributeValue("", 13932, "ChangePage(", 13932, 11, true);
#nullable restore
// As in the top block, Last always calls ChangePage with TotalPages.
WriteAttributeValue("", 13943, Model.TotalPages, 13943, 17, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 13960, ")", 13960, 1, true);
            EndWriteAttribute();
            WriteLiteral(">Last</a>\n        </li>\n    </ul>\n</div>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// These helpers are set by the Razor runtime through RazorInject before the page executes.
        /// The default! initialisers only satisfy nullability checks and are replaced before use.
        /// Only Html is used by this fragment, for Raw and Partial.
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<ContactContentModel> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
