using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Identity;
using MembershipPortal.Domain.Entities;

namespace MembershipPortal.Domain.Entities.Auth;

/// <summary>
/// An Identity user with a display name, an active flag and refresh tokens.
/// </summary>
public class ApplicationUser : IdentityUser<Guid>
{
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Uses UTC, as receipts do; squad assignments are stamped in local time.
    /// </summary>
    public DateTime CreatedAt { get; set; } = DateTime.UtcNow;
    public bool IsActive { get; set; } = true;
    public DateTime? UpdatedAt { get; set; }

    /// <summary>
    /// Refresh Tokens List
    /// This tracks all tokens for the user (supporting multiple devices)
    /// </summary>
    public List<RefreshToken> RefreshTokens { get; set; } = new List<RefreshToken>();

    // Navigation collections
    public virtual ICollection<ApplicationUserRole> UserRoles { get; set; } = new List<ApplicationUserRole>();
    public ApplicationUser() { }
}
