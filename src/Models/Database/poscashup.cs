/*
 * Cash-up record for one till. It totals amounts across ten fixed payment-mode slots plus tips,
 * discounts and float, set against a system total and the difference.
 */
namespace DalteRio.Models.Database;

public class poscashup
{
	public int Id { get; set; }
	public int CompanyId { get; set; }
	public string Type { get; set; }
	public string Notes { get; set; }
	/// <summary>
	/// Completion user and time are nullable, so an unfinished cash-up has neither set.
	/// </summary>
	public int? CompletedByUserId { get; set; }
	public DateTime? CompletedAt { get; set; }
	public int TillId { get; set; }
	/// <summary>
	/// Defaults to local time at construction, so a new record is stamped even if this is never
	/// set.
	/// </summary>
	public DateTime DateCreated { get; set; } = DateTime.Now;
	/// <summary>
	/// Every amount starts at zero, and the ten slots are positional, with no payment mode id
	/// stored beside them.
	/// </summary>
	public decimal PaymentMode1Amount { get; set; } = 0.00m; 
	public decimal PaymentMode2Amount { get; set; } = 0.00m;
	public decimal PaymentMode3Amount { get; set; } = 0.00m;
	public decimal PaymentMode4Amount { get; set; } = 0.00m;
	public decimal PaymentMode5Amount { get; set; } = 0.00m;
	public decimal PaymentMode6Amount { get; set; } = 0.00m;
	public decimal PaymentMode7Amount { get; set; } = 0.00m;
	public decimal PaymentMode8Amount { get; set; } = 0.00m;
	public decimal PaymentMode9Amount { get; set; } = 0.00m;
	public decimal PaymentMode10Amount { get; set; } = 0.00m;
	public decimal TotalTips { get; set; } = 0.00m;
	public decimal TotalDiscounts { get; set; } = 0.00m;
	public decimal FloatAmount { get; set; } = 0.00m;
	public decimal SystemTotal { get; set; } = 0.00m;
	public decimal Difference { get; set; } = 0.00m;

    public poscashup() { }
}
