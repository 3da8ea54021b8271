/// <summary>
/// Namespace <c>Commands</c>
/// - This space cointains classes for every button and slider, to be used
/// as command. They contain original methods of main window's and view's buttons.
/// </summary>
using System;
using System.Windows.Input;
using TTS_Maestro.Models;
using System.Text;

namespace TTS_Maestro.Commands {
	/// <summary>
	/// <c>PronounceCommand</c> class contains method Execute() heritated from ICommand class.
	/// In this class, it pronounces the selected text, or the whole text in the TextBox area if nothing is selected.
	/// </summary>
	public class PronounceCommand : ICommand {
		/// <summary>
		/// <c>PronounceCommand</c> class contains method Execute() heritated from ICommand class.
		/// In this class, it pronounces the selected text, or the whole text in the TextBox area if nothing is selected.
		/// It implements: ICommand.
		/// </summary>

		public event EventHandler CanExecuteChanged;

		/// <value>
		/// <c>MainViewModel</c>: which mainViewModel we need for saving input elements.
		/// </value>
		public MainViewModel MainViewModel { get; set; }

		//Constructor
		/// <summary>Constructor <c>PronounceCommand</c> is used to create the PronounceCommand object that calls MainViewModels method SaySelectedText.
		/// <para>parameter <c>mainViewModel</c> represents the value of <c>MainViewModel</c>.</para>
		/// </summary>
		public PronounceCommand(MainViewModel mainViewModel) {
			// The reference is stored without a null check; a null view model only shows up as a
			// NullReferenceException on the first Execute.
			this.MainViewModel = mainViewModel;
		}

		/// <summary>
		/// Method <c>CanExecute</c> returns always true; it does not return false
		/// as button's functionality should not depend on some condition that could be false,
		/// because button would be disabled.
		/// </summary>
		///
		/// <param name="parameter">
		/// - Method Execute doesn't depend on any parameter that it recieves.
		/// </param>
		public bool CanExecute(object parameter) {
			// CanExecuteChanged is never raised in this class, so the button stays enabled even
			// when the text box is empty.
			return true;
		}

		/// <summary> Method <c>Execute</c> is called when button was clicked.
		/// <para>parameters are not used, in this case it does 
		/// some action with the TextBoxInput and selectedText variables stored in main ViewModel.
		/// </para>
		/// </summary>
		public void Execute(object parameter) {
			// An empty selectedText falls back to the whole TextBoxInput: with selection "" and
			// input "Hello", "Hello" is spoken; with selection "lo", only "lo". A null
			// selectedText is not equal to "", so it takes the selection branch, and new
			// StringBuilder(null) gives an empty builder.
			MainViewModel.SaySelectedText((MainViewModel.selectedText == "") ? new StringBuilder(MainViewModel.TextBoxInput) : new StringBuilder(MainViewModel.selectedText));
		}
	}
}
