using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Obsalia.DAL;
using SqlServerStub;
using Xunit;

namespace Obsalia.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on a free port with a fresh database and the schema, and points
    /// the library at it, as a program would at start.
    /// </summary>
    public class DbFixture : IDisposable
    {
        private readonly TdsServer server;
        private readonly string file = Path.Combine(Path.GetTempPath(), "obsalia-" + Guid.NewGuid().ToString("N") + ".db");

        public DbFixture()
        {
            server = new TdsServer(0, file);
            server.RunScript(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            server.Start();
            DbHelperSQL.connectionString = "Server=127.0.0.1," + server.Port + ";User ID=sa;Password=x;Encrypt=False";
        }

        public void Dispose()
        {
            server.Dispose();
            File.Delete(file);
        }

        /// <summary>Maps every row of a list the library returned, then closes it.</summary>
        public static List<T> Rows<T, R>(R dr, Func<R, T> map) where R : IDataReader
        {
            List<T> list = new List<T>();
            using (dr)
                while (dr.Read()) list.Add(map(dr));
            return list;
        }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<DbFixture> { }
}
