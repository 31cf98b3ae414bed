using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace gardenor.lims.patientportal.Migrations
{

    /// <inheritdoc />
    public partial class addBookingModule : Migration
    {

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "bookingIdentityTypeEntity");

            migrationBuilder.DropTable(
                name: "bookingInsurancePlanEntity");

            migrationBuilder.DropTable(
                name: "bookingLimsServiceEntity");

            // Reserved-service rows go before insurance companies and reservations. If they hold
            // foreign keys to those tables, dropping those tables first would fail.
            migrationBuilder.DropTable(
                name: "ReservationServiceValueObject");

            migrationBuilder.DropTable(
                name: "bookingInsuranceCompanyEntity");

            // Reservations are dropped after their reserved-service rows and before patients, so
            // any foreign key from a reservation to a patient is gone before the patient table is.
            migrationBuilder.DropTable(
                name: "bookingReservationEntity");

            migrationBuilder.DropTable(
                name: "bookingPatientEntity");
        }
    }
}
