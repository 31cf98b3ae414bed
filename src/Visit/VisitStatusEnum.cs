/*
 * A visit's status, kept in the visit row as an integer.
 */
namespace gardenor.lims.patientportal.Visit;

public enum VisitStatusEnum
{
}
