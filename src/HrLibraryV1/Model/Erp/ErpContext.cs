/*
 * Gives EF Core the three ERP tables over PostgreSQL through Npgsql, with the connection string
 * set per context.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace HrLibraryV1.Model.Erp
{
    public class ErpContext : DbContext
    {
        public DbSet<Dept> Dept { get; set; }
        public DbSet<Jabatan> Jabatan { get; set; }
        public DbSet<Employee> Employee { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Read in each new context, so setting ERP_CONNECTION changes the database used by
            // contexts made afterwards.
            optionsBuilder.UseNpgsql(Environment.GetEnvironmentVariable("ERP_CONNECTION")
                ?? "Host=localhost;Database=erp;Username=postgres;Password=postgres");
        }
    }
}
