using System;

namespace Dranefen.GUI {
	public sealed partial class RadioButton {
		/// <summary>
		/// Handles the change of the Checked property.
		/// </summary>
		public delegate void CheckedChangedHandler(object sender, EventArgs e);

		public RadioButton() {
			m_RadioImage = new SolidImageStructure();
		}
	}
}
