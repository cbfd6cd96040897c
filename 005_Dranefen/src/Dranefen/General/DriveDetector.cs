using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Dranefen.General
{
    /// <summary>
    /// Tells when a drive (a memory card, a USB disk, a CD) is inserted or removed, from the device messages
    /// Windows sends to a window. Other systems send no such messages, so there it never fires.
    /// </summary>
    public class DriveDetector
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_VOLUME = 0x00000002;

        private readonly Control m_Owner;

        /// <summary>Creates a detector for the messages of the given window.</summary>
        public DriveDetector(Control owner)
        {
            m_Owner = owner;
        }

        /// <summary>Raised when a drive was inserted.</summary>
        public event DriveDetectorEventHandler DeviceArrived;

        /// <summary>Raised when a drive was removed.</summary>
        public event DriveDetectorEventHandler DeviceRemoved;

        /// <summary>Reads a message the window received.</summary>
        public void WndProc(ref Message m)
        {
            if (m.Msg != WM_DEVICECHANGE || m.LParam == IntPtr.Zero)
                return;

            int eventType = m.WParam.ToInt32();
            if (eventType != DBT_DEVICEARRIVAL && eventType != DBT_DEVICEREMOVECOMPLETE)
                return;
            if (Marshal.ReadInt32(m.LParam, 4) != DBT_DEVTYP_VOLUME)
                return;

            int unitMask = Marshal.ReadInt32(m.LParam, 12);
            for (int unit = 0; unit < 26; unit++)
            {
                if ((unitMask & (1 << unit)) == 0)
                    continue;

                DriveDetectorEventArgs e = new DriveDetectorEventArgs((char)('A' + unit) + @":\");
                DriveDetectorEventHandler handler = eventType == DBT_DEVICEARRIVAL ? DeviceArrived : DeviceRemoved;
                if (handler != null)
                    handler(m_Owner, e);
            }
        }
    }

    /// <summary>
    /// Names the drive that was inserted or removed.
    /// </summary>
    public class DriveDetectorEventArgs : EventArgs
    {
        private readonly string m_Drive;

        public DriveDetectorEventArgs(string drive)
        {
            m_Drive = drive;
        }

        /// <summary>The drive's root, e.g. "E:\".</summary>
        public string Drive
        {
            get { return m_Drive; }
        }

        /// <summary>Set by a handler to be told before the drive is removed.</summary>
        public bool HookQueryRemove;
    }

    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);
}
