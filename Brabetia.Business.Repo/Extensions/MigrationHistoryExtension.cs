/*
 * Maps MigrationHistory records to MigrationHistoryViewModel and back by copying Id, Version,
 * ExceptionLog and MigrationDate. The two methods mirror each other, so a round trip keeps all
 * four values.
 */
using Brabetia.Business.ViewModel;
using Brabetia.Data.Entity;
using System;

namespace Brabetia.Business.Repo.Extensions
{
    public static class MigrationHistoryExtension
    {
        /// <summary>
        /// A null migration throws on the first property read, since nothing checks for it.
        /// </summary>
        public static MigrationHistoryViewModel ToMigrationHistoryViewModel(this MigrationHistory migration)
        {
            return new MigrationHistoryViewModel
            {
                Id = migration.Id,
                Version = migration.Version,
                ExceptionLog = migration.ExceptionLog,
                MigrationDate = migration.MigrationDate
            };

        }

        public static MigrationHistory ToMigrationHistoryEntity(this MigrationHistoryViewModel migration)
        {
            return new MigrationHistory
            {
                Id = migration.Id,
                Version = migration.Version,
                ExceptionLog = migration.ExceptionLog,
                MigrationDate = migration.MigrationDate
            };

        }
    }
}
