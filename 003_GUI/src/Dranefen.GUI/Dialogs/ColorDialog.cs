namespace Dranefen.GUI.Dialogs
{
    /// <summary>
    /// Colour dialog that can share its custom colours with every other one of the program.
    /// </summary>
    public class ColorDialog : System.Windows.Forms.ColorDialog
    {
        /// <summary>
        /// Custom colours shared by the dialogs that call <see cref="UseGlobalCustomColors"/>.
        /// </summary>
        public static int[] GlobalCustomColors = new int[0];

        private bool m_UseGlobalCustomColors;

        /// <summary>
        /// Shows the shared custom colours and keeps the ones the user makes.
        /// </summary>
        public void UseGlobalCustomColors()
        {
            m_UseGlobalCustomColors = true;
            if (GlobalCustomColors != null)
                CustomColors = GlobalCustomColors;
        }

        protected override bool RunDialog(System.IntPtr hwndOwner)
        {
            bool result = base.RunDialog(hwndOwner);
            if (result && m_UseGlobalCustomColors)
                GlobalCustomColors = CustomColors;
            return result;
        }
    }
}
