/*
 * Shows a modal message dialog from any thread and returns the button the user chose. Every
 * shorter overload fills in defaults and passes them to the one ten-parameter Show: OK buttons, no
 * icon, Button1 as default, no preview image, and the "apply for all" checkbox hidden. The
 * overloads that take applyForAllText but no flags are the exception: they show the checkbox
 * unchecked. The full Show builds, configures, displays and disposes a MessageBox on the owner's
 * UI thread, using Control.Invoke to get there when called from another thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Dranefen.GUI {

    /// <summary>
    /// Static class of thread-safe simple message boxes.
    /// </summary>
    public static class MsgBox {

        /// <summary>
        /// Has exactly the same parameters, in the same order, as the full Show overload, so Show
        /// can be wrapped in this delegate and run through Control.Invoke. Invoke passes its object
        /// arguments to the delegate by position, so reordering parameters here or in Show would
        /// hand values to the wrong parameters or fail when called.
        /// </summary>
        private delegate DialogResultType ShowHandler(string message, string caption, MessageBoxButtons buttons, string applyForAllText, bool applyForAllInit, bool showApplyForAll, Bitmap previewImage, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Control owner);

        /// <summary>
        /// Displays GUI.MessageBox with OK button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message) => Show(message, String.Empty, MessageBoxButtons.OK, "", false, false, null, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null);

        /// <summary>
        /// Displays GUI.MessageBox with OK button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, Control owner) => Show(message, String.Empty, MessageBoxButtons.OK, "", false, false, null, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, owner);

        /// <summary>
        /// Displays GUI.MessageBox with OK button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption) => Show(message, caption, MessageBoxButtons.OK, "", false, false, null, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null);

        /// <summary>
        /// Displays GUI.MessageBox with OK button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, Control owner) => Show(message, caption, MessageBoxButtons.OK, "", false, false, null, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, owner);

        /// <summary>
        /// Displays GUI.MessageBox with OK button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxIcon icon) => Show(message, caption, MessageBoxButtons.OK, "", false, false, null, icon, MessageBoxDefaultButton.Button1, null);

        /// <summary>
        /// Displays GUI.MessageBox with OK button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxIcon icon, Control owner) => Show(message, caption, MessageBoxButtons.OK, "", false, false, null, icon, MessageBoxDefaultButton.Button1, owner);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons) => Show(message, caption, buttons, "", false, false, null, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, Control owner) => Show(message, caption, buttons, "", false, false, null, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, owner);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => Show(message, caption, buttons, "", false, false, null, icon, MessageBoxDefaultButton.Button1, null);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, Control owner) => Show(message, caption, buttons, "", false, false, null, icon, MessageBoxDefaultButton.Button1, owner);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => Show(message, caption, buttons, "", false, false, null, icon, defaultButton, null);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Control owner) => Show(message, caption, buttons, "", false, false, null, icon, defaultButton, owner);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, Bitmap previewImage) => Show(message, caption, buttons, "", false, false, previewImage, icon, MessageBoxDefaultButton.Button1, null);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, Bitmap previewImage, Control owner) => Show(message, caption, buttons, "", false, false, previewImage, icon, MessageBoxDefaultButton.Button1, owner);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Bitmap previewImage) => Show(message, caption, buttons, "", false, false, previewImage, icon, defaultButton, null);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Bitmap previewImage, Control owner) => Show(message, caption, buttons, "", false, false, previewImage, icon, defaultButton, owner);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, string applyForAllText) => Show(message, caption, buttons, applyForAllText, false, true, null, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, string applyForAllText, Control owner) => Show(message, caption, buttons, applyForAllText, false, true, null, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, owner);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, string applyForAllText, bool applyForAllInit, bool showApplyForAll) => Show(message, caption, buttons, applyForAllText, applyForAllInit, showApplyForAll, null, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, string applyForAllText, bool applyForAllInit, bool showApplyForAll, Control owner) => Show(message, caption, buttons, applyForAllText, applyForAllInit, showApplyForAll, null, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, owner);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, string applyForAllText, bool applyForAllInit, bool showApplyForAll, Bitmap previewImage) => Show(message, caption, buttons, applyForAllText, applyForAllInit, showApplyForAll, previewImage, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, string applyForAllText, bool applyForAllInit, bool showApplyForAll, Bitmap previewImage, Control owner) => Show(message, caption, buttons, applyForAllText, applyForAllInit, showApplyForAll, previewImage, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, owner);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, string applyForAllText, bool applyForAllInit, bool showApplyForAll, Bitmap previewImage, MessageBoxIcon icon, Control owner) => Show(message, caption, buttons, applyForAllText, applyForAllInit, showApplyForAll, previewImage, icon, MessageBoxDefaultButton.Button1, owner);

        /// <summary>
        /// Displays GUI.MessageBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResultType Show(string message, string caption, MessageBoxButtons buttons, string applyForAllText, bool applyForAllInit, bool showApplyForAll, Bitmap previewImage, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, Control owner) {
            // Builds the dialog right here when there is no owner or when we are already on the
            // owner's thread. A null owner skips the thread check entirely, so the dialog is
            // created on whatever thread called Show.
            if (owner == null || !owner.InvokeRequired) {
                // The project's own dialog class from this namespace, which has a public
                // constructor and the extra properties set below.
                var msgbox = new MessageBox();

                // Empty or null text leaves the dialog's own checkbox label unchanged. Every
                // overload that doesn't take applyForAllText passes "", so those calls keep that
                // label.
                if (!String.IsNullOrEmpty(applyForAllText))
                    msgbox.ApplyForAllText = applyForAllText;

                // Sets the checkbox's starting state. After the dialog closes it is not read back
                // here, so only the returned DialogResultType reaches the caller.
                msgbox.ApplyForAllChecked = applyForAllInit;
                // Controls whether the checkbox appears at all. For example, Show(msg, caption,
                // buttons, "Skip all") passes true here and false above, so the box is shown
                // unchecked.
                msgbox.ShowApplyForAll = showApplyForAll;

                // Overloads without a caption pass String.Empty or "", so those dialogs get an
                // empty title.
                msgbox.Title = caption;
                // Null unless an overload that takes a Bitmap was used, so the dialog must accept
                // having no preview image.
                msgbox.MessagePreviewImage = previewImage;
                // MessageBoxIcon.None is the default from every overload that takes no icon.
                msgbox.Icon = icon;

                // The buttons are set before DefaultButton. MessageBoxDefaultButton picks a button
                // by position (Button1, Button2 and so on), so it applies to the buttons set here.
                // For example, with YesNo and Button2, No is the default.
                msgbox.SetButtons(buttons);
                msgbox.DefaultButton = defaultButton;
                // The message text is the last property set before the dialog is shown.
                msgbox.Message = message;

                // Blocks until the user closes the dialog, then returns their choice. Owner may be
                // null here, and is always a control whose thread is the current one when not
                // null.
                var result = msgbox.ShowDialogForm(owner);

                // Disposes the form once its result has been read. Each call creates its own
                // dialog, so nothing is reused between calls.
                msgbox.Dispose();

                // Returns the result that was read before the dispose, so it does not depend on
                // the disposed form.
                return result;
            }

            // Runs this same method on the owner's UI thread and waits for it to finish. On that
            // thread InvokeRequired is false, so the nested call takes the direct branch above.
            // Invoke returns the result boxed as object, and it is cast back to DialogResultType
            // here. For example, a worker calls Show("Done", form); Invoke moves the call to
            // form's thread, the dialog runs there, and the worker then receives the button the
            // user chose.
            return (DialogResultType)owner.Invoke(new ShowHandler(Show),
                                                  message, caption, buttons, applyForAllText,
                                                  applyForAllInit, showApplyForAll, previewImage,
                                                  icon, defaultButton, owner);
        }
    }
}
