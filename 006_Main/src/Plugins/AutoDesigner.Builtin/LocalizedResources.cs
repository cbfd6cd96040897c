/*
 * Lazily builds one ResourceManager over the "ResourceAccess.LocalizedResources" resources
 * embedded in this assembly, and offers loaders that fetch two bitmaps and one string from it.
 * Each loader turns a literal into a resource key with Utilities.DecodeBase64Unicode and looks it
 * up under the culture held in Culture. Set Culture before calling a loader if lookups should use
 * a specific culture.
 */
namespace ResourceAccess {
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class LocalizedResources {
        
        /// <summary>
        /// Stays null until Manager is first read, then holds the single cached manager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Passed to every lookup; while it is null, ResourceManager uses the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal LocalizedResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // There is no lock, so two threads arriving together may each build a manager; the
                // last assignment is kept, and both read the same resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's full name, or later lookups
                    // throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager e = new global::System.Resources.ResourceManager("ResourceAccess.LocalizedResources", typeof(LocalizedResources).Assembly);
                    resourceMan = e;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return resourceCulture;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                resourceCulture = value;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadBitmap() {
            object e = Manager.GetObject(global::Utilities.DecodeBase64Unicode("bAQ7uH3ua"), resourceCulture);
            // GetObject returns null for a missing key, and the cast then yields null; a stored
            // object of another type throws InvalidCastException.
            return ((global::System.Drawing.Bitmap)(e));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Drawing.Bitmap LoadPreviewBitmap() {
            object e = Manager.GetObject(global::Utilities.DecodeBase64Unicode("QgB1AHMAaQBuAGUAcwBzAEMAYQByAGQAcwBfAEkAbABsAHUAcwB0AHIAYQB0AGkAbwBuAHMAXwBTAGkAbQBwAGwAZQBfAFMAbQBhAGwAbABQAHIAZQB2AGkAZQB3AA=="), resourceCulture);
            return ((global::System.Drawing.Bitmap)(e));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetTextResource() {
            // GetString returns null for a missing key and throws InvalidOperationException if the
            // stored value is not a string.
            return Manager.GetString(global::Utilities.DecodeBase64Unicode("QgB1AHMAaQBuAGUAcwBzAEMAYQByAGQAcwBfAEkAbABsAHUAcwB0AHIAYQB0AGkAbwBuAHMAXwBTAGkAbQBwAGwAZQBfAFQAZQBtAHAAbABhAHQAZQA="), resourceCulture);
        }
    }
}
