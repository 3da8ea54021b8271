using System;
using System.Windows.Input;

namespace TTS_Maestro.Models {
	/// <value>
	/// <c>RawKeyEventArgs</c>: Event arguments of the hardware hook, carrying the pressed key
	/// </value>
	public class RawKeyEventArgs : EventArgs {
		/// <value>
		/// <c>Key</c>: the pressed key
		/// </value>
		public Key Key { get; }

		/// <summary>
		/// The key is set once here and cannot be changed by handlers.
		/// </summary>
		public RawKeyEventArgs(Key key) {
			this.Key = key;
		}
	}
}
