using System;
using System.Windows.Input;
using TTS_Maestro.Models;
using System.Windows.Controls;
using System.Windows;


namespace TTS_Maestro.Commands {
	/// <summary>
	/// <c>SliderVolumeCommand</c> class contains method Execute() heritated from ICommand class.
	/// In this class, it sets the Volume.
	/// </summary>
	public class SliderVolumeCommand : ICommand {
		/// <summary>
		/// <c>SliderVolumeCommand</c> class contains method Execute() heritated from ICommand class.
		/// In this class, it sets the Volume.
		/// It implements: ICommand.
		/// </summary>

		public event EventHandler CanExecuteChanged;

		/// <value>
		/// <c>MainViewModel</c>: which mainViewModel we need for saving input elements.
		/// </value>
		public MainViewModel MainViewModel { get; set; }

		//Constructor
		/// <summary>Constructor <c>SliderVolumeCommand</c>
		/// <para>parameter <c>mainViewModel</c> represents the value of <c>MainViewModel</c>.</para>
		/// </summary>
		public SliderVolumeCommand(MainViewModel mainViewModel) {
			// Stored without a null check; Execute writes Volume through this reference.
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
			// This returns true even for a parameter that is not a Slider; the cast in Execute is
			// the only type check.
			return true;
		}

		/// <summary> Method <c>Execute</c> is called when the slider was moved.
		/// <para>parameter <c>parameter</c> is used in method, in this case it does 
		/// some action with the Volume variable stored in main ViewModel.
		/// </para>
		/// </summary>
		public void Execute(object parameter) {
			Slider slider = (Slider)parameter;
			// Rounds to the nearest integer with ties to even: 49.5 gives 50, 50.5 gives 50. The
			// slider's Minimum and Maximum are the only bound applied.
			MainViewModel.Volume = Convert.ToInt32(slider.Value);
		}
	}
}
