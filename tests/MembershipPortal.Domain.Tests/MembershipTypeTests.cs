/*
 * Checks that a fee change stamps a membership type as updated, that the name is trimmed, that
 * negative fees and sort orders are refused while zero is accepted, and that a null description is
 * stored as an empty string.
 */
using MembershipPortal.Domain.Entities;

namespace MembershipPortal.Domain.Tests;

public class MembershipTypeTests
{
    [Fact]
    public void ChangeStampsTypeAsUpdated()
    {
        // UpdatedAt is cleared first, so NotNull afterwards can only come from SetFee.
        var type = new MembershipType(" annual ", "Annual", 1200m, "One year", true, 1) { UpdatedAt = null };

        type.SetFee(1500m);

        Assert.NotNull(type.UpdatedAt);
        Assert.Equal(("annual", "Annual", 1500m, "One year", true, 1),
            (type.Name, type.DisplayName, type.Fee, type.Description, type.IsActive, type.SortOrder));
    }

    [Fact]
    public void RefusesNegativesAndEmptiesNullDescription()
    {
        // A fee and sort order of zero pass, so the refusals below begin at negative values.
        var type = new MembershipType("annual", "Annual", 0m, "One year", true, 0);

        Assert.Throws<ArgumentException>(() => type.SetFee(-1m));
        Assert.Throws<ArgumentException>(() => type.SetSortOrder(-1));
        type.SetDescription(null!);
        Assert.Equal(string.Empty, type.Description);
    }
}
