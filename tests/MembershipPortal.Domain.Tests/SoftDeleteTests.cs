/*
 * Checks that member, renewal, squad and location all share the soft-delete base: MarkAsDeleted
 * sets IsDeleted and a deletion time on each without removing anything.
 */
using MembershipPortal.Domain.Common.Entities;
using MembershipPortal.Domain.Entities;
using MembershipPortal.Shared.Enums;

namespace MembershipPortal.Domain.Tests;

public class SoftDeleteTests
{
    [Fact]
    public void RecordsAreDeletedByMarking()
    {
        var squad = new Squad("SQ-N", "North Squad", true);
        var location = new SquadLocation(squad.Id, 1, "MG Road");
        // A null creator and a join date of today are accepted here.
        var member = new Member("M-001", "Asha Rao", 1, location.Id, MemberStatus.Active, true, DateTime.Today, null);
        var renewal = new MembershipRenewal(member.Id, DateTime.UtcNow.AddDays(-1), DateTime.Today, DateTime.Today.AddYears(1));
        // The four different entity types fit one SoftDeletableEntity array because each derives
        // from that base.
        SoftDeletableEntity[] records = [member, renewal, squad, location];

        foreach (var record in records)
            record.MarkAsDeleted();

        Assert.All(records, r => Assert.True(r.IsDeleted && r.DeletedAt != null));
    }
}
