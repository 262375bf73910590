/*
 * Gives code outside the assembly read access to the label type ramp. Each public property returns
 * the matching internal DSLabelsStyles field, so every caller gets the same shared Style
 * reference. Button styles are not exposed here.
 */
using Xamarin.Forms;
using NormeZo.UIComponents.Views.Labels;

namespace NormeZo.UIComponents.DesignSystem.Styles
{
    public static class DSStyles
    {
        /// <summary>
        /// Each getter is a plain pass-through. A new ramp entry added to DSLabelsStyles needs a
        /// matching property here before other assemblies can reach it.
        /// </summary>
        public static Style DS_BASELABEL_LARGE_TITLE {
            get {
                return DSLabelsStyles.LARGE_TITLE;
            }
        }

        public static Style DS_BASELABEL_TITLE_1 {
            get {
                return DSLabelsStyles.TITLE_1;
            }
        }

        public static Style DS_BASELABEL_TITLE_2 {
            get {
                return DSLabelsStyles.TITLE_2;
            }
        }
        public static Style DS_BASELABEL_TITLE_3 {
            get {
                return DSLabelsStyles.TITLE_3;
            }
        }

        public static Style DS_BASELABEL_HEADLINE {
            get {
                return DSLabelsStyles.HEADLINE;
            }
        }

        public static Style DS_BASELABEL_BODY{
            get {
                return DSLabelsStyles.BODY;
            }
        }

        public static Style DS_BASELABEL_CALLOUT {
            get {
                return DSLabelsStyles.CALLOUT;
            }
        }

        public static Style DS_BASELABEL_SUBHEAD {
            get {
                return DSLabelsStyles.SUBHEAD;
            }
        }

        public static Style DS_BASELABEL_FOOTNOTE {
            get {
                return DSLabelsStyles.FOOTNOTE;
            }
        }


        /// <summary>
        /// CAPTION closes the list, and the ten properties map one to one onto the ten
        /// DSLabelsStyles fields.
        /// </summary>
        public static Style DS_BASELABEL_CAPTION {
            get {
                return DSLabelsStyles.CAPTION;
            }
        }
    }
}
