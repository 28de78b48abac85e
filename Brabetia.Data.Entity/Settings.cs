/*
 * One setting stored entirely as strings: ConfigCollectionId, key, group, value and description,
 * with the value not parsed into any type here.
 */
namespace Brabetia.Data.Entity
{
    using System.ComponentModel.DataAnnotations;

    public class Settings
    {
        public string ConfigCollectionId { get; set; }

        public string SettingsKey { get; set; }

        public string SettingsGroup { get; set; }

        public string SettingsValue { get; set; }

        public string SettingsDescription { get; set; }
    }
}
