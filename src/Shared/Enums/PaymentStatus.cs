namespace MembershipPortal.Shared.Enums;

/// <summary>
/// A payment's state; it starts as Pending and is decided once.
/// </summary>
public enum PaymentStatus
{
    Pending,
    Approved,
    Rejected
}
