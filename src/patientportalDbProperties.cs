/*
 * Naming settings for the tables; a null schema leaves the tables in the database's default
 * schema.
 */
namespace gardenor.lims.patientportal;

public static class patientportalDbProperties
{
    public static string DbTablePrefix { get; set; } = "patientportal";

    public static string? DbSchema { get; set; } = null;

    public const string ConnectionStringName = "patientportal";
}
