/*
 * Drives MainViewModel through its properties and commands and checks the lines the synthesizer
 * writes to standard output, matching whole lines of voice, volume, rate, colon and text. Each
 * test gets a fresh instance of the class, and so a new view model and a new buffer, and the
 * constructor points Console at that buffer. Speech runs on the Maestro's own thread, so the
 * helpers sleep before reading.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using TTS_Maestro.Models;
using Xunit;

namespace TTS_Maestro.Tests {
    /// <summary>
    /// Tests of the jobs that run without WPF, through MainViewModel and its commands,
    /// reading what the System.Speech stand-in writes: the voice, the volume, the rate and the text.
    /// </summary>
    public class MaestroTests {
        readonly StringWriter output = new StringWriter();
        readonly MainViewModel mainViewModel = new MainViewModel();

        public MaestroTests() {
            // Synchronized lets the speaking thread and the test thread write to the buffer
            // without interleaving lines.
            Console.SetOut(TextWriter.Synchronized(output));
        }

        // Gives the Maestro's thread time to speak, then returns the spoken lines.
        private string[] Spoken() {
            Thread.Sleep(200);
            // Splitting on NewLine leaves an empty last entry. Output with nothing in it gives the
            // single entry "", which OnlyOneTypedCharacterIsSpoken checks for.
            return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        }

        // Types the text one character at a time, as the text box does.
        private string[] Type(string text) {
            foreach (char c in text) {
                // Each append makes the text exactly one character longer, the only change
                // TextBoxInput speaks.
                mainViewModel.TextBoxInput += c;
                Thread.Sleep(100);
            }
            return Spoken();
        }

        [Fact]
        public void TypingSpeaksEachLetterWordAndSentence() {
            string[] spoken = Type("Ab c.");

            Assert.Contains("Lana 100 0: VelikoA", spoken);
            Assert.Contains("Lana 100 0: b", spoken);
            Assert.Contains("Lana 100 0: Ab", spoken);
            Assert.Contains("Lana 100 0: Ab c.", spoken);
        }

        [Fact]
        public void TypingRules() {
            string[] spoken = Type("a b, c. d?");

            Assert.Single(spoken, "Lana 100 0: a");
            Assert.DoesNotContain("Lana 100 0: ,", spoken);
            Assert.DoesNotContain("Lana 100 0: .", spoken);
            Assert.Contains("Lana 100 0: b,", spoken);
            // The comma is not in SentenceEnds, so the sentence runs from the start of the text to
            // "c.". After that full stop the next sentence is just "d?".
            Assert.Contains("Lana 100 0: a b, c.", spoken);
            Assert.Contains("Lana 100 0: d?", spoken);
        }

        [Fact]
        public void CapitalLetterWithAnotherVoice() {
            mainViewModel.Maestro.SetVoice("Microsoft Zira Desktop");

            Assert.Contains("Microsoft Zira Desktop 100 0: CapitalA", Type("A"));
        }

        [Fact]
        public void OnlyOneTypedCharacterIsSpoken() {
            mainViewModel.TextBoxInput = "dobar dan";
            mainViewModel.TextBoxInput = "dobar da";
            Assert.Equal(new[] { "" }, Spoken());

            // Inserting X mid-text counts as one typed character: the text is one longer, and
            // removing X gives the old text back.
            mainViewModel.TextBoxInput = "dobar Xda";
            Assert.Contains("Lana 100 0: VelikoX", Spoken());
        }

        [Fact]
        public void PronounceSpeaksWholeTextOrSelection() {
            mainViewModel.TextBoxInput = "Dobar dan.";
            mainViewModel.PronounceCommand.Execute(null);
            Assert.Contains("Lana 100 0: Dobar dan.", Spoken());

            mainViewModel.selectedText = "dan";
            mainViewModel.PronounceCommand.Execute(null);
            Assert.Contains("Lana 100 0: dan", Spoken());
        }

        [Fact]
        public void PauseHoldsSpeechUntilResume() {
            mainViewModel.TextBoxInput = "Stani.";
            mainViewModel.PauseMaestroCommand.Execute(null);
            mainViewModel.PronounceCommand.Execute(null);
            // While paused, the synthesizer holds the utterance instead of writing it. Resume then
            // writes everything it held.
            Assert.DoesNotContain("Lana 100 0: Stani.", Spoken());

            mainViewModel.ResumeMaestroCommand.Execute(null);
            Assert.Contains("Lana 100 0: Stani.", Spoken());
        }

        [Fact]
        public void VolumeAndRateReachTheSynthesizer() {
            mainViewModel.Volume = 50;
            mainViewModel.Rate = -3;
            mainViewModel.TextBoxInput = "Tiho.";
            mainViewModel.PronounceCommand.Execute(null);

            Assert.Contains("Lana 50 -3: Tiho.", Spoken());
        }
    }
}
