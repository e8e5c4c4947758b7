/*
 * Defines an Identity role keyed by Guid, with an optional description and links to user-role and
 * role-permission join rows. Both setters trim their input and renew the concurrency stamp on
 * every change, so the constructor replaces the stamp twice.
 */
using Microsoft.AspNetCore.Identity;
using MembershipPortal.Domain.Entities.Auth;

namespace MembershipPortal.Domain.Entities.Auth;

public class ApplicationRole : IdentityRole<Guid>
{
    // Navigation
    public virtual ICollection<ApplicationUserRole> UserRoles { get; set; } = new List<ApplicationUserRole>();
    public virtual ICollection<ApplicationRolePermission> RolePermissions { get; set; } = new List<ApplicationRolePermission>();

    private ApplicationRole() { }

    public ApplicationRole(string name, string description)
    {
        SetName(name);
        SetDescription(description);
    }

    public string? Description { get; set; }

    /// <summary>
    /// Sets the name with Identity normalization
    /// </summary>
    public void SetName(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
            throw new ArgumentException("Name cannot be empty", nameof(name));

        Name = name?.Trim();
        // Identity looks roles up by the upper-invariant form; for " admin " Name becomes "admin"
        // and NormalizedName becomes "ADMIN".
        NormalizedName = Name?.ToUpperInvariant();

        UpdateConcurrencyStamp();
    }

    public void SetDescription(string? description)
    {
        // No validation: null is stored as null, and whitespace-only input trims to an empty
        // string.
        Description = description?.Trim();
        UpdateConcurrencyStamp();
    }

    // Identity method for concurrency
    public virtual void UpdateConcurrencyStamp()
    {
        ConcurrencyStamp = Guid.NewGuid().ToString();
    }
}
