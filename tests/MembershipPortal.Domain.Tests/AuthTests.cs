/*
 * Checks the identity entities: role and permission names are trimmed, and a role's upper-case
 * normalized name is derived from the trimmed name. It also checks that a role-permission grant
 * keeps both ids and that a user holds refresh tokens and role links in the order added. Each test
 * builds its objects in memory with hand-set Guid ids and reads them back.
 */
using MembershipPortal.Domain.Entities;
using MembershipPortal.Domain.Entities.Auth;

namespace MembershipPortal.Domain.Tests;

public class AuthTests
{
    [Fact]
    public void RoleIsGrantedPermission()
    {
        var role = new ApplicationRole(" Treasurer ", "Approves payments") { Id = Guid.NewGuid() };
        var permission = new ApplicationPermission(" payments.approve ", "Approve payments");

        var grant = new ApplicationRolePermission(role.Id, permission.Id);

        // " Treasurer " is stored as "Treasurer", and its normalized form "TREASURER" is the upper
        // case of the trimmed name, not of the raw input.
        Assert.Equal(("Treasurer", "TREASURER"), (role.Name, role.NormalizedName));
        Assert.Equal("payments.approve", permission.Name);
        Assert.Equal((role.Id, permission.Id), (grant.RoleId, grant.PermissionId));
    }

    [Fact]
    public void UserHoldsTokensAndRoles()
    {
        var user = new ApplicationUser { Id = Guid.NewGuid(), Name = "Ravi" };
        var role = new ApplicationRole("Treasurer", "Approves payments") { Id = Guid.NewGuid() };
        user.RefreshTokens.Add(new RefreshToken { Token = "phone", ExpiresAt = DateTime.UtcNow.AddDays(7) });
        user.RefreshTokens.Add(new RefreshToken { Token = "laptop", ExpiresAt = DateTime.UtcNow.AddDays(7) });
        user.UserRoles.Add(new ApplicationUserRole { UserId = user.Id, RoleId = role.Id, User = user, Role = role });

        // IsActive is never set here, so a new user is active by default.
        Assert.True(user.IsActive);
        // The tokens come back as "phone" then "laptop", the order they were added, so one user
        // can hold a token per device.
        Assert.Equal(["phone", "laptop"], user.RefreshTokens.Select(t => t.Token));
        Assert.Equal("Treasurer", Assert.Single(user.UserRoles).Role.Name);
    }

    [Fact]
    public void RoleSettersNormalizeNameAndRenewStamp()
    {
        var role = new ApplicationRole("Treasurer", "Approves payments");
        // The stamp is read just before each change, so NotEqual proves that this particular call
        // renewed it.
        var stamp = role.ConcurrencyStamp;

        role.SetName("chief treasurer");
        Assert.Equal("CHIEF TREASURER", role.NormalizedName);
        Assert.NotEqual(stamp, role.ConcurrencyStamp);

        stamp = role.ConcurrencyStamp;
        // A null description is accepted, and it still renews the concurrency stamp even though
        // only the description changed.
        role.SetDescription(null);
        Assert.NotEqual(stamp, role.ConcurrencyStamp);
    }
}
