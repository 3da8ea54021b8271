namespace TTS_Maestro.Models {
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Speech.Synthesis;
    using System.Text;
    using TTS_Maestro.Commands;

    /// <summary>
    /// Class <c>MainViewModel</c> joins the main window to the Maestro.
    /// It holds the text box's text, the sliders' values and one instance of each command.
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged {
        // Variable Declarations.
        private static readonly char[] SentenceEnds = { '.', '?', '!' };
        private string textBoxInput = "";
        private int volume = 100, rate = 0, fontSize = 16;

        /// <value>
        /// <c>selectedText</c>: the text selected in the text box, "" when nothing is selected.
        /// </value>
        public string selectedText = "";

        public event PropertyChangedEventHandler PropertyChanged;

        /// <value>
        /// <c>Maestro</c>: MaestroModel that speaks the text.
        /// </value>
        public MaestroModel Maestro { get; }

        public AboutCommand AboutCommand { get; }
        public CapsLockCommand CapsLockCommand { get; }
        public HelpCommand HelpCommand { get; }
        public LoadDocumentCommand LoadDocumentCommand { get; }
        public PauseMaestroCommand PauseMaestroCommand { get; }
        public PronounceCommand PronounceCommand { get; }
        public ResumeMaestroCommand ResumeMaestroCommand { get; }
        public SelectTextCommand SelectTextCommand { get; }
        public SliderFontSizeCommand SliderFontSizeCommand { get; }
        public SliderRateCommand SliderRateCommand { get; }
        public SliderVolumeCommand SliderVolumeCommand { get; }

        /// <summary>Constructor <c>MainViewModel</c> creates the Maestro with a new SpeechSynthesizer and one instance of each command.
        /// </summary>
        public MainViewModel() {
            this.Maestro = new MaestroModel(new SpeechSynthesizer(), new StringBuilder(), new StringBuilder(), new StringBuilder(), new StringBuilder());
            this.AboutCommand = new AboutCommand(this);
            this.CapsLockCommand = new CapsLockCommand(this);
            this.HelpCommand = new HelpCommand(this);
            this.LoadDocumentCommand = new LoadDocumentCommand(this);
            this.PauseMaestroCommand = new PauseMaestroCommand(this);
            this.PronounceCommand = new PronounceCommand(this);
            this.ResumeMaestroCommand = new ResumeMaestroCommand(this);
            this.SelectTextCommand = new SelectTextCommand(this);
            this.SliderFontSizeCommand = new SliderFontSizeCommand(this);
            this.SliderRateCommand = new SliderRateCommand(this);
            this.SliderVolumeCommand = new SliderVolumeCommand(this);
        }

        /// <value>
        /// <c>TextBoxInput</c>: the text box's text. When one character is typed into it, the Maestro gets that character,
        /// the word that ends at it and the sentence that ends at it; other changes speak nothing.
        /// </value>
        public string TextBoxInput {
            get { return textBoxInput; }
            set {
                string oldText = textBoxInput;
                // Null becomes "" so that the length and index checks below always have a string.
                textBoxInput = value ?? "";
                OnPropertyChanged();

                // Only a text exactly one character longer can be a single typed character, so
                // pasting, deleting and loading stop here.
                if (textBoxInput.Length != oldText.Length + 1) {
                    return;
                }
                // i becomes the first position where the texts differ, or oldText.Length when the
                // character was added at the end. For example, "dobar da" to "dobar Xda" gives i =
                // 6.
                int i = 0;
                while (i < oldText.Length && oldText[i] == textBoxInput[i]) {
                    i++;
                }
                // Removing the character at i must give back the old text. Otherwise more than one
                // character changed: "ab" to "xyz" gives i = 0, and removing it leaves "yz".
                if (textBoxInput.Remove(i, 1) != oldText) {
                    return;
                }

                // Text after the inserted character plays no part in the word or the sentence.
                string typed = textBoxInput.Substring(0, i + 1);
                // The null separator splits on whitespace. A typed space therefore gives the word
                // before it: "Ab " gives "Ab". Text of only spaces gives "".
                string word = typed.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? "";
                // The search starts at i - 1, so a typed '.', '?' or '!' ends the sentence instead
                // of starting a new one. For example, typing '?' in "a b, c. d?" finds '.' at 6,
                // giving "d?". No earlier end gives -1 + 1 = 0, so the sentence runs from the
                // start.
                string sentence = typed.Substring(i > 0 ? typed.LastIndexOfAny(SentenceEnds, i - 1) + 1 : 0).Trim();
                // Whether the character, the word or the sentence is actually spoken is for the
                // Maestro to decide.
                Maestro.TextInput(typed[i].ToString(), word, sentence);
            }
        }

        /// <value>
        /// <c>Volume</c>: the speech synthesizer's volume.
        /// </value>
        public int Volume {
            get { return volume; }
            set {
                // The value is neither checked nor clamped here.
                volume = value;
                // PropertyChanged is not raised, so only the synthesizer learns of the change.
                Maestro.SetVolume(value);
            }
        }

        /// <value>
        /// <c>Rate</c>: the speech synthesizer's rate.
        /// </value>
        public int Rate {
            get { return rate; }
            set {
                rate = value;
                Maestro.SetRate(value);
            }
        }

        /// <value>
        /// <c>FontSize</c>: the text box's font size.
        /// </value>
        public int FontSize {
            get { return fontSize; }
            set {
                fontSize = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Method <c>SaySelectedText</c> speaks the given text through the Maestro.
        /// </summary>
        public void SaySelectedText(StringBuilder text) {
            Maestro.TextToSpeech(text);
        }

        /// <summary>
        /// Method <c>PauseMaestro</c> pauses the Maestro.
        /// </summary>
        public void PauseMaestro() {
            Maestro.PauseSynth();
        }

        /// <summary>
        /// Method <c>ResumeMaestro</c> resumes the Maestro.
        /// </summary>
        public void ResumeMaestro() {
            Maestro.ResumeSynth();
        }

        /// <summary>
        /// Method <c>IsCapsLockActive</c> says aloud whether Caps Lock is on.
        /// </summary>
        public void IsCapsLockActive() {
            // This reads the toggle state, not whether the key is being held down.
            bool active = System.Windows.Input.Keyboard.IsKeyToggled(System.Windows.Input.Key.CapsLock);
            Maestro.TextToSpeech(new StringBuilder(active ? "Caps Lock je uključen" : "Caps Lock je isključen"));
        }

        /// <summary>
        /// Method <c>LoadDocument</c> lets the user choose a text document, whose text becomes <c>TextBoxInput</c>.
        /// </summary>
        public void LoadDocument() {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog {
                Filter = "Tekstualni dokumenti (*.txt)|*.txt"
            };
            // ShowDialog returns bool?, so only an explicit true loads the file; Cancel gives
            // false.
            if (dialog.ShowDialog() == true) {
                // This goes through the setter, so a loaded file speaks nothing unless it equals
                // the old text plus one inserted character.
                TextBoxInput = File.ReadAllText(dialog.FileName);
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name when none is given.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
