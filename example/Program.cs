// A short run of the data layer: migrates the database named by ConnectionStrings__patientportal,
// stores two visits of one patient and prints what the visit query repository returns.
using System.Reflection;
using gardenor.lims.patientportal.CustomRepositories.Visit;
using gardenor.lims.patientportal.EntityFrameworkCore;
using gardenor.lims.patientportal.Result;
using gardenor.lims.patientportal.Visit;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

// The name comes from the attribute on the DbContext interface. Without that attribute, the ! lets
// null through and reading Name throws.
var name = typeof(IpatientportalDbContext).GetCustomAttribute<ConnectionStringNameAttribute>()!.Name;
var connectionString = Environment.GetEnvironmentVariable("ConnectionStrings__" + name)
    ?? throw new InvalidOperationException($"Set ConnectionStrings__{name}.");
var options = new DbContextOptionsBuilder<patientportalDbContext>().UseNpgsql(connectionString).Options;

using (var db = new patientportalDbContext(options))
{
    // Applies any migration not yet recorded in the database, so the visit tables exist before the
    // insert.
    db.Database.Migrate();
    // Both visits share this patient id, so the patient query below finds two visits.
    var patient = Guid.NewGuid();
    db.Visits.AddRange(
        NewVisit("V-001", new DateTime(2026, 12, 1, 9, 0, 0, DateTimeKind.Utc), ("CBC", "Normal"), ("LIPID", null)),
        NewVisit("V-002", new DateTime(2026, 12, 8, 9, 0, 0, DateTimeKind.Utc), ("CBC", "Low haemoglobin")));
    // Saving stamps CreationTime on both visits, which the GetAsync line prints.
    db.SaveChanges();

    // A local function may be called above its declaration. It captures patient, and a null result
    // leaves the service's Result, and so its Result_Value column, null.
    VisitEntity NewVisit(string code, DateTime date, params (string Code, string? Result)[] services) => new()
    {
        Code = code,
        RegistrationBranch = "Main",
        VisitDate = date,
        Patient = new Patient { PatientId = patient, Name = "Jane Doe" },
        Doctor = new Doctor { Id = Guid.NewGuid(), Name = "Dr. Smith" },
        VisitServices = services.Select(s => new VisitServiceEntity
        {
            PricePlan = "Standard",
            ServiceCode = s.Code,
            Result = s.Result == null ? null : new ResultObject { Value = s.Result },
        }).ToList(),
    };
}

// A second context starts with an empty change tracker, so the queries below read saved rows, not
// the objects tracked above.
using (var db = new patientportalDbContext(options))
{
    IVisitQueryRepository visits = new VisitQueryRepository(new DbContextProvider<patientportalDbContext>(db));

    // The tests show the code is matched regardless of case and outer spaces, so this finds V-001;
    // an unknown code gives null.
    var first = await visits.GetVisitByVisitCodeAsync(" v-001 ");
    Console.WriteLine($"GetVisitByVisitCodeAsync(\" v-001 \"): {first!.Code} on {first.VisitDate:yyyy-MM-dd}, {first.VisitServices.Count} services");

    var loaded = await visits.GetAsync(first.Id);
    Console.WriteLine($"GetAsync(id): {loaded.Code}, created {loaded.CreationTime:u}");

    // The returned query has no order of its own, so it is sorted here.
    var (matches, count) = await visits.GetVisitEntitiesCollectionForAutocomplete("V-00");
    Console.WriteLine($"GetVisitEntitiesCollectionForAutocomplete(\"V-00\"): {count} visits: {string.Join(", ", matches.OrderBy(v => v.Code).Select(v => v.Code))}");

    // Skip 0 and take 1 return one visit, while total counts the matching visits before paging.
    var (page, total) = await visits.GetPatientVisitListAsync(first.Patient.PatientId, null, null, 0, 1);
    Console.WriteLine($"GetPatientVisitListAsync(patient, page of 1): {string.Join(", ", page.Select(v => v.Code))} of {total}");

    // Of these two services, only CBC on V-001 was stored with a result.
    var results = await visits.GetResultsListAsync("V-001", new[] { "CBC", "LIPID" });
    Console.WriteLine($"GetResultsListAsync(\"V-001\", CBC, LIPID): {string.Join(", ", results.Select(r => r.Value))}");
}
