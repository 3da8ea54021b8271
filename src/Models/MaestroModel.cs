namespace TTS_Maestro.Models {
    using System;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Speech.Synthesis;
    using System.Collections.ObjectModel;
    using System.Threading;

    /// <summary>
    /// Class <c>MaestroModel</c> models a Maestro.
    /// It handles the text to speech synthesis.
    /// </summary>
    public class MaestroModel {
        // Variable Declarations.
        private bool LettersOn { get; set; } = true;
        /// <summary>
        /// This is true while a worker thread runs ProcessStoring. AddTaskToPronounce starts a new
        /// worker only when it reads false.
        /// </summary>
        private bool processing;
        /// <summary>
        /// Holds at most one pending text, and a newer AddTaskToPronounce overwrites it. It starts
        /// as "" rather than null because ProcessStoring calls Equals on it.
        /// </summary>
        private string toPronounce = "";

        /// <value>
        /// <c>Letter</c>: StringBuilder that stores the last typed letter.
        /// </value>
        private StringBuilder Letter { get; set; }

        /// <value>
        /// <c>Word</c>: StringBuilder that stores the last typed word.
        /// </value>
        private StringBuilder Word { get; set; }

        /// <value>
        /// <c>Sentence</c>: StringBuilder that stores the last typed sentence.
        /// </value>
        private StringBuilder Sentence { get; set; }

        /// <value>
        /// <c>Text</c>: StringBuilder that stores the entire text.
        /// </value>
        private StringBuilder Text { get; }

        /// <value>
        /// <c>Synth</c>: SpeechSynthesizer that handles the text to speech synthesis.
        /// </value>
        private SpeechSynthesizer Synth { get; }


        /// <summary>Constructor <c>MaestroModel</c> is used to model the Maestro which pronounces the word using Synth with respect to given parameters.
        /// <para>parameter <c>synth</c> represents the value of <c>Synth</c>.</para>
        /// <para>parameter <c>letter</c> represents the value of <c>Letter</c>.</para>
        /// <para>parameter <c>word</c> represents the value of <c>Word</c>.</para>
        /// <para>parameter <c>sentence</c> represents the value of <c>Sentence</c>.</para>
        /// <para>parameter <c>text</c> represents the value of <c>Text</c>.</para>
        /// </summary>
        public MaestroModel(SpeechSynthesizer synth, StringBuilder letter, StringBuilder word, StringBuilder sentence, StringBuilder text) {
            // The caller's builders are shared and changed here by Clear, Append and Insert until
            // SetLetter, SetWord or SetSentence swap in new ones.
            this.Letter = letter;
            this.Word = word;
            this.Sentence = sentence;
            this.Text = text;
            this.Synth = synth;
            SetDefaultVoice();
            // The voice is chosen before the worker starts. With toPronounce still "", this first
            // worker clears processing and exits on its first pass.
            StartProcessing();
        }

        public void StartProcessing() {
            processing = true;

            Thread thread = new Thread(ProcessStoring);
            thread.Start();
        }

        public void ProcessStoring() {
            while (processing) {
                if (!toPronounce.Equals("")) {
                    if (toPronounce.Length > 0) {

                        // Cancels whatever is queued or being spoken, so newer text interrupts
                        // older speech instead of waiting behind it.
                        Synth.SpeakAsyncCancelAll();
                    }

                    // Takes the pending text and leaves "" in one atomic step. The text taken may
                    // be newer than the one checked. SpeakAsync returns at once, so speech
                    // continues after the loop ends.
                    Synth.SpeakAsync(Interlocked.Exchange(ref toPronounce, ""));
                }
                else {
                    // The loop ends once nothing is pending; the next AddTaskToPronounce starts a
                    // fresh thread.
                    processing = false;
                }
            }
        }

        /// <summary>
        /// Method <c>AddTaskToPronounce</c> stores the text of a StringBuilder object to be pronounced
        /// via the speech synthesizer and starts the processing if it is not running.
        /// </summary>
        public void AddTaskToPronounce(StringBuilder text) {
            // Overwrites any text the worker has not yet taken. ToString copies the builder, so
            // the caller may clear it right after this call.
            toPronounce = text.ToString();
            if (!processing) {
                StartProcessing();
            }
        }

        /// <summary>
        /// Method <c>SetDefaultVoice</c> tries to set the voice actor of the text to speech system determined by "Lana" or "Microsoft Matej".
        /// </summary>
        private void SetDefaultVoice() {
            // Every installed voice is checked, so if both names are present, the one listed later
            // wins. If neither is present, the synthesizer keeps its current voice.
            foreach (var voice in GetInstalledVoices()) {
                if (voice.VoiceInfo.Name == "Lana") {
                    SetVoice("Lana");
                }
                else if (voice.VoiceInfo.Name == "Microsoft Matej") {
                    SetVoice("Microsoft Matej");
                }
            }
        }


        /// <summary>
        /// Method <c>GetDefaultVoice</c> gets the name of the default voice.
        /// </summary>
        /// <returns>A string representing the name of the default voice.</returns>
        public string GetDefaultVoice() {
            return Synth.Voice.Name;
        }


        /// <summary>
        /// Method <c>GetInstalledVoices</c> gets a collection of installed voices.
        /// </summary>
        /// <returns>A collection of installed voices.</returns>
        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices() {
            return Synth.GetInstalledVoices();
        }

        /// <summary>
        /// Method <c>PauseSynth</c> pauses the text to speech synthesis.
        /// </summary>
        public void PauseSynth() {
            Synth.Pause();
        }

        /// <summary>
        /// Method <c>ResumeSynth</c> resumes the text to speech synthesis.
        /// </summary>
        public void ResumeSynth() {
            Synth.Resume();
        }

        /// <summary>
        /// Method <c>SetVoice</c> sets the voice specified by string parameter <c>voiceName</c>.</summary>
        public void SetVoice(string voiceName) {
            Synth.SelectVoice(voiceName);
        }

        /// <summary>
        /// <para>Method <c>SetLetter</c> is used to store the last pressed letter in a buffer method <c>Letter</c>.
        /// </para>
        /// <para>parameter <c>letter</c> stores last pressed letter.</para>
        /// </summary>
        public void SetLetter(char letter) {
            this.Letter = new StringBuilder().Append(letter);
        }

        /// <summary>
        /// <para>Method <c>SetWord</c> is used to store the last pressed word in a buffer method <c>Word</c>.
        /// </para>
        /// <para>parameter <c>word</c> stores last pressed word.</para>
        /// </summary>
        public void SetWord(string word) {
            this.Word = new StringBuilder(word);
        }

        /// <summary>
        /// <para>Method <c>SetSentence</c> is used to store the last pressed sentence in a buffer method <c>Sentence</c>.
        /// </para>
        /// <para>parameter <c>sentence</c> stores last pressed sentence.</para>
        /// </summary>
        public void SetSentence(string sentence) {
            this.Sentence = new StringBuilder(sentence);
        }

        /// <summary> Method <c>SetVolume</c> sets the speech synthesizer volume to parameter <c>volume</c>.
        /// </summary>
        public void SetVolume(int volume) {
            // SpeechSynthesizer accepts volumes from 0 to 100 and throws
            // ArgumentOutOfRangeException outside that range.
            Synth.Volume = volume;
        }

        /// <summary> Method <c>SetRate</c> sets the speech synthesizer rate to parameter <c>rate</c>.
        /// </summary>
        public void SetRate(int rate) {
            // SpeechSynthesizer accepts rates from -10 to 10 and throws
            // ArgumentOutOfRangeException outside that range.
            Synth.Rate = rate;
        }

        /// <summary>
        /// <para>Method <c>TextToSpeech</c> handles how is the maestro supposed to speak via the speech synthesizer.
        /// </para>
        /// <para>parameter <c>text</c> - text stored in a StringBuilder object.</para>
        /// </summary>
        public void TextToSpeech(StringBuilder text) {
            if (LettersOn) {
                SetLettersOn();
            }
            else if (!LettersOn) {
                SetLettersOff();
            }

            AddTaskToPronounce(text);
        }

        /// <summary>
        /// Method <c>ClearBuffer</c> clears the text buffer.
        /// </summary>
        private void ClearBuffer(StringBuilder text) {
            text.Clear();
        }

        /// <summary>
        /// Method <c>AddToText</c> adds a letter to the text buffer.
        /// </summary>
        private void AddToText(string letter) {
            Text.Append(letter);
        }

        /// <summary>
        /// Method <c>SetLettersOn</c> turns the letter reading on.
        /// </summary>
        public void SetLettersOn() {
            LettersOn = true;
        }

        /// <summary>
        /// Method <c>SetLettersOff</c> turns the letter reading off.
        /// </summary>
        public void SetLettersOff() {
            LettersOn = false;
        }

        /// <summary>
        /// Method <c>ReadEntireText</c> when invoked makes a call to pronounce the entire stored text.
        /// </summary>
        public void ReadEntireText() {
            TextToSpeech(Text);
            // Clearing after TextToSpeech works because ToString has already copied the text into
            // toPronounce; clearing first would queue an empty string.
            ClearBuffer(Text);
        }

        /// <summary>
        /// <para>Method <c>PronounceCapitalLetter</c> when invoked prepends a parameter <c>pronunciation</c> (string) to the beginning of a given parameter <c>letter</c> (StringBuilder).</para>
        /// </summary>
        private StringBuilder PronounceCapitalLetter(StringBuilder letter, string pronunciation) {
            // This modifies the given builder in place: Letter "A" with "Capital" becomes
            // "CapitalA".
            letter.Insert(0, pronunciation);
            return letter;
        }

        /// <summary>
        /// <para>Method <c>TextInput</c> takes the last given input text (such as the last letter, last word, and the last sentence).
        /// </para>
        /// <para>This method processes it further allowing the user to hear them spoken if the user chooses to do so.
        /// </para>
        /// <para>parameter <c>lastChar</c> stores last typed letter (string)
        /// </para>
        /// <para>parameter <c>lastWord</c> stores last typed word (string)
        /// </para>
        /// <para>parameter <c>lastSentence</c> stores last typed sentence (string)</para>
        /// </summary>
        public void TextInput(string lastChar, string lastWord, string lastSentence) {
            // Cleared on every call, even with letters off, so Letter never carries over a
            // previous character.
            Letter.Clear();
            if (LettersOn) {
                Letter.Append(lastChar);
                // [A-Z] matches ASCII capitals only, so a letter such as "Č" is spoken plainly.
                // IsMatch also succeeds if any character of a longer lastChar is a capital.
                if (Regex.IsMatch(Letter.ToString(), @"[A-Z]")) {
                    if (Synth.Voice.Name == "Lana" || Synth.Voice.Name == "Microsoft Matej") {
                        TextToSpeech(PronounceCapitalLetter(Letter, "Veliko"));
                    }
                    else {
                        TextToSpeech(PronounceCapitalLetter(Letter, "Capital"));
                    }
                }
                else if (lastChar != "," && lastChar != "." ) {
                    TextToSpeech(Letter);
                }
            }
   
            AddToText(lastChar);

            if (lastChar == " ") {
                // Word still holds lastWord from the previous call, so one-letter words are
                // skipped: "I " is not spoken, but "to " is.
                if (Word.Length > 1) {
                    TextToSpeech(new StringBuilder(lastWord));
                }

                ClearBuffer(Word);
            }
            else if (!(lastChar == ".") && !(lastChar == "?") && !(lastChar == "!")) {
                Word.Clear();
                Word.Append(lastWord);
            }

            // A sentence end replaces any pending letter, because only the last text queued in
            // this call is kept. SpeakAsyncCancelAll cuts the letter off if it has already
            // started.
            if (lastChar == "." || lastChar == "?" || lastChar == "!") {
                ClearBuffer(Sentence);
                ClearBuffer(Word);
                Sentence.Append(lastSentence);
                TextToSpeech(Sentence);
            }
        }
    }
}
