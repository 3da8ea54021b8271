using System;

namespace TTS_Maestro.Models {
	/// <value>
    /// <c>RawKeyEventHandler</c>: Delegate definition for the hardware hook
    /// </value>
	public delegate void RawKeyEventHandler(object sender, RawKeyEventArgs args);
}
