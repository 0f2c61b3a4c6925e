/*
 * Turns the chosen style schema into a full set of CSS-ready strings on the GalroZaStyle instance:
 * row, text, gradient, border, menu, tab, grid, filter, zone, popup and login colours, plus url()
 * backgrounds and tab side widths. A single private method switches on StyleSchema. In each case
 * it writes literal values first, then fills related members by copying ones set earlier in the
 * same case, so the order of statements inside a case matters. StyleSchema must already hold the
 * wanted schema when the method runs, because it both picks the case and is spliced into image
 * paths under Images/Schema/. Members a case does not assign keep whatever value they held before,
 * so the Office-style cases leave the top-menu, vertical-menu, page-index and grid-header extras
 * untouched.
 */
using System.Web.UI;

namespace Bramero.Base.Controls.Support
{
    public partial class GalroZaStyle
    {

        #region Functions

        /// <summary>
        /// Rewrites the palette members for the current StyleSchema and returns nothing; its whole
        /// effect is on instance state. Each case is a self-contained block ending in break, so one
        /// block runs per call. Calling it again after StyleSchema changes overwrites the members
        /// the new case assigns, but members set only by the earlier case keep their values as far
        /// as this method goes. For example, after VisionPink sets v4_PageIndexBackground to
        /// "#FFFFFF", switching to OfficeBlue leaves that value in place, because no OfficeBlue
        /// line touches it.
        /// </summary>
        private void reconfigureColors()
        {
            // StyleSchema is read once here to choose the block, and read again inside most blocks
            // to build image folder names. Any value without a matching case falls to default at
            // the end. That includes a numeric value that is not a defined member of
            // GalroZaStyleSchema.
            switch (this.StyleSchema)
            {
                // LightBlue block. It first writes literal base colours and then derives dependent
                // members from them further down. The tab text, grid, filter and zone lines later
                // in the block therefore rely on TextRow, BorderColor, GradientUnselectedStart and
                // FontColor having been set earlier in this same block.
                case GalroZaStyleSchema.LightBlue: // LightBlue
                    #region LightBlue

                    #region VIDET
                    // Values are CSS colour strings, mostly hex with a few keywords. These four
                    // row values match OfficeBlue and the first four row members of default
                    // exactly. Each case holds its own literal copy, though, so changing one
                    // schema's row colours does not change any other schema.
                    this.BackgroundRowSelected = "#316ac5";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#e7f2fe";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    // The unselected gradient pair is read twice later in this block. Its end
                    // colour feeds DayPilotARxcornerBackground two lines down, and its start
                    // colour feeds v4_FiltrfBackground, so those become "#90B3E7" and "#D9E9FD"
                    // here.
                    this.GradientUnselectedStart = "#D9E9FD";

                    this.GradientUnselectedEnd = "#90B3E7";

                    // Copies the GradientUnselectedEnd set just above, giving "#90B3E7". If this
                    // line moved above that assignment, it would pick up whatever
                    // GradientUnselectedEnd held before the call, for example the previous
                    // schema's value.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;

                    this.GradientSelectedStart = "#FFF2C7";

                    this.GradientSelectedEnd = "#FFD89E";

                    // This pressed pair, "#FE9752" to "#FFC480", is the same in every branch
                    // except VisionPink and VisionLight, which use their own values, and default,
                    // which leaves both members unchanged.
                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    // BorderColorLight and BorderColor carry the same literal here. This method
                    // reads back only BorderColor, via v4_GridBorderColor, so editing
                    // BorderColorLight alone changes no other member computed here.
                    this.BorderColorLight = "#6787B8";

                    this.BorderColor = "#6787B8";

                    this.BackgroundColor = "#e7f2fe";

                    this.BackgroundColorWorkArea = "#D9E9FD";

                    // FontColor takes CSS keywords as well as hex. This block's value, "yellow",
                    // is copied unchanged into v4_FiltrfFontColor further down, so the filter font
                    // in LightBlue follows it.
                    this.FontColor = "yellow";

                    this.NotificationPanelBackground = "#90B3E7";

                    // The v4_Menu border, text and background members come from literals in every
                    // branch, never from row or gradient members. Here the hover and selected
                    // backgrounds equal "#90B3E7", the same literal as GradientUnselectedEnd, but
                    // the two are not linked in code.
                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#D9E9FD";

                    this.v4_MenuBackgroundColorHover = "#90B3E7";

                    this.v4_MenuBackgroundColorSelected = "#90B3E7";

                    this.v4_WorkAreaBackgroundColor = "#D9E9FD";

                    this.v4_WorkAreaBorderColor = "#6787B8";

                    // Záložkové taby

                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    // The left and right tab pieces reuse the middle background string built just
                    // above. For this case that is "url(Images/Schema/LightBlue/23t.png)", because
                    // an enum's ToString returns the member name. All three tab pieces therefore
                    // point at the same image.
                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#6787B8";


                    // The active tab gets a flat colour instead of an image. "#D9E9FD" is the same
                    // literal as v4_WorkAreaBackgroundColor above, but written separately, so
                    // changing the work area colour does not recolour the active tab.
                    this.v4_TabActiveBackground = "#D9E9FD";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#6787B8";


                    // TabText copies TextRow ("#000000"). Three later lines then copy
                    // v4_TabTextColor: the grid header colour, the zone text colour and the table
                    // header text. TextRow therefore reaches those members through two hops, and
                    // each copy must stay below the line it reads.
                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    // Tab side widths are CSS length strings. The active tab copies the inactive
                    // width, so both are "5px" here. Torladex is the one branch that gives the two
                    // widths different values.
                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    // The grid border takes BorderColor ("#6787B8"). v4_FiltrBorderColor a few
                    // lines down then copies this grid border, so BorderColor reaches the filter
                    // border in two steps in this order.
                    this.v4_GridBorderColor = this.BorderColor;

                    // The selected grid border copies TextRowSelected, so it is "#ffffff" here,
                    // the same as the selected-row text.
                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;



                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    // The filter background reuses the unselected gradient start ("#D9E9FD"). The
                    // filter font follows FontColor, and the zone text follows the tab text colour
                    // set above.
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;


                    // A CSS background shorthand: the fallback colour "#F5F5F5", then an image,
                    // centred and repeated horizontally. For this case it reads "#F5F5F5
                    // url(Images/Schema/LightBlue/21t.png) center center repeat-x". StyleSchema
                    // without "this." is the same instance property.
                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";

                    // The log-off info text shares the "logged as" colour, "#616161". Most
                    // branches copy it this way; VisionGray and VisionGreen assign their own
                    // literal instead.
                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath

                    // Both popup backgrounds and the login body background receive an empty string
                    // in this branch. Later branches such as VisionNavy, VisionYellow and
                    // VisionLight put colours in all three.
                    this.v4_PopupBgColor = "";


                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Last step before break. It copies the work area background set earlier,
                    // "#D9E9FD", into the zone content background, so it depends on that earlier
                    // line having run.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                    #endregion

                // OfficeBlue matches LightBlue value for value except for two members: FontColor
                // is "black" instead of "yellow", and v4_MenuBorderColor is "#6787B8" instead of
                // "#000000". Its image paths resolve under Images/Schema/OfficeBlue/.
                case GalroZaStyleSchema.OfficeBlue: // OfficeBlue

                    #region VIDET
                    this.BackgroundRowSelected = "#316ac5";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#e7f2fe";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#D9E9FD";

                    this.GradientUnselectedEnd = "#90B3E7";

                    // Resolves to "#90B3E7", read from the GradientUnselectedEnd assigned two
                    // lines up in this block.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;

                    this.GradientSelectedStart = "#FFF2C7";

                    this.GradientSelectedEnd = "#FFD89E";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#6787B8";

                    this.BorderColor = "#6787B8";

                    this.BackgroundColor = "#e7f2fe";

                    this.BackgroundColorWorkArea = "#D9E9FD";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#90B3E7";

                    // This menu border is one of the two values that separate OfficeBlue from
                    // LightBlue. It equals the BorderColor literal below, but is set
                    // independently.
                    this.v4_MenuBorderColor = "#6787B8";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#D9E9FD";

                    this.v4_MenuBackgroundColorHover = "#90B3E7";

                    this.v4_MenuBackgroundColorSelected = "#90B3E7";

                    this.v4_WorkAreaBackgroundColor = "#D9E9FD";

                    this.v4_WorkAreaBorderColor = "#6787B8";



                    // Resolves to "url(Images/Schema/OfficeBlue/23t.png)". The default branch
                    // hard-codes this same OfficeBlue folder for its tab image, so replacing the
                    // file here also changes default's tabs.
                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#6787B8";


                    this.v4_TabActiveBackground = "#D9E9FD";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#6787B8";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;


                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    // The grid border, and through it the filter border at v4_FiltrBorderColor,
                    // resolves to "#6787B8" from BorderColor above.
                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;


                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    // Copies FontColor, so the filter font is "black" here where LightBlue gives
                    // "yellow"; this is the one derived member in which the two blue schemas
                    // differ.
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath

                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#D9E9FD" from v4_WorkAreaBackgroundColor, assigned earlier in this
                    // block.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // OfficeOlive block. Unlike the two blue schemas, BorderColorLight ("#A4B97F") and
                // BorderColor ("#7B8A5E") differ here. Only BorderColor feeds the derived grid and
                // filter borders.
                case GalroZaStyleSchema.OfficeOlive: // OfficeOlive
                    #region VIDET
                    this.BackgroundRowSelected = "#93A070";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#F4F7DE";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#EAF0CF";

                    this.GradientUnselectedEnd = "#B5C48F";

                    // Resolves to "#B5C48F", the value GradientUnselectedEnd received on the line
                    // above.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;

                    this.GradientSelectedStart = "#FFF2C7";

                    this.GradientSelectedEnd = "#FFD89E";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#A4B97F";

                    // "#7B8A5E" reaches v4_GridBorderColor and v4_FiltrBorderColor through copies.
                    // The tab, active tab and work area borders repeat the same literal
                    // independently, so a palette change must edit each of them.
                    this.BorderColor = "#7B8A5E";

                    this.BackgroundColor = "#eaf0cf";

                    this.BackgroundColorWorkArea = "#EAF0CF";

                    this.FontColor = "black";

                    // Here the notification panel uses the gradient start literal "#EAF0CF", where
                    // the blue schemas use the gradient end. Both are separate literals, not
                    // copies.
                    this.NotificationPanelBackground = "#EAF0CF";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#EAF0CF";

                    this.v4_MenuBackgroundColorHover = "#B5C48F";

                    this.v4_MenuBackgroundColorSelected = "#B5C48F";

                    this.v4_WorkAreaBackgroundColor = "#EAF0CF";

                    this.v4_WorkAreaBorderColor = "#7B8A5E";



                    // Resolves to "url(Images/Schema/OfficeOlive/23t.png)"; left and right tab
                    // pieces reuse it below.
                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#7B8A5E";


                    this.v4_TabActiveBackground = "#EAF0CF";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#7B8A5E";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;


                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;

                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    // Resolves to "#EAF0CF", copied from GradientUnselectedStart in this block.
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath

                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#EAF0CF" from v4_WorkAreaBackgroundColor.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // OfficePurple block. BackgroundColor is "#9D9BBA", the same literal as
                // GradientUnselectedEnd and the menu hover and selected colours, while the work
                // area uses "#D9D9E6".
                case GalroZaStyleSchema.OfficePurple: // OfficePurple

                    #region VIDET
                    this.BackgroundRowSelected = "#8280A1";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#CAC9DA";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#F2F3F9";

                    this.GradientUnselectedEnd = "#9D9BBA";

                    // Resolves to "#9D9BBA" from GradientUnselectedEnd just above. The next line
                    // begins the selected-gradient pair without a blank separator, but order still
                    // matters only for this copy.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#FFF2C7";

                    this.GradientSelectedEnd = "#FFD89E";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#9595AA";

                    this.BorderColor = "#9595AA";

                    this.BackgroundColor = "#9D9BBA";

                    // "#D9D9E6" appears here and again as the v4 work area and active tab
                    // backgrounds. The three are separate literals, so they must be edited
                    // together to stay matched.
                    this.BackgroundColorWorkArea = "#D9D9E6";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#F2F3F9";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#F2F3F9";

                    this.v4_MenuBackgroundColorHover = "#9D9BBA";

                    this.v4_MenuBackgroundColorSelected = "#9D9BBA";

                    this.v4_WorkAreaBackgroundColor = "#D9D9E6";

                    this.v4_WorkAreaBorderColor = "#9595AA";



                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#9595AA";


                    this.v4_TabActiveBackground = "#D9D9E6";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#9595AA";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;


                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    // Resolves to "#9595AA" from BorderColor; the filter border copies this value
                    // in turn.
                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;


                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;


                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath



                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#D9D9E6" from v4_WorkAreaBackgroundColor.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // D7i block. The selected gradient runs the opposite way to the unselected one:
                // unselected goes "#ffffff" to "#cccccc", selected goes "#cccccc" to "#ffffff".
                case GalroZaStyleSchema.D7i:// D7i

                    #region VIDET
                    this.BackgroundRowSelected = "#B2B4BF";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#F3F4FA";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#ffffff";

                    this.GradientUnselectedEnd = "#cccccc";

                    // Resolves to "#cccccc", the unselected gradient end set just above.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;

                    this.GradientSelectedStart = "#cccccc";

                    this.GradientSelectedEnd = "#ffffff";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    // BorderColorLight is "#000000" while BorderColor is "#9595AA". The grid and
                    // filter borders copy BorderColor, so they get "#9595AA", not the darker
                    // value.
                    this.BorderColorLight = "#000000";

                    this.BorderColor = "#9595AA";

                    this.BackgroundColor = "#eff6ff";

                    this.BackgroundColorWorkArea = "#eff6ff";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#ffffff";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#00000";

                    this.v4_MenuBackgroundColor = "#ffffff";

                    this.v4_MenuBackgroundColorHover = "#cccccc";

                    this.v4_MenuBackgroundColorSelected = "#cccccc";

                    this.v4_WorkAreaBackgroundColor = "#eff6ff";

                    this.v4_WorkAreaBorderColor = "#9595AA";



                    // Resolves to "url(Images/Schema/D7i/23t.png)".
                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#9595AA";


                    this.v4_TabActiveBackground = "#eff6ff";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#9595AA";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;



                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    // Copies GradientUnselectedStart, so the filter background is "#ffffff" in
                    // this branch.
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;


                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath

                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#eff6ff" from v4_WorkAreaBackgroundColor, the same literal also
                    // written to BackgroundColor, BackgroundColorWorkArea and the active tab.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // Torladex block. It is the first branch in this switch that sets MenuBackground,
                // the two button font colours and the RoundButton and RoundControl flags. The
                // Office-style branches leave those members unchanged.
                case GalroZaStyleSchema.Torladex:// Torladex

                    #region VIDET
                    this.BackgroundRowSelected = "#FB8D02";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#e7f2fe";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#0856AE";

                    this.GradientUnselectedEnd = "#0856AE";

                    // Start and end of the unselected gradient are both "#0856AE", so
                    // DayPilotARxcornerBackground also resolves to "#0856AE".
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#90B3E7";

                    this.GradientSelectedEnd = "#0856AE";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "black";

                    this.BorderColor = "#214a79";

                    this.BackgroundColor = "#7ca1b3";

                    this.BackgroundColorWorkArea = "transparent";

                    // MenuBackground "#095ab6" is repeated as the literal v4_MenuBackgroundColor
                    // below; the two are not linked.
                    this.MenuBackground = "#095ab6";
                    this.FontColor = "#0E3250";

                    this.ButtonFontColor = "#FFFFFF";


                    this.ButtonFontColorSelect = "#FFFFFF";


                    // No branch in this method assigns false to RoundButton or RoundControl. Once
                    // a branch that sets them has run, switching to a branch that omits them, such
                    // as OfficeBlue, leaves both true.
                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "#08366b";

                    this.v4_MenuTextColor = "#ffffff";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#095ab6";

                    this.v4_MenuBackgroundColorHover = "#FB8D02";

                    this.v4_MenuBackgroundColorSelected = "#FB8D02";

                    // The work area background is the CSS keyword "transparent" and its border the
                    // keyword "none". Keywords like these pass through as plain strings, just as
                    // hex values do.
                    this.v4_WorkAreaBackgroundColor = "transparent";

                    this.v4_WorkAreaBorderColor = "none";


                    // Torladex uses fixed image file names directly under Images/ rather than a
                    // path built from StyleSchema. The left, right and active pieces each get
                    // their own file, unlike the Office branches, which reuse the middle image for
                    // all three.
                    this.v4_TabBackground = "url(Images/GalroZaTabBgTorladex_v2.gif)";

                    this.v4_TabBackgroundLeft = "url(Images/GalroZaTabBgLeftTorladex_v2.gif)";

                    this.v4_TabBackgroundRight = "url(Images/GalroZaTabBgRightTorladex_v2.gif)";

                    this.v4_TabBorderColor = "transparent";


                    this.v4_TabActiveBackground = "url(Images/GalroZaTabActiveBgTorladex_v2.gif)";

                    this.v4_TabActiveBackgroundLeft = "url(Images/GalroZaTabActiveBgLeftTorladex_v2.gif)";

                    this.v4_TabActiveBackgroundRight = "url(Images/GalroZaTabActiveBgRightTorladex_v2.gif)";

                    this.v4_TabActiveBorderColor = "transparent";


                    // Tab text is a literal "#ffffff", not a copy of TextRow ("#000000"). The grid
                    // header, zone text and table header text below therefore come out white.
                    this.v4_TabTextColor = "#ffffff";

                    this.v4_TabActiveTextColor = "#ffffff";

                    // The only branch where inactive ("8px") and active ("5px") tab side widths
                    // differ; every other branch copies the inactive width into the active one.
                    this.v4_TabLeftRightWidth = "8px";

                    this.v4_TabActiveLeftRightWidth = "5px";

                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;




                    // The filter border and background are set to "transparent" directly instead
                    // of being copied from the grid border and gradient start, as most branches
                    // do.
                    this.v4_FiltrBorderColor = "transparent";
                    this.v4_FiltrfBackground = "transparent";
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    // This still points at "Images/Schema/Torladex/21t.png", even though the tab
                    // images in this branch do not come from that folder.
                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;


                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;


                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath





                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "transparent" from v4_WorkAreaBackgroundColor.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // OfficeSilver block. It shares most literals with D7i; the visible difference is
                // "#F5F5F5" in BackgroundColor, BackgroundColorWorkArea, the v4 work area and the
                // active tab, where D7i has "#eff6ff".
                case GalroZaStyleSchema.OfficeSilver: // OfficeSilver

                    #region VIDET
                    this.BackgroundRowSelected = "#B2B4BF";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#F3F4FA";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#ffffff";

                    this.GradientUnselectedEnd = "#cccccc";
                    // Resolves to "#cccccc" from the gradient end on the line before.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;


                    this.GradientSelectedStart = "#cccccc";

                    this.GradientSelectedEnd = "#ffffff";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#000000";

                    this.BorderColor = "#9595AA";

                    // "#F5F5F5" matches the fallback colour that begins the v4_ZonyFieBackground
                    // string below, but each is written as its own literal.
                    this.BackgroundColor = "#F5F5F5";

                    this.BackgroundColorWorkArea = "#F5F5F5";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#ffffff";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#ffffff";

                    this.v4_MenuBackgroundColorHover = "#cccccc";

                    this.v4_MenuBackgroundColorSelected = "#cccccc";

                    this.v4_WorkAreaBackgroundColor = "#F5F5F5";

                    this.v4_WorkAreaBorderColor = "#9595AA";



                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#9595AA";


                    this.v4_TabActiveBackground = "#F5F5F5";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#9595AA";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;


                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    // Copies GradientUnselectedStart, giving "#ffffff" for the filter background.
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath

                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // OfficeOrange block. The selected row uses "#808080" with "#ffffff" text, and the
                // unselected gradient runs from "#ffffff" to "#E38043".
                case GalroZaStyleSchema.OfficeOrange: // OfficeOrange

                    #region VIDET
                    this.BackgroundRowSelected = "#808080";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#FBEBE2";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#ffffff";

                    this.GradientUnselectedEnd = "#E38043";
                    // Resolves to "#E38043", which is also written as a literal for the menu hover
                    // and selected colours.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;


                    this.GradientSelectedStart = "#FBEBE2";

                    this.GradientSelectedEnd = "#ffffff";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#B35A2E";

                    // "#B35A2E" is used for both border members and again for the work area, tab
                    // and active tab borders. The default branch reuses "#B35A2E" and "#F4F4F4"
                    // with their roles swapped: work area background "#B35A2E", border "#F4F4F4".
                    this.BorderColor = "#B35A2E";

                    this.BackgroundColor = "#F4F4F4";

                    this.BackgroundColorWorkArea = "#F4F4F4";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#ffffff";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#ffffff";

                    this.v4_MenuBackgroundColorHover = "#E38043";

                    this.v4_MenuBackgroundColorSelected = "#E38043";

                    this.v4_WorkAreaBackgroundColor = "#F4F4F4";

                    this.v4_WorkAreaBorderColor = "#B35A2E";



                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#B35A2E";


                    this.v4_TabActiveBackground = "#F4F4F4";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#B35A2E";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;


                    // Resolves to "#B35A2E" from BorderColor; the filter border then copies it.
                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;

                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;


                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath


                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#F4F4F4" from v4_WorkAreaBackgroundColor.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // VistaBlack block. The selected gradient ("#696969" to "#F5F5F5") is the reverse
                // of the unselected one ("#F5F5F5" to "#696969").
                case GalroZaStyleSchema.VistaBlack: // VistaBlack

                    #region VIDET
                    this.BackgroundRowSelected = "#808080";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#D3D3D3";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#F5F5F5";

                    this.GradientUnselectedEnd = "#696969";
                    // Resolves to "#696969" from GradientUnselectedEnd above.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;


                    this.GradientSelectedStart = "#696969";

                    this.GradientSelectedEnd = "#F5F5F5";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#9595AA";

                    this.BorderColor = "#9595AA";

                    this.BackgroundColor = "#F5F5F5";

                    // "#D3D3D3" is also the alternating row colour, the v4 work area and the
                    // active tab background, each set separately.
                    this.BackgroundColorWorkArea = "#D3D3D3";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#F5F5F5";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#F5F5F5";

                    this.v4_MenuBackgroundColorHover = "#696969";

                    this.v4_MenuBackgroundColorSelected = "#696969";

                    this.v4_WorkAreaBackgroundColor = "#D3D3D3";

                    this.v4_WorkAreaBorderColor = "#9595AA";



                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#9595AA";


                    this.v4_TabActiveBackground = "#D3D3D3";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#9595AA";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;


                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    // Copies "#F5F5F5" from GradientUnselectedStart.
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;


                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath


                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // OfficeAliceblue block. Selected-row text here is "#F0F8FF" rather than white,
                // and that value flows into v4_GridBorderColorSelected further down.
                case GalroZaStyleSchema.OfficeAliceblue: // OfficeAliceblue

                    #region VIDET
                    this.BackgroundRowSelected = "#D7DFE6";

                    this.BackgroundRow = "#FFFFFF";

                    this.BackgroundRowAlternating = "#EEF7FE";

                    this.TextRowSelected = "#F0F8FF";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#F0F8FF";

                    this.GradientUnselectedEnd = "#CAD7E3";
                    // Resolves to "#CAD7E3", the value GradientUnselectedEnd received on the line
                    // above.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;

                    this.GradientSelectedStart = "#CAD7E3";

                    this.GradientSelectedEnd = "#ffffff";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#CAD7E3";

                    this.BorderColor = "#CAD7E3";

                    this.BackgroundColor = "#F0F8FF";

                    this.BackgroundColorWorkArea = "#EFF8FF";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#F0F8FF";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#F0F8FF";

                    this.v4_MenuBackgroundColor = "#F0F8FF";

                    this.v4_MenuBackgroundColorHover = "#CAD7E3";

                    this.v4_MenuBackgroundColorSelected = "#CAD7E3";

                    this.v4_WorkAreaBackgroundColor = "#EFF8FF";

                    this.v4_WorkAreaBorderColor = "#CAD7E3";



                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#CAD7E3";


                    this.v4_TabActiveBackground = "#EFF8FF";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#CAD7E3";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;


                    this.v4_GridBorderColor = this.BorderColor;

                    // Copies TextRowSelected, giving "#F0F8FF" for the selected grid border.
                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;

                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    // Copies GradientUnselectedStart, giving "#F0F8FF"; the filter font follows
                    // FontColor ("black").
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath


                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#EFF8FF" from v4_WorkAreaBackgroundColor into the zone content
                    // background.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // OfficeBisque block. "#FFE4C4" is written separately to the alternating row,
                // gradient start, selected gradient start, BackgroundColor, notification panel and
                // menu background, so recolouring needs each of those lines.
                case GalroZaStyleSchema.OfficeBisque: // OfficeBisque

                    #region VIDET
                    this.BackgroundRowSelected = "#D5B793";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#FFE4C4";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#FFE4C4";

                    this.GradientUnselectedEnd = "#E8C9A5";
                    // Resolves to "#E8C9A5" from GradientUnselectedEnd above.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;

                    this.GradientSelectedStart = "#FFE4C4";

                    this.GradientSelectedEnd = "#ffffff";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#E8C9A5";

                    this.BorderColor = "#E8C9A5";

                    this.BackgroundColor = "#FFE4C4";

                    this.BackgroundColorWorkArea = "#FFF2E2";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#FFE4C4";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#FFE4C4";

                    this.v4_MenuBackgroundColorHover = "#E8C9A5";

                    this.v4_MenuBackgroundColorSelected = "#E8C9A5";

                    this.v4_WorkAreaBackgroundColor = "#FFF2E2";

                    this.v4_WorkAreaBorderColor = "#E8C9A5";



                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#E8C9A5";


                    this.v4_TabActiveBackground = "#FFF2E2";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#E8C9A5";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;

                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    // Copies GradientUnselectedStart, so the filter background is "#FFE4C4".
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath


                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#FFF2E2" from v4_WorkAreaBackgroundColor.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // OfficeHoneydew block. The unselected gradient is "#EFFEEF" to "#D4ECD4", and
                // "#D4ECD4" doubles as every border colour in this branch.
                case GalroZaStyleSchema.OfficeHoneydew: // OfficeHoneydew

                    #region VIDET
                    this.BackgroundRowSelected = "#B7CEB7";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#EEF9EE";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#EFFEEF";

                    this.GradientUnselectedEnd = "#D4ECD4";

                    // Resolves to "#D4ECD4" from the line above, just before the selected gradient
                    // begins.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#D4ECD4";

                    this.GradientSelectedEnd = "#ffffff";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#D4ECD4";

                    this.BorderColor = "#D4ECD4";

                    this.BackgroundColor = "#F0FFF0";

                    this.BackgroundColorWorkArea = "#F3FFF0";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#EFFEEF";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#EFFEEF";

                    this.v4_MenuBackgroundColorHover = "#D4ECD4";

                    this.v4_MenuBackgroundColorSelected = "#D4ECD4";

                    this.v4_WorkAreaBackgroundColor = "#F3FFF0";

                    this.v4_WorkAreaBorderColor = "#D4ECD4";



                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#D4ECD4";


                    this.v4_TabActiveBackground = "#F3FFF0";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#D4ECD4";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;

                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    // Copies "#EFFEEF" from GradientUnselectedStart.
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath


                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // OfficeLemonchiffon block. "#CCC58A" serves as selected row, gradient end,
                // selected gradient start, both borders and menu hover and selected, each written
                // separately.
                case GalroZaStyleSchema.OfficeLemonchiffon: // OfficeLemonchiffon

                    #region VIDET
                    this.BackgroundRowSelected = "#CCC58A";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#FEF9CC";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#FEF9CC";

                    this.GradientUnselectedEnd = "#CCC58A";

                    // Resolves to "#CCC58A" from GradientUnselectedEnd.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#CCC58A";

                    this.GradientSelectedEnd = "#ffffff";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#CCC58A";

                    this.BorderColor = "#CCC58A";

                    this.BackgroundColor = "#FFFACD";

                    this.BackgroundColorWorkArea = "#FEF9DD";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#FEF9CC";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#FEF9CC";

                    this.v4_MenuBackgroundColorHover = "#CCC58A";

                    this.v4_MenuBackgroundColorSelected = "#CCC58A";

                    this.v4_WorkAreaBackgroundColor = "#FEF9DD";

                    this.v4_WorkAreaBorderColor = "#CCC58A";



                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#CCC58A";


                    this.v4_TabActiveBackground = "#FEF9DD";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#CCC58A";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    this.v4_GridBorderColor = this.BorderColor;

                    // Unlike the other Office branches, the selected grid border gets the CSS
                    // keyword "red" directly instead of copying TextRowSelected.
                    this.v4_GridBorderColorSelected = "red";

                    this.v4_GridHeaderColor = this.v4_TabTextColor;

                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath





                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // OfficeLightyellow block. "#FFD700" is the gradient end, selected gradient start,
                // border colour and menu hover and selected, each as its own literal.
                case GalroZaStyleSchema.OfficeLightyellow: // OfficeLightyellow

                    #region VIDET
                    this.BackgroundRowSelected = "#F4A460";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#FFF6A9";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#FFFFE0";

                    this.GradientUnselectedEnd = "#FFD700";

                    // Resolves to "#FFD700", read from GradientUnselectedEnd just above.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#FFD700";

                    this.GradientSelectedEnd = "#FFFFE0";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#FFD700";

                    this.BorderColor = "#FFD700";

                    this.BackgroundColor = "#FFF88F";

                    this.BackgroundColorWorkArea = "#FFF6BF";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#FFFFE0";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#FFFFE0";

                    this.v4_MenuBackgroundColorHover = "#FFD700";

                    this.v4_MenuBackgroundColorSelected = "#FFD700";

                    this.v4_WorkAreaBackgroundColor = "#FFF6BF";

                    this.v4_WorkAreaBorderColor = "#FFD700";



                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#FFD700";


                    this.v4_TabActiveBackground = "#FFF6BF";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#FFD700";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;

                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    // Copies "#FFFFE0" from GradientUnselectedStart.
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath



                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // Brown palette. ZalteRel below sets the same values except for the filter-zone
                // text colour.
                case GalroZaStyleSchema.Brown: // Brown

                    #region VIDET
                    // The selected row is "#D2691E" with "#ffffff" text, and "#F5DEB3" is the
                    // alternating row. ZalteRel below repeats every one of these literals.
                    this.BackgroundRowSelected = "#D2691E";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#F5DEB3";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#F5DEB3";

                    this.GradientUnselectedEnd = "#A0522D";

                    // Resolves to "#A0522D" from GradientUnselectedEnd above.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#A0522D";

                    this.GradientSelectedEnd = "#F5DEB3";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#A0522D";

                    this.BorderColor = "#A0522D";

                    this.BackgroundColor = "#FFE4C4";

                    this.BackgroundColorWorkArea = "#FFEFDB";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#F5DEB3";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    // These menu literals, "#F5DEB3" background with "#A0522D" hover and selected,
                    // are the same values the default branch writes to its v4 menu members.
                    this.v4_MenuBackgroundColor = "#F5DEB3";

                    this.v4_MenuBackgroundColorHover = "#A0522D";

                    this.v4_MenuBackgroundColorSelected = "#A0522D";

                    this.v4_WorkAreaBackgroundColor = "#FFEFDB";

                    this.v4_WorkAreaBorderColor = "#A0522D";



                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#A0522D";


                    this.v4_TabActiveBackground = "#FFEFDB";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#A0522D";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;

                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    // Zone text copies the tab text colour, which copied TextRow, so it resolves
                    // to "#000000" here.
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath




                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // Same colours as Brown, but it loads images from its own
                // "Images/Schema/ZalteRel/" folder.
                case GalroZaStyleSchema.ZalteRel: // ZalteRel

                    #region VIDET
                    this.BackgroundRowSelected = "#D2691E";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#F5DEB3";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#F5DEB3";

                    this.GradientUnselectedEnd = "#A0522D";

                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#A0522D";

                    this.GradientSelectedEnd = "#F5DEB3";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#A0522D";

                    this.BorderColor = "#A0522D";

                    this.BackgroundColor = "#FFE4C4";

                    this.BackgroundColorWorkArea = "#FFEFDB";

                    this.FontColor = "black";

                    this.NotificationPanelBackground = "#F5DEB3";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#F5DEB3";

                    this.v4_MenuBackgroundColorHover = "#A0522D";

                    this.v4_MenuBackgroundColorSelected = "#A0522D";

                    this.v4_WorkAreaBackgroundColor = "#FFEFDB";

                    this.v4_WorkAreaBorderColor = "#A0522D";



                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#A0522D";


                    this.v4_TabActiveBackground = "#FFEFDB";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#A0522D";


                    this.v4_TabTextColor = this.TextRow;

                    this.v4_TabActiveTextColor = this.TextRow;

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;

                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;

                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    // Reads the menu selected text colour instead of the tab text colour. It
                    // resolves to "#ffffff" where Brown gets "#000000", and it relies on
                    // v4_MenuTextColorSelected having been set earlier in this block.
                    this.v4_ZonyFieTextColor = this.v4_MenuTextColorSelected;

                    // Resolves to "#F5F5F5 url(Images/Schema/ZalteRel/21t.png) center center
                    // repeat-x".
                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;




                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath



                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                case GalroZaStyleSchema.Bramero: // Bramero

                    #region VIDET
                    // Bramero block. It is the first branch in the switch to set the v4_TopMenu
                    // members and the v4MenuVer and v4Menuborder members; earlier branches leave
                    // them unchanged.
                    this.BackgroundRowSelected = "#575757";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#F3F3F3";

                    this.TextRowSelected = "#ffffff";

                    // TextRow is "#5a5a5a", but the tab text colours below are explicit literals,
                    // so the grid header and zone text here do not follow TextRow.
                    this.TextRow = "#5a5a5a";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#0856AE";

                    this.GradientUnselectedEnd = "#d10202";

                    // Resolves to "#d10202", the unselected gradient end set just above.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#90B3E7";

                    this.GradientSelectedEnd = "#0856AE";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "black";

                    this.BorderColor = "#5a5a5a";

                    this.BackgroundColor = "#E7E7E7";

                    this.BackgroundColorWorkArea = "#f3f3f3";

                    this.MenuBackground = "#4e4e4e";

                    this.FontColor = "#5a5a5a";

                    this.ButtonFontColor = "#FFFFFF";


                    this.ButtonFontColorSelect = "#FFFFFF";


                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "#c6c6c6";

                    this.v4_MenuTextColor = "#ffffff";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#4e4e4e";

                    this.v4_MenuBackgroundColorHover = "#d10202";

                    this.v4_MenuBackgroundColorSelected = "#d10202";

                    this.v4_TopMenuBorderColor = "#c6c6c6";

                    this.v4_TopMenuTextColor = "#ffffff";

                    this.v4_TopMenuTextColorSelected = "#ffffff";

                    // Despite the "Color" in its name, this holds a CSS url() background. Here it
                    // resolves to "url(Images/Schema/Bramero/TopMenuBG.gif)".
                    this.v4_TopMenuBackgroundColor = "url(Images/Schema/" + this.StyleSchema.ToString() + "/TopMenuBG.gif)";

                    // The selected top-menu background points at a .png file while the unselected
                    // one points at a .gif. Both live in the "Images/Schema/Bramero/" folder built
                    // from StyleSchema.
                    this.v4_TopMenuBackgroundColorSelected = "url(Images/Schema/" + this.StyleSchema.ToString() + "/TopMenuSelectedBG.png)";

                    this.v4_WorkAreaBackgroundColor = "#f3f3f3";

                    this.v4_WorkAreaBorderColor = "#214a79";



                    // Resolves to "url(Images/Schema/Bramero/23t.png)"; left and right pieces
                    // reuse it, while the active tab is the flat colour "#f3f3f3".
                    this.v4_TabBackground = "url(Images/Schema/" + this.StyleSchema.ToString() + "/23t.png)";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#214a79";


                    this.v4_TabActiveBackground = "#f3f3f3";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#214a79";


                    // Inactive tab text is "#ffffff" and active tab text "#000000". The grid
                    // header, zone text and table header text copy the inactive value, "#ffffff".
                    this.v4_TabTextColor = "#ffffff";

                    this.v4_TabActiveTextColor = "#000000";

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;



                    this.v4_GridBorderColor = this.BorderColor;

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;




                    // Resolves to "#5a5a5a": BorderColor went into v4_GridBorderColor, which is
                    // copied here. The filter background is set to "transparent" directly.
                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    this.v4_FiltrfBackground = "transparent";
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    // The vertical-menu members first appear in this branch. Office-style branches
                    // leave them as they were, so their values there depend on what ran before.
                    this.v4MenuVerBackground = "#f3f3f3";

                    this.v4MenuVerTabBackground = "#f3f3f3";

                    this.v4MenuVerTabBackgroundSelected = "#d10202";

                    this.v4MenuborderColor = "#f3f3f3";

                    this.v4MenuborderColorSelected = "#000000";


                    this.v4_LoggedAsTextColor = "#fff";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath



                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#f3f3f3" from v4_WorkAreaBackgroundColor.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // VisionWhite block. Tab backgrounds are flat colours, not url() images, and the
                // tab borders copy their backgrounds.
                case GalroZaStyleSchema.VisionWhite:// VisionWhite
                    #region VIDET
                    this.BackgroundRowSelected = "#3e6480";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#f5f5f5";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#171717";

                    this.TextRowAlternating = "#171717";

                    this.GradientUnselectedStart = "#d1d2d3";

                    this.GradientUnselectedEnd = "#fafafa";

                    // Resolves to "#fafafa". Here the unselected gradient runs from the darker
                    // "#d1d2d3" to "#fafafa".
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#90B3E7";

                    this.GradientSelectedEnd = "#0856AE";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "black";

                    this.BorderColor = "#5a5a5a";

                    this.BackgroundColor = "#E7E7E7";

                    this.BackgroundColorWorkArea = "#f3f3f3";

                    this.MenuBackground = "#4e4e4e";

                    this.FontColor = "#5a5a5a";

                    this.ButtonFontColor = "#FFFFFF";


                    this.ButtonFontColorSelect = "#FFFFFF";


                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "#005392";

                    this.v4_MenuTextColor = "#393939";

                    this.v4_MenuTextColorSelected = "#393939";

                    this.v4_MenuBackgroundColor = "#c8def4";

                    this.v4_MenuBackgroundColorHover = "#a2c6ea";

                    this.v4_MenuBackgroundColorSelected = "#c8def4";

                    this.v4_TopMenuBorderColor = "#c6c6c6";

                    this.v4_TopMenuTextColor = "#ffffff";

                    this.v4_TopMenuTextColorSelected = "#ffffff";

                    // Resolves to "url(Images/Schema/VisionWhite/TopMenuBG.gif)"; the selected
                    // variant below points at TopMenuSelectedBG.png in the same folder.
                    this.v4_TopMenuBackgroundColor = "url(Images/Schema/" + this.StyleSchema.ToString() + "/TopMenuBG.gif)";

                    this.v4_TopMenuBackgroundColorSelected = "url(Images/Schema/" + this.StyleSchema.ToString() + "/TopMenuSelectedBG.png)";

                    this.v4_WorkAreaBackgroundColor = "#f9f9f9";

                    this.v4_WorkAreaBorderColor = "#4174a5";



                    this.v4_TabBackground = "#12518f";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    // Copies "#12518f" from the tab background; the active border likewise copies
                    // "#4174a5" a few lines down. Changing a background therefore also changes its
                    // border.
                    this.v4_TabBorderColor = this.v4_TabBackground;

                    this.v4_TabActiveBackground = "#4174a5";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = this.v4_TabActiveBackground;

                    this.v4_TabTextColor = "#ffffff";

                    this.v4_TabActiveTextColor = "#ffffff";

                    // "14px" for both widths, since the active width copies this one.
                    this.v4_TabLeftRightWidth = "14px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;




                    // The grid border ("#9e9e9e"), selected grid border ("#f9f9f9") and header
                    // colour ("#464646") are literals here instead of copies of BorderColor,
                    // TextRowSelected and the tab text.
                    this.v4_GridBorderColor = "#9e9e9e";

                    this.v4_GridBorderColorSelected = "#f9f9f9";

                    this.v4_GridHeaderColor = "#464646";




                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    this.v4_FiltrfBackground = "transparent";
                    this.v4_FiltrfFontColor = this.FontColor;
                    // Zone text and table header text are both the literal "#393939", not the
                    // white tab text.
                    this.v4_ZonyFieTextColor = "#393939";

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = "#393939";

                    this.v4MenuVerBackground = "#f5f5f5";

                    this.v4MenuVerTabBackground = "#f5f5f5";

                    this.v4MenuVerTabBackgroundSelected = "#b1cede";

                    this.v4MenuborderColor = "#f3f3f3";

                    this.v4MenuborderColorSelected = "#4c6f8a";


                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath



                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#f9f9f9" from v4_WorkAreaBackgroundColor, the same literal as the
                    // selected grid border.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // VisionGold block. "#e4aa25" is the selected row, menu hover, work area border,
                // active tab, zone background and selected vertical-menu tab, each written
                // separately.
                case GalroZaStyleSchema.VisionGold: // VisionGold

                    #region VIDET
                    this.BackgroundRowSelected = "#e4aa25";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#f5f5f5";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#000000";

                    this.TextRowAlternating = "#171717";

                    this.GradientUnselectedStart = "#000000";

                    this.GradientUnselectedEnd = "#000000";

                    // Unlike most branches, DayPilotARxcornerBackground gets its own literal,
                    // "#eeeeee", instead of a copy of GradientUnselectedEnd (which is "#000000"
                    // here).
                    this.DayPilotARxcornerBackground = "#eeeeee";
                    this.GradientSelectedStart = "#90B3E7";

                    this.GradientSelectedEnd = "#0856AE";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#000000";

                    this.BorderColor = "#000000";

                    this.BackgroundColor = "#E7E7E7";

                    this.BackgroundColorWorkArea = "#f3f3f3";

                    this.MenuBackground = "#4e4e4e";

                    this.FontColor = "#5a5a5a";

                    this.ButtonFontColor = "#000000";


                    this.ButtonFontColorSelect = "#FFFFFF";


                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "#000000";

                    this.v4_MenuTextColor = "#000000";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#dbdbdb";

                    this.v4_MenuBackgroundColorHover = "#e4aa25";

                    this.v4_MenuBackgroundColorSelected = "#000000";

                    this.v4_TopMenuBorderColor = "#c6c6c6";

                    this.v4_TopMenuTextColor = "#ffffff";

                    this.v4_TopMenuTextColorSelected = "#ffffff";

                    this.v4_TopMenuBackgroundColor = "url(Images/Schema/" + this.StyleSchema.ToString() + "/TopMenuBG.gif)";

                    this.v4_TopMenuBackgroundColorSelected = "url(Images/Schema/" + this.StyleSchema.ToString() + "/TopMenuSelectedBG.png)";

                    this.v4_WorkAreaBackgroundColor = "#f9f9f9";

                    this.v4_WorkAreaBorderColor = "#e4aa25";



                    // Tab background and border are "#000000" with "#ffffff" text. The active tab
                    // is "#e4aa25" with "#000000" text.
                    this.v4_TabBackground = "#000000";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = this.v4_TabBackground;

                    this.v4_TabActiveBackground = "#e4aa25";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = this.v4_TabActiveBackground;

                    this.v4_TabTextColor = "#ffffff";

                    this.v4_TabActiveTextColor = "#000000";

                    this.v4_TabLeftRightWidth = "14px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;


                    this.v4_GridBorderColor = "#000000";

                    this.v4_GridBorderColorSelected = "#000000";

                    this.v4_GridHeaderColor = "#ffffff";

                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    this.v4_FiltrfBackground = "transparent";
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = "#000000";

                    // The zone background is a plain colour with no url() image, so no file under
                    // Images/Schema/VisionGold/ is referenced for it.
                    this.v4_ZonyFieBackground = "#e4aa25";

                    this.v4_GalroZaTableThTextColor = "#ffffff";

                    this.v4MenuVerBackground = "#f5f5f5";

                    this.v4MenuVerTabBackground = "#f5f5f5";

                    this.v4MenuVerTabBackgroundSelected = "#e4aa25";

                    this.v4MenuborderColor = "#f5f5f5";

                    this.v4MenuborderColorSelected = "#e4aa25";


                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath



                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#f9f9f9" from v4_WorkAreaBackgroundColor.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion


                // VisionRed block. The base row is "#f5f5f5" rather than white, with "#e7e7e7" as
                // the alternating row.
                case GalroZaStyleSchema.VisionRed:// VisionRed
                    #region VIDET
                    this.BackgroundRowSelected = "#575757";

                    this.BackgroundRow = "#f5f5f5";

                    this.BackgroundRowAlternating = "#e7e7e7";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#5a5a5a";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#0856AE";

                    this.GradientUnselectedEnd = "#d10202";

                    // Resolves to "#d10202", the gradient end set two lines above.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#90B3E7";

                    this.GradientSelectedEnd = "#0856AE";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#9e9e9e";

                    this.BorderColor = "#cfcccc";

                    this.BackgroundColor = "#f5f5f5";

                    this.BackgroundColorWorkArea = "#f5f5f5";

                    this.MenuBackground = "#4e4e4e";

                    this.FontColor = "#5a5a5a";

                    this.ButtonFontColor = "#FFFFFF";


                    this.ButtonFontColorSelect = "#FFFFFF";


                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "#c6c6c6";

                    this.v4_MenuTextColor = "#ffffff";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#4e4e4e";

                    this.v4_MenuBackgroundColorHover = "#d10202";

                    this.v4_MenuBackgroundColorSelected = "#d10202";

                    this.v4_TopMenuBorderColor = "#c6c6c6";

                    this.v4_TopMenuTextColor = "#ffffff";

                    this.v4_TopMenuTextColorSelected = "#ffffff";

                    this.v4_TopMenuBackgroundColor = "url(Images/Schema/" + this.StyleSchema.ToString() + "/TopMenuBG.gif)";

                    this.v4_TopMenuBackgroundColorSelected = "url(Images/Schema/" + this.StyleSchema.ToString() + "/TopMenuSelectedBG.png)";

                    this.v4_WorkAreaBackgroundColor = "#f5f5f5";

                    this.v4_WorkAreaBorderColor = "#4e4e4e";



                    // Inactive tabs are "#b11116" and the active tab "#4e4e4e", each with a
                    // literal border of the same value. VisionRed2 swaps these two colours.
                    this.v4_TabBackground = "#b11116";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#b11116";


                    this.v4_TabActiveBackground = "#4e4e4e";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#4e4e4e";


                    this.v4_TabTextColor = "#ffffff";

                    this.v4_TabActiveTextColor = "#ffffff";

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;


                    this.v4_GridBorderColor = "#9e9e9e";

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;



                    // The filter border copies BorderColor ("#cfcccc") directly, not the grid
                    // border ("#9e9e9e"), so the two borders differ in this branch.
                    this.v4_FiltrBorderColor = this.BorderColor;

                    // Resolves to "#f4f4f4 url(Images/Schema/VisionRed/filtrBackground.png) bottom
                    // repeat-x", a shorthand with the image pinned to the bottom and repeated
                    // horizontally.
                    this.v4_FiltrfBackground = "#f4f4f4 url(Images/Schema/" + StyleSchema.ToString() + "/filtrBackground.png) bottom repeat-x";

                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4MenuVerBackground = "#f3f3f3";

                    this.v4MenuVerTabBackground = "#f3f3f3";

                    this.v4MenuVerTabBackgroundSelected = "#d10202";

                    this.v4MenuborderColor = "#f3f3f3";

                    this.v4MenuborderColorSelected = "#000000";


                    this.v4_LoggedAsTextColor = "#ffffff";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath



                    // First branch in the switch where the popup background gets a colour instead
                    // of an empty string.
                    this.v4_PopupBgColor = "#ffffff";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // VisionRed2 block. It repeats VisionRed except that the inactive and active tab
                // colours are swapped and the tab borders copy their backgrounds; its image paths
                // resolve under Images/Schema/VisionRed2/.
                case GalroZaStyleSchema.VisionRed2:// VisionRed2
                    #region VIDET
                    this.BackgroundRowSelected = "#575757";

                    this.BackgroundRow = "#f5f5f5";

                    this.BackgroundRowAlternating = "#e7e7e7";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#5a5a5a";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#0856AE";

                    this.GradientUnselectedEnd = "#d10202";

                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#90B3E7";

                    this.GradientSelectedEnd = "#0856AE";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#9e9e9e";

                    this.BorderColor = "#cfcccc";

                    this.BackgroundColor = "#f5f5f5";

                    this.BackgroundColorWorkArea = "#f5f5f5";

                    this.MenuBackground = "#4e4e4e";

                    this.FontColor = "#5a5a5a";

                    this.ButtonFontColor = "#FFFFFF";


                    this.ButtonFontColorSelect = "#FFFFFF";


                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "#c6c6c6";

                    this.v4_MenuTextColor = "#ffffff";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#4e4e4e";

                    this.v4_MenuBackgroundColorHover = "#d10202";

                    this.v4_MenuBackgroundColorSelected = "#d10202";

                    this.v4_TopMenuBorderColor = "#c6c6c6";

                    this.v4_TopMenuTextColor = "#ffffff";

                    this.v4_TopMenuTextColorSelected = "#ffffff";

                    this.v4_TopMenuBackgroundColor = "url(Images/Schema/" + this.StyleSchema.ToString() + "/TopMenuBG.gif)";

                    this.v4_TopMenuBackgroundColorSelected = "url(Images/Schema/" + this.StyleSchema.ToString() + "/TopMenuSelectedBG.png)";

                    this.v4_WorkAreaBackgroundColor = "#f5f5f5";

                    this.v4_WorkAreaBorderColor = "#4e4e4e";



                    this.v4_TabBackground = "#4e4e4e";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = this.v4_TabBackground;

                    // The active tab takes "#b11116", the value VisionRed uses for inactive tabs;
                    // the active border copies it on the following lines.
                    this.v4_TabActiveBackground = "#b11116";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = this.v4_TabActiveBackground;

                    this.v4_TabTextColor = "#ffffff";

                    this.v4_TabActiveTextColor = "#ffffff";

                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;




                    this.v4_GridBorderColor = "#9e9e9e";

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;




                    this.v4_FiltrBorderColor = this.BorderColor;

                    // Resolves to "#f4f4f4 url(Images/Schema/VisionRed2/filtrBackground.png)
                    // bottom repeat-x", so a filtrBackground.png must be present in this schema's
                    // own folder.
                    this.v4_FiltrfBackground = "#f4f4f4 url(Images/Schema/" + StyleSchema.ToString() + "/filtrBackground.png) bottom repeat-x";

                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4MenuVerBackground = "#f3f3f3";

                    this.v4MenuVerTabBackground = "#f3f3f3";

                    this.v4MenuVerTabBackgroundSelected = "#d10202";

                    this.v4MenuborderColor = "#f3f3f3";

                    this.v4MenuborderColorSelected = "#000000";


                    this.v4_LoggedAsTextColor = "#ffffff";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath



                    this.v4_PopupBgColor = "#ffffff";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // VisionCoffee block. The unselected gradient start and end are both "#523c2e",
                // the same literal as the menu background, active tab and top menu background.
                case GalroZaStyleSchema.VisionCoffee:// VisionCoffee
                    #region VIDET
                    this.BackgroundRowSelected = "#cbbcaa";

                    this.BackgroundRow = "#f5f5f5";

                    this.BackgroundRowAlternating = "#eee6dd";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#5a5a5a";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#523c2e";

                    this.GradientUnselectedEnd = "#523c2e";

                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#90B3E7";

                    this.GradientSelectedEnd = "#523c2e";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#9e9e9e";

                    this.BorderColor = "#bdb4a1";

                    this.BackgroundColor = "#e7dcd1";

                    this.BackgroundColorWorkArea = "#f5f5f5";

                    this.MenuBackground = "#4e4e4e";

                    this.FontColor = "#5a5a5a";

                    this.ButtonFontColor = "#FFFFFF";


                    this.ButtonFontColorSelect = "#FFFFFF";


                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "#c6c6c6";

                    this.v4_MenuTextColor = "#ffffff";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#523c2e";

                    this.v4_MenuBackgroundColorHover = "#3e2c21";

                    this.v4_MenuBackgroundColorSelected = "#3e2c21";

                    this.v4_TopMenuBorderColor = "#c6c6c6";

                    this.v4_TopMenuTextColor = "#ffffff";

                    this.v4_TopMenuTextColorSelected = "#ffffff";

                    // The top menu uses flat colours here, "#523c2e" and "#3e2c21", not the url()
                    // images Bramero and VisionRed use.
                    this.v4_TopMenuBackgroundColor = "#523c2e";

                    this.v4_TopMenuBackgroundColorSelected = "#3e2c21";

                    this.v4_WorkAreaBackgroundColor = "#f5f5f5";

                    this.v4_WorkAreaBorderColor = "#4e4e4e";



                    this.v4_TabBackground = "#6d5d52";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#6d5d52";


                    this.v4_TabActiveBackground = "#523c2e";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#523c2e";


                    this.v4_TabTextColor = "#ffffff";

                    this.v4_TabActiveTextColor = "#ffffff";
                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;




                    this.v4_GridBorderColor = "#9e9e9e";

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;



                    this.v4_FiltrBorderColor = this.BorderColor;

                    this.v4_FiltrfBackground = "#e7dcd1;";

                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#e7dcd1;";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4MenuVerBackground = "#f3f3f3";

                    this.v4MenuVerTabBackground = "#f3f3f3";

                    this.v4MenuVerTabBackgroundSelected = "#d10202";

                    this.v4MenuborderColor = "#f3f3f3";

                    this.v4MenuborderColorSelected = "#000000";


                    this.v4_LoggedAsTextColor = "#523c2e";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    // The breadcrumb colour copies v4_LoggedAsTextColor, so it becomes "#523c2e"
                    // along with the log-off info text.
                    this.headerPathTextColor = this.v4_LoggedAsTextColor;// Kusy breadcrumb z CommandPath




                    this.v4_PopupBgColor = "#ffffff";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // VisionNavy block. The unselected gradient, both selected gradient members, the
                // inactive tab and the menu hover all share "#f0563c" as separate literals.
                case GalroZaStyleSchema.VisionNavy:// VisionNavy
                    #region VIDET
                    this.BackgroundRowSelected = "#a2a9b0";

                    // The base row ("#dbdbdb") is darker than the alternating row ("#fff"), the
                    // reverse of the Office branches.
                    this.BackgroundRow = "#dbdbdb";

                    this.BackgroundRowAlternating = "#fff";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#3b424d";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#f0563c";

                    this.GradientUnselectedEnd = "#f0563c";

                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#f0563c";

                    this.GradientSelectedEnd = "#f0563c";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#dbdbdb";

                    this.BorderColor = "#bdb4a1";

                    this.BackgroundColor = "#3a424d";

                    this.BackgroundColorWorkArea = "#fff";

                    this.MenuBackground = "#4e4e4e";

                    this.FontColor = "#3b424d";

                    this.ButtonFontColor = "#FFFFFF";


                    this.ButtonFontColorSelect = "#FFFFFF";


                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "transparent";

                    this.v4_MenuTextColor = "#ffffff";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#2e353e";

                    this.v4_MenuBackgroundColorHover = "#f0563c";

                    this.v4_MenuBackgroundColorSelected = "#f0563c";

                    this.v4_TopMenuBorderColor = "transparent";

                    this.v4_TopMenuTextColor = "#ffffff";

                    this.v4_TopMenuTextColorSelected = "#ffffff";

                    this.v4_TopMenuBackgroundColor = "#f0563c";

                    this.v4_TopMenuBackgroundColorSelected = "#2e353e";

                    this.v4_WorkAreaBackgroundColor = "#fff";

                    this.v4_WorkAreaBorderColor = "#fff";



                    this.v4_TabBackground = "#f0563c";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#f0563c";


                    this.v4_TabActiveBackground = "#fff";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#fff";


                    this.v4_TabTextColor = "#ffffff";

                    this.v4_TabActiveTextColor = "#3a424d";
                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;



                    this.v4_GridBorderColor = "#dbdbdb";

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;




                    // The filter border, filter background and filter font are all literals here;
                    // none copies the grid border, gradient or FontColor.
                    this.v4_FiltrBorderColor = "#3a424d;";

                    this.v4_FiltrfBackground = "#3a424d;";

                    this.v4_FiltrfFontColor = "#fff";
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#f0563c;";

                    // This branch sets the zone content background directly and, unlike earlier
                    // branches, has no closing copy from v4_WorkAreaBackgroundColor, so the direct
                    // value stays.
                    this.v4_ZonyFieBackgroundContent = "#dbdbdb;";

                    // v4_ZonyFieBorderColor is set only by VisionNavy, VisionYellow and
                    // VisionLight; other branches leave it unchanged.
                    this.v4_ZonyFieBorderColor = "#dbdbdb";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4MenuVerBackground = "#f3f3f3";

                    this.v4MenuVerTabBackground = "#dbdbdb";

                    this.v4MenuVerTabBackgroundSelected = "#a2a9b0";

                    // The header and alternating-row members of the vertical menu are set only by
                    // VisionNavy, VisionYellow and VisionLight.
                    this.v4MenuVerBackgroundHeader = "#f0563c";

                    this.v4MenuVerTabBackgRowAlternating = "#fff";

                    this.v4MenuborderColor = "#f3f3f3";

                    this.v4MenuborderColorSelected = "#000000";


                    this.v4_LoggedAsTextColor = "#fff";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    // Copies v4_LoggedAsTextColor, so the breadcrumb text resolves to "#fff".
                    this.headerPathTextColor = this.v4_LoggedAsTextColor;// Kusy breadcrumb z CommandPath




                    // The popup, file popup and login body get "#ffffff", "#eeeeee" and "#ffffff".
                    // VisionYellow and VisionLight use the same three values; every other branch
                    // leaves the last two as empty strings.
                    this.v4_PopupBgColor = "#ffffff";

                    this.v4_PopupFileBgColor = "#eeeeee";

                    this.bodyLoginBg = "#ffffff";
                    break;
                    #endregion

                // VisionGray block. Selected-row text is "#171717", the same as normal text, so
                // the selected grid border copied from it below is dark too.
                case GalroZaStyleSchema.VisionGray: // VisionGray

                    #region VIDET
                    this.BackgroundRowSelected = "#cecece";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#e8e8e8";

                    this.TextRowSelected = "#171717";

                    this.TextRow = "#171717";

                    this.TextRowAlternating = "#171717";

                    this.GradientUnselectedStart = "#50504f";

                    this.GradientUnselectedEnd = "#50504f";

                    // Resolves to "#50504f", the value both gradient members received.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#90B3E7";

                    this.GradientSelectedEnd = "#50504f";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#aeaeae";

                    this.BorderColor = "#9e9e9e";

                    this.BackgroundColor = "#c5c5c5";

                    this.BackgroundColorWorkArea = "#f5f5f5";

                    this.MenuBackground = "#4e4f4f";

                    this.FontColor = "#5a5a5a";

                    this.ButtonFontColor = "#fbf800";


                    this.ButtonFontColorSelect = "#000000";


                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "#8a8a8a";

                    this.v4_MenuTextColor = "#ffffff";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#50504f";

                    this.v4_MenuBackgroundColorHover = "#393939";

                    this.v4_MenuBackgroundColorSelected = "#393939";

                    this.v4_TopMenuBorderColor = "#8a8a8a";

                    this.v4_TopMenuTextColor = "#ffffff";

                    this.v4_TopMenuTextColorSelected = "#ffffff";

                    this.v4_TopMenuBackgroundColor = "#50504f";

                    this.v4_TopMenuBackgroundColorSelected = "#393939";

                    this.v4_WorkAreaBackgroundColor = "#f5f5f5";

                    this.v4_WorkAreaBorderColor = "#4e4f4f";



                    this.v4_TabBackground = "#4e4f4f";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#4e4f4f";


                    this.v4_TabActiveBackground = "#393939";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#393939";


                    this.v4_TabTextColor = "#ffffff";

                    this.v4_TabActiveTextColor = "#ffffff";
                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;




                    this.v4_GridBorderColor = "#9e9e9e";

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    // The horizontal grid border and grid header background are set only here and
                    // in VisionGreen; every other branch leaves them unchanged.
                    this.v4_GridBorderColorHorizontal = "#f5f5f5";

                    this.v4_GridHeaderColor = "#464646";

                    this.v4_GridHeaderBackground = "#b2b2b2";




                    this.v4_FiltrBorderColor = this.BorderColor;

                    this.v4_FiltrfBackground = "#c5c5c5;";

                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#c5c5c5;";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4MenuVerBackground = "#f3f3f3";

                    this.v4MenuVerTabBackground = "#f3f3f3";

                    this.v4MenuVerTabBackgroundSelected = "#d10202";

                    this.v4MenuborderColor = "#f3f3f3";

                    this.v4MenuborderColorSelected = "#000000";


                    this.v4_LoggedAsTextColor = "#f2f2f2";


                    // The log-off info text gets its own literal, "#c9c9c9", instead of copying
                    // the "logged as" colour "#f2f2f2".
                    this.v4_LogOffInfoTextColor = "#c9c9c9";

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath



                    this.v4_PopupBgColor = "#ffffff";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#f5f5f5" from v4_WorkAreaBackgroundColor.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // VisionGreen block. "#2eb603" is the menu background, while "#2eb602" is written
                // for the work area border, active tab, grid header background and zone
                // background.
                case GalroZaStyleSchema.VisionGreen: // VisionGreen

                    #region VIDET
                    this.BackgroundRowSelected = "#cecece";

                    this.BackgroundRow = "#ffffff";

                    this.BackgroundRowAlternating = "#e8e8e8";

                    this.TextRowSelected = "#171717";

                    this.TextRow = "#171717";

                    this.TextRowAlternating = "#171717";

                    this.GradientUnselectedStart = "#6d6d6d";

                    this.GradientUnselectedEnd = "#6d6d6d";

                    // Resolves to "#6d6d6d" from the gradient end above.
                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#90B3E7";

                    this.GradientSelectedEnd = "#6d6d6d";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#aeaeae";

                    this.BorderColor = "#9e9e9e";

                    this.BackgroundColor = "#ffffff";

                    this.BackgroundColorWorkArea = "#ffffff";

                    this.MenuBackground = "#4e4f4f";

                    this.FontColor = "#333333";

                    this.ButtonFontColor = "#ffffff";


                    this.ButtonFontColorSelect = "#ffffff";

                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "#ffffff";

                    this.v4_MenuTextColor = "#ffffff";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#2eb603";

                    this.v4_MenuBackgroundColorHover = "#38e000";

                    this.v4_MenuBackgroundColorSelected = "#38e000";

                    this.v4_TopMenuBorderColor = "#ffffff";

                    this.v4_TopMenuTextColor = "#ffffff";

                    this.v4_TopMenuTextColorSelected = "#ffffff";

                    this.v4_TopMenuBackgroundColor = "#ff0000";

                    this.v4_TopMenuBackgroundColorSelected = "#ef0101";

                    this.v4_WorkAreaBackgroundColor = "#ffffff";

                    this.v4_WorkAreaBorderColor = "#2eb602";



                    this.v4_TabBackground = "#6d6d6d";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#6d6d6d";


                    this.v4_TabActiveBackground = "#2eb602";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#2eb602";


                    this.v4_TabTextColor = "#ffffff";

                    this.v4_TabActiveTextColor = "#ffffff";
                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;





                    this.v4_GridBorderColor = "#9e9e9e";

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridBorderColorHorizontal = "#f5f5f5";

                    // The grid header gets "#ffffff" text on the "#2eb602" header background set
                    // on the next line.
                    this.v4_GridHeaderColor = "#ffffff";

                    this.v4_GridHeaderBackground = "#2eb602";




                    this.v4_FiltrBorderColor = "#bcb29f";

                    this.v4_FiltrfBackground = "#f2f2f2;";

                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#2eb602;";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4MenuVerBackground = "#f3f3f3";

                    this.v4MenuVerTabBackground = "#f3f3f3";

                    this.v4MenuVerTabBackgroundSelected = "#d10202";

                    this.v4MenuborderColor = "#f3f3f3";

                    this.v4MenuborderColorSelected = "#000000";


                    // The "logged as", log-off and breadcrumb colours are each the literal
                    // "#333333", equal to FontColor but not copied from it.
                    this.v4_LoggedAsTextColor = "#333333";


                    this.v4_LogOffInfoTextColor = "#333333";

                    this.headerPathTextColor = "#333333";// Kusy breadcrumb z CommandPath







                    this.v4_PopupBgColor = "#ffffff";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion

                // VisionPink block. The gradients and pressed pair all use "#4c5a6a", and
                // "#2b3642" serves as borders, FontColor, MenuBackground and the active tab.
                case GalroZaStyleSchema.VisionPink: // VisionPink

                    #region VIDET
                    this.BackgroundRowSelected = "#BCBCBC";

                    this.BackgroundRow = "#e8e8e8";

                    this.BackgroundRowAlternating = "#FFFFFF";

                    this.TextRowSelected = "#353535";

                    this.TextRow = "#5a5a5a";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#4c5a6a";

                    this.GradientUnselectedEnd = "#4c5a6a";

                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#4c5a6a";

                    this.GradientSelectedEnd = "#4c5a6a";

                    // This branch replaces the shared pressed pair with "#4c5a6a" for both ends.
                    this.GradientPressedStart = "#4c5a6a";

                    this.GradientPresserEnd = "#4c5a6a";

                    this.BorderColorLight = "#2b3642";

                    this.BorderColor = "#2b3642";

                    this.BackgroundColor = "#e8e8e8";

                    this.BackgroundColorWorkArea = "#ffffff";

                    this.MenuBackground = "#2b3642";

                    this.FontColor = "#2b3642";

                    this.ButtonFontColor = "#FFFFFF";


                    this.ButtonFontColorSelect = "#FFFFFF";


                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "#transparent";

                    this.v4_MenuTextColor = "#ffffff";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#2b3642";

                    this.v4_MenuBackgroundColorHover = "#cf466f";

                    this.v4_MenuBackgroundColorSelected = "#cf466f";

                    this.v4_TopMenuBorderColor = "#cf466f";

                    this.v4_TopMenuTextColor = "#ffffff";

                    this.v4_TopMenuTextColorSelected = "#ffffff";

                    this.v4_TopMenuBackgroundColor = "#cf466f";

                    this.v4_TopMenuBackgroundColorSelected = "#cf466f";

                    this.v4_WorkAreaBackgroundColor = "#ffffff";

                    this.v4_WorkAreaBorderColor = "#2b3642";



                    this.v4_TabBackground = "#cf466f";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#cf466f";


                    this.v4_TabActiveBackground = "#2b3642";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#2b3642";


                    this.v4_TabTextColor = "#ffffff";

                    this.v4_TabActiveTextColor = "#ffffff";
                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;




                    this.v4_GridBorderColor = "#2b3642";

                    // The selected grid border copies BackgroundRowSelected ("#BCBCBC") rather
                    // than TextRowSelected; no other branch does this.
                    this.v4_GridBorderColorSelected = this.BackgroundRowSelected;

                    this.v4_GridHeaderColor = this.v4_TabTextColor;



                    this.v4_FiltrBorderColor = this.BorderColor;

                    this.v4_FiltrfBackground = "#ffffff;";

                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    this.v4_ZonyFieBackground = "#4c5a6a;";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4MenuVerBackground = "#f3f3f3";

                    this.v4MenuVerTabBackground = "#f3f3f3";

                    this.v4MenuVerTabBackgroundSelected = "#d10202";

                    this.v4MenuborderColor = "#transparent";

                    this.v4MenuborderColorSelected = "#cf466f";


                    this.v4_LoggedAsTextColor = "#FFFFFF";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    // The breadcrumb copies FontColor, so it resolves to "#2b3642".
                    this.headerPathTextColor = this.FontColor;// Kusy breadcrumb z CommandPath





                    this.v4_PopupBgColor = "#ffffff";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;

                    // The page-index members are set only by VisionPink, VisionYellow and
                    // VisionLight; other branches leave them unchanged.
                    this.v4_PageIndexBackground = "#FFFFFF";

                    this.v4_PageIndexTextColor = "#2b3642";
                    break;
                    #endregion

                // VisionYellow block. "#ffdd00" is the gradient, active tab, top menu and zone
                // background, while "#1d1d1b" is the border, inactive tab and button font.
                case GalroZaStyleSchema.VisionYellow: // VisionYellow

                    #region VIDET
                    this.BackgroundRowSelected = "#a2a9b0";

                    this.BackgroundRow = "#dbdbdb";

                    this.BackgroundRowAlternating = "#fff";

                    this.TextRowSelected = "#ffffff";

                    this.TextRow = "#3b424d";

                    this.TextRowAlternating = "#000000";

                    this.GradientUnselectedStart = "#ffdd00";

                    this.GradientUnselectedEnd = "#ffdd00";

                    this.DayPilotARxcornerBackground = this.GradientUnselectedEnd;
                    this.GradientSelectedStart = "#ffdd00";

                    this.GradientSelectedEnd = "#ffdd00";

                    this.GradientPressedStart = "#FE9752";

                    this.GradientPresserEnd = "#FFC480";

                    this.BorderColorLight = "#3b424d";

                    this.BorderColor = "#1d1d1b";

                    this.BackgroundColor = "#dbdbdb";

                    this.BackgroundColorWorkArea = "#ffffff";

                    this.MenuBackground = "#4e4e4e";

                    this.FontColor = "#3b424d";

                    this.ButtonFontColor = "#1d1d1b";


                    this.ButtonFontColorSelect = "#FFFFFF";


                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "transparent";

                    this.v4_MenuTextColor = "#ffffff";

                    this.v4_MenuTextColorSelected = "#ffffff";

                    this.v4_MenuBackgroundColor = "#2e353e";

                    this.v4_MenuBackgroundColorHover = "#737373";

                    this.v4_MenuBackgroundColorSelected = "#737373";

                    // The v4_MenuNLevel members are assigned only in VisionYellow and VisionLight;
                    // every other branch leaves them as they were.
                    this.v4_MenuNLevelBorderColor = "transparent";

                    this.v4_MenuNLevelTextColor = "#ffffff";

                    this.v4_MenuNLevelTextColorSelected = "#1d1d1b";

                    this.v4_MenuNLevelBackgroundColor = "#737373";

                    this.v4_MenuNLevelBackgroundColorHover = "#ffdd00";

                    this.v4_MenuNLevelBackgroundColorSelected = "#ffdd00";

                    this.v4_TopMenuBorderColor = "transparent";

                    this.v4_TopMenuTextColor = "#1d1d1b";

                    this.v4_TopMenuTextColorSelected = "#ffffff";

                    this.v4_TopMenuBackgroundColor = "#ffdd00";

                    this.v4_TopMenuBackgroundColorSelected = "#2e353e";

                    this.v4_WorkAreaBackgroundColor = "#fff";

                    this.v4_WorkAreaBorderColor = "#1d1d1b";


                    this.v4_TabBackground = "#1d1d1b";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#1d1d1b";


                    this.v4_TabActiveBackground = "#ffdd00";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;

                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#ffdd00";


                    this.v4_TabTextColor = "#ffffff";

                    // The active tab text is "#1d1d1b" on "#ffdd00", while inactive tab text is
                    // "#ffffff" on "#1d1d1b".
                    this.v4_TabActiveTextColor = "#1d1d1b";
                    this.v4_TabLeftRightWidth = "5px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;




                    this.v4_GridBorderColor = "#1d1d1b";

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = "#1d1d1b";



                    this.v4_FiltrBorderColor = "#1d1d1b";

                    this.v4_FiltrfBackground = "#dddddd";

                    this.v4_FiltrfFontColor = "#333333";
                    this.v4_ZonyFieTextColor = "#1d1d1b";

                    this.v4_ZonyFieBackground = "#ffdd00";

                    // The zone content background is set directly to "#3b424d", not copied from
                    // the work area ("#fff"), and this branch has no closing copy that would
                    // replace it.
                    this.v4_ZonyFieBackgroundContent = "#3b424d";

                    this.v4_ZonyFieBorderColor = "#3b424d";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;

                    this.v4MenuVerBackground = "#f3f3f3";

                    this.v4MenuVerTabBackground = "#3b424d";

                    this.v4MenuVerTabBackgroundSelected = "#a2a9b0";

                    this.v4MenuVerBackgroundHeader = "#ffdd00";

                    this.v4MenuVerTabBackgRowAlternating = "#fff";

                    this.v4MenuborderColor = "#f3f3f3";

                    this.v4MenuborderColorSelected = "#000000";


                    this.v4_LoggedAsTextColor = "#3b424d";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#3b424d";// Kusy breadcrumb z CommandPath



                    this.v4_PopupBgColor = "#ffffff";

                    this.v4_PopupFileBgColor = "#eeeeee";

                    this.bodyLoginBg = "#ffffff";

                    this.v4_PageIndexBackground = "#FFFFFF";

                    // The page-index text is "#3a424d", while FontColor in this branch is
                    // "#3b424d"; the two are separate literals.
                    this.v4_PageIndexTextColor = "#3a424d";
                    break;
                    #endregion

                // VisionLight block. "#2384d3" is the gradient start, every selected and pressed
                // gradient member, the active tab text and the vertical-menu header.
                case GalroZaStyleSchema.VisionLight: // VisionLight

                    #region VIDET
                    this.BackgroundRowSelected = "#dedede";

                    this.BackgroundRow = "#f0f0f0";

                    this.BackgroundRowAlternating = "#fff";

                    this.TextRowSelected = "#171717";

                    this.TextRow = "#171717";

                    this.TextRowAlternating = "#171717";

                    this.GradientUnselectedStart = "#2384d3";

                    this.GradientUnselectedEnd = "#ffffff";

                    // Set to "#f5f5f5" directly, not copied from GradientUnselectedEnd
                    // ("#ffffff"); VisionGold is the other branch that does this.
                    this.DayPilotARxcornerBackground = "#f5f5f5";
                    this.GradientSelectedStart = "#2384d3";

                    this.GradientSelectedEnd = "#2384d3";

                    this.GradientPressedStart = "#2384d3";

                    this.GradientPresserEnd = "#2384d3";

                    this.BorderColorLight = "#ededed";

                    this.BorderColor = "#ededed";

                    this.BackgroundColor = "#ffffff";

                    this.BackgroundColorWorkArea = "#ffffff";

                    this.MenuBackground = "#4e4e4e";

                    this.FontColor = "#4d4d4d";

                    this.ButtonFontColor = "#ffffff";


                    this.ButtonFontColorSelect = "#171717";


                    this.RoundButton = true;

                    this.RoundControl = true;

                    this.NotificationPanelBackground = "#0856AE";

                    this.v4_MenuBorderColor = "#ebebeb";

                    this.v4_MenuTextColor = "#333333";

                    this.v4_MenuTextColorSelected = "#333333";

                    this.v4_MenuBackgroundColor = "#f5f5f5";

                    this.v4_MenuBackgroundColorHover = "#e7e7e7";

                    this.v4_MenuBackgroundColorSelected = "#e7e7e7";

                    // The n-level menu border uses an rgba() value, which the string passes
                    // through like any other CSS colour.
                    this.v4_MenuNLevelBorderColor = "rgba(0,0,0,.15)";

                    this.v4_MenuNLevelTextColor = "#333333";

                    this.v4_MenuNLevelTextColorSelected = "#333333";

                    this.v4_MenuNLevelBackgroundColor = "#FFFFFF";

                    this.v4_MenuNLevelBackgroundColorHover = "#f5f5f5";

                    this.v4_MenuNLevelBackgroundColorSelected = "#f5f5f5";

                    this.v4_TopMenuBorderColor = "ebebeb";

                    this.v4_TopMenuTextColor = "#333333";

                    this.v4_TopMenuTextColorSelected = "#333333";

                    this.v4_TopMenuBackgroundColor = "#f5f5f5";

                    this.v4_TopMenuBackgroundColorSelected = "#ebebeb";

                    this.v4_WorkAreaBackgroundColor = "#fff";

                    this.v4_WorkAreaBorderColor = "#ededed";


                    this.v4_TabBackground = "#f5f5f5";

                    this.v4_TabBackgroundLeft = this.v4_TabBackground;

                    this.v4_TabBackgroundRight = this.v4_TabBackground;

                    this.v4_TabBorderColor = "#ebebeb";


                    this.v4_TabActiveBackground = "#FFFFFF";

                    this.v4_TabActiveBackgroundLeft = this.v4_TabActiveBackground;


                    this.v4_TabActiveBackgroundRight = this.v4_TabActiveBackground;

                    this.v4_TabActiveBorderColor = "#ebebeb";


                    // Inactive tab text is "#6e6e6e" and active "#2384d3". Because the grid header
                    // and zone text are literals here, neither follows the tab text.
                    this.v4_TabTextColor = "#6e6e6e";

                    this.v4_TabActiveTextColor = "#2384d3";
                    this.v4_TabLeftRightWidth = "12px";

                    this.v4_TabActiveLeftRightWidth = this.v4_TabLeftRightWidth;



                    this.v4_GridBorderColor = "#ededed";

                    this.v4_GridBorderColorSelected = this.TextRowSelected;

                    this.v4_GridHeaderColor = "#333333";



                    this.v4_FiltrBorderColor = "#ededed";

                    this.v4_FiltrfBackground = "#f5f5f5";

                    this.v4_FiltrfFontColor = "#333333";

                    this.v4_ZonyFieTextColor = "#171717";


                    this.v4_ZonyFieBackground = "#f5f5f5";

                    // The content background is the literal "#3b424d", with no closing copy from
                    // the work area ("#fff").
                    this.v4_ZonyFieBackgroundContent = "#3b424d";

                    this.v4_ZonyFieBorderColor = "#ededed";

                    // The table header text is "#010101", a literal rather than a copy of the tab
                    // text as in most branches.
                    this.v4_GalroZaTableThTextColor = "#010101";


                    this.v4MenuVerBackground = "#f3f3f3";

                    this.v4MenuVerTabBackground = "#3b424d";

                    this.v4MenuVerTabBackgroundSelected = "#dedede";

                    this.v4MenuVerBackgroundHeader = "#2384d3";

                    this.v4MenuVerTabBackgRowAlternating = "#fff";

                    this.v4MenuborderColor = "#f3f3f3";

                    this.v4MenuborderColorSelected = "#000000";


                    this.v4_LoggedAsTextColor = "#777777";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#777777";// Kusy breadcrumb z CommandPath



                    this.v4_PopupBgColor = "#ffffff";

                    this.v4_PopupFileBgColor = "#eeeeee";

                    this.bodyLoginBg = "#ffffff";

                    this.v4_PageIndexBackground = "#f5f5f5";

                    this.v4_PageIndexTextColor = "#171717";
                    break;
                    #endregion

                // Used for any StyleSchema without its own case. It omits the gradient members,
                // DayPilotARxcornerBackground, BorderColorLight, BackgroundColor and
                // BackgroundColorWorkArea, so those keep their previous values. Members written
                // without "this." refer to the same instance members.
                default:
                    #region Default

                    BackgroundRowSelected = "#316ac5";

                    BackgroundRow = "#ffffff";

                    BackgroundRowAlternating = "#e7f2fe";

                    TextRowSelected = "#ffffff";

                    // BorderColor is set before the grid lines below copy it, so
                    // v4_GridBorderColor resolves to "#ffffff" in this branch.
                    BorderColor = "#ffffff";

                    TextRow = "#000000";

                    TextRowAlternating = "#000000";

                    FontColor = "black";

                    NotificationPanelBackground = "transparent";

                    v4_MenuBorderColor = "#000000";

                    v4_MenuTextColor = "#000000";

                    v4_MenuTextColorSelected = "#ffffff";

                    v4_MenuBackgroundColor = "#F5DEB3";

                    v4_MenuBackgroundColorHover = "#A0522D";

                    v4_MenuBackgroundColorSelected = "#A0522D";

                    v4_WorkAreaBackgroundColor = "#B35A2E";

                    v4_WorkAreaBorderColor = "#F4F4F4";

                    // Always points at the OfficeBlue folder and adds "repeat-x top", whatever
                    // StyleSchema holds. Left and right pieces copy this string.
                    v4_TabBackground = "url(Images/Schema/OfficeBlue/23t.png) repeat-x top";

                    v4_TabBackgroundLeft = v4_TabBackground;

                    v4_TabBackgroundRight = v4_TabBackground;

                    v4_TabBorderColor = "#F4F4F4";


                    v4_TabActiveBackground = "#B35A2E";

                    v4_TabActiveBackgroundLeft = v4_TabActiveBackground;

                    v4_TabActiveBackgroundRight = v4_TabActiveBackground;

                    v4_TabActiveBorderColor = "#F4F4F4";


                    // Tab text copies TextRow ("#000000"), which this branch set a few lines
                    // earlier; the grid header and zone text then copy the tab text.
                    v4_TabTextColor = this.TextRow;

                    v4_TabActiveTextColor = this.TextRow;

                    v4_TabLeftRightWidth = "5px";

                    v4_TabActiveLeftRightWidth = v4_TabLeftRightWidth;

                    v4_GridBorderColor = BorderColor;

                    v4_GridBorderColorSelected = TextRowSelected;

                    v4_GridHeaderColor = v4_TabTextColor;




                    this.v4_FiltrBorderColor = this.v4_GridBorderColor;
                    // Default never assigns GradientUnselectedStart. The filter background
                    // therefore takes whatever value that member already held, such as the one
                    // left by a previously applied schema.
                    this.v4_FiltrfBackground = this.GradientUnselectedStart;
                    this.v4_FiltrfFontColor = this.FontColor;
                    this.v4_ZonyFieTextColor = this.v4_TabTextColor;

                    // Unlike the tab image, this path uses StyleSchema's name. For an undefined
                    // numeric value such as 99, Enum.ToString yields "99", giving
                    // "Images/Schema/99/21t.png".
                    this.v4_ZonyFieBackground = "#F5F5F5 url(Images/Schema/" + StyleSchema.ToString() + "/21t.png) center center repeat-x";

                    this.v4_GalroZaTableThTextColor = this.v4_TabTextColor;


                    this.v4_LoggedAsTextColor = "#616161";


                    this.v4_LogOffInfoTextColor = v4_LoggedAsTextColor;

                    this.headerPathTextColor = "#5a5a5a";// Kusy breadcrumb z CommandPath

                    this.v4_PopupBgColor = "";

                    this.v4_PopupFileBgColor = "";

                    this.bodyLoginBg = "";

                    // Copies "#B35A2E" from v4_WorkAreaBackgroundColor, set earlier in this
                    // branch.
                    this.v4_ZonyFieBackgroundContent = this.v4_WorkAreaBackgroundColor;
                    break;
                    #endregion
            }
        }

        #endregion

    }
}
