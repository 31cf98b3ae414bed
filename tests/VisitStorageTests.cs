/*
 * Tests that a visit with its patient, doctor, services and results survives a save and reload,
 * and that announcements and outgoing event records saved alongside it can be read back. Data is
 * written through one context, which is disposed before reading through the repository or a fresh
 * context. A second test checks that loading an unknown id throws.
 */
using gardenor.lims.patientportal.Announcements;
using gardenor.lims.patientportal.Result;
using gardenor.lims.patientportal.Visit;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.EntityFrameworkCore.DistributedEvents;

namespace patientportal.Tests;

public class VisitStorageTests : IClassFixture<TestDatabase>
{
    /// <summary>
    /// IClassFixture shares one database across both tests in this class, so checks such as
    /// SingleAsync on announcements depend on no other test here adding one.
    /// </summary>
    private readonly TestDatabase _database;

    public VisitStorageTests(TestDatabase database)
    {
        _database = database;
    }

    [Fact]
    public async Task A_stored_visit_comes_back_with_its_services_and_result()
    {
        var doctorId = Guid.NewGuid();
        var visit = new VisitEntity
        {
            Code = "V-001",
            RegistrationBranch = "Main",
            VisitDate = new DateTime(2026, 12, 1, 9, 0, 0, DateTimeKind.Utc),
            Patient = new Patient { PatientId = Guid.NewGuid(), Name = "Jane Doe" },
            Doctor = new Doctor { Id = doctorId, Name = "Dr. Smith" },
            VisitServices =
            {
                new VisitServiceEntity { PricePlan = "Standard", ServiceCode = "CBC", Result = new ResultObject { Value = "Normal" } },
                new VisitServiceEntity { PricePlan = "Standard", ServiceCode = "LIPID" },
            },
        };
        using (var db = _database.NewContext())
        {
            db.Visits.Add(visit);
            db.Announcements.Add(new AnnouncementEntity { Title = "Closed", Content = "Closed on Friday." });
            db.OutgoingEvents.Add(new OutgoingEventRecord { EventName = "VisitCreated", EventData = new byte[] { 1, 2 } });
            await db.SaveChangesAsync();
        }

        // The writing context is disposed before this load, which goes through the repository's
        // own lookup.
        var loaded = await _database.NewRepository().GetAsync(visit.Id);

        Assert.Equal("V-001", loaded.Code);
        Assert.Equal(doctorId, loaded.Doctor.Id);
        Assert.Equal(visit.Patient.PatientId, loaded.Patient.PatientId);
        Assert.Equal("Normal", loaded.VisitServices.Single(s => s.ServiceCode == "CBC").Result!.Value);
        // A service saved with no result must come back with a null Result.
        Assert.Null(loaded.VisitServices.Single(s => s.ServiceCode == "LIPID").Result);
        // CreationTime is never assigned in the test, so a value within the last minute means it
        // was filled in during saving.
        Assert.InRange(loaded.CreationTime, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);
        using (var db = _database.NewContext())
        {
            Assert.Equal("Closed on Friday.", (await db.Announcements.SingleAsync()).Content);
            Assert.Equal(new byte[] { 1, 2 }, (await db.OutgoingEvents.SingleAsync(e => e.EventName == "VisitCreated")).EventData);
        }
    }

    [Fact]
    public async Task GetAsync_throws_for_a_missing_visit()
    {
        // A freshly generated Guid was never stored, so no visit matches it.
        await Assert.ThrowsAsync<EntityNotFoundException>(() => _database.NewRepository().GetAsync(Guid.NewGuid()));
    }
}
