/*
 * Checks that squad code, description and branch name are trimmed, and that a location and a user
 * assignment keep their squad, organization, user and assigner ids.
 */
using MembershipPortal.Domain.Entities;

namespace MembershipPortal.Domain.Tests;

public class SquadTests
{
    [Fact]
    public void SquadHasLocationsAndAssignedUsers()
    {
        var adminId = Guid.NewGuid();
        var userId = Guid.NewGuid();
        // The code " SQ-N " is read back as "SQ-N", and the description's outer spaces are dropped
        // too.
        var squad = new Squad(" SQ-N ", "North Squad", true);
        squad.SetDescription("  Northern branches ");
        squad.SetCreatedBy(adminId);
        // The squad's Id comes from its constructor and is not empty, since a SquadLocation
        // refuses Guid.Empty.
        var location = new SquadLocation(squad.Id, 3, " MG Road ");
        var squadUser = new SquadUser(squad.Id, userId, isLeader: true);
        squadUser.SetAssignedBy(adminId);

        Assert.Equal(("SQ-N", "North Squad", "Northern branches", adminId), (squad.Code, squad.Name, squad.Description, squad.CreatedBy));
        Assert.Equal((squad.Id, 3, "MG Road"), (location.SquadId, location.OrganizationId, location.BranchName));
        Assert.Equal((squad.Id, userId, true, adminId), (squadUser.SquadId, squadUser.UserId, squadUser.IsLeader, squadUser.AssignedBy));
    }
}
