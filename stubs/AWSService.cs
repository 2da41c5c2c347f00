// Stand-in for the file store: keeps files in a local folder under wwwroot
// (wwwroot/files/{section}/{itemId}), which the program serves as static files.
using DalteRio.Models;
using Microsoft.AspNetCore.Hosting;

namespace DalteRio.Service
{
    public class AWSService
    {
        private readonly IWebHostEnvironment _env;

        public AWSService(IWebHostEnvironment env)
        {
            _env = env;
        }

        /// <summary>
        /// The files stored for one item of a section (e.g. "Order", 12), sorted by name, each with
        /// the URL it is served at. No folder means no files.
        /// </summary>
        public List<FileDisplayModel> Files(string section, int itemId)
        {
            // WebRootPath is null when wwwroot did not exist at start-up.
            var webRoot = _env.WebRootPath ?? Path.Combine(_env.ContentRootPath, "wwwroot");
            var folder = Path.Combine(webRoot, "files", section, itemId.ToString());
            if (!Directory.Exists(folder))
            {
                return new List<FileDisplayModel>();
            }

            return Directory.GetFiles(folder)
                .Select(Path.GetFileName)
                .OfType<string>()
                .OrderBy(name => name, StringComparer.OrdinalIgnoreCase)
                .Select(name => new FileDisplayModel
                {
                    FileUrl = $"/files/{Uri.EscapeDataString(section)}/{itemId}/{Uri.EscapeDataString(name)}",
                    FileDisplayName = name
                })
                .ToList();
        }
    }
}
