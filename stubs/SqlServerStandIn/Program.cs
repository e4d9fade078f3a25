// Stand-in for Microsoft SQL Server, which these machines lack: runs the real RenriRel.Web.Program
// unchanged, with RenriRelDatabaseContext on a SQLite file (setting "SqliteFile", default RenriRel.db).
using System;
using RenriRel.DataAccess;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

[assembly: HostingStartup(typeof(SqlServerStandIn.SqliteHostingStartup))]

namespace SqlServerStandIn
{
    public class SqliteHostingStartup : IHostingStartup
    {
        // Runs before Startup.ConfigureServices, so its AddDbContext keeps these options.
        public void Configure(IWebHostBuilder builder)
        {
            builder.ConfigureServices((context, services) => services.AddSingleton(
                new DbContextOptionsBuilder<RenriRelDatabaseContext>()
                    .UseSqlite($"Data Source={context.Configuration["SqliteFile"] ?? "RenriRel.db"}")
                    .Options));
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            Environment.SetEnvironmentVariable("ASPNETCORE_HOSTINGSTARTUPASSEMBLIES", typeof(Program).Assembly.GetName().Name);
            RenriRel.Web.Program.Main(args);
        }
    }
}
