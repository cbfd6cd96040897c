/*
 * Shows or hides another control when clicked, and draws an arrow that points the way that control
 * collapses. The Control setter subscribes to the target's VisibleChanged event, so both clicks
 * and outside changes to visibility rerun the resize logic. HideDirection is read from the
 * target's Dock when it is docked to an edge. That direction then chooses the arrow image and,
 * with AutoSize on, a fixed thin strip size. Text, alignment, trimming and push-state properties
 * are pinned to fixed values and hidden from the designer.
 */
namespace Dranefen.GUI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    #pragma warning disable IDE1006 // Naming Styles
    #pragma warning disable IDE0090 // Use 'new(...)'
    #pragma warning disable IDE0079 // Remove unnecessary suppression
    #pragma warning disable IDE0041 // Use 'is null' check
    #pragma warning disable IDE0049 // Use language keywords instead of framework type names for type references
    #pragma warning disable IDE0029 // Use coalesce expression
    #pragma warning disable IDE0028 // Use collection initializers

    /// <summary>
    /// Overrides members of the base button so that its image, size, skin path and click behaviour
    /// follow the target control.
    /// </summary>
    public sealed class ControlHider : Dranefen.GUI.Button 
    {
        // FIELDS -----------------------------------------------------------------------

        private Control control;

        /// <summary>
        /// Stored direction, used when there is no target or the target's Dock is None or Fill.
        /// </summary>
        private HideDirectionTypes hideDirection;

        /// <summary>
        /// Fallback returned by DefaultSkinPath when no inherited skin path applies.
        /// </summary>
        private string defaultSkinPath;

        /// <summary>
        /// Backing value for AutoSize; when true, OnResize forces the strip size.
        /// </summary>
        private bool autoSize;

        // PROPERTIES -------------------------------------------------------------------

        public Control Control
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.control;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stops the hider from targeting itself, which would make a click toggle its own
                // visibility.
                if (value != this) 
                {
                    this.control = value;

                    if (this.control != null)
                    {
                        // Lets the hider react when the target is shown or hidden by other code,
                        // not just by its own click.
                        this.control.VisibleChanged += new EventHandler(this.OnControlVisibleChanged);
                    }

                    // Resizes and repaints at once, because the direction and the arrow both
                    // depend on the new target.
                    this.OnResize(EventArgs.Empty);
                    this.Invalidate();
                }
                else
                {
                    // Throws a plain Exception whose message comes from c.v applied to the encoded
                    // argument.
                    throw new Exception(c.v("QwBvAG4AdAByAG8AbAAgAGgAaQBkAGUAcgAgAGMAYQBuAG4AbwB0ACAAaABpAGQAZQAgAGkAdABzAGUAbABmAA=="));
                }
            }
        }


        [Browsable(false)]
        [DefaultValue(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool EnablePushState
        {
            // Push state is disabled and the setter discards values, so the hider always acts as a
            // momentary button.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return false; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { }
        }


        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Pushed
        {
            // Passes straight through to the base; the attributes hide it from the designer.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return base.Pushed; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { base.Pushed = value; }
        }


        [Browsable(false)]
        public override Image Image
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // With a target, the arrow depends on visibility: while visible it points in the
                // hide direction, and once hidden it flips. Example: a target docked Left and
                // visible shows the Left arrow, and after a click hides it, the Right arrow.
                if (this.Control != null)
                {
                    switch (this.HideDirection)
                    {
                        case HideDirectionTypes.Up:
                            return this.Control.Visible ? Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Up : Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Down;

                        case HideDirectionTypes.Down:
                            return this.Control.Visible ? Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Down : Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Up;

                        case HideDirectionTypes.Left:
                            return this.Control.Visible ? Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Left : Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Right;

                        case HideDirectionTypes.Right:
                            return this.Control.Visible ? Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Right : Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Left;
                    }
                }

                // Without a target there is no visibility to reflect, so the arrow simply matches
                // the direction.
                switch (this.HideDirection)
                {
                    case HideDirectionTypes.Up:
                        return Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Up;

                    case HideDirectionTypes.Down:
                        return Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Down;

                    case HideDirectionTypes.Left:
                        return Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Left;

                    case HideDirectionTypes.Right:
                        return Dranefen.Skin.Skin.Skin_Graphics_ControlHider_Right;
                }
                
                // Reached when HideDirection holds a value outside the four named members.
                return null;
            }
            // Assignments are dropped because the image is always computed from direction and
            // visibility.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { }
        }


        [DefaultValue(typeof(HideDirectionTypes), "Left")]
        public HideDirectionTypes HideDirection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // An edge dock overrides the stored value: Top gives Up, Bottom gives Down, Left
                // gives Left and Right gives Right. Fill and None fall through to the field.
                if (this.Control != null)
                {
                    switch (this.Control.Dock)
                    {
                        case DockStyle.Top:
                            return HideDirectionTypes.Up;

                        case DockStyle.Bottom:
                            return HideDirectionTypes.Down;

                        case DockStyle.Left:
                            return HideDirectionTypes.Left;

                        case DockStyle.Right:
                            return HideDirectionTypes.Right;
                    }
                }

                return this.hideDirection;
            }
            // The stored value takes effect only while the target is absent or not docked to an
            // edge.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { this.hideDirection = value; }
        }


        [Browsable(false)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override StringAlignment ImageAlignment
        {
            // Always reports centered and drops assignments, so the arrow stays centered.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return StringAlignment.Center; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { }
        }


        [Browsable(false)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override ContentAlignment TextAlign
        {
            // The getter always reports MiddleCenter, but the setter still forwards to the base,
            // so the base keeps whatever was assigned.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return ContentAlignment.MiddleCenter; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { base.TextAlign = value; }
        }


        [Browsable(false)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text
        {
            // Always empty and assignments dropped, so the hider shows no caption beside the
            // arrow.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return string.Empty; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { }
        }


        [Browsable(false)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override StringTrimming TextTrimming
        {
            // Pinned to no trimming, since there is never text to trim.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return StringTrimming.None; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { }
        }


        [DefaultValue(true)]
        public override bool AutoSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.autoSize;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Reapplies sizing immediately so the new setting takes effect without waiting for
                // a resize.
                this.autoSize = value;
                this.OnResize(EventArgs.Empty);
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnResize(EventArgs e)
        {
            // Up or Down means the target sits above or below, so the hider becomes a horizontal
            // strip of 60 by 9. Left or Right gives a vertical strip of 9 by 60. Example: a target
            // docked Left makes the hider 9 wide and 60 tall.
            if (this.AutoSize)
            {
                switch (this.HideDirection)
                {
                    case HideDirectionTypes.Up:
                    case HideDirectionTypes.Down:

                        // Assigning Size here raises a nested resize when the size changes. That
                        // nested pass assigns the same size, which changes nothing, so the
                        // recursion stops after one level.
                        this.Size = new Size(60, 9);

                        break;

                    case HideDirectionTypes.Left:
                    case HideDirectionTypes.Right:

                        this.Size = new Size(9, 60);

                        break;
                }
            }

            // Runs after the size is fixed, so the base handling sees the final dimensions.
            base.OnResize(e);
        }


        #region - Public Override

        // OVERRIDE BASE METHODS --------------------------------------------------------

        protected override string DefaultSkinPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // With Inherit, the hosting SkinnedForm's IconButton path wins when it is
                // non-empty. Off a form, FindForm gives no SkinnedForm, the pattern fails and the
                // field is used.
                if (this.SkinType == Dranefen.GUI.SkinType.Inherit)
                {
                    if (this.FindForm() is SkinnedForm skinnedForm)
                    {
                        if (!string.IsNullOrEmpty(skinnedForm.SkinDesign.IconButton.Path))
                        {
                            return skinnedForm.SkinDesign.IconButton.Path;
                        }
                    }
                }

                // Used for any skin type other than Inherit, or when no inherited path is found.
                return this.defaultSkinPath;
            }
        }

        #endregion


        // CONSTANTS AND ENUMERATIONS ---------------------------------------------------
        public enum HideDirectionTypes
        {
            /// <summary>
            /// Up is the first member, so it is the value of an enum field never assigned.
            /// </summary>
            Up,
            Down,
            Left,
            Right
        }

        // OVERRIDDEN METHODS -----------------------------------------------------------

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnControlVisibleChanged(object sender, EventArgs e)
        {
            // Reruns the sizing and base resize handling whenever the target's visibility changes.
            this.OnResize(EventArgs.Empty);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnClick(EventArgs e)
        {
            // Base click runs first, so Click handlers still see the target's visibility from
            // before the toggle.
            base.OnClick(e);

            // Skipped when there is no target or while IsMouseDown is true; otherwise each click
            // flips the target's visibility.
            if (this.Control != null && !this.IsMouseDown)
            {
                this.Control.Visible = !this.Control.Visible;
            }
        }
    }
}
