/*
 * Binds the main window to a MainViewModel and hands the text box's selection changes and the
 * three sliders' value changes to the matching commands. Each handler passes the sending control
 * as the command parameter.
 */
using System.Windows;
using TTS_Maestro.Models;

namespace TTS_Maestro.Views {
    /// <summary>
    /// Logika interakcije za MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
        // Created before InitializeComponent, whose slider values already fire ValueChanged.
        readonly MainViewModel mainViewModel = new MainViewModel();

        public MainWindow() {
            DataContext = mainViewModel;
            InitializeComponent();
        }

        private void TextInput_SelectionChanged(object sender, RoutedEventArgs e) {
            // The command gets the control itself. The event args are not passed on.
            mainViewModel.SelectTextCommand.Execute(sender);
        }

        private void SliderVolume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            mainViewModel.SliderVolumeCommand.Execute(sender);
        }

        private void SliderRate_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            mainViewModel.SliderRateCommand.Execute(sender);
        }

        private void SliderFontSize_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            mainViewModel.SliderFontSizeCommand.Execute(sender);
        }
    }
}
