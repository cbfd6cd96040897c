/*
 * Shows one message at a time from a list of strings, rotating to the next on each tick of a
 * Windows Forms timer. Add and remove calls edit the list and switch the timer on or off as the
 * list fills or empties. The timer tick and the optional click and wheel navigation all move a
 * shared index and then call UpdateText, which clamps that index and writes the label. An empty
 * list always shows the "..." placeholder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Dranefen.GUI {

    public sealed class MultiMessage : UserControl {

        /// <summary>
        /// Holds the messages as strings in insertion order; duplicates are allowed and each copy
        /// takes its own turn in the rotation.
        /// </summary>
        private ArrayList messageCollection = new ArrayList();

        /// <summary>
        /// Position of the shown message; it can fall out of range after removals, and UpdateText
        /// clamps it before any read.
        /// </summary>
        private int index;
        private bool enableNavigation;
        
        /// <summary>
        /// Owns the timer, so disposing the control also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label messageLabel;
        private Timer showTimer;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddMessage(string message) {
            messageCollection.Add(message);
            if (this.showTimer.Enabled == false) {
                this.showTimer.Enabled = true;
            }
            if (messageCollection.Count == 1) {
                this.ForceShow();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveMessage(string message) {
            if (messageCollection.Contains(message) == false) {
                return;
            }
            messageCollection.Remove(message);
            if (messageCollection.Count == 0) {
                this.showTimer.Enabled = false;
                this.messageLabel.Text = "...";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveMessage(int index) {
            if (index < 0 || index >= this.messageCollection.Count) {
                return;
            }
            this.messageCollection.RemoveAt(index);
            if (this.messageCollection.Count == 0) {
                this.showTimer.Enabled = false;
                this.messageLabel.Text = "...";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Clear() {
            this.messageCollection.Clear();
            index = 0;
            this.showTimer.Enabled = false;
            this.messageLabel.Text = "...";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ForceShow() {
            this.showTimer.Stop();
            this.UpdateText();
            this.showTimer.Start();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void timer_Tick(object sender, EventArgs e) {
            this.IterateMessages(MessageSteps.Next);
            this.UpdateText();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateText() {
            // Clamps into 0..Count-1, e.g. Count 3 and index 5 gives min(5,2)=2. With an empty
            // list min gives -1, which max raises to 0, so the index is reset before the empty
            // check.
            index = Math.Max(Math.Min(index, this.messageCollection.Count - 1), 0);
            if (messageCollection.Count == 0) {
                messageLabel.Text = "...";
                showTimer.Enabled = false;
                return;
            }
            messageLabel.Text = (string)messageCollection[index];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void IterateMessages(MessageSteps step) {
            switch (step) {
            case MessageSteps.Previous:
                index--;
                if (index < 0) {
                    index = (messageCollection.Count - 1);
                }
                break;
            case MessageSteps.Next:
                index++;
                if (index == messageCollection.Count) {
                    index = 0;
                }
                break;
            }
        }

        /// <summary>
        /// Milliseconds between rotations; the default set in InitializeComponent is 3000. Windows
        /// Forms rejects values below 1.
        /// </summary>
        public int Interval {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.showTimer.Interval;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.showTimer.Interval = value;
            }
        }

        public ContentAlignment TextAlign {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.messageLabel.TextAlign;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.messageLabel.TextAlign = value;
            }
        }

        public bool EnableNavigation {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.enableNavigation;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // The hand cursor tells the user the label can be clicked.
                this.enableNavigation = value;
                this.messageLabel.Cursor = this.enableNavigation ? Cursors.Hand : Cursors.Default;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void messageLabel_MouseClick(object sender, MouseEventArgs e) {
            if (messageCollection == null || messageCollection.Count == 0) {
                return;
            }
            if (enableNavigation == false) {
                return;
            }
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right) {
                return;
            }
            this.showTimer.Stop();
            switch (e.Button) {
            case MouseButtons.Left:
                this.IterateMessages(MessageSteps.Next);
                break;
            case MouseButtons.Right:
                this.IterateMessages(MessageSteps.Previous);
                break;
            }
            this.UpdateText();
            this.showTimer.Start();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MultiMessage_MouseWheel(object sender, MouseEventArgs e) {
            if (messageCollection == null || messageCollection.Count == 0) {
                return;
            }
            if (enableNavigation == false) {
                return;
            }
            if (e.Delta == 0) {
                return;
            }
            this.showTimer.Stop();
            if (e.Delta < 0) {
                this.IterateMessages(MessageSteps.Previous);
            } else {
                this.IterateMessages(MessageSteps.Next);
            }
            this.UpdateText();
            this.showTimer.Start();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a label that fills the control, starting with the "..." placeholder and a hand
        /// cursor. It attaches the click and wheel handlers to the label, and registers the timer
        /// in components with a 3000 ms interval and the tick handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.messageLabel = new Label();
            this.showTimer = new Timer(this.components);
            this.SuspendLayout();
            this.messageLabel.Cursor = Cursors.Hand;
            this.messageLabel.Dock = DockStyle.Fill;
            this.messageLabel.Location = new System.Drawing.Point(0, 0);
            this.messageLabel.Name = "";
            this.messageLabel.Size = new System.Drawing.Size(200, 30);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "...";
            this.messageLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.messageLabel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MultiMessage_MouseWheel);
            this.messageLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.messageLabel_MouseClick);
            this.showTimer.Interval = 3000;
            this.showTimer.Tick += new System.EventHandler(this.timer_Tick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.messageLabel);
            this.Name = "";
            this.Size = new System.Drawing.Size(200, 30);
            this.ResumeLayout(false);
        }
    }
}
