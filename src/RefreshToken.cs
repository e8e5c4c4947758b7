namespace MembershipPortal.Domain.Entities;

/// <summary>
/// A refresh token held by a user, one per device.
/// </summary>
public class RefreshToken
{
    public string Token { get; set; } = string.Empty;
    public DateTime ExpiresAt { get; set; }
}
