using System.Windows;

namespace Brabetia
{
    /// <summary>
    /// Pokretanje programa: otvara MainWindow (StartupUri)
    /// </summary>
    public partial class App : Application
    {
    }
}
