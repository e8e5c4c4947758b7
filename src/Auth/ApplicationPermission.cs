using MembershipPortal.Domain.Entities.Auth;

namespace MembershipPortal.Domain.Entities.Auth;

/// <summary>
/// A named permission that roles are granted through ApplicationRolePermission.
/// </summary>
public class ApplicationPermission
{
    public string Name { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;

    // Navigation
    public virtual ICollection<ApplicationRolePermission> RolePermissions { get; set; } = new List<ApplicationRolePermission>();

    private ApplicationPermission() { }

    public ApplicationPermission(string name, string description)
    {
        Id = Guid.NewGuid();
        SetName(name);
        SetDescription(description);
    }

    public Guid Id { get; set; }

    /// <summary>
    /// Sets the permission name and validates that the name is not null or empty.
    /// </summary>
    /// <param name="name">Permission name.</param>
    /// <exception cref="ArgumentException">Thrown when the name is null or empty.</exception>
    public void SetName(string name)
    {
        // Both name and description are required and stored trimmed; there is no length limit.
        if (string.IsNullOrWhiteSpace(name))
            throw new ArgumentException("Name cannot be empty", nameof(name));

        Name = name.Trim();
    }

    /// <summary>
    /// Sets the permission description and validates that the description is not null or empty.
    /// </summary>
    /// <param name="description">Permission description.</param>
    /// <exception cref="ArgumentException">Thrown when the description is null or empty.</exception>
    public void SetDescription(string description)
    {
        if (string.IsNullOrWhiteSpace(description))
            throw new ArgumentException("Description cannot be empty", nameof(description));

        Description = description.Trim();
    }

}
