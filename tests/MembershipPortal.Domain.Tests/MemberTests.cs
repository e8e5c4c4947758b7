using MembershipPortal.Domain.Entities;
using MembershipPortal.Shared.Enums;

namespace MembershipPortal.Domain.Tests;

public class MemberTests
{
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
}
