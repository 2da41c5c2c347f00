#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Text.Encodings.Web;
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
}
#pragma warning restore 1591
