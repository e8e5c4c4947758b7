namespace MembershipPortal.Shared.Enums;

/// <summary>
/// Which of a member's addresses is used for communication.
/// </summary>
public enum CommunicationAddressType
{
    Office,
    Residence
}
