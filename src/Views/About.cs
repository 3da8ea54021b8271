using System.Windows;

namespace TTS_Maestro.Views {
    /// <summary>
    /// Logika interakcije za About.xaml
    /// </summary>
    public partial class About : Window {
        public About() {
            // This builds the window's content from About.xaml.
            InitializeComponent();
        }
    }
}
