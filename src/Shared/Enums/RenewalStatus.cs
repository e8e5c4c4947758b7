namespace MembershipPortal.Shared.Enums;

/// <summary>
/// A member's renewal state, computed by Member.RenewalStatus.
/// </summary>
public enum RenewalStatus
{
    NotRenewed,
    PendingRenewal,
    RenewalApproved,
    ExpiringSoon
}
