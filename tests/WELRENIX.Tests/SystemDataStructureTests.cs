using System;
using System.Collections.Generic;
using ClassLibraryMD.Npgsql;
using Npgsql;
using WELRENIX;
using Xunit;

namespace WELRENIX.Tests
{
    /// <summary>
    /// The WLT system data structure, built on a real PostgreSQL server (tests/run.sh starts one).
    /// </summary>
    public class SystemDataStructureTests
    {
        /// <summary>
        /// ZENRARO_PG overrides the local default server.
        /// </summary>
        private static readonly string Connection = Environment.GetEnvironmentVariable("ZENRARO_PG")
            ?? "Host=127.0.0.1;Username=zenraro;Password=zenraro;Database=zenraro";

        private static List<string> Query(string sql)
        {
            var values = new List<string>();
            using (var connection = new NpgsqlConnection(Connection))
            using (var command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Only the first column of each row is collected, as text.
                        values.Add(reader.GetValue(0).ToString());
                    }
                }
            }
            return values;
        }

        [Fact]
        public void CreateWltSystemDataStructureCreatesTheTablesIndexesAndSeedRows()
        {
            // Dropping and recreating the public schema gives every run an empty database, so
            // leftovers from earlier runs cannot satisfy the checks.
            Query("drop schema if exists public cascade; create schema public; select 1");
            NpgsqlHelper.connectionString = Connection;

            Assert.True(new Install().CreateWltSystemDataStructure("WLT"));

            List<string> tables = Query("select table_name from information_schema.tables where table_schema='public'");
            foreach (string table in new[] { "tsystemui", "tsystemuiseg", "wltprintcfg", "cfdefault", "fw_dasql", "limituser", "limitrole", "frconfig", "fw_iconrefresh" })
            {
                Assert.Contains(table, tables);
            }
            // The foreign key and index names are checked as well as the tables.
            Assert.Contains("limitrole_fk_1", Query("select conname from pg_constraint where contype='f'"));
            Assert.Contains("limituser_indexname5", Query("select indexname from pg_indexes where schemaname='public'"));
            // Exactly one fw_dasql row is expected, joining the JNDI name and the data URL built
            // from "WLT".
            Assert.Equal(new[] { "WLT|/DATA/WLT/WLT" }, Query("select jndiname || '|' || dasqlurl from fw_dasql"));
        }
    }
}
