using MembershipPortal.Domain.Common.Entities;

namespace MembershipPortal.Domain.Entities;

/// <summary>
/// One renewal of a member's expiry date, from PreviousExpiryDate to NewExpiryDate.
/// </summary>
public class MembershipRenewal : SoftDeletableEntity
{
    private MembershipRenewal() { }

    public MembershipRenewal(Guid memberId, DateTime renewalDate, DateTime previousExpiryDate, DateTime newExpiryDate)
    {
        Id = Guid.NewGuid();
        SetMember(memberId);
        // The order of these calls matters: each setter checks against a field set before it. The
        // renewal date is set before the new expiry date, and the new expiry date before the
        // previous one.
        SetRenewalDate(renewalDate);
        SetNewExpiryDate(newExpiryDate);
        // Runs last because it compares against NewExpiryDate; if it ran earlier, NewExpiryDate
        // would still be the default minimum date and every value would fail.
        SetPreviousExpiryDate(previousExpiryDate);
    }

    public Guid Id { get; set; }
    public Guid MemberId { get; set; }
    public DateTime RenewalDate { get; set; }
    public DateTime PreviousExpiryDate { get; set; }
    public DateTime NewExpiryDate { get; set; }

    // Navigation
    public virtual Member Member { get; set; } = default!;
    public virtual PaymentTransaction PaymentTransaction { get; set; } = default!;

    /// <summary>
    /// Sets the member.
    /// Validates that the provided member ID is not an empty GUID.
    /// </summary>
    public void SetMember(Guid memberId)
    {
        if (memberId == Guid.Empty)
            throw new ArgumentException("Member cannot be empty", nameof(memberId));

        MemberId = memberId;
    }

    /// <summary>
    /// Sets the renewal date.
    /// Validates that the renewal date is not in the future.
    /// </summary>
    public void SetRenewalDate(DateTime renewalDate)
    {
        // The check uses UtcNow, so a local-time value ahead of UTC can be rejected as future even
        // when it is the current local time.
        if (renewalDate > DateTime.UtcNow)
            throw new ArgumentException("Renewal date cannot be in the future", nameof(renewalDate));

        RenewalDate = renewalDate;
    }

    /// <summary>
    /// Sets the previous expiry date.
    /// Validates that the previous expiry date is earlier than the new expiry date.
    /// </summary>
    public void SetPreviousExpiryDate(DateTime previousExpiryDate)
    {
        if (previousExpiryDate >= NewExpiryDate)
            throw new ArgumentException("Previous expiry date must be before new expiry date", nameof(previousExpiryDate));

        PreviousExpiryDate = previousExpiryDate;
    }

    /// <summary>
    /// Sets the new expiry date.
    /// Validates that the new expiry date is after the renewal date.
    /// </summary>
    public void SetNewExpiryDate(DateTime newExpiryDate)
    {
        // The new expiry date must be strictly later; equal to the renewal date fails.
        if (newExpiryDate <= RenewalDate)
            throw new ArgumentException("New expiry date must be after renewal date", nameof(newExpiryDate));

        NewExpiryDate = newExpiryDate;
    }

}
