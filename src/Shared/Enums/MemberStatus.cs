namespace MembershipPortal.Shared.Enums;

/// <summary>
/// Whether a member is active.
/// </summary>
public enum MemberStatus
{
    Active,
    Inactive
}
