using System.Windows;
using License;
using TTS_Maestro.Views;

namespace TTS_Maestro {
    /// <summary>
    /// Logika interakcije za App.xaml
    /// </summary>
    public partial class App : Application {
        readonly LicenseManager licenseManager = LicenseManager.Create();

        // The licence check comes first: without a valid trial or an activated licence, the program ends.
        private void App_Startup(object sender, StartupEventArgs e) {
            this.licenseManager.CheckAndUpdateTrial();

            if (!IsLicensed()) {
                // The licence window can activate a licence, so the state is read again once it
                // closes.
                new LicenseWindow(true).ShowDialog();

                if (!IsLicensed()) {
                    Shutdown();
                    return;
                }
            }

            // From here on, closing the main window ends the program, whatever other windows are
            // still open.
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow = new Views.MainWindow();
            MainWindow.Show();
        }

        private bool IsLicensed() {
            LicenseState state = this.licenseManager.GetLicenseState();
            // Only Valid and Activated let the program run; NotFound, Expired and Disabled end it.
            return state == LicenseState.Valid || state == LicenseState.Activated;
        }
    }
}
