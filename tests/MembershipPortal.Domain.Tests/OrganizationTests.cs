/*
 * Checks that an organization's type is trimmed and lowered, and that the code length is checked
 * on the raw input. " Public Bank " becomes "public bank".
 */
using MembershipPortal.Domain.Entities;

namespace MembershipPortal.Domain.Tests;

public class OrganizationTests
{
    [Fact]
    public void StoresOrganizationWithLowerCaseType()
    {
        var organization = new Organization("SBI", "State Bank", " Public Bank ", isActive: false);

        Assert.Equal(("SBI", "State Bank", "public bank", false),
            (organization.Code, organization.Name, organization.Type, organization.IsActive));
    }

    [Fact]
    public void ChecksCodeLengthBeforeTrimming()
    {
        // The raw code is 22 characters long, with one leading and two trailing spaces; it is
        // refused although only 19 remain after trimming.
        Assert.Throws<ArgumentException>(() => new Organization($" {new string('C', 19)}  ", "State Bank", "bank"));
    }
}
