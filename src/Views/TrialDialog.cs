/*
 * Shows a window that its one button closes. It keeps no state and sets no DialogResult.
 */
using System.Windows;

namespace TTS_Maestro.Views {
    /// <summary>
    /// Logika interakcije za TrialDialog.xaml
    /// </summary>
    public partial class TrialDialog : Window {
        public TrialDialog() {
            InitializeComponent();
        }

        private void Close_Button_Click(object sender, RoutedEventArgs e) {
            Close();
        }
    }
}
