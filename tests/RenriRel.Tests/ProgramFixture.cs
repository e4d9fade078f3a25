/*
 * Starts the web host from the command-line arguments and exposes an HttpClient bound to the
 * address the server chose. The hosting-startup argument loads SqliteHostingStartup, which reads
 * the SqliteFile setting to choose the database.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using RenriRel.DataAccess;
using RenriRel.Web;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace RenriRel.Tests
{
    /// <summary>
    /// The real Program, Startup and Autofac modules, started as the SQL Server stand-in starts them:
    /// on a temporary SQLite file, on 127.0.0.1 at a free port.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        private readonly IWebHost _host;

        public ProgramFixture()
        {
            // SqliteFile's initializer runs before this constructor body, so the path already
            // exists when it goes into the arguments.
            _host = Program.BuildWebHost(new[]
            {
                "--hostingStartupAssemblies=SqlServerStandIn",
                "--urls=http://127.0.0.1:0",
                "--SqliteFile=" + SqliteFile
            });
            _host.Start();
            // Port 0 lets the system pick a free port, so the real address can only be read after
            // Start.
            Client = new HttpClient { BaseAddress = new Uri(_host.ServerFeatures.Get<IServerAddressesFeature>().Addresses.First()) };
        }

        public string SqliteFile { get; } = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public HttpClient Client { get; }

        /// <summary>
        /// Opens a separate context on the given file, used to seed rows or check them outside the
        /// app.
        /// </summary>
        public static RenriRelDatabaseContext CreateContext(string sqliteFile)
        {
            return new RenriRelDatabaseContext(new DbContextOptionsBuilder<RenriRelDatabaseContext>()
                .UseSqlite($"Data Source={sqliteFile}")
                .Options);
        }

        public void Dispose()
        {
            Client.Dispose();
            _host.Dispose();
            // Pooled SQLite connections can keep the file open. Clearing the pools releases it so
            // File.Delete can remove it.
            SqliteConnection.ClearAllPools();
            File.Delete(SqliteFile);
        }
    }
}
