using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace EAD_Project.Models
{
    public class MedilabDatabaseEntities2 : DbContext
    {
        public DbSet<Doctor> Doctors { get; set; }
        public DbSet<Patient> Patients { get; set; }
        public DbSet<Request2> Request2 { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            options.UseNpgsql(ConfigurationManager.ConnectionStrings["MedilabDatabaseEntities2"].ConnectionString);
        }
    }
}
