// Uses the library as a portal's services would; ids that a database assigns are set by hand.
using MembershipPortal.Domain.Entities;
using MembershipPortal.Domain.Entities.Auth;
using MembershipPortal.Shared.Enums;

// Only users, roles and numbered entities get hand-set ids; Squad, SquadLocation, Member and the
// payment objects assign their own.
var admin = new ApplicationUser { Id = Guid.NewGuid(), Name = "Admin" };
var leader = new ApplicationUser { Id = Guid.NewGuid(), Name = "Ravi" };

// The arguments are name, display name, fee, description, active flag and sort order.
var type = new MembershipType("annual", "Annual", 1200m, "One year", true, 1) { Id = 1 };
var organization = new Organization("SBI", "State Bank", "Bank") { Id = 1 };
var squad = new Squad("SQ-N", "North Squad", true);
// squad.Id is usable at once because the Squad constructor assigns a non-empty Guid.
var location = new SquadLocation(squad.Id, organization.Id, "MG Road");
var squadUser = new SquadUser(squad.Id, leader.Id, isLeader: true);
squadUser.SetAssignedBy(admin.Id);
Console.WriteLine($"Membership type: {type.DisplayName}, fee {type.Fee}");
Console.WriteLine($"Organisation: {organization.Name} ({organization.Type})");
Console.WriteLine($"Squad {squad.Name} at {location.BranchName}, leader assigned: {squadUser.IsLeader}");

var member = new Member("M-001", "Asha Rao", type.Id, location.Id, MemberStatus.Active, true,
    DateTime.Today.AddYears(-1), admin.Id);
member.SetMobileNo("9800000001");
member.SetEmail("asha@example.org");
// An expiry 10 days out with no renewal is the case the tests expect to report ExpiringSoon.
member.SetExpiryDate(DateTime.Today.AddDays(10));
Console.WriteLine($"Member {member.MemberNo} {member.FullName}, expires {member.ExpiryDate:yyyy-MM-dd}");

// The renewal date is a minute in the past because a future renewal date is refused. The new
// expiry is one year after the current one.
var renewal = new MembershipRenewal(member.Id, DateTime.UtcNow.AddMinutes(-1),
    member.ExpiryDate!.Value, member.ExpiryDate.Value.AddYears(1));
var payment = new PaymentTransaction(member.Id, type.Fee, "Cheque", admin.Id);
payment.SetRenewal(renewal.Id);
payment.SetCtsChequeNo("004512");
// The renewal sees its payment through this navigation property and the member's Renewals list,
// which is how RenewalStatus finds payments in the tests.
renewal.PaymentTransaction = payment;
member.Renewals.Add(renewal);
Console.WriteLine($"Renewal status with payment {payment.Status}: {member.RenewalStatus}");

// Approve moves the payment out of Pending and returns a receipt naming the payment, the member
// and the approving admin.
var receipt = payment.Approve(admin.Id);
receipt.SetReceiptUrl("https://portal.example.org/receipts/1.pdf");
// Setting the expiry to the renewal's new expiry makes it match an approved renewal on the same
// day, the case the tests map to RenewalApproved.
member.SetExpiryDate(renewal.NewExpiryDate);
Console.WriteLine($"Renewal status with payment {payment.Status}: {member.RenewalStatus}");
Console.WriteLine($"Receipt for payment {receipt.PaymentTransactionId} of member {receipt.MemberId}: {receipt.ReceiptUrl}");

var second = new PaymentTransaction(member.Id, 500m, "Cash", admin.Id);
// Rejecting while Pending needs a non-blank reason; afterwards the payment can be neither decided
// again nor edited.
second.Reject("Duplicate payment");
Console.WriteLine($"Second payment: {second.Status} ({second.RejectionReason})");

var role = new ApplicationRole("Treasurer", "Approves payments") { Id = Guid.NewGuid() };
var permission = new ApplicationPermission("payments.approve", "Approve payments");
// permission.Id must be non-empty for the grant to be accepted, so ApplicationPermission's
// constructor assigns it.
role.RolePermissions.Add(new ApplicationRolePermission(role.Id, permission.Id));
admin.UserRoles.Add(new ApplicationUserRole { UserId = admin.Id, RoleId = role.Id, User = admin, Role = role });
// The normalized role name prints as "TREASURER", and the count is 1 after the single link added
// above.
Console.WriteLine($"Role {role.NormalizedName} grants {permission.Name} to {admin.UserRoles.Count} user");

try
{
    // The catch expects this whitespace-only full name to throw an ArgumentException, and the
    // member object is discarded.
    new Member("M-002", " ", type.Id, location.Id, MemberStatus.Active, false, DateTime.Today, admin.Id);
}
catch (ArgumentException e)
{
    Console.WriteLine($"Refused: {e.Message}");
}
