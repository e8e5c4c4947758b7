/*
 * Checks that constructors refuse a Guid.Empty in any id argument and a name made only of
 * whitespace. Each case changes one argument and leaves the rest valid, so the expected
 * ArgumentException can only come from that argument.
 */
using MembershipPortal.Domain.Entities;
using MembershipPortal.Domain.Entities.Auth;

namespace MembershipPortal.Domain.Tests;

public class EmptyInputTests
{
    [Fact]
    public void EmptyIdsAndBlankNamesAreRefused()
    {
        // One valid id is reused in every slot, so the single Guid.Empty is the only reason a call
        // can fail.
        var id = Guid.NewGuid();

        Assert.Throws<ArgumentException>(() => new PaymentReceipt(Guid.Empty, id, id));
        Assert.Throws<ArgumentException>(() => new PaymentReceipt(id, Guid.Empty, id));
        Assert.Throws<ArgumentException>(() => new PaymentReceipt(id, id, Guid.Empty));
        // The organization id here is an int, so only the squad Guid is tested for emptiness.
        Assert.Throws<ArgumentException>(() => new SquadLocation(Guid.Empty, 1, "MG Road"));
        Assert.Throws<ArgumentException>(() => new SquadLocation(id, 1, " "));
        Assert.Throws<ArgumentException>(() => new SquadUser(id, Guid.Empty, false));
        Assert.Throws<ArgumentException>(() => new ApplicationPermission(" ", "Approve payments"));
        Assert.Throws<ArgumentException>(() => new ApplicationRolePermission(Guid.Empty, id));
        Assert.Throws<ArgumentException>(() => new ApplicationRolePermission(id, Guid.Empty));
    }
}
