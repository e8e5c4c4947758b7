/*
 * Checks that a renewal keeps its member and three dates as given, and that it refuses dates out
 * of order: a renewal date in the future, a case where the new expiry is not after both the old
 * expiry and the renewal date, and a new expiry equal to the old one.
 */
using MembershipPortal.Domain.Entities;

namespace MembershipPortal.Domain.Tests;

public class MembershipRenewalTests
{
    /// <summary>
    /// Dates are whole UTC days, so a renewal dated today is not in the future.
    /// </summary>
    private static readonly DateTime Today = DateTime.UtcNow.Date;

    [Fact]
    public void RecordsRenewalOfExpiryDate()
    {
        var memberId = Guid.NewGuid();
        var renewal = new MembershipRenewal(memberId, Today, Today.AddDays(5), Today.AddYears(1).AddDays(5));

        Assert.Equal(memberId, renewal.MemberId);
        Assert.Equal((Today, Today.AddDays(5), Today.AddYears(1).AddDays(5)),
            (renewal.RenewalDate, renewal.PreviousExpiryDate, renewal.NewExpiryDate));
    }

    [Fact]
    public void RefusesDatesOutOfOrder()
    {
        var memberId = Guid.NewGuid();

        // Here only the renewal date is wrong: it is a day in the future, while the two expiry
        // dates are a year apart.
        Assert.Throws<ArgumentException>(() => new MembershipRenewal(memberId, DateTime.UtcNow.AddDays(1), Today, Today.AddYears(1)));
        // The new expiry is only the renewal date itself, even though the previous expiry lies
        // five days before it.
        Assert.Throws<ArgumentException>(() => new MembershipRenewal(memberId, Today, Today.AddDays(-5), Today));
        Assert.Throws<ArgumentException>(() => new MembershipRenewal(memberId, Today, Today.AddYears(1), Today.AddYears(1)));
    }
}
