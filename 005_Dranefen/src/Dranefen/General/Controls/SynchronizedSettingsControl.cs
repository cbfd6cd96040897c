using System;
using System.Windows.Forms;

namespace Dranefen.General.Controls
{
    /// <summary>
    /// A control holding settings that tells its owner when one of them changes; the telling can be held back.
    /// </summary>
    public class SynchronizedSettingsControl : UserControl
    {
        private int m_Suspended;
        private int m_SettingsEventDelay;

        /// <summary>Raised when a setting changed, unless events are suspended.</summary>
        public event EventHandler SettingChanged;

        /// <summary>Whether the settings leave things as they are.</summary>
        public virtual bool IsSettingsNeutral
        {
            get { return false; }
        }

        /// <summary>Milliseconds the owner lets pass after a change before it acts on the settings.</summary>
        public int SettingsEventDelay
        {
            get { return m_SettingsEventDelay; }
            set { m_SettingsEventDelay = value; }
        }

        /// <summary>Whether the settings can be set back to their first values.</summary>
        public virtual bool CanResetSettings
        {
            get { return true; }
        }

        /// <summary>Tells the owner that a setting changed.</summary>
        public void InitiateSettingChangedEvent()
        {
            if (m_Suspended == 0)
                OnSettingChanged(this, EventArgs.Empty);
        }

        /// <summary>Holds back <see cref="SettingChanged"/> until <see cref="ResumeEvents()"/>.</summary>
        public void SuspendEvents()
        {
            m_Suspended++;
        }

        /// <summary>Lets <see cref="SettingChanged"/> be raised again.</summary>
        public void ResumeEvents()
        {
            ResumeEvents(false);
        }

        /// <summary>Lets <see cref="SettingChanged"/> be raised again, and raises it now when <paramref name="notify"/>.</summary>
        public void ResumeEvents(bool notify)
        {
            if (m_Suspended > 0)
                m_Suspended--;
            if (notify)
                InitiateSettingChangedEvent();
        }

        protected virtual void OnSettingChanged(object sender, EventArgs e)
        {
            if (SettingChanged != null)
                SettingChanged(sender, e);
        }
    }

    /// <summary>
    /// A settings control whose values can be kept in a <see cref="DialogState"/> and reset.
    /// </summary>
    public class StateEnabledSettingsControl : SynchronizedSettingsControl
    {
        /// <summary>Sets the controls to their first values.</summary>
        public virtual void ResetSettings()
        {
        }

        /// <summary>Returns the values of the controls.</summary>
        public virtual DialogState SaveState()
        {
            return new DialogState();
        }

        /// <summary>Sets the controls to kept values.</summary>
        public virtual void LoadState(DialogState state)
        {
        }
    }
}
