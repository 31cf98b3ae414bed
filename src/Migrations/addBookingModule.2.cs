using Microsoft.EntityFrameworkCore.Infrastructure;
using gardenor.lims.patientportal.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace gardenor.lims.patientportal.Migrations
{
    [DbContext(typeof(patientportalDbContext))]
    [Migration("20230409082026_addBookingModule")]
    public partial class addBookingModule : Migration
    {
    }
}
