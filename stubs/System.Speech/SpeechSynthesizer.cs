// Stand-in for Windows' speech engine (System.Speech), which neither Linux nor Mono has; for the tests only.
// Instead of sound it writes each utterance to standard output, one line: the voice, the volume, the rate and the text.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace System.Speech.Synthesis {
    /// <summary>
    /// Class <c>SpeechSynthesizer</c> with two installed voices, "Microsoft Zira Desktop" (the default) and "Lana".
    /// While paused it holds the utterances and writes them on Resume.
    /// </summary>
    public class SpeechSynthesizer {
        private readonly ReadOnlyCollection<InstalledVoice> voices = new ReadOnlyCollection<InstalledVoice>(new[] {
            new InstalledVoice(new VoiceInfo("Microsoft Zira Desktop")), new InstalledVoice(new VoiceInfo("Lana"))
        });
        private readonly List<string> held = new List<string>();
        private bool paused;

        public SpeechSynthesizer() {
            Voice = voices[0].VoiceInfo;
        }

        public VoiceInfo Voice { get; private set; }

        /// <summary>
        /// This stub accepts any volume and rate, whereas System.Speech throws
        /// ArgumentOutOfRangeException outside 0 to 100 and -10 to 10.
        /// </summary>
        public int Volume { get; set; } = 100;

        public int Rate { get; set; }

        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices() {
            return voices;
        }

        public void SelectVoice(string name) {
            Voice = voices.First(voice => voice.VoiceInfo.Name == name).VoiceInfo;
        }

        public Prompt SpeakAsync(string textToSpeak) {
            lock (held) {
                string line = $"{Voice.Name} {Volume} {Rate}: {textToSpeak}";
                if (paused) {
                    held.Add(line);
                }
                else {
                    Console.WriteLine(line);
                }
            }
            return new Prompt();
        }

        public void Pause() {
            lock (held) {
                paused = true;
            }
        }

        public void Resume() {
            lock (held) {
                paused = false;
                held.ForEach(Console.WriteLine);
                held.Clear();
            }
        }

        public void SpeakAsyncCancelAll() {
            lock (held) {
                held.Clear();
            }
        }
    }

    public class Prompt {
    }

    public class InstalledVoice {
        internal InstalledVoice(VoiceInfo voiceInfo) {
            VoiceInfo = voiceInfo;
        }

        public VoiceInfo VoiceInfo { get; }
    }

    public class VoiceInfo {
        internal VoiceInfo(string name) {
            Name = name;
        }

        public string Name { get; }
    }
}
