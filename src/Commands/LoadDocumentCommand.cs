/// <summary>
/// Namespace <c>Commands</c>
/// - This space cointains classes for every button and slider, to be used
/// as command. They contain original methods of main window's and view's buttons.
/// </summary>
using System;
using System.Windows.Input;
using TTS_Maestro.Models;

namespace TTS_Maestro.Commands {
	/// <summary>
	/// <c>LoadDocumentCommand</c> class contains method Execute() heritated from ICommand class.
	/// In this class, it loads a document.
	/// </summary>
	public class LoadDocumentCommand : ICommand {
		/// <summary>
		/// <c>LoadDocumentCommand</c> class contains method Execute() heritated from ICommand class.
		/// In this class, it loads a document.
		/// It implements: ICommand.
		/// </summary>

		public event EventHandler CanExecuteChanged;

		/// <value>
		/// <c>MainViewModel</c>: which mainViewModel we need for saving input elements.
		/// </value>
		public MainViewModel MainViewModel { get; set; }

		//Constructor
		/// <summary>Constructor <c>LoadDocumentCommand</c> is used to create the LoadDocumentCommand object that calls MainViewModels method LoadDocument.
		/// <para>parameter <c>mainViewModel</c> represents the value of <c>MainViewModel</c>.</para>
		/// </summary>
		public LoadDocumentCommand(MainViewModel mainViewModel) {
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
			// CanExecuteChanged is never raised in this class, so a bound control asks once and
			// stays enabled.
			return true;
		}

		/// <summary> Method <c>Execute</c> is called when button was clicked.
		/// <para>parameters are not used, loads document in MainViewModel object.
		/// </para>
		/// </summary>
		public void Execute(object parameter) {
			// This runs synchronously on the caller's thread, and the command parameter is
			// ignored.
			MainViewModel.LoadDocument();
		}
	}
}
