/*
 * Exposes a fixed set of Xamarin.Forms Style objects as static fields, each one produced by a
 * single BuildStyle call that receives the running application's resource dictionary and a string
 * key. Each key is a prefix constant from the aliased Constants.Styles type, a hyphen, and then
 * the field's own name taken through nameof, so a field's name and its resource key are bound
 * together. The fields get their values during the class's static initialization, in the order
 * they are written, and every one of them reads Application.Current at that moment. The class must
 * therefore not be touched before the application object exists, or the first dereference of a
 * null Application.Current aborts the whole initialization.
 */
using Xamarin.Forms;
using DotNetConstants = Pens.Conventions.Constants;

namespace prinevio.Sources.Pages.Constants
{
    public static partial class StylesConstants
    {
        #region On CSS Font Family Styles

        /// <summary>
        /// Uses the FONT_FAMILY_STYLE prefix rather than CSS_STYLE, so its key is that prefix, a
        /// hyphen, then FONT_FAMILY_LIGHT_ITALIC. As the first initializer in this declaration, it
        /// is the first to read Application.Current.Resources. If Application.Current is null here,
        /// the runtime wraps the failure in a TypeInitializationException and raises it again on
        /// every later use of the class.
        /// </summary>
        public static readonly Style FONT_FAMILY_LIGHT_ITALIC = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.FONT_FAMILY_STYLE}-{nameof(FONT_FAMILY_LIGHT_ITALIC)}");

