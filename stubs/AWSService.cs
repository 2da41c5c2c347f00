// Stand-in for the file store: keeps files in a local folder under wwwroot
// (wwwroot/files/{section}/{itemId}), which the program serves as static files.
using DalteRio.Models;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;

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
            var folder = Path.Combine(WebRoot(), "files", section, itemId.ToString());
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

        /// <summary>
        /// Stores a file for one item of a section under its own name (replacing a file of that
        /// name) and answers the URL it is served at.
        /// </summary>
        public async Task<string> UploadFile(string section, int itemId, IFormFile file)
        {
            var folder = Path.Combine(WebRoot(), "files", section, itemId.ToString());
            Directory.CreateDirectory(folder);
            var name = Path.GetFileName(file.FileName);
            using (var stream = File.Create(Path.Combine(folder, name)))
            {
                await file.CopyToAsync(stream);
            }

            return $"/files/{Uri.EscapeDataString(section)}/{itemId}/{Uri.EscapeDataString(name)}";
        }

        /// <summary>
        /// Deletes the file served at a URL that UploadFile answered; a missing file is no error.
        /// </summary>
        public void DeleteFile(string fileUrl)
        {
            var path = Path.Combine(WebRoot(), Uri.UnescapeDataString(fileUrl.TrimStart('/')));
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        // WebRootPath is null when wwwroot did not exist at start-up.
        private string WebRoot()
        {
            return _env.WebRootPath ?? Path.Combine(_env.ContentRootPath, "wwwroot");
        }
    }
}
