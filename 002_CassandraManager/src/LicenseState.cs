/// <summary>
/// Holds license and trial state and answers queries about it: which license or subscription flags
/// are set, how many trial days are allowed and remain, and how far the issue date is from
/// referenceDate. The factories, Initialize and the mutators pass their arguments in an object
/// array to ResourceLoader.GetInterpreter() together with an embedded stream and a key. The query
/// methods read the fields directly, and their date arithmetic measures against referenceDate.
/// </summary>
internal sealed class LicenseState
{
    /// <summary>
    /// Can be null. Queries that read its flags or dates check for null first, or reach it only
    /// after IsLicensed has confirmed it is set.
    /// </summary>
    private LicenseInfo subscription;
    /// <summary>
    /// MinValue means no first use is recorded, and GetRemainingDays then returns the full
    /// allowance.
    /// </summary>
    private System.DateTime firstUse;
    private readonly System.DateTime referenceDate;
    private readonly System.DateTime trialEnd;
    private readonly bool requiresOnlineCheck;
    /// <summary>
    /// Read only by HasFutureDates.
    /// </summary>
    private System.DateTime lastUse;
    private readonly int trialDays;

    private LicenseState(int days, System.DateTime firstDate, System.DateTime secondDate, bool onlineCheck)
    {
        Initialize(days, firstDate, secondDate, onlineCheck);
    }

    /// <summary>
    /// Arguments go into the array in parameter order, and the result is cast to LicenseState; a
    /// result of another type throws InvalidCastException.
    /// </summary>
    public static LicenseState Create(int days, System.DateTime firstDate, System.DateTime secondDate)
    {
        object[] args = new object[3];
        args[0] = days;
        args[1] = firstDate;
        args[2] = secondDate;
        return (LicenseState)ResourceLoader.GetInterpreter().Invoke(ResourceLoader.GetEmbeddedStream(), "UYjk_g=t90", args);
    }

    public static LicenseState CreateForPeriod(System.DateTime firstDate, System.DateTime secondDate)
    {
        object[] args = new object[2];
        args[0] = firstDate;
        args[1] = secondDate;
        return (LicenseState)ResourceLoader.GetInterpreter().Invoke(ResourceLoader.GetEmbeddedStream(), "%H#ssg=t90", args);
    }

    public static LicenseState CreateWithDays(int days)
    {
        object[] args = new object[1];
        args[0] = days;
        return (LicenseState)ResourceLoader.GetInterpreter().Invoke(ResourceLoader.GetEmbeddedStream(), "&Du:!g=t9$", args);
    }

    public static LicenseState CreateWithDaysUsed(int days)
    {
        object[] args = new object[1];
        args[0] = days;
        return (LicenseState)ResourceLoader.GetInterpreter().Invoke(ResourceLoader.GetEmbeddedStream(), "qVU)ag=t93", args);
    }

    public static LicenseState CreateWithDaysLeft(int days)
    {
        object[] args = new object[1];
        args[0] = days;
        return (LicenseState)ResourceLoader.GetInterpreter().Invoke(ResourceLoader.GetEmbeddedStream(), ")rKH,g=t93", args);
    }

    public static LicenseState CreateAt(System.DateTime date)
    {
        object[] args = new object[1];
        args[0] = date;
        return (LicenseState)ResourceLoader.GetInterpreter().Invoke(ResourceLoader.GetEmbeddedStream(), "38`NIg=t9;", args);
    }

    public static LicenseState CreateWithExpiredDays(int days)
    {
        object[] args = new object[1];
        args[0] = days;
        return (LicenseState)ResourceLoader.GetInterpreter().Invoke(ResourceLoader.GetEmbeddedStream(), "*T,Z.g=t9)", args);
    }

    public static LicenseState CreateWithTrialDays(int days)
    {
        object[] args = new object[1];
        args[0] = days;
        return (LicenseState)ResourceLoader.GetInterpreter().Invoke(ResourceLoader.GetEmbeddedStream(), ">Mn5lg=t9'", args);
    }

    public static LicenseState CreateWithOnlineCheck(int days)
    {
        object[] args = new object[1];
        args[0] = days;
        return (LicenseState)ResourceLoader.GetInterpreter().Invoke(ResourceLoader.GetEmbeddedStream(), "Lu7\"Dg=t9&", args);
    }

    /// <summary>
    /// Mutators put this instance first in the array, followed by their own arguments, and call
    /// Execute, which returns nothing.
    /// </summary>
    public void SetFirstUse(System.DateTime date)
    {
        object[] args = new object[2];
        args[0] = this;
        args[1] = date;
        ResourceLoader.GetInterpreter().Execute(ResourceLoader.GetEmbeddedStream(), "Hf*W7g=t9(", args);
    }

    public void SetLastUse(System.DateTime date)
    {
        object[] args = new object[2];
        args[0] = this;
        args[1] = date;
        ResourceLoader.GetInterpreter().Execute(ResourceLoader.GetEmbeddedStream(), ")rKH,g=t92", args);
    }

    public void Reset()
    {
        object[] args = new object[1];
        args[0] = this;
        ResourceLoader.GetInterpreter().Execute(ResourceLoader.GetEmbeddedStream(), "H/IE5g=t9:", args);
    }

    public void ApplyLicense(LicenseInfo license)
    {
        object[] args = new object[2];
        args[0] = this;
        args[1] = license;
        ResourceLoader.GetInterpreter().Execute(ResourceLoader.GetEmbeddedStream(), "4l>&Ng=t9:", args);
    }

    /// <summary>
    /// One of the two bits is enough.
    /// </summary>
    public bool IsLicensed()
    {
        return GetSubscription() != null && ((GetSubscription().GetFlags() & FeatureFlags.Standard) != 0 || (GetSubscription().GetFlags() & FeatureFlags.Professional) != 0);
    }

