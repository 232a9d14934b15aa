/*
 * Records one customer's trial activation and purchase moments and derives how many whole days
 * passed between them. DateTime.MinValue in either field marks the moment as unknown, and
 * ConversionPeriod then reports -1.
 */
using System;

namespace QlmLicenseLib;

public class QlmTrialInfo
{
    private IQlmCustomerInfo customerInfo;

    private DateTime trialActivationDate = DateTime.MinValue;

    private DateTime purchaseDate = DateTime.MinValue;

    public QlmTrialInfo(IQlmCustomerInfo customerInfo, DateTime trialDate, DateTime purchaseDate)
    {
        this.customerInfo = customerInfo;
        this.trialActivationDate = trialDate;
        this.purchaseDate = purchaseDate;
    }

    public IQlmCustomerInfo CustomerInfo
    {
        get { return customerInfo; }
        set { customerInfo = value; }
    }

    public DateTime TrialDate
    {
        get { return trialActivationDate; }
        set { trialActivationDate = value; }
    }

    public DateTime PurchaseDate
    {
        get { return purchaseDate; }
        set { purchaseDate = value; }
    }

    /// <summary>
    /// Number of days that it took to convert a trial.
    /// </summary>
    public int ConversionPeriod
    {
        get
        {
            TimeSpan difference;
            //if either of these are null (or empty) then the report cannot run.
            if (trialActivationDate != DateTime.MinValue)
            {
                if (purchaseDate != DateTime.MinValue)
                {
                    difference = purchaseDate.Subtract(trialActivationDate);
                    // TotalDays is truncated toward zero: a trial at 12:00 and a purchase at 06:00
                    // three days later give 2.75 days and return 2, while a purchase less than a
                    // day later returns 0. A purchase at or before the trial falls through to -1.
                    if (difference.TotalDays > 0)
                    {
                        return (int)difference.TotalDays;
                    }
                }
            }
            return -1;
        }
    }
}
