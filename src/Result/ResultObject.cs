namespace gardenor.lims.patientportal.Result;

/// <summary>
/// The result of one service, stored in its service's row.
/// </summary>
public class ResultObject
{
    public string? Value { get; set; }
}
