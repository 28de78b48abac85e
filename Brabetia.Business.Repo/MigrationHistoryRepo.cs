/*
 * Passes migration history calls straight through to the data layer. View models are converted to
 * entities on the way in, and entities to view models on the way out, with no caching or extra
 * checks.
 */
using Brabetia.Business.Contracts;
using Brabetia.Business.Repo.Extensions;
using Brabetia.Business.ViewModel;
using System;

namespace Brabetia.Business.Repo
{
    public class MigrationHistoryRepo : GenericRepo, IMigrationHistory
    {
        public void AddToMigrationHistoryTable(MigrationHistoryViewModel migration)
        {
            DataApp.MigrationHistory.AddToMigrationHistoryTable(migration.ToMigrationHistoryEntity());
        }

        public bool CheckMigrationExist(string version)
        {
            return DataApp.MigrationHistory.CheckMigrationExist(version);
        }

        /// <summary>
        /// Returns a fresh random Guid on each call and stores nothing.
        /// </summary>
        public Guid GenerateMigrationId() => Guid.NewGuid();

        public MigrationHistoryViewModel GetMigrationById(string migrationId)
        {
            MigrationHistoryViewModel migration = new MigrationHistoryViewModel();
            // The result replaces the empty view model created on the line above.
            migration = DataApp.MigrationHistory.GetMigrationById(migrationId).ToMigrationHistoryViewModel();
            return migration;
        }

        public void UpdateMigrationHistory(MigrationHistoryViewModel _migration)
        {
            DataApp.MigrationHistory.UpdateMigrationHistory(_migration.ToMigrationHistoryEntity());
        }
    }
}
