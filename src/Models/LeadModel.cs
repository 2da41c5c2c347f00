/*
 * Shapes lead data for the lead pages in four forms: a list model with search, paging, dropdown
 * options and status counts, a detail model for one lead, a row that pairs a contact with its lead
 * plus display names, and an update model with the editable values. Several members are public
 * fields instead of properties. ASP.NET Core model binding and System.Text.Json skip fields by
 * default, so these are filled in code rather than from a request.
 */
using DalteRio.Models.Database;
using Newtonsoft.Json;

namespace DalteRio.Models
{
    public class LeadContentModel
    {
        public string SearchTerm { get; set; } = "";
        public int Page { get; set; } = 1;
        public int TotalPages { get; set; } = 10;
        /// <summary>
        /// Left null until assigned, so readers must check it before looping.
        /// </summary>
        public List<LeadContactModel>? LeadContacts;
        public CustomDropdownModel? LeadStatuses;
        public CustomDropdownModel? LeadSources;
        public CustomDropdownModel? FilterLeadSources;
        public CustomDropdownModel? Users;
        public CustomDropdownModel? FilterUsers;
        /// <summary>
        /// The list page uses multiple-select option models for probabilities and steps and
        /// single-select ones for their filters, while the detail page uses single-select models
        /// for both.
        /// </summary>
        public CustomDropdownMultipleStringModel? Probabilities;
        public CustomDropdownStringModel? FilterProbabilities;
        public CustomDropdownMultipleStringModel? Steps;
        public CustomDropdownStringModel? FilterSteps;
        public PermissionModel PageSettings = new PermissionModel();
        public ActiveLeadsModel ActiveLeads { get; set; } = new ActiveLeadsModel();
    }

    public class ActiveLeadsModel
    {
        /// <summary>
        /// Each count is set on its own; nothing here makes Total equal the sum of the others.
        /// </summary>
        public int Total { get; set; }
        public int InProgress { get; set; }
        public int Lost { get; set; }
        public int Won { get; set; }
        public int BadTiming { get; set; }
        public int Open { get; set; }
        public int New { get; set; }
    }

    public class LeadDetailsContentModel
    {
        public LeadContactModel? LeadContact;
        public CustomDropdownModel? Users;
        public CustomDropdownModel? Contacts;
        public CustomDropdownModel? LeadStatuses;
        public CustomDropdownModel? LeadSources;
        public CustomDropdownStringModel? Probabilities;
        public CustomDropdownStringModel? Steps;
        public PermissionModel PageSettings = new PermissionModel();
        public List<leadnote> LeadNotes { get; set; } = new List<leadnote>();
    }

    public class LeadContactModel
    {
        public contact? Contact;
        public lead? Lead;
        public string CompanyTypeName;
        public string LeadStatusName;
        public string LeadSourceName;
        public string? AssignedTo { get; set; }
        public string? LastNote { get; set; }
        public ContactPhoneNumbersModel ContactPhone = new ContactPhoneNumbersModel();
        public List<leadnote>? LeadNotes { get; set; } = new List<leadnote>();
    }

    public class LeadUpdateModel
    {
        public int ContactId { get; set; }
        public int LeadId { get; set; }
        public int ContactTypeId { get; set; }
        public int UserAssignedId { get; set; }
        /// <summary>
        /// Nullable so a missing or blank date binds as null, while the int ids beside them become
        /// 0 when absent.
        /// </summary>
        public DateTime? DateInitialContact { get; set; }
        public DateTime? DateLastContact { get; set; }
        public int StatusId { get; set; }
        public int SourceId { get; set; }
        public string Notes { get; set; }
        public string Value { get; set; }
        public string Probability { get; set; }
        public string LossReason { get; set; }
        public List<leadnote> LeadNotes { get; set; } = new List<leadnote>();
    }
}
