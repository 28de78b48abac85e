/*
 * Records one migration run: a Version, a non-nullable MigrationDate and ExceptionLog text held as
 * a string.
 */
namespace Brabetia.Data.Entity
{
    using System;


    public class MigrationHistory
    {
        public string Id { get; set; }

        public string Version { get; set; }

        public DateTime MigrationDate { get; set; }

        public string ExceptionLog { get; set; }
    }
}
