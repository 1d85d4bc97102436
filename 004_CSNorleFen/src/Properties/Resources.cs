/*
 * Gives typed access to the embedded bitmaps. A single ResourceManager is created on first use and
 * then reused. Each property asks it for its key, with the optional Culture override, and casts
 * the result to Bitmap.
 */
namespace CS.NorleFen.Properties
{
    /// <summary>
    /// Strongly-typed access to Resources.resx in the style of a generated Resources.Designer.cs.
    /// The file is named Resources.cs so that the build names the embedded resource
    /// "CS.NorleFen.Properties.Resources" after this class. Every bitmap in the .resx is a blank
    /// placeholder.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        /// <summary>
        /// Stays null until the first read of ResourceManager, then holds the one manager that
        /// every property uses.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null unless a caller sets Culture. Passing null to GetObject makes the manager use the
        /// current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Builds the manager lazily on first access. Its base name must equal the embedded
                // resource name, or every lookup fails with MissingManifestResourceException.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CS.NorleFen.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            // Setting this changes which culture every later property read asks for. Images
            // already fetched are not affected.
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap AI_openProject_normal
        {
            get
            {
                // Each property repeats this lookup on every read, with no caching at this level.
                // A key absent from the .resx returns null, and an entry of another type throws
                // InvalidCastException at the cast.
                object obj = ResourceManager.GetObject("AI_openProject_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Arrow_Next_Disable
        {
            get
            {
                // Lookup is by the exact string, case included. Renaming an entry in the .resx
                // without changing its string here makes the property return null.
                object obj = ResourceManager.GetObject("Arrow_Next_Disable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Arrow_Next_Normal
        {
            get
            {
                object obj = ResourceManager.GetObject("Arrow_Next_Normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Arrow_Pre_Disable
        {
            get
            {
                object obj = ResourceManager.GetObject("Arrow_Pre_Disable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Arrow_Pre_Normal
        {
            get
            {
                object obj = ResourceManager.GetObject("Arrow_Pre_Normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap EN_Normal
        {
            get
            {
                object obj = ResourceManager.GetObject("EN_Normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Entrance_0_Buttons
        {
            get
            {
                object obj = ResourceManager.GetObject("Entrance_0_Buttons", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Frame_5_Updated
        {
            get
            {
                object obj = ResourceManager.GetObject("Frame_5_Updated", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Logistic_ScoreBar_5C
        {
            get
            {
                // The key string and the property name are written separately. Keeping them
                // identical lets a missing image be traced by searching for either one.
                object obj = ResourceManager.GetObject("Logistic_ScoreBar_5C", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Message_NoSMS
        {
            get
            {
                object obj = ResourceManager.GetObject("Message_NoSMS", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Message_NoSMS_Disable
        {
            get
            {
                object obj = ResourceManager.GetObject("Message_NoSMS_Disable", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Message_NoSMS_HL
        {
            get
            {
                object obj = ResourceManager.GetObject("Message_NoSMS_HL", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Message_SMS
        {
            get
            {
                object obj = ResourceManager.GetObject("Message_SMS", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Message_SMS_HL
        {
            get
            {
                object obj = ResourceManager.GetObject("Message_SMS_HL", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap OK_H
        {
            get
            {
                object obj = ResourceManager.GetObject("OK_H", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap OK_O
        {
            get
            {
                object obj = ResourceManager.GetObject("OK_O", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap P1
        {
            get
            {
                object obj = ResourceManager.GetObject("P1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap P2
        {
            get
            {
                object obj = ResourceManager.GetObject("P2", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap P3
        {
            get
            {
                object obj = ResourceManager.GetObject("P3", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap P4
        {
            get
            {
                object obj = ResourceManager.GetObject("P4", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Play
        {
            get
            {
                // Because Resources is internal, these images are reachable only from this
                // assembly and from the test assembly named in InternalsVisibleTo.
                object obj = ResourceManager.GetObject("Play", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap PP
        {
            get
            {
                object obj = ResourceManager.GetObject("PP", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap PPU
        {
            get
            {
                object obj = ResourceManager.GetObject("PPU", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Quit_H
        {
            get
            {
                object obj = ResourceManager.GetObject("Quit_H", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Quit_O
        {
            get
            {
                object obj = ResourceManager.GetObject("Quit_O", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Stop
        {
            get
            {
                object obj = ResourceManager.GetObject("Stop", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap tick
        {
            get
            {
                // Property names follow the .resx keys as they are spelled, lower-case first
                // letter included, so the designer-style mapping stays one to one.
                object obj = ResourceManager.GetObject("tick", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Undo_H
        {
            get
            {
                object obj = ResourceManager.GetObject("Undo_H", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap Undo_O
        {
            get
            {
                object obj = ResourceManager.GetObject("Undo_O", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_in_normal
        {
            get
            {
                object obj = ResourceManager.GetObject("zoom_in_normal", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap zoom_out_hightlight
        {
            get
            {
                // The last property, like the rest, returns a value typed as Bitmap, so callers
                // can pass it straight to an Image property.
                object obj = ResourceManager.GetObject("zoom_out_hightlight", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
