/*
 * Checks the visit query repository against one seeded database shared by all tests in the class.
 * The fixture stores four visits for two patients. Each test gets a repository over a fresh
 * context, so results come from the database. The tests only read, so every expected code and
 * count below can be traced from the fixture's rows.
 */
using gardenor.lims.patientportal.Result;
using gardenor.lims.patientportal.Visit;

namespace patientportal.Tests;

/// <summary>
/// Patient A has V-001 (1 Dec), V-002 (8 Dec) and V-003 (20 Dec); patient B has X-100 (5 Dec).
/// They are created in the order V-002, V-003, V-001, X-100.
/// </summary>
public class VisitQueryFixture : TestDatabase
{
    public Guid PatientA { get; } = Guid.NewGuid();
    public Guid PatientB { get; } = Guid.NewGuid();
    /// <summary>
    /// Dr. Jones gets a new id on each visit, so DoctorSmith is the only doctor id shared between
    /// visits.
    /// </summary>
    public Guid DoctorSmith { get; } = Guid.NewGuid();
    public Guid InsurerGold { get; } = Guid.NewGuid();
    public Guid InsurerSilver { get; } = Guid.NewGuid();
    public Dictionary<string, VisitEntity> Visits { get; } = new();

    /// <summary>
    /// Each Store saves separately, so CreationTime rises in call order and X-100 ends up the
    /// newest.
    /// </summary>
    public VisitQueryFixture()
    {
        Store("V-002", PatientA, 8, "North", "Dr. Jones", ("CBC", "Standard", InsurerSilver, "Low"));
        Store("V-003", PatientA, 20, "North", "Dr. Jones");
        Store("V-001", PatientA, 1, "Main", "Dr. Smith", ("CBC", "Gold", InsurerGold, "Normal"), ("LIPID", "Silver", InsurerSilver, null));
        Store("X-100", PatientB, 5, "Main", "Dr. Smith", ("CBC", "Gold", InsurerGold, "High"));
    }

    private void Store(string code, Guid patientId, int day, string branch, string doctor, params (string Code, string Plan, Guid Insurer, string? Result)[] services)
    {
        var visit = new VisitEntity
        {
            Code = code,
            RegistrationBranch = branch,
            VisitDate = new DateTime(2026, 12, day, 9, 0, 0, DateTimeKind.Utc),
            Patient = new Patient { PatientId = patientId, Name = patientId == PatientA ? "Jane Doe" : "John Roe" },
            Doctor = new Doctor { Id = doctor == "Dr. Smith" ? DoctorSmith : Guid.NewGuid(), Name = doctor },
            VisitServices = services.Select(s => new VisitServiceEntity
            {
                ServiceCode = s.Code,
                PricePlan = s.Plan,
                InsuranceProviderId = s.Insurer,
                Result = s.Result == null ? null : new ResultObject { Value = s.Result },
            }).ToList(),
        };
        using var db = NewContext();
        db.Visits.Add(visit);
        db.SaveChanges();
        Visits[code] = visit;
    }
}

/// <summary>
/// xUnit builds one VisitQueryFixture for all tests in this class, and a new instance of this class
/// for each test.
/// </summary>
public class VisitQueryRepositoryTests : IClassFixture<VisitQueryFixture>
{
    private readonly VisitQueryFixture _data;
    private readonly IVisitQueryRepository _repository;

    public VisitQueryRepositoryTests(VisitQueryFixture data)
    {
        _data = data;
        _repository = data.NewRepository();
    }

    private static string[] Codes(IEnumerable<VisitEntity> visits) => visits.Select(v => v.Code).ToArray();

    [Fact]
    public async Task GetVisitByVisitCodeAsync_ignores_case_and_spaces_and_gives_null_for_an_unknown_code()
    {
        var visit = await _repository.GetVisitByVisitCodeAsync(" v-001 ");

        Assert.Equal(_data.Visits["V-001"].Id, visit!.Id);
        Assert.Equal(2, visit.VisitServices.Count);
        Assert.Null(await _repository.GetVisitByVisitCodeAsync("V-999"));
    }

    [Fact]
    public async Task GetVisitEntitiesCollectionForAutocomplete_gives_the_visits_whose_code_contains_the_term()
    {
        // Lower-case v-00 matches V-001, V-002 and V-003, so the match ignores case; X-100 does
        // not contain the term.
        var (visits, count) = await _repository.GetVisitEntitiesCollectionForAutocomplete("v-00");

        Assert.Equal(3, count);
        Assert.Equal(new[] { "V-001", "V-002", "V-003" }, Codes(visits.OrderBy(v => v.Code)));
    }

    [Fact]
    public async Task GetPatientVisitEntitiesCollectionForAutocomplete_keeps_to_the_patient_and_a_blank_term_gives_all()
    {
        // X-100 also contains 1, but it belongs to patient B, so only V-001 is counted.
        var (visits, count) = await _repository.GetPatientVisitEntitiesCollectionForAutocomplete(_data.PatientA, "1");
        Assert.Equal(1, count);
        Assert.Equal(new[] { "V-001" }, Codes(visits));

        (visits, count) = await _repository.GetPatientVisitEntitiesCollectionForAutocomplete(_data.PatientA, " ");
        // A term of one space counts as blank and gives all three of patient A's visits.
        Assert.Equal(3, count);
        Assert.Equal(new[] { "V-001", "V-002", "V-003" }, Codes(visits.OrderBy(v => v.Code)));
    }

