namespace MembershipPortal.Domain.Entities.Auth;

/// <summary>
/// A join row linking a role to a permission. It has no key of its own, so the pair of RoleId and
/// PermissionId identifies the row.
/// </summary>
public class ApplicationRolePermission
{
    private ApplicationRolePermission() { }

    public ApplicationRolePermission(Guid roleId, Guid permissionId)
    {
        SetRole(roleId);
        SetPermission(permissionId);
    }

    public Guid RoleId { get; set; }
    public Guid PermissionId { get; set; }

    // Navigation
    public virtual ApplicationRole Role { get; set; } = default!;
    public virtual ApplicationPermission Permission { get; set; } = default!;

    /// <summary>
    /// Sets a Role for the Role permission relation.
    /// </summary>
    /// <param name="roleId"></param>
    public void SetRole(Guid roleId)
    {
        if (roleId == Guid.Empty)
            throw new ArgumentException("Role can not be empty", nameof(roleId));

        RoleId = roleId;
    }

    /// <summary>
    /// Sets a Permission to the Role for the Role permission relation.
    /// </summary>
    /// <param name="permissionId"></param>
    public void SetPermission(Guid permissionId)
    {
        if (permissionId == Guid.Empty)
            throw new ArgumentException("Permission can not be empty", nameof(permissionId));

        PermissionId = permissionId;
    }

}
