/*
 * Runs the migration chain against a fresh test database. It checks that the booking and portal
 * migrations are applied in order and that their tables exist. It checks that migrating back to 0
 * leaves only the history table. It also checks that in the booking migration's model, every
 * foreign key to the booking order targets its primary key.
 */
using gardenor.lims.patientportal.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace patientportal.Tests;

public class MigrationTests : IClassFixture<TestDatabase>
{
    private readonly TestDatabase _database;

    public MigrationTests(TestDatabase database)
    {
        _database = database;
    }

    [Fact]
    public void Migrations_apply_and_revert()
    {
        using var db = _database.NewContext();
        Assert.Equal(
            new[] { "20230409082026_addBookingModule", "20261214000000_addPortalModule" },
            db.Database.GetAppliedMigrations());
        Assert.Contains("base_bookingorder", Tables(db));
        Assert.Contains("patientportalVisitEntity", Tables(db));

        // The target "0" runs the Down of every applied migration, newest first.
        db.GetService<IMigrator>().Migrate("0");

        Assert.Empty(db.Database.GetAppliedMigrations());
        Assert.Equal(new[] { "__EFMigrationsHistory" }, Tables(db));
    }

    [Fact]
    public void Booking_order_references_use_its_key()
    {
        var bookingOrder = new addBookingModule().TargetModel!
            .FindEntityType("gardenor.lims.patientportal.Appointment.Bookings.BookingOrder")!;
        Assert.NotEmpty(bookingOrder.GetReferencingForeignKeys());
        Assert.All(bookingOrder.GetReferencingForeignKeys(), fk => Assert.Equal(bookingOrder.FindPrimaryKey(), fk.PrincipalKey));
    }

    /// <summary>
    /// Lists table names in the public schema. The Value alias is the column name SqlQuery reads
    /// for a scalar result type.
    /// </summary>
    private static List<string> Tables(DbContext db) => db.Database
        .SqlQuery<string>($"SELECT table_name::text AS \"Value\" FROM information_schema.tables WHERE table_schema = 'public'")
        .ToList();
}