    [Fact]
    public async Task CreatFilteredQueryAsync_narrows_by_all_filters_together_and_no_filter_gives_all()
    {
        var visit = _data.Visits["V-001"];
        // Only V-001 passes every filter at once. The date window runs from 30 Nov to 2 Dec. JANE,
        // smith, gold and main match regardless of case and spaces. The id list also names X-100,
        // which the date and patient filters exclude.
        var filtered = await _repository.CreatFilteredQueryAsync(
            visit.VisitDate.AddDays(-1), visit.VisitDate.AddDays(1), _data.PatientA, " JANE ", new List<Guid?> { visit.Id, _data.Visits["X-100"].Id },
            new List<VisitStatusEnum?> { visit.VisitStatus }, _data.DoctorSmith, "smith", "gold", "main", _data.InsurerGold);
        Assert.Equal(new[] { "V-001" }, Codes(filtered));

        // Guid.Empty for the doctor, empty lists and empty or blank strings each count as no
        // filter, giving all 4 visits.
        var all = await _repository.CreatFilteredQueryAsync(null, null, null, null, new List<Guid?>(), new List<VisitStatusEnum?>(), Guid.Empty, null, "", " ", null);
        Assert.Equal(4, all.Count());
    }

    [Fact]
    public async Task ApplySorting_is_newest_created_first_by_default_and_follows_a_given_order()
    {
        var query = await _repository.CreatFilteredQueryAsync(null, null, null, null, null!, null!, null, null, "", "", null);

        // An empty sort string orders by CreationTime, newest first, which reverses the fixture's
        // save order.
        Assert.Equal(new[] { "X-100", "V-001", "V-003", "V-002" }, Codes(_repository.ApplySorting(query, "")));
        // Sorted by visit day, descending: 20, 8, 5 and 1 Dec.
        Assert.Equal(new[] { "V-003", "V-002", "X-100", "V-001" }, Codes(_repository.ApplySorting(query, "VisitDate desc")));
    }

    [Fact]
    public async Task ApplyPaging_takes_the_page_asked_for_and_without_skip_does_not_page()
    {
        // Sorted ascending by visit date: V-001, X-100, V-002, V-003.
        var query = _repository.ApplySorting(await _repository.CreatFilteredQueryAsync(null, null, null, null, null!, null!, null, null, "", "", null), "VisitDate");

        Assert.Equal(new[] { "X-100", "V-002" }, Codes(_repository.ApplyPaging(query, 1, 2)));
        // A null skip returns all 4 visits even though take is 2.
        Assert.Equal(4, _repository.ApplyPaging(query, null, 2).Count());
    }

    [Fact]
    public async Task GetPatientVisitListAsync_gives_one_page_of_the_patients_visits_in_the_range_and_their_total()
    {
        // The range 1 to 10 Dec holds V-001 and V-002 but not V-003 on 20 Dec, and X-100 is
        // excluded by patient.
        var (page, total) = await _repository.GetPatientVisitListAsync(
            _data.PatientA, new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc), new DateTime(2026, 12, 10, 0, 0, 0, DateTimeKind.Utc), 1, 1);

        Assert.Equal(2, total);
        // No sort is given, so which visit lands on page two is not fixed and either one is
        // accepted.
        Assert.Contains(Assert.Single(page).Code, new[] { "V-001", "V-002" });
    }

    [Fact]
    public async Task GetResultByVisitId_gives_all_services_or_the_insurers_and_null_for_an_unknown_visit()
    {
        var visitId = _data.Visits["V-001"].Id;

        Assert.Equal(new[] { "CBC", "LIPID" }, (await _repository.GetResultByVisitId(visitId)).Select(s => s.ServiceCode).Order());
        // On V-001, Silver covers only LIPID; its CBC is under Gold.
        Assert.Equal(new[] { "LIPID" }, (await _repository.GetResultByVisitId(visitId, _data.InsurerSilver)).Select(s => s.ServiceCode));
        // An unknown visit gives null, not an empty collection, with or without an insurer.
        Assert.Null(await _repository.GetResultByVisitId(Guid.NewGuid()));
        Assert.Null(await _repository.GetResultByVisitId(Guid.NewGuid(), _data.InsurerSilver));
    }

    [Fact]
    public async Task GetResultsListAsync_gives_the_results_of_the_named_services_as_stored_codes_compare()
    {
        var results = await _repository.GetResultsListAsync("V-001", new[] { " CBC", "lipid" });

        Assert.Equal(new[] { "Normal" }, results.Select(r => r.Value));
        // An unknown visit code gives an empty list rather than null, unlike GetResultByVisitId.
        Assert.Empty(await _repository.GetResultsListAsync("V-999", new[] { "CBC" }));
    }
}
