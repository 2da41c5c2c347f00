/*
 * Company-scoped name for a payment term, holding only an id, the name and the company.
 */
namespace DalteRio.Models.Database;

public class paymentterms
{
    public int Id { get; set; }
    public string Name { get; set; }
    public int CompanyId { get; set; }

    public paymentterms() { }
}
