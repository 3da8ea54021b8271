/*
 * Shows a WPF window for activating or deactivating a license and for reporting trial or license
 * status, all through one LicenseManager. The constructor refreshes the trial state and then calls
 * UpdateDaysLeft, which sets the form fields, the button label and the notification label from the
 * current license state. The license button handler either validates the input and awaits
 * activation, or awaits deactivation, and then calls UpdateDaysLeft again. When the window is
 * activated, an online trial check may open a trial dialog once per window.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using TTS_Maestro.Properties;
using System.Windows;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;
using License;
using System.Windows.Controls;
using System.IO;

namespace TTS_Maestro.Views {
    /// <summary>
    /// Logika interakcije za LicenseWindow.xaml
    /// </summary>
    public partial class LicenseWindow : Window {
        /// <summary>
        /// One manager instance serves every handler, so all state reads and changes go through the
        /// same object.
        /// </summary>
        readonly LicenseManager licenseManager = LicenseManager.Create();
        /// <summary>
        /// workingInBackground blocks a second button press while an await is pending.
        /// licenseActive decides whether Cancel saves settings. onlineTrialWindow keeps the trial
        /// dialog from opening twice.
        /// </summary>
        bool workingInBackground = false, licenseActive = false, onlineTrial = false, onlineTrialWindow = false;

        /// <summary>
        /// onlineTrial decides whether WindowActivated may open the trial dialog.
        /// </summary>
        public LicenseWindow(bool onlineTrial) {
            this.onlineTrial = onlineTrial;

            // Update state of license file
            this.licenseManager.CheckAndUpdateTrial();

            // UpdateDaysLeft touches named controls, so it has to run after InitializeComponent
            // has created them.
            InitializeComponent();

            // To set day left notification message
            UpdateDaysLeft();
        }

        // Accepts only letters and digits
        private void LicensePart_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) {
            // e.Text can hold several characters, for example from an IME. One disallowed
            // character rejects the whole input, while empty text passes because All is true on an
            // empty sequence.
            if (!e.Text.All(char.IsLetterOrDigit))
                e.Handled = true;
        }

        private async void License_Button_Clicked(object sender, RoutedEventArgs e) {
            string activationMessage = "", deactivationMessage = "";

            // The handler is async void, so a click during the awaited call would otherwise start
            // a second request. Every exit below clears this flag.
            if (this.workingInBackground == true) {
                return;
            }

            workingInBackground = true;

            License.LicenseState state = this.licenseManager.GetLicenseState();

            // Checks if current license is Activated or Disabled
            if (!(state == License.LicenseState.Activated || state == License.LicenseState.Disabled)) {
                // Any state other than Activated or Disabled, such as a running trial or NotFound,
                // takes the activation path.
                this.notifyLabel.Visibility = Visibility.Visible;

                string email = Email.Text, organization = Organization.Text, name = Name.Text, key = License0.Text;
                Regex reg = new Regex(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$");

                // Performing validation
                if (!LicenseUtils.IsValidLicenseKey(key)) {
                    // The key is checked first, so an invalid key hides an email error. Each
                    // failed check reopens the modal, refreshes the view and clears the guard
                    // before returning.
                    this.LicenseModal.Visibility = Visibility.Visible;
                    this.LicenseModalMessage.Text = "Neispravan licenčni ključ!";
                    UpdateDaysLeft();
                    workingInBackground = false;

                    return;
                }
                else if (!(reg.IsMatch(email)) && email != "") {
                    this.LicenseModal.Visibility = Visibility.Visible;
                    this.LicenseModalMessage.Text = "Pogrešan format e-mail adrese!";
                    UpdateDaysLeft();
                    workingInBackground = false;

                    return;
                }

                // Try to activate license
                License0.IsEnabled = false;
                try {
                    // License0 was disabled before this await. If the state ends up neither
                    // Activated nor Disabled, UpdateDaysLeft enables it again.
                    activationMessage = await this.licenseManager.ActivateLicense(key, name, organization, email);

                    this.LicenseModal.Visibility = Visibility.Visible;
                    this.LicenseModalMessage.Text = activationMessage;
                }
                catch {
                    this.LicenseModal.Visibility = Visibility.Visible;
                    // If ActivateLicense throws, activationMessage still holds its initial empty
                    // value.
                    this.LicenseModalMessage.Text = activationMessage;
                    UpdateDaysLeft();

                }
            }
            else {
                this.notifyLabel.Visibility = Visibility.Visible;
                try {
                    deactivationMessage = await this.licenseManager.DeactivateLicense();
                    // Only the exact success text clears licenseActive, and any other returned
                    // message keeps it set.
                    this.licenseActive = !deactivationMessage.Equals("Uspješna deaktivacija!");

                    this.LicenseModal.Visibility = Visibility.Visible;
                    this.LicenseModalMessage.Text = deactivationMessage;

                }
                catch {
                    this.LicenseModal.Visibility = Visibility.Visible;
                    this.LicenseModalMessage.Text = deactivationMessage;
                }
            }

            workingInBackground = false;
            UpdateDaysLeft();
        }

        /// <summary>
        /// In the Activated or Disabled states, the stored key and user data are shown and locked.
        /// In every other state, the fields are unlocked for entry and the label shows trial
        /// status.
        /// </summary>
        public void UpdateDaysLeft() {
            License.LicenseState state = licenseManager.GetLicenseState();

            if (state == License.LicenseState.Activated || state == License.LicenseState.Disabled) {
                notifyLabel.Visibility = Visibility.Hidden;

                // Loading saved license key and user data
                string key = licenseManager.GetLicenseKey();
                var userData = licenseManager.GetUserData();
                string name = userData["name"], email = userData["email"], organization = userData["organization"];

                // show saved license data on form
                License0.Text = key;
                Name.Text = name;
                Email.Text = email;
                Organization.Text = organization;

                License0.IsEnabled = Email.IsEnabled = Organization.IsEnabled = Name.IsEnabled = false;
                licenseActive = true;

                // change button to deactivate
                LicenseButton.Content = "Deaktiviraj";

                // if license is disabled display warning
                if (state == License.LicenseState.Disabled) {
                    notifyLabel.Visibility = Visibility.Visible;
                    notifyLabel.Content = "Licenca onemogućena";
                }
            }
            else {
                License0.IsEnabled = Email.IsEnabled = Organization.IsEnabled = Name.IsEnabled = true;
                LicenseButton.Content = "Aktiviraj";

                notifyLabel.Visibility = Visibility.Visible;

                // A Valid state counts as a running trial. Setting licenseActive here lets Cancel
                // save settings during the trial.
                if (state == License.LicenseState.Valid) {
                    int daysLeft = this.licenseManager.GetTrialDaysLeft();

                    // With daysLeft = 5, the label reads "Probni period završava za 5 dan(a)".
                    string message = "Probni period završava za {0} dan(a)";
                    this.licenseActive = true;
                    notifyLabel.Content = string.Format(message, daysLeft);

                }
                else if (state == License.LicenseState.NotFound) {
                    notifyLabel.Content = "Aktivirajte probnu verziju";
                }
                else {
                    // This branch covers every remaining state.
                    notifyLabel.Content = "Probna verzija istekla";
                }
            }
        }

        private void DialogWindow_StateChanged(object sender, EventArgs e) {

        }

        private void Cancel_Button_Click(object sender, RoutedEventArgs e) {
            if (this.licenseActive == true) {

                // Settings are saved only while licenseActive is set and the state is Valid or
                // Activated. A Disabled license closes without saving.
                if (licenseManager.GetLicenseState() == License.LicenseState.Valid || licenseManager.GetLicenseState() == License.LicenseState.Activated) {
                    Settings.Default.Save();
                    Close();
                }
                else {
                    Close();
                }
            }
            else {
                Close();
            }
        }

        private void LicenseModalCloseButtonClicked(object sender, RoutedEventArgs e) {
            this.LicenseModal.Visibility = Visibility.Hidden;
        }

        private void LicenseKey_Focus(object sender, RoutedEventArgs routedEventArgs) {
            // Focusing the key box puts the caret at the start with no text selected.
            License0.Select(0, 0);
        }


        /// <summary>
        /// This handler runs each time the window is activated. Exceptions from the online check
        /// are swallowed, so a failed request leaves the window unchanged.
        /// </summary>
        private async void WindowActivated(object sender, EventArgs e) {
            try {
                var value = await this.licenseManager.CheckTrialOnline();

                // The dialog opens only when the server reports no trial, the constructor allowed
                // it, and it has not yet opened for this window.
                if (value["trial"].Equals("NotFound") && this.onlineTrial && !this.onlineTrialWindow) {
                    this.onlineTrialWindow = true;
                    TrialDialog();
                }

            }
            catch { };
        }


        public void TrialDialog() {
            TrialDialog trialDialog = new TrialDialog() {
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            // Show is non-modal, so this method returns without waiting for the dialog to close.
            trialDialog.Show();
            trialDialog.Topmost = true;
            trialDialog.Owner = Window.GetWindow(this);
        }
    }
}
