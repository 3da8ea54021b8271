/// <summary>
/// Namespace <c>Commands</c>
/// - This space cointains classes for every button and slider, to be used
/// as command. They contain original methods of main window's and view's buttons.
/// </summary>
using System;
using System.Windows.Input;
using TTS_Maestro.Models;
using System.Windows.Controls;
using System.Windows;

namespace TTS_Maestro.Commands {
	/// <summary>
	/// <c>SelectTextCommand</c> class contains method Execute() heritated from ICommand class.
	/// In this class, it selects the text and stores it for pronounciation.
	/// </summary>
	public class SelectTextCommand : ICommand {
		/// <summary>
		/// <c>SelectTextCommand</c> class contains method Execute() heritated from ICommand class.
		/// In this class, it selects the text and stores it for pronounciation.
		/// It implements: ICommand.
		/// </summary>

		public event EventHandler CanExecuteChanged;

		/// <value>
		/// <c>MainViewModel</c>: which mainViewModel we need for saving input elements.
		/// </value>
		public MainViewModel MainViewModel { get; set; }


		/// <summary>Constructor <c>SelectTextCommand</c> is used to create the SelectTextCommand object
		/// which takes the selected text and updates the pronounciation variable to selectedText.
		/// <para>parameter <c>mainViewModel</c> represents the value of <c>MainViewModel</c>.</para>
		/// </summary>
		public SelectTextCommand(MainViewModel mainViewModel) {
			// Stored without a null check; Execute writes through this reference on every call.
			this.MainViewModel = mainViewModel;
		}

		/// <summary>
		/// Method <c>CanExecute</c> returns always true; it does not return false
		/// as button's functionality should not depend on some condition that could be false.
		/// </summary>
		///
		/// <param name="parameter">
		/// - Method Execute doesn't depend on any parameter that it recieves.
		/// </param>
		public bool CanExecute(object parameter) {
			// This is true even when the parameter is not a TextBox, so the cast in Execute is the
			// only type check.
			return true;
		}

		/// <summary> Method <c>Execute</c> is called when button was clicked.
		/// <para>parameter <c>parameter</c> is used in method, in this case it does 
		/// some action with the selectedText variable stored in main ViewModel.
		/// </para>
		/// </summary>
		public void Execute(object parameter) {
			// The parameter must be a TextBox. Any other type throws InvalidCastException, and
			// null throws NullReferenceException on SelectedText. An empty selection stores "",
			// which PronounceCommand reads as a request to speak the whole text.
			MainViewModel.selectedText = ((TextBox)parameter).SelectedText;
		}
	}
}
