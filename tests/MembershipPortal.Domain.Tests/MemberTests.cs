/*
 * Checks Member's setters, its input limits, and how RenewalStatus is derived from the expiry date
 * and the payments on the member's renewals. Renewals are built by a helper and linked to the
 * member only through the Renewals list and each renewal's PaymentTransaction.
 */
using MembershipPortal.Domain.Entities;
using MembershipPortal.Shared.Enums;

namespace MembershipPortal.Domain.Tests;

public class MemberTests
{
    /// <summary>
    /// The join date lies two years back, so an expiry three years after joining is still valid and
    /// an expiry one day before joining is not.
    /// </summary>
    private static readonly DateTime Joined = DateTime.Today.AddYears(-2);

    private static Member NewMember() =>
        new("M-001", "Asha Rao", 1, Guid.NewGuid(), MemberStatus.Active, true, Joined, Guid.NewGuid());

    [Fact]
    public void RegistersMemberAndKeepsRecord()
    {
        var member = NewMember();
        var updatedBy = Guid.NewGuid();
        member.SetBloodGroup("O+");
        member.SetMobileNo("9800000001");
        member.SetEmail("asha@example.org");
        member.SetResidenceAddress("12 Lake Road");
        member.SetResidencePin("560001");
        member.SetAddressType(CommunicationAddressType.Residence);
        member.SetStatus(MemberStatus.Inactive);
        member.SetExpiryDate(Joined.AddYears(3));
        member.SetUpdatedBy(updatedBy);

        Assert.NotEqual(Guid.Empty, member.Id);
        Assert.Equal(("M-001", "Asha Rao", 1), (member.MemberNo, member.FullName, member.MembershipTypeId));
        Assert.Equal(("O+", "9800000001", "asha@example.org"), (member.BloodGroup, member.MobileNo, member.Email));
        Assert.Equal(("12 Lake Road", "560001"), (member.ResidenceAddress, member.ResidencePin));
        Assert.Equal(CommunicationAddressType.Residence, member.AddressType);
        Assert.Equal(MemberStatus.Inactive, member.Status);
        Assert.Equal(Joined.AddYears(3), member.ExpiryDate);
        Assert.Equal(updatedBy, member.UpdatedById);
    }

    /// <summary>
    /// Traced cases: no expiry gives NotRenewed; 10 days left with no renewal gives ExpiringSoon;
    /// 10 days past or 60 days left gives NotRenewed; 60 days left gives PendingRenewal with a
    /// pending payment and RenewalApproved with an approved one; an approved renewal one day off
    /// the expiry leaves the 10-day case at ExpiringSoon.
    /// </summary>
    [Theory]
    [InlineData(null, null, 0, RenewalStatus.NotRenewed)]
    [InlineData(10, null, 0, RenewalStatus.ExpiringSoon)]
    [InlineData(-10, null, 0, RenewalStatus.NotRenewed)]
    [InlineData(60, null, 0, RenewalStatus.NotRenewed)]
    [InlineData(60, PaymentStatus.Pending, 0, RenewalStatus.PendingRenewal)]
    [InlineData(60, PaymentStatus.Approved, 0, RenewalStatus.RenewalApproved)]
    [InlineData(10, PaymentStatus.Approved, 1, RenewalStatus.ExpiringSoon)]
    public void RenewalStatusFollowsExpiryAndRenewalPayments(int? expiresInDays, PaymentStatus? payment, int renewalDaysOff, RenewalStatus expected)
    {
        var member = NewMember();
        // When no expiry is wanted, the 60-day date still feeds the helper, but the member's own
        // expiry is set to null.
        var expiry = DateTime.Today.AddDays(expiresInDays ?? 60);
        member.SetExpiryDate(expiresInDays.HasValue ? expiry : null);
        if (payment.HasValue)
            // The renewal ends late on its day, so RenewalApproved needs the match by day only.
            member.Renewals.Add(Renewal(member, expiry.AddDays(renewalDaysOff).AddHours(23), payment.Value));

        Assert.Equal(expected, member.RenewalStatus);
    }

    [Fact]
    public void PendingPaymentWinsOverApprovedRenewal()
    {
        var member = NewMember();
        var expiry = DateTime.Today.AddDays(60);
        member.SetExpiryDate(expiry);
        member.Renewals.Add(Renewal(member, expiry, PaymentStatus.Approved));
        member.Renewals.Add(Renewal(member, expiry.AddYears(1), PaymentStatus.Pending));

        // An approved renewal that matches the expiry does not win over a later renewal whose
        // payment is still pending.
        Assert.Equal(RenewalStatus.PendingRenewal, member.RenewalStatus);
    }

    [Fact]
    public void RefusesInvalidInput()
    {
        var member = NewMember();

        // Each limit is tested just past its edge: an expiry one day before joining, a default
        // join date, a 201-character name, a 101-character email, and a 21-character member
        // number.
        Assert.Throws<ArgumentException>(() => member.SetExpiryDate(Joined.AddDays(-1)));
        Assert.Throws<ArgumentException>(() => member.SetDateJoined(default));
        Assert.Throws<ArgumentException>(() => member.SetFullName(new string('a', 201)));
        Assert.Throws<ArgumentException>(() => member.SetEmail(new string('a', 101)));
        Assert.Throws<ArgumentException>(() =>
            new Member(new string('1', 21), "Asha", 1, Guid.NewGuid(), MemberStatus.Active, true, Joined, null));
    }

    /// <summary>
    /// The renewal date is a day back so it is not in the future, and the previous expiry is a year
    /// before the new one. Only Approved changes the payment, so any other status leaves it
    /// Pending, and it is linked only through the navigation property.
    /// </summary>
    private static MembershipRenewal Renewal(Member member, DateTime newExpiry, PaymentStatus status)
    {
        var renewal = new MembershipRenewal(member.Id, DateTime.UtcNow.AddDays(-1), newExpiry.AddYears(-1), newExpiry);
        var payment = new PaymentTransaction(member.Id, 100m, "Cash", Guid.NewGuid());
        if (status == PaymentStatus.Approved)
            payment.Approve(Guid.NewGuid());
        renewal.PaymentTransaction = payment;
        return renewal;
    }
}
