/// <summary>
/// Namespace <c>Commands</c>
/// - This space cointains classes for every button and slider, to be used
/// as command. They contain original methods of main window's and view's buttons.
/// </summary>
using System;
using System.Windows.Input;
using TTS_Maestro.Models;
using TTS_Maestro.Views;

namespace TTS_Maestro.Commands {
	/// <summary>
	/// <c>HelpCommand</c> class contains method Execute() heritated from ICommand class.
	/// In this class, it opens new window, the LicenseWindow.
	/// </summary>
	public class HelpCommand : ICommand {
		/// <summary>
		/// <c>HelpCommand</c> class contains method Execute() heritated from ICommand class.
		/// In this class, it opens new window LicenseWindow.
		/// It implements: ICommand.
		/// </summary>

		public event EventHandler CanExecuteChanged;

		/// <value>
		/// <c>MainViewModel</c>: which mainViewModel we need for saving input elements.
		/// </value>
		public MainViewModel MainViewModel { get; set; }

		//Constructor
		/// <summary>Constructor <c>HelpCommand</c> is used to create the HelpCommand object
		/// whose Execute method instantiates a new LicenseWindow class.
		/// <para>parameter <c>mainViewModel</c> represents the value of <c>MainViewModel</c>.</para>
		/// </summary>
		public HelpCommand(MainViewModel mainViewModel) {
			// Stored without a null check; a null view model is accepted here even though Execute
			// never needs it.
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
		/// <para>parameters are not used, in this case it does not need to do anything, just
		/// opens the LicenseWindow.
		/// </para>
		/// </summary>
		public void Execute(object parameter) {
			// The false argument goes to LicenseWindow unchanged. Show is modeless, so each click
			// opens another window next to the main one.
			LicenseWindow licenseWindow = new LicenseWindow(false);
			licenseWindow.Show();
		}
	}
}
