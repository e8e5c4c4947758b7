using Microsoft.AspNetCore.Identity;

namespace MembershipPortal.Domain.Entities.Auth;

/// <summary>
/// A join row linking a user to a role.
/// </summary>
public class ApplicationUserRole : IdentityUserRole<Guid>
{
    // Navigation
    public virtual ApplicationUser User { get; set; } = default!;
    public virtual ApplicationRole Role { get; set; } = default!;
}