        /// <summary>
        /// Shares the font-family prefix with the field above and differs only in the nameof
        /// suffix, so the two fields ask for separate keys and never share a Style instance through
        /// this code.
        /// </summary>
        public static readonly Style FONT_FAMILY_MEDIUM_ITALIC = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.FONT_FAMILY_STYLE}-{nameof(FONT_FAMILY_MEDIUM_ITALIC)}");

        #endregion

        #region Separator

        /// <summary>
        /// Shows the key rule used from here to the end: nameof(SEPARATOR) yields the text
        /// SEPARATOR, so the key passed is the CSS_STYLE constant followed by -SEPARATOR. Renaming
        /// this field changes the key it asks for, so a rename has to be matched wherever that key
        /// is defined.
        /// </summary>
        public static readonly Style SEPARATOR = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(SEPARATOR)}");

        #endregion

        #region Navigation Bars

        public static readonly Style WHITE_NAVIGATION_BAR_SEPARATOR = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(WHITE_NAVIGATION_BAR_SEPARATOR)}");

        public static readonly Style HEADER_NAVBAR_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(HEADER_NAVBAR_TEXT)}");

        /// <summary>
        /// EMPTY_NAVIGATION_BAR and NAVIGATION_BAR below are built from independent keys. Their
        /// shared name stem plays no part in the lookup, so neither entry falls back to the other.
        /// </summary>
        public static readonly Style EMPTY_NAVIGATION_BAR = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(EMPTY_NAVIGATION_BAR)}");

        public static readonly Style NAVIGATION_BAR = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(NAVIGATION_BAR)}");

        public static readonly Style NAVIGATION_BAR_MODAL = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(NAVIGATION_BAR_MODAL)}");

        public static readonly Style DAC_NAVIGATION_BAR = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_NAVIGATION_BAR)}");

        public static readonly Style WHITE_HEADER_NAVBAR_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(WHITE_HEADER_NAVBAR_TEXT)}");

        public static readonly Style EMPTY_WHITE_NAVIGATION_BAR = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(EMPTY_WHITE_NAVIGATION_BAR)}");

        public static readonly Style WHITE_NAVIGATION_BAR = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(WHITE_NAVIGATION_BAR)}");

        /// <summary>
        /// Unlike its neighbours, this field is not readonly. Any code can assign a different Style
        /// to it at run time, and every read after that assignment sees the new value. The starting
        /// value still follows the same key rule, with nameof giving
        /// NAVIGATION_BAR_WITH_SUBTITLE_TITLE_STYLE.
        /// </summary>
        public static Style NAVIGATION_BAR_WITH_SUBTITLE_TITLE_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(NAVIGATION_BAR_WITH_SUBTITLE_TITLE_STYLE)}");

        /// <summary>
        /// Also writable. Assigning it leaves the title style above unchanged, because each field
        /// holds its own reference and nothing here links the two.
        /// </summary>
        public static Style NAVIGATION_BAR_WITH_SUBTITLE_SUBTITLE_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(NAVIGATION_BAR_WITH_SUBTITLE_SUBTITLE_STYLE)}");

        /// <summary>
        /// The trailing _STYLE belongs to the field name and so also to the key, which ends in
        /// -NAVIGATION_BAR_WITH_SUBTITLE_HELP_BUTTON_STYLE. Dropping the suffix from the name would
        /// ask for a different entry.
        /// </summary>
        public static readonly Style NAVIGATION_BAR_WITH_SUBTITLE_HELP_BUTTON_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(NAVIGATION_BAR_WITH_SUBTITLE_HELP_BUTTON_STYLE)}");

        public static readonly Style NAVIGATION_BAR_WITH_SUBTITLE_AND_STEP_BAR_AND_HELP_ICON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(NAVIGATION_BAR_WITH_SUBTITLE_AND_STEP_BAR_AND_HELP_ICON)}");

        public static readonly Style SUB_TITLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(SUB_TITLE)}");

        public static readonly Style SUB_TITLE_LIGHT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(SUB_TITLE_LIGHT)}");

        #endregion

        #region Content

        /// <summary>
        /// The regions only group the source. A field's key is its prefix plus its name, so moving
        /// a field to another region changes nothing, while renaming it does.
        /// </summary>
        public static readonly Style CONTENT_SIMPLE_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(CONTENT_SIMPLE_TEXT)}");
        
        public static readonly Style TIPS_SIMPLE_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(TIPS_SIMPLE_TEXT)}");
		
        public static readonly Style TIPS_WARNING_SIMPLE_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(TIPS_WARNING_SIMPLE_TEXT)}");
        
        /// <summary>
        /// Ends in CONTENTVIEW, written as one word, so the key does too. The name says nothing
        /// about the control type; the Style's target type comes from whatever BuildStyle returns
        /// for the key.
        /// </summary>
        public static readonly Style TIPS_WARNING_WHITE_BUTTON_LIKE_CONTENTVIEW = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(TIPS_WARNING_WHITE_BUTTON_LIKE_CONTENTVIEW)}");

        public static readonly Style TIPS_WARNING_WHITE_BUTTON_LIKE_LABEL = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(TIPS_WARNING_WHITE_BUTTON_LIKE_LABEL)}");

        /// <summary>
        /// The disabled look is a separate key and is not derived from CONTENT_SIMPLE_TEXT in this
        /// code. A view changes state here only by being given this other field.
        /// </summary>
        public static readonly Style CONTENT_SIMPLE_TEXT_DISABLED = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(CONTENT_SIMPLE_TEXT_DISABLED)}");

        public static readonly Style CONTENT_BOLD_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(CONTENT_BOLD_TEXT)}");

        public static readonly Style CONTENT_BOLD_TEXT_DISABLED = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(CONTENT_BOLD_TEXT_DISABLED)}");

        public static readonly Style FIELD_TITLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(FIELD_TITLE)}");

        public static readonly Style ERROR_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ERROR_TEXT)}");

        /// <summary>
        /// Last field of the content group. Like the rest, it is computed once during type
        /// initialization and then keeps that same reference for the life of the process, because
        /// it is readonly.
        /// </summary>
        public static readonly Style CONNECTED_STATUS_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(CONNECTED_STATUS_TEXT)}");
        #endregion

        #region JobProfile

        /// <summary>
        /// The JobProfile fields carry a JOB_PROFILE_ stem only because it is part of their names.
        /// The passed key is, for example, the CSS_STYLE constant followed by
        /// -JOB_PROFILE_PAGE_TITLE.
        /// </summary>
        public static readonly Style JOB_PROFILE_PAGE_TITLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(JOB_PROFILE_PAGE_TITLE)}");

        public static readonly Style JOB_PROFILE_HEADER_LABEL = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(JOB_PROFILE_HEADER_LABEL)}");

        public static readonly Style JOB_PROFILE_SECTION_TITLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(JOB_PROFILE_SECTION_TITLE)}");

        public static readonly Style JOB_PROFILE_SECTION_LABEL = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(JOB_PROFILE_SECTION_LABEL)}");

        #endregion

        #region Fields

        public static readonly Style PICKER_FIELD = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(PICKER_FIELD)}");

        /// <summary>
        /// ENTRY_FIELD and DAC_ATTRIBUTE_ENTRY_FIELD below have unrelated keys. Sharing a suffix
        /// gives the second no link to the first.
        /// </summary>
        public static readonly Style ENTRY_FIELD = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ENTRY_FIELD)}");

        public static readonly Style DAC_ATTRIBUTE_ENTRY_FIELD = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ATTRIBUTE_ENTRY_FIELD)}");
        
        public static readonly Style DATE_PICKER_FIELD = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DATE_PICKER_FIELD)}");
        
        public static readonly Style DATE_PICKER_WITH_PLACEHOLDER_FIELD = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DATE_PICKER_WITH_PLACEHOLDER_FIELD)}");

        public static readonly Style LIST_AGGREGATE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(LIST_AGGREGATE)}");

        /// <summary>
        /// PESELECT styles come in selected and not-selected pairs for the entry, the right icon
        /// and the container. Nothing here switches between them, so the caller picks the matching
        /// field for each state.
        /// </summary>
        public static readonly Style PESELECT_ENTRY_FIELD = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(PESELECT_ENTRY_FIELD)}");

        public static readonly Style PESELECT_ENTRY_FIELD_SELECTED = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(PESELECT_ENTRY_FIELD_SELECTED)}");

        /// <summary>
        /// Kept as written, RIGTH included, because nameof copies the identifier into the key.
        /// Changing the spelling changes the resource key looked up, not just the C# name.
        /// </summary>
        public static readonly Style PESELECT_RIGTH_ICON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(PESELECT_RIGTH_ICON)}");

        public static readonly Style PESELECT_RIGTH_ICON_SELECTED = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(PESELECT_RIGTH_ICON_SELECTED)}");

        public static readonly Style PESELECT_NOT_SELECTED = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(PESELECT_NOT_SELECTED)}");

        public static readonly Style PESELECT_SELECTED = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(PESELECT_SELECTED)}");

        #endregion

        #region Buttons
        /// <summary>
        /// The button group starts here. Each of its entries is still built from the CSS_STYLE
        /// prefix, a hyphen and the field name, exactly like the fields above.
        /// </summary>
        public static readonly Style BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(BUTTON)}");

        public static readonly Style BLUE_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(BLUE_BUTTON)}");

        public static readonly Style RED_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(RED_BUTTON)}");

        public static readonly Style GREEN_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(GREEN_BUTTON)}");

        public static readonly Style WHITE_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(WHITE_BUTTON)}");
        
        public static readonly Style WHITE_BUTTON_MEDIUM_FONT_SIZE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(WHITE_BUTTON_MEDIUM_FONT_SIZE)}");

        public static readonly Style WHITE_BUTTON_LINK = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(WHITE_BUTTON_LINK)}");

        public static readonly Style PE_EVENTS_FILLED_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(PE_EVENTS_FILLED_BUTTON)}");

        public static readonly Style ROUNDED_LITE_BLUE_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ROUNDED_LITE_BLUE_BUTTON)}");

        /// <summary>
        /// BTLABEL stays exactly as spelled, for the same reason as the other fields: its key is
        /// the CSS_STYLE constant followed by -ROUNDED_LITE_BLUE_BTLABEL.
        /// </summary>
        public static readonly Style ROUNDED_LITE_BLUE_BTLABEL = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ROUNDED_LITE_BLUE_BTLABEL)}");

        public static readonly Style BASIC_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(BASIC_BUTTON)}");
        
        public static readonly Style BASIC_BUTTON_SIMPLE_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(BASIC_BUTTON_SIMPLE_TEXT)}");

        public static readonly Style GREEN_BASIC_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(GREEN_BASIC_BUTTON)}");

        public static readonly Style ATTRIBUTE_EDITION_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ATTRIBUTE_EDITION_BUTTON)}");
        
        public static readonly Style APP_MY_OFFERS_GREEN_LABEL = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(APP_MY_OFFERS_GREEN_LABEL)}");

        /// <summary>
        /// The green label above and this bordered content view are two independent keys. Applying
        /// one of them does not apply the other.
        /// </summary>
        public static readonly Style APP_MY_OFFERS_GREEN_BORDERED_CONTENT_VIEW = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(APP_MY_OFFERS_GREEN_BORDERED_CONTENT_VIEW)}");

        public static readonly Style APP_EVENTS_ORANGE_LABEL = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(APP_EVENTS_ORANGE_LABEL)}");

        public static readonly Style APP_EVENTS_ORANGE_BORDERED_CONTENT_VIEW = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(APP_EVENTS_ORANGE_BORDERED_CONTENT_VIEW)}");

        public static readonly Style ATTRIBUTE_MAIN_ACTION_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ATTRIBUTE_MAIN_ACTION_BUTTON)}");

        public static readonly Style ATTRIBUTE_SECONDARY_ACTION_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ATTRIBUTE_SECONDARY_ACTION_BUTTON)}");

        public static readonly Style BLUE_SEGMENTED_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(BLUE_SEGMENTED_BUTTON)}");

        public static readonly Style OPEN_PDF_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(OPEN_PDF_BUTTON)}");

        public static readonly Style COMPENSATION_CONTENT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(COMPENSATION_CONTENT)}");
        
        public static readonly Style BUTTON_WITH_RIGHT_ICON_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(BUTTON_WITH_RIGHT_ICON_STYLE)}"); 
		
        public static readonly Style BUTTON_WITH_RIGHT_ICON_TEXT_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(BUTTON_WITH_RIGHT_ICON_TEXT_STYLE)}");

        public static readonly Style VISIT_WEBSITE_ICON_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(VISIT_WEBSITE_ICON_STYLE)}");

        public static readonly Style ACTION_SHEET_VIEW = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ACTION_SHEET_VIEW)}");

        public static readonly Style SNACKBAR_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(SNACKBAR_STYLE)}");

        /// <summary>
        /// FLOATING_SNACKBAR_STYLE and SNACKBAR_STYLE differ by a whole word in their names, so
        /// they resolve separate entries; neither builds on the other in this code.
        /// </summary>
        public static readonly Style FLOATING_SNACKBAR_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(FLOATING_SNACKBAR_STYLE)}");

        public static readonly Style BUTTON_WITH_ICON_AND_WITHOUT_ARROW_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(BUTTON_WITH_ICON_AND_WITHOUT_ARROW_STYLE)}");
        
        public static readonly Style INFORMATION_PAGE_ENTRY_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(INFORMATION_PAGE_ENTRY_STYLE)}");

        public static readonly Style LOGOUT_TEXT_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(LOGOUT_TEXT_STYLE)}");
        
        public static readonly Style LOGOUT_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(LOGOUT_BUTTON)}");

        public static readonly Style BUTTON_WITH_ICON_AND_WITH_ARROW_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(BUTTON_WITH_ICON_AND_WITH_ARROW_STYLE)}");
        
        public static readonly Style STEP_BAR = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(STEP_BAR)}");
		
		/// <summary>
		/// Indented with tabs rather than spaces, which has no effect on the code. Its key follows
		/// the same rule, ending in -DOCUMENT_SCANNER_STYLE.
		/// </summary>
		public static readonly Style DOCUMENT_SCANNER_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DOCUMENT_SCANNER_STYLE)}");
		
		public static readonly Style DOCUMENT_SCANNER_PREVIEW_STYLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DOCUMENT_SCANNER_PREVIEW_STYLE)}");



        #endregion

        #region Enriched & DAC

        #region ActualizationMyActivitiesPage
        /// <summary>
        /// Page-named nested regions begin here. The page name is not part of any key; only the
        /// field name, such as ENRICHED_ACTUALIZATION_MY_ACTIVITIES_ADD_BUTTON, is appended.
        /// </summary>
        public static readonly Style ENRICHED_ACTUALIZATION_MY_ACTIVITIES_ADD_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ENRICHED_ACTUALIZATION_MY_ACTIVITIES_ADD_BUTTON)}");

        #endregion

        #region ActualizationMyActivitiesDetailsPage

        public static readonly Style ENRICHED_ACTUALIZATION_ACTIVITY_ENTRY_FIELD = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ENRICHED_ACTUALIZATION_ACTIVITY_ENTRY_FIELD)}");

        #endregion

        #region ActualizationMyActivitiesSummaryPage

        public static readonly Style DAC_ACTIVITIES_TOTALS_INDICATORS_TITLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ACTIVITIES_TOTALS_INDICATORS_TITLE)}");

        public static readonly Style DAC_ACTIVITIES_TOTALS_INDICATORS_VALUE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ACTIVITIES_TOTALS_INDICATORS_VALUE)}");

        /// <summary>
        /// Lies in the summary page region, yet its key carries no DAC or page stem: it is the
        /// CSS_STYLE constant followed by -ACTION_SHEET_CHOICE_BUTTON.
        /// </summary>
        public static readonly Style ACTION_SHEET_CHOICE_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ACTION_SHEET_CHOICE_BUTTON)}");

        #endregion

        #region ActualizationSpecialSituationsPage

        public static readonly Style DAC_SPECIAL_SITUATIONS_ADD_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_SPECIAL_SITUATIONS_ADD_BUTTON)}");

        #endregion


        #region EnrichedActualizationPersonalSituationPage

        public static readonly Style ENRICHED_ACTUALIZATION_CONTENT_TITLE_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ENRICHED_ACTUALIZATION_CONTENT_TITLE_TEXT)}");

        #endregion

        #region EnrichedActualizationEndPage

        public static readonly Style ENRICHED_ACTUALIZATION_CONTENT_REGULAR_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ENRICHED_ACTUALIZATION_CONTENT_REGULAR_TEXT)}");

        public static readonly Style ENRICHED_ACTUALIZATION_CONTENT_MEDIUM_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ENRICHED_ACTUALIZATION_CONTENT_MEDIUM_TEXT)}");

        #endregion

        #region EnrichedActualizationSummaryJobSearchPage

        public static readonly Style ENRICHED_ACTUALIZATION_SUMMARY_JOB_SEARCH_CATEGORY_TITLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ENRICHED_ACTUALIZATION_SUMMARY_JOB_SEARCH_CATEGORY_TITLE)}");

        public static readonly Style ENRICHED_ACTUALIZATION_SUMMARY_JOB_SEARCH_CATEGORY_TITLE_LIGHT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(ENRICHED_ACTUALIZATION_SUMMARY_JOB_SEARCH_CATEGORY_TITLE_LIGHT)}");

        #endregion

        #region DacSummaryPage

        public static readonly Style DAC_SUMMARY_CONTENT_REGULAR_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_SUMMARY_CONTENT_REGULAR_TEXT)}");

        #endregion

        #region DacActionsAddPage

        public static readonly Style DAC_MY_OTHER_ACTIONS_INFO_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_MY_OTHER_ACTIONS_INFO_TEXT)}");

        public static readonly Style DAC_NB_COMPLETED_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_NB_COMPLETED_TEXT)}");

        /// <summary>
        /// A general-sounding name inside a page region. Its key is the CSS_STYLE constant followed
        /// by -CONTENT_VIEW_WITH_SHADOW, with nothing of the region in it.
        /// </summary>
        public static readonly Style CONTENT_VIEW_WITH_SHADOW = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(CONTENT_VIEW_WITH_SHADOW)}");

        public static readonly Style EXPANDABLE_CONTENT_VIEW_TITLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(EXPANDABLE_CONTENT_VIEW_TITLE)}");

        public static readonly Style EXPANDABLE_CONTENT_VIEW_SUB_TITLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(EXPANDABLE_CONTENT_VIEW_SUB_TITLE)}");

        #endregion

        #region DacAttributesAddPage

        public static readonly Style DAC_ATTRIBUTES_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ATTRIBUTES_TEXT)}");

        public static readonly Style DAC_ATTRIBUTE_QUESTION_CARD_WITH_SHADOW = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ATTRIBUTE_QUESTION_CARD_WITH_SHADOW)}");

        public static readonly Style DAC_ATTRIBUTE_CELL_SUBTITLE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ATTRIBUTE_CELL_SUBTITLE)}");

        public static readonly Style DAC_ATTRIBUTE_ADD_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ATTRIBUTE_ADD_TEXT)}");

        public static readonly Style DAC_ATTRIBUTE_PERIOD_HELP_CONTAINER = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ATTRIBUTE_PERIOD_HELP_CONTAINER)}");

        public static readonly Style DAC_ATTRIBUTE_PERIOD_HELP_TEXT = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ATTRIBUTE_PERIOD_HELP_TEXT)}");

        /// <summary>
        /// Another attribute style whose name alone forms the key suffix,
        /// -DAC_CONTEST_PRELOADED_ATTRIBUTE_BUTTON. A rename here needs the same change where that
        /// key is defined.
        /// </summary>
        public static readonly Style DAC_CONTEST_PRELOADED_ATTRIBUTE_BUTTON = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_CONTEST_PRELOADED_ATTRIBUTE_BUTTON)}");
        
        public static readonly Style DAC_ATTRIBUTE_HEADER_ENTRY_FIELD = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ATTRIBUTE_HEADER_ENTRY_FIELD)}");

        public static readonly Style DAC_ACTION_ITEM_IMAGE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ACTION_ITEM_IMAGE)}");
		
		public static readonly Style DAC_ACTION_BLACK_ARROW_ITEM_IMAGE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ACTION_BLACK_ARROW_ITEM_IMAGE)}");

        public static readonly Style DAC_ACTION_GREY_ARROW_ITEM_IMAGE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ACTION_GREY_ARROW_ITEM_IMAGE)}");

        public static readonly Style DAC_ACTION_EDIT_ITEM_IMAGE = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ACTION_EDIT_ITEM_IMAGE)}");

        public static readonly Style DAC_ACTION_SHADOW_NOT_SELECTED = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ACTION_SHADOW_NOT_SELECTED)}");

        /// <summary>
        /// Last initializer in the class. It runs only if every earlier initializer completed,
        /// because static field initializers execute in textual order and a throw stops the rest.
        /// </summary>
        public static readonly Style DAC_ACTION_SHADOW_SELECTED = BuildStyle(Application.Current.Resources, $"{DotNetConstants.Styles.CSS_STYLE}-{nameof(DAC_ACTION_SHADOW_SELECTED)}");

        #endregion

        #endregion

        /// <summary>
        /// Has an empty body, so a call does no work of its own. The fields above are filled by the
        /// class's static initialization, not by this method.
        /// </summary>
        public static void Init() { }
    }
}