    /// <summary>
    /// Each test needs the whole mask: (flags &amp; X) == X holds only when every bit of X is set.
    /// </summary>
    public bool IsSubscribed()
    {
        return GetSubscription() != null && ((GetSubscription().GetFlags() & FeatureFlags.DoubleTrial) == FeatureFlags.DoubleTrial || (GetSubscription().GetFlags() & FeatureFlags.TripleTrial) == FeatureFlags.TripleTrial || (GetSubscription().GetFlags() & FeatureFlags.FiveFoldTrial) == FeatureFlags.FiveFoldTrial || (GetSubscription().GetFlags() & FeatureFlags.TrialUntilDate) == FeatureFlags.TrialUntilDate);
    }

    public LicenseInfo GetSubscription()
    {
        return subscription;
    }

    private void SetSubscription(LicenseInfo value)
    {
        subscription = value;
    }

    /// <summary>
    /// True when there is no subscription, when the issue date is unset (MinValue), or when the
    /// issue date is before the reference date.
    /// </summary>
    public bool NeedsRefresh()
    {
        return GetSubscription() == null || GetSubscription().GetIssueDate() == System.DateTime.MinValue || GetSubscription().GetIssueDate() < referenceDate;
    }

    public bool IsTrialExpired()
    {
        // Every unlicensed state counts as trial-expired. For a licensed state, this is true when
        // the issue date is before trialEnd.
        return !IsLicensed() || GetSubscription().GetIssueDate() < trialEnd;
    }

    public bool HasNoDaysLeft()
    {
        return GetRemainingDays() == 0;
    }

    public bool RequiresOnlineCheck()
    {
        return requiresOnlineCheck;
    }

    /// <summary>
    /// Starts from trialDays and applies at most one multiplier, checked in the order 2, 3, 5. For
    /// example, 14 days with TripleTrial gives 42. With TrialUntilDate and a last-checked date on
    /// or after the reference date, the result is the whole days between them, so 9.8 days gives 9.
    /// An earlier last-checked date keeps plain trialDays.
    /// </summary>
    public int GetDaysLeft()
    {
        int days = trialDays;
        if (GetSubscription() != null)
        {
            if ((GetSubscription().GetFlags() & FeatureFlags.DoubleTrial) == FeatureFlags.DoubleTrial)
            {
                days *= 2;
            }
            else if ((GetSubscription().GetFlags() & FeatureFlags.TripleTrial) == FeatureFlags.TripleTrial)
            {
                days *= 3;
            }
            else if ((GetSubscription().GetFlags() & FeatureFlags.FiveFoldTrial) == FeatureFlags.FiveFoldTrial)
            {
                days *= 5;
            }
            else if ((GetSubscription().GetFlags() & FeatureFlags.TrialUntilDate) == FeatureFlags.TrialUntilDate && GetSubscription().GetLastChecked() >= referenceDate)
            {
                days = System.Math.Max((GetSubscription().GetLastChecked() - referenceDate).Days, 0);
            }
        }
        return days;
    }

    /// <summary>
    /// Cases in priority order: a first or last use more than a day past the reference date gives
    /// 0. TrialUntilDate gives the days up to the last-checked date, floored at 0. No recorded
    /// first use gives the full allowance. Otherwise it is the allowance minus days used, floored
    /// at 0. Example: an allowance of 30 with a first use 12 days before the reference date gives
    /// 18.
    /// </summary>
    public int GetRemainingDays()
    {
        int days;
        if (HasFutureDates())
        {
            days = 0;
        }
        else if (GetSubscription() != null && (GetSubscription().GetFlags() & FeatureFlags.TrialUntilDate) == FeatureFlags.TrialUntilDate)
        {
            days = System.Math.Max((GetSubscription().GetLastChecked() - referenceDate).Days, 0);
        }
        else if (firstUse == System.DateTime.MinValue)
        {
            days = GetDaysLeft();
        }
        else
        {
            // TimeSpan.Days truncates toward zero. A first use less than a day after the reference
            // date gives 0 used and the full allowance; exactly one day after gives -1 and so 0
            // days.
            int used = (referenceDate - firstUse).Days;
            days = used >= 0 ? System.Math.Max(GetDaysLeft() - used, 0) : 0;
        }
        return days;
    }

    public System.DateTime GetTrialEnd()
    {
        return trialEnd;
    }

    public int GetExpiredDays()
    {
        if (!IsLicensed() || IsTrialExpired())
        {
            return 0;
        }
        if (GetSubscription().GetIssueDate() < referenceDate)
        {
            return 0;
        }
        // The cast truncates TotalDays, so an issue date 2.9 days after the reference date gives
        // 2.
        return (int)GetSubscription().GetIssueDate().Subtract(referenceDate).TotalDays;
    }

    public System.DateTime GetTrialStart()
    {
        return referenceDate;
    }

    private bool HasFutureDates()
    {
        // Allows one day of slack. With a reference date at noon, a first use at 11:00 the next
        // day does not count as a future date.
        return lastUse > referenceDate.AddDays(1d) || firstUse > referenceDate.AddDays(1d);
    }

    private void Initialize(int days, System.DateTime firstDate, System.DateTime secondDate, bool onlineCheck)
    {
        object[] args = new object[5];
        args[0] = this;
        args[1] = days;
        args[2] = firstDate;
        args[3] = secondDate;
        args[4] = onlineCheck;
        ResourceLoader.GetInterpreter().Execute(ResourceLoader.GetEmbeddedStream(), "Gi.<4g=t9*", args);
    }
}
