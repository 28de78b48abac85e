/*
 * Records one migration: its Version, its MigrationDate and any ExceptionLog text, under a string
 * Id.
 */
using System;

namespace Brabetia.Business.ViewModel
{
    public class MigrationHistoryViewModel
    {
        public string Id { get; set; }
        public string Version { get; set; }
        public DateTime MigrationDate { get; set; }
        public string ExceptionLog { get; set; }
    }
}
