/*
 * Simple id and name pairs for dropdown options, one keyed by a nullable integer and one keyed by
 * a string.
 */
namespace DalteRio.Models {
    public class CustomDropdownItemModel {
        public int? Id { get; set; } = 0;
        public string Name { get; set; } = "N/A";
    }

    public class CustomDropdownStringItemModel {
        public string Id { get; set; } = "";
        public string Name { get; set; } = "N/A";
    }
}
