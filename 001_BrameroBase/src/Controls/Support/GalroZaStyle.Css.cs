/*
 * Builds the site's whole stylesheet as one CSS string each time TextStyleToHTML is read. It uses
 * the selected StyleSchema, the colour and size members of GalroZaStyle, and a few flags. The
 * getter calls reconfigureColors first. It then appends sections in a fixed order into one
 * StringBuilder: body, header, buttons, inputs, tabs, zones, tables, footers, menus, panels,
 * optional timeline, schema tabs and filters, optional calendar and DayPilot blocks, then widget
 * and select2 rules. Most sections are a switch over the schema. With miniStyle set, it stops
 * after the body rule. CustomStyle is both rewritten and appended, and because later rules of
 * equal specificity win, the order of appends is part of the behaviour.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using Bramero.Base.Configuration;
using Bramero.Base.Tools;
using System.Web.UI;

namespace Bramero.Base.Controls.Support
{
    /// <summary>
    /// GalroZaStyle obsahuje veškerý CSS a stylové informace pro web v závislosti na nastavení v Configure.
    /// Z aplikace je možné používat buď celé nebo jen určitou část pomocí konstant minisystem a ministyle
    /// </summary>
    public partial class GalroZaStyle
    {
        /// <summary>
        /// CSS a stylové informace pro web v závislosti na nastavení v Configure
        /// </summary>
        public string TextStyleToHTML
        {
            // Nothing is cached between reads. Each read creates a new StringBuilder and walks
            // every section again, so the text follows StyleSchema, miniStyle, the register flags
            // and the colour members as they stand at that moment. A caller that needs the text
            // several times can keep the returned string instead of reading the property again,
            // which also avoids rerunning reconfigureColors and the CustomStyle assignment.
            get
            {
                // Called before the first colour property is read, so every value appended below
                // reflects whatever it has set up. Keep it ahead of every Append. Rules are only
                // written here and never removed, so where two rules share a selector and
                // specificity, the one appended later wins. Many steps below depend on that order.
                reconfigureColors();

                // Přetížení na základě schématu
                switch (StyleSchema)
                {
                    // The schema prefix is written back into the CustomStyle field, not only into
                    // this output, so it reaches both the mini-style return and the final append.
                    // It goes in front of the existing custom text so that custom rules, which
                    // come after it, still win over these .loading and .gTable rules.
                    case GalroZaStyleSchema.Torladex: CustomStyle = @".loading{-webkit-border-radius:20px;-khtml-border-radius:20px;-moz-border-radius:20px;border-radius:20px;height:50px;}
                                    .gTable th {background-color:#095ab6;color:white;}" + CustomStyle; break;
                    // Bramero gets a 5px radius instead of Torladex's 20px and keeps the same 50px
                    // height. It writes no .gTable header rule, so .gTable headers are left to
                    // other stylesheets. The leading space in the literal only separates text.
                    // Schemas with no case in this switch leave the CustomStyle field untouched.
                    case GalroZaStyleSchema.Bramero: CustomStyle = @" .loading {-webkit-border-radius:5px;-khtml-border-radius:5px;-moz-border-radius:5px;border-radius:5px;height:50px;}" + CustomStyle; break;
                    // VisionNavy sets only the .loading text colour. The value is TextRow, read
                    // after reconfigureColors has run. No radius or height is set, so those come
                    // from other stylesheets. If TextRow is null or empty, the rule becomes
                    // color:; and browsers drop that empty declaration.
                    case GalroZaStyleSchema.VisionNavy: CustomStyle = @" .loading {color:" + TextRow + ";}" + CustomStyle; break;
                }

                // Rules are concatenated with no separator or only a trailing space. CSS needs
                // none, because every rule ends with its closing brace.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // Body + Pulsy
                switch (StyleSchema)
                {
                    // This switch writes exactly one body rule for every schema. It is the only
                    // generated rule shared by the mini path and the full path, so a change here
                    // shows up in both outputs. With no-repeat top center, the Torladex image
                    // appears once, centred at the top, and BackgroundColor fills the rest of the
                    // page.
                    case GalroZaStyleSchema.Torladex:
                        // The enum member name becomes part of the file name. For example,
                        // Torladex gives /Images/Header/TorladexBodyBg.jpg, so renaming a member
                        // renames every image this class points at. A null colour appends nothing
                        // and leaves an empty declaration such as "color:;", which browsers
                        // ignore.
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append(BackgroundColor)
                            .Append(" url(/Images/Header/").Append(StyleSchema.ToString()).Append("BodyBg.jpg) no-repeat top center;}");
                        break;
                    case GalroZaStyleSchema.Bramero:
                        // No repeat keyword is given, so the Bramero body image tiles in both
                        // directions over BackgroundColor.
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append(BackgroundColor)
                            .Append(" url(/Images/Header/").Append(StyleSchema.ToString()).Append("BodyBg.jpg);}");
                        break;
                    case GalroZaStyleSchema.VisionWhite:
                        // VisionWhite uses a fixed white body with no image. Only the text colour
                        // comes from configuration.
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append("#FFFFFF;}");
                        break;
                    case GalroZaStyleSchema.VisionGold:
                        // VisionGold uses the same fixed white body as VisionWhite, again with no
                        // image.
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append("#FFFFFF;}");
                        break;
                    case GalroZaStyleSchema.VisionRed:
                    case GalroZaStyleSchema.VisionRed2:
                        // VisionRed and VisionRed2 share this case, but the file name uses the
                        // actual member name. Each needs its own image: VisionRedBodyBg.jpg and
                        // VisionRed2BodyBg.jpg.
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append(BackgroundColor)
                            .Append(" url(/Images/Header/").Append(StyleSchema.ToString()).Append("BodyBg.jpg);}");
                        break;
                    // VisionCoffee tiles its body image along the top edge only, so below the
                    // image's height the page shows BackgroundColor. For this member the file read
                    // is /Images/Header/VisionCoffeeBodyBg.jpg. VisionGray, VisionGreen,
                    // VisionPink and VisionYellow write the identical rule, each with its own file
                    // name.
                    case GalroZaStyleSchema.VisionCoffee:
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append(BackgroundColor)
                            .Append(" url(/Images/Header/").Append(StyleSchema.ToString()).Append("BodyBg.jpg) repeat-x top;}");
                        break;
                    case GalroZaStyleSchema.VisionNavy:
                        // For VisionNavy nothing is appended before the image, so no background
                        // colour is written into this shorthand.
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append("")
                            .Append(" url(/Images/Header/").Append(StyleSchema.ToString()).Append("BodyBg.jpg);}");
                        break;
                    // VisionGray repeats the VisionCoffee layout: the strip runs across the top
                    // and BackgroundColor fills the rest. Because the file name is built from the
                    // member name, this case reads /Images/Header/VisionGrayBodyBg.jpg, and that
                    // file has to exist in the header folder.
                    case GalroZaStyleSchema.VisionGray:
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append(BackgroundColor)
                            .Append(" url(/Images/Header/").Append(StyleSchema.ToString()).Append("BodyBg.jpg) repeat-x top;}");
                        break;
                    // VisionGreen uses the same horizontal top strip over BackgroundColor. Its
                    // file is /Images/Header/VisionGreenBodyBg.jpg. These four strip cases are
                    // written out one by one, so a change of layout has to be made in each of
                    // them.
                    case GalroZaStyleSchema.VisionGreen:
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append(BackgroundColor)
                            .Append(" url(/Images/Header/").Append(StyleSchema.ToString()).Append("BodyBg.jpg) repeat-x top;}");
                        break;
                    // VisionPink follows the same strip layout. Its file is
                    // /Images/Header/VisionPinkBodyBg.jpg, painted over BackgroundColor and
                    // repeated only across the top of the page.
                    case GalroZaStyleSchema.VisionPink:
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append(BackgroundColor)
                            .Append(" url(/Images/Header/").Append(StyleSchema.ToString()).Append("BodyBg.jpg) repeat-x top;}");
                        break;
                    // VisionYellow is the last of the strip layouts. Its image is
                    // /Images/Header/VisionYellowBodyBg.jpg, tiled across the top, with
                    // BackgroundColor below it.
                    case GalroZaStyleSchema.VisionYellow:
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append(BackgroundColor)
                            .Append(" url(/Images/Header/").Append(StyleSchema.ToString()).Append("BodyBg.jpg) repeat-x top;}");
                        break;
                    case GalroZaStyleSchema.VisionLight:
                        // VisionLight uses the configured colour only and points at no header
                        // image file.
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append(BackgroundColor).Append(";}");
                        break;
                    default:
                        // The default case, which also covers D7i, uses a .gif rather than a .jpg
                        // and shows it once at the top left. For example, D7i gives
                        // /Images/Header/D7iBodyBg.gif.
                        sb.Append("body {color:").Append(FontColor).Append(";background:").Append(BackgroundColor)
                            .Append(" url(/Images/Header/").Append(StyleSchema.ToString()).Append("BodyBg.gif) no-repeat top left;}");
                        break;
                }

                // Pokud je miniStyl, tak končíme
                if (miniStyle)
                {
                    // The mini style stops here. Its output is only the body rule plus
                    // CustomStyle, and CustomStyle already carries the schema prefix added at the
                    // top. No register flag, menu, table or tab rule is written on this path.
                    sb.Append(CustomStyle);
                    // Returning here still leaves both side effects of the getter in place:
                    // reconfigureColors has run, and the schema prefix is now part of the
                    // CustomStyle field. The returned text is the body rule followed by the
                    // field's text, so the custom rules come after the body rule and win over it
                    // where they share a selector.
                    return sb.ToString();
                }

                // Titulek v horní liště
                sb.Append(".vhTitle {color:").Append(v4_LoggedAsTextColor).Append(";}");
                // Only VisionLight adds header padding (8px top and 8px bottom) and gives the
                // notification and top-calendar panels the menu background. border-top:0px comes
                // after the border shorthand in the same declaration block, so it removes only the
                // top edge.
                if (StyleSchema == GalroZaStyleSchema.VisionLight)
                {
                    // The header path colour is headerPathTextColor in both branches, so only the
                    // padding depends on the schema. With 8px above and 8px below, the VisionLight
                    // path container is 16px taller than its content. Other schemas get their
                    // spacing from other stylesheets.
                    sb.Append(".VisionHeaderPathCon {color:").Append(headerPathTextColor).Append("; padding-bottom: 8px; padding-top: 8px;}");
                    // The notification panel rule and the top calendar panel rule are identical.
                    // Both use the menu background, a BorderColorLight frame and no top edge, so
                    // the two panels look alike. A change meant for both has to be made in both.
                    sb.Append(".vhNotificationBramero {background:").Append(v4_MenuBackgroundColor).Append(";border:solid 1px ").Append(BorderColorLight).Append("; border-top:0px;}");
                    sb.Append(".vhTopCalendarBramero {background:").Append(v4_MenuBackgroundColor).Append(";border:solid 1px ").Append(BorderColorLight).Append("; border-top:0px;}");
                    // Fixed heights for the clock and calendar panels and the notification caps,
                    // written only for VisionLight.
                    sb.Append("#pnlClk, #pnlCalendar {height:18px}");
                    // Both caps get a fixed 27px height. Neither this rule nor the clock rule
                    // before it has a trailing semicolon. CSS allows that for the last declaration
                    // in a block, but adding another declaration after it needs a semicolon first.
                    sb.Append(".vhNotificationBrameroLeft, .vhNotificationBrameroRight {height:27px}");
                }
                else
                    sb.Append(".VisionHeaderPathCon {color:").Append(headerPathTextColor).Append(";}");

                // VisionLight writes its complete button set, including ibtn borders and hover, in
                // its own case below, so it skips these base rules.
                if (StyleSchema != GalroZaStyleSchema.VisionLight)
                {
                    // These base colours and borders come first. Every schema case below that
                    // writes border:0px for the same selector replaces the border set here, while
                    // the text colour stays unless the case sets its own.
                    sb.Append("input.btn{color:").Append(ButtonFontColor).Append(";border:solid 1px ").Append(BorderColorLight).Append(";}");
                    // button.btn gets the same colour and border as input.btn. The extra space
                    // after the colon is ignored by CSS. Both element types are listed separately
                    // because each rule matches only its own element, while the btn class is used
                    // on both.
                    sb.Append("button.btn{color: ").Append(ButtonFontColor).Append(";border:solid 1px ").Append(BorderColorLight).Append(";}");
                    // Disabled buttons, class btnd, start from the same colour and border as
                    // enabled ones. Several schema cases below replace the colour with silver or a
                    // fixed value and set border:0px, which overrides only those properties of
                    // this rule.
                    sb.Append("input.btnd{color:").Append(ButtonFontColor).Append(";border:solid 1px ").Append(BorderColorLight).Append(";}");
                    // button.btnd mirrors input.btnd, so both disabled element types share the
                    // base colour and border until a schema case changes them.
                    sb.Append("button.btnd{color: ").Append(ButtonFontColor).Append(";border:solid 1px ").Append(BorderColorLight).Append(";}");
                    // The ibtn border takes the work-area background colour, so it is not visible
                    // against that area. A hover rule that recolours it is written only for
                    // VisionLight.
                    sb.Append("input.ibtn {border:solid 1px ").Append(BackgroundColorWorkArea).Append(";}");
                    // img.ibtn gets the same work-area-coloured border as input.ibtn. Under the
                    // default box sizing the 1px border still takes space, so an image button is
                    // 2px wider and 2px taller than its image, and a hover colour can appear later
                    // without moving anything.
                    sb.Append("img.ibtn {border:solid 1px ").Append(BackgroundColorWorkArea).Append(";}");
                }

                // Buttony světlý/tmavý - Zadané texty je možné měnit pro jednotlivá schémata, zde jen obecně.
                switch (StyleSchema)
                {
                    // Torladex uses flat colours with an orange hover and writes no btnd rule. Its
                    // disabled buttons keep only the base colour and border from above.
                    case GalroZaStyleSchema.Torladex:
                        // Torladex buttons get a flat colour. border:0px uses the same selector
                        // and specificity as the base border rule and comes later, so it wins. The
                        // text colour from the base rule is not restated here, so it stays
                        // ButtonFontColor.
                        sb.Append("input.btn {border:0px;background:#0856AE;}");
                        // The button element gets the same flat rule, so input and button controls
                        // with class btn look alike on Torladex.
                        sb.Append("button.btn {border:0px;background:#0856AE;}");
                        // input.btn:hover has specificity (0,2,1), higher than input.btn at
                        // (0,1,1), so the hover background wins wherever the two rules are placed.
                        // The shorthand replaces the whole background for the hover state.
                        sb.Append("input.btn:hover {background: #FB8D02;}");
                        // The hover rule for button elements matches the input one, so both
                        // element types change to the same colour under the pointer.
                        sb.Append("button.btn:hover {background: #FB8D02;}");
                        // This repeats the header path colour already written for every
                        // non-VisionLight schema. If the two ever differ, this later rule wins for
                        // Torladex.
                        sb.Append(".VisionHeaderPathCon {color:").Append(headerPathTextColor).Append( ";}");
                        break;
                    case GalroZaStyleSchema.Bramero:
                        // Appending the enum puts its name into the path. For example, Bramero
                        // gives /Images/Schema/Bramero/20t.png. Hover shows btnHover.png once,
                        // centred; disabled buttons use btnd.png with silver text.
                        sb.Append("input.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:0px;}");
                        // button.btn reads the same 20t.png strip as input.btn, tiled across. The
                        // removed border means the image fills the whole button edge to edge.
                        sb.Append("button.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:0px;}");
                        // The hover shorthand replaces the 20t.png strip with btnHover.png shown
                        // once and centred. Any area the image does not cover is transparent,
                        // because a background shorthand also resets background-color.
                        sb.Append("input.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) no-repeat center; border:0px;}");
                        // Button elements get the same single centred hover image as inputs, so
                        // both kinds of control react to hover the same way.
                        sb.Append("button.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) no-repeat center; border:0px;}");
                        // color:silver on btnd replaces the ButtonFontColor from the base btnd
                        // rule, because both rules have the same specificity and this one comes
                        // later. The disabled image is centred once rather than tiled.
                        sb.Append("input.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png) no-repeat center; border:0px; color:silver;}");
                        // Disabled button elements match disabled inputs: btnd.png once, centred,
                        // no border and silver text.
                        sb.Append("button.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png) no-repeat center; border:0px; color:silver;}");
                        break;
                    case GalroZaStyleSchema.VisionWhite:
                        // VisionWhite uses btn.png rather than 20t.png, pinned to the top and
                        // repeated across.
                        sb.Append("input.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/btn.png) repeat-x top; border:0px;}");
                        // button.btn reads btn.png from the VisionWhite folder with the same
                        // top-anchored horizontal repeat as the input rule.
                        sb.Append("button.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/btn.png) repeat-x top; border:0px;}");
                        // On hover the VisionWhite button swaps in btnHover.png with the same
                        // top-anchored horizontal repeat, so the button keeps its shape and only
                        // the image changes. No hover text colour is set, so the text stays
                        // ButtonFontColor.
                        sb.Append("input.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) repeat-x top; border:0px;}");
                        sb.Append("button.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) repeat-x top; border:0px;}");
                        // Disabled VisionWhite buttons use btnd.png with the same top-anchored
                        // repeat and silver text. Silver replaces the base ButtonFontColor because
                        // this rule comes later at equal specificity.
                        sb.Append("input.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png) repeat-x top; border:0px; color:silver;}");
                        sb.Append("button.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png) repeat-x top; border:0px; color:silver;}");
                        break;
                    case GalroZaStyleSchema.VisionGold:
                        // The resting VisionGold buttons are written exactly like VisionWhite's,
                        // each reading btn.png from its own folder. For this member the path is
                        // /Images/Schema/VisionGold/btn.png.
                        sb.Append("input.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/btn.png) repeat-x top; border:0px;}");
                        sb.Append("button.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/btn.png) repeat-x top; border:0px;}");
                        // VisionGold also changes the hover text to ButtonFontColorSelect. Its
                        // disabled text is a light fixed colour instead of silver.
                        sb.Append("input.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) repeat-x top; border:0px; color:").Append(ButtonFontColorSelect).Append(";}");
                        sb.Append("button.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) repeat-x top; border:0px; color:").Append(ButtonFontColorSelect).Append(";}");
                        // The fixed value #f6e7c2 replaces the base ButtonFontColor for disabled
                        // buttons. Like the other literal colours in this case, it does not follow
                        // configuration.
                        sb.Append("input.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png) repeat-x top; border:0px; color:#f6e7c2;}");
                        // Disabled button elements match disabled inputs for VisionGold: btnd.png
                        // repeated across the top, no border and the same fixed text colour.
                        sb.Append("button.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png) repeat-x top; border:0px; color:#f6e7c2;}");
                        break;
                    case GalroZaStyleSchema.VisionRed:
                    case GalroZaStyleSchema.VisionRed2:
                        // Red and Red2 match Bramero, except that the disabled image here uses the
                        // default repeat in both directions.
                        sb.Append("input.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:0px;}");
                        // button.btn uses the same 20t.png strip, read from
                        // /Images/Schema/VisionRed or /Images/Schema/VisionRed2 depending on the
                        // member.
                        sb.Append("button.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:0px;}");
                        // Red and Red2 show the hover image once and centred, the same as Bramero.
                        // The image comes from the folder named after the actual member.
                        sb.Append("input.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) no-repeat center; border:0px;}");
                        sb.Append("button.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) no-repeat center; border:0px;}");
                        // The disabled background has no repeat keyword, so btnd.png tiles both
                        // ways across the whole button. Silver text and border:0px replace the
                        // base btnd colour and border.
                        sb.Append("input.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png); border:0px; color:silver;}");
                        sb.Append("button.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png); border:0px; color:silver;}");
                        break;
                    case GalroZaStyleSchema.VisionCoffee:
                        // VisionCoffee writes the same rules as VisionRed, with its own image
                        // folder.
                        sb.Append("input.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:0px;}");
                        sb.Append("button.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:0px;}");
                        // VisionCoffee hover uses the single centred btnHover.png. No hover colour
                        // is set, so the text stays ButtonFontColor from the base rule.
                        sb.Append("input.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) no-repeat center; border:0px;}");
                        sb.Append("button.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) no-repeat center; border:0px;}");
                        // Disabled VisionCoffee buttons tile btnd.png both ways with silver text,
                        // as in the VisionRed case.
                        sb.Append("input.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png); border:0px; color:silver;}");
                        sb.Append("button.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png); border:0px; color:silver;}");
                        break;
                    case GalroZaStyleSchema.VisionNavy:
                        // The 23px image height is fixed on input.btn. For button.btn it is only a
                        // minimum, so button content can make the button taller.
                        sb.Append("input.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/23t.png) repeat-x; border:0px; height:23px;}");
                        sb.Append("button.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/23t.png) repeat-x; border:0px; min-height: 23px;}");
                        // Hover keeps the fixed 23px height, so the input does not change size
                        // when the image changes.
                        sb.Append("input.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) no-repeat center; border:0px; height:23px;}");
                        // Hovered button elements keep only the 23px minimum, so a taller button
                        // stays taller on hover.
                        sb.Append("button.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) no-repeat center; border:0px; min-height: 23px;}");
                        // Disabled inputs keep the fixed 23px height and disabled button elements
                        // the 23px minimum, matching their enabled forms. Silver replaces the base
                        // text colour.
                        sb.Append("input.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png); border:0px; height:23px; color:silver;}");
                        sb.Append("button.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png); border:0px; min-height: 23px; color:silver;}");
                        break;
                    case GalroZaStyleSchema.VisionGray:
                    case GalroZaStyleSchema.VisionGreen:
                    case GalroZaStyleSchema.VisionPink:
                    case GalroZaStyleSchema.VisionYellow:
                        // Gray, Green, Pink and Yellow share this case. The hover image repeats
                        // across instead of being centred, and hover text switches to
                        // ButtonFontColorSelect.
                        sb.Append("input.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:0px;}");
                        sb.Append("button.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:0px;}");
                        // Hover text here comes from ButtonFontColorSelect. It applies only while
                        // the pointer is over the button, so resting text stays ButtonFontColor
                        // from the base rule.
                        sb.Append("input.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) repeat-x; border:0px; color:").Append(ButtonFontColorSelect).Append(";}");
                        sb.Append("button.btn:hover {background: url(/Images/Schema/").Append(StyleSchema).Append("/btnHover.png) repeat-x; border:0px; color:").Append(ButtonFontColorSelect).Append(";}");
                        // Disabled buttons in this group tile btnd.png both ways with silver text,
                        // as in the VisionRed case. Each member reads from its own folder.
                        sb.Append("input.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png); border:0px; color:silver;}");
                        sb.Append("button.btnd{background: url(/Images/Schema/").Append(StyleSchema).Append("/btnd.png); border:0px; color:silver;}");
                        break;
                    case GalroZaStyleSchema.VisionLight:
                        // VisionLight uses flat colours, and the resting border takes the
                        // work-area background. The hover rules switch the border to
                        // BorderColorLight, which makes it visible.
                        sb.Append("input.btn {color:").Append(ButtonFontColor).Append(";background:#2384d3; border:solid 1px ").Append(BackgroundColorWorkArea).Append(";}");
                        sb.Append("button.btn {color:").Append(ButtonFontColor).Append(";background:#2384d3; border:solid 1px ").Append(BackgroundColorWorkArea).Append(";}");
                        // The hover background changes to #279cfb and the border to
                        // BorderColorLight. The :hover rule outranks the resting rule by one
                        // pseudo-class, so it wins whatever the order of the two rules.
                        sb.Append("input.btn:hover {background:#279cfb; border:solid 1px ").Append(BorderColorLight).Append("; }");
                        sb.Append("button.btn:hover {background:#279cfb;; border:solid 1px ").Append(BorderColorLight).Append(";}");
                        // VisionLight disabled buttons use fixed values for background and text
                        // instead of configured colours. They keep the same work-area border as
                        // resting buttons, so enabled and disabled buttons are the same size.
                        sb.Append("input.btnd{background:#ededed; color:#777777; border:solid 1px ").Append(BackgroundColorWorkArea).Append(";}");
                        sb.Append("button.btnd{background:#ededed; color:#777777; border:solid 1px ").Append(BackgroundColorWorkArea).Append(";}");
                        // These ibtn rules take the place of the base ibtn rules that VisionLight
                        // skipped above. The hover variants make the border appear.
                        sb.Append("input.ibtn {border:solid 1px ").Append(BackgroundColorWorkArea).Append(";}");
                        sb.Append("img.ibtn {border:solid 1px ").Append(BackgroundColorWorkArea).Append(";}");
                        // The hover rules cover input.ibtn and button.ibtn. No img.ibtn:hover rule
                        // is written, so image buttons keep the work-area border colour while
                        // hovered.
                        sb.Append("input.ibtn:hover {border:solid 1px ").Append(BorderColorLight).Append(";}");
                        sb.Append("button.ibtn:hover {border:solid 1px ").Append(BorderColorLight).Append(";}");
                        break;
                    default:
                        // The default also covers D7i. Disabled buttons get the same 20t.png image
                        // as enabled ones, and no border is removed, so the base border from above
                        // stays.
                        sb.Append("input.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append("button.btn {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        // Disabled default buttons reuse the enabled 20t.png strip, so they look
                        // different from enabled ones only through what the base rules set. The
                        // space before the brace does not change what the selector matches.
                        sb.Append("input.btnd {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append("button.btnd {background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        break;
                }
                // Pokud by nám vadilo pozadí u standardního tlačítka
                sb.Append("button.btn.btnNoBg {background: none; height: auto; min-height: 20px;}");
                // This is written as its own rule so the hover state keeps no background even if
                // schema hover rules are moved below this point. At equal specificity the later
                // rule would otherwise win.
                sb.Append("button.btn.btnNoBg:hover {background: none;}");

                // Textboxy + dropdowny
                if (StyleSchema == GalroZaStyleSchema.VisionLight)
                {
                    // The VisionLight branch writes the same five input rules as the else branch:
                    // a white fill and a BorderColorLight frame. A change meant only for
                    // VisionLight goes here. A change meant for every schema has to be made in
                    // both branches.
                    sb.Append("input.txt       {background:white;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append("input.txtw      {background:white;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append("select.txt      {background:white;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append("select.txt2     {background:white;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append("textarea.txt    {background:white;border:solid 1px ").Append(BorderColorLight).Append(";}");
                }
                else
                {
                    // Every other schema gets the white fill and the BorderColorLight frame. The
                    // extra spaces after each selector only pad the text and do not change
                    // matching.
                    sb.Append("input.txt       {background:white;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append("input.txtw      {background:white;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append("select.txt      {background:white;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append("select.txt2     {background:white;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append("textarea.txt    {background:white;border:solid 1px ").Append(BorderColorLight).Append(";}");
                }
                // The .FIM_dCon2 container gets the same border colour as the text inputs.
                sb.Append(".FIM_dCon2       {border:solid 1px ").Append(BorderColorLight).Append(";}");
                // Corner rounding applies only to schemas outside this list: Torladex, Bramero,
                // VisionLight, D7i and any other schema handled by the default cases. For every
                // listed Vision schema the RoundButton and RoundControl settings have no effect.
                if (StyleSchema != GalroZaStyleSchema.VisionWhite && StyleSchema != GalroZaStyleSchema.VisionGold &&
                    StyleSchema != GalroZaStyleSchema.VisionRed && StyleSchema != GalroZaStyleSchema.VisionRed2 &&
                    StyleSchema != GalroZaStyleSchema.VisionCoffee && StyleSchema != GalroZaStyleSchema.VisionNavy &&
                    StyleSchema != GalroZaStyleSchema.VisionGray && StyleSchema != GalroZaStyleSchema.VisionGreen &&
                    StyleSchema != GalroZaStyleSchema.VisionPink && StyleSchema != GalroZaStyleSchema.VisionYellow)
                {
                    // Round corners are written after the schema button rules. They set only
                    // radius properties, so they add to those rules and override nothing.
                    if (RoundButton)
                    {
                        // RoundButtonPX is appended as text, so it must carry its unit. For
                        // example, "4px" yields border-radius:4px, while a bare "4" makes the
                        // browser drop the declaration. The unprefixed border-radius comes last so
                        // it wins wherever the browser supports it.
                        sb.Append("input.btn{-webkit-border-radius:").Append(RoundButtonPX).Append(";-khtml-border-radius:").Append(RoundButtonPX).Append(";-moz-border-radius:").Append(RoundButtonPX).Append(";border-radius:").Append(RoundButtonPX).Append(";}");
                        // button.btn gets the same radius. The prefixed and unprefixed properties
                        // all carry the same value, so engines that read only one form still
                        // agree.
                        sb.Append("button.btn{-webkit-border-radius:").Append(RoundButtonPX).Append(";-khtml-border-radius:").Append(RoundButtonPX).Append(";-moz-border-radius:").Append(RoundButtonPX).Append(";border-radius:").Append(RoundButtonPX).Append(";}");
                        // Disabled buttons get the same corners as enabled ones, so a button keeps
                        // its shape when it is disabled.
                        sb.Append("input.btnd{-webkit-border-radius:").Append(RoundButtonPX).Append(";-khtml-border-radius:").Append(RoundButtonPX).Append(";-moz-border-radius:").Append(RoundButtonPX).Append(";border-radius:").Append(RoundButtonPX).Append(";}");
                        sb.Append("button.btnd{-webkit-border-radius:").Append(RoundButtonPX).Append(";-khtml-border-radius:").Append(RoundButtonPX).Append(";-moz-border-radius:").Append(RoundButtonPX).Append(";border-radius:").Append(RoundButtonPX).Append(";}");
                        // Only input.ibtn is rounded here. img.ibtn gets no radius rule, so image
                        // buttons keep square corners even when RoundButton is set.
                        sb.Append("input.ibtn {-webkit-border-radius:").Append(RoundButtonPX).Append(";-khtml-border-radius:").Append(RoundButtonPX).Append(";-moz-border-radius:").Append(RoundButtonPX).Append(";border-radius:").Append(RoundButtonPX).Append(";}");
                    }
                    // This flag is independent of RoundButton. Either one, both or neither may be
                    // set.
                    if (RoundControl)
                    {
                        // Same unit rule as for buttons, using RoundControlPX. Inside .GalroZaFilter,
                        // VisionLight later resets these radii to 0 with selectors of higher
                        // specificity.
                        sb.Append("input.txt{-webkit-border-radius:").Append(RoundControlPX).Append(";-khtml-border-radius:").Append(RoundControlPX).Append(";-moz-border-radius:").Append(RoundControlPX).Append(";border-radius:").Append(RoundControlPX).Append(";}");
                        // input.txtw shares the RoundControlPX radius with input.txt, so both text
                        // input styles round alike.
                        sb.Append("input.txtw{-webkit-border-radius:").Append(RoundControlPX).Append(";-khtml-border-radius:").Append(RoundControlPX).Append(";-moz-border-radius:").Append(RoundControlPX).Append(";border-radius:").Append(RoundControlPX).Append(";}");
                        sb.Append("select.txt{-webkit-border-radius:").Append(RoundControlPX).Append(";-khtml-border-radius:").Append(RoundControlPX).Append(";-moz-border-radius:").Append(RoundControlPX).Append(";border-radius:").Append(RoundControlPX).Append(";}");
                        sb.Append("select.txt2{-webkit-border-radius:").Append(RoundControlPX).Append(";-khtml-border-radius:").Append(RoundControlPX).Append(";-moz-border-radius:").Append(RoundControlPX).Append(";border-radius:").Append(RoundControlPX).Append(";}");
                        // The textarea gets the same radius as the single-line controls, so every
                        // text control in this list matches.
                        sb.Append("textarea.txt{-webkit-border-radius:").Append(RoundControlPX).Append(";-khtml-border-radius:").Append(RoundControlPX).Append(";-moz-border-radius:").Append(RoundControlPX).Append(";border-radius:").Append(RoundControlPX).Append(";}");
                    }
                }

                if (StyleSchema != GalroZaStyleSchema.VisionNavy && StyleSchema == GalroZaStyleSchema.VisionPink || StyleSchema == GalroZaStyleSchema.VisionYellow)
                {
                    sb.Append("#dSimpleRormMain {background:").Append(v4_WorkAreaBackgroundColor).Append(";}");
                }

                // Záložky
                sb.Append(".Tab {border:solid ").Append(BorderColorLight)
                    .Append(" 1px;background-image: url(Images/Schema/").Append(StyleSchema).Append("/23t.png);}");
                // The active tab's bottom border uses its own background colour, which hides that
                // edge so the tab reads as joined to its panel. The .Tab image path above has no
                // leading slash, so it resolves relative to the document's URL, unlike the /Images
                // paths.
                sb.Append(".TabActive {border:solid ").Append(BorderColorLight).Append(" 1px;background:#D9E9FD; border-bottom:solid #D9E9FD 1px;}");
                // The panel under the tabs takes the same light border as the tabs and a
                // transparent background, so whatever is behind it shows through. The trailing
                // space after the brace only separates text.
                sb.Append(".TabPanel {border:solid ").Append(BorderColorLight).Append(" 1px; background-color:transparent;} ");
                // Every Vision schema, including VisionLight, takes this branch. Torladex, Bramero
                // and the default schemas take the else branch.
                if (StyleSchema == GalroZaStyleSchema.VisionWhite ||
                    StyleSchema == GalroZaStyleSchema.VisionGold ||
                    StyleSchema == GalroZaStyleSchema.VisionRed ||
                    StyleSchema == GalroZaStyleSchema.VisionRed2 ||
                    StyleSchema == GalroZaStyleSchema.VisionCoffee ||
                    StyleSchema == GalroZaStyleSchema.VisionNavy ||
                    StyleSchema == GalroZaStyleSchema.VisionGray ||
                    StyleSchema == GalroZaStyleSchema.VisionGreen ||
                    StyleSchema == GalroZaStyleSchema.VisionPink ||
                    StyleSchema == GalroZaStyleSchema.VisionYellow ||
                    StyleSchema == GalroZaStyleSchema.VisionLight)
                {
                    // Inside .tabMain, the tab body gets a BorderColorLight frame on a transparent
                    // background. The Vision branch and the else branch write these three rules
                    // identically; only the hover rule below differs.
                    sb.Append(".tabMain .tab   {border: 1px solid ").Append(BorderColorLight).Append(";background-color:transparent;}");
                    // Each tab link draws its own background, border and text colour. Most cases
                    // of the menu switch later rewrite just the colour, using the same selector,
                    // so the link colour on the page usually comes from that switch rather than
                    // from v4_TabTextColor.
                    sb.Append(".tabMain ul.tabLi li a{background: ").Append(v4_TabBackground).Append("; border: 1px solid ").Append(BorderColorLight).Append("; color:").Append(v4_TabTextColor).Append(";}");
                    // .tabMain ul.tabLi .active has specificity (0,3,1), higher than the link
                    // rule's (0,2,3). When the active class sits on the link itself, it keeps the
                    // active background and text colour even after the menu switch rewrites the
                    // link colour.
                    sb.Append(".tabMain ul.tabLi .active{background:").Append(v4_TabActiveBackground).Append("; ").Append("color:").Append(v4_TabActiveTextColor).Append(";}");
                    // The hover rule exists only for VisionNavy and VisionYellow. For other
                    // schemas, hover changes only the background through the shared rule after the
                    // branch.
                    if (StyleSchema == GalroZaStyleSchema.VisionNavy || StyleSchema == GalroZaStyleSchema.VisionYellow)
                    {
                        sb.Append(".tabMain ul.tabLi li a:hover   {color: ").Append(v4_TabActiveTextColor).Append(";background-color:transparent; border-bottom: none 0px;}");
                    }
                }
                else
                {
                    // Torladex, Bramero, D7i and any other schema outside the Vision list get the
                    // same three rules, with no extra hover colour.
                    sb.Append(".tabMain .tab   {border: 1px solid ").Append(BorderColorLight).Append(";background-color:transparent;}");
                    sb.Append(".tabMain ul.tabLi li a{background: ").Append(v4_TabBackground).Append("; border: 1px solid ").Append(BorderColorLight).Append("; color:").Append(v4_TabTextColor).Append(";}");
                    sb.Append(".tabMain ul.tabLi .active{background:").Append(v4_TabActiveBackground).Append("; ").Append("color:").Append(v4_TabActiveTextColor).Append(";}");
                }
                // This hover rule is written for every schema after the branch. Its selector has
                // one more pseudo-class than the a:hover rule in the Navy/Yellow branch, so its
                // background wins there too. From that branch's rule, only the colour and the
                // bottom-border setting take effect.
                sb.Append(".tabMain ul.tabLi li:hover a:hover{background:").Append(v4_TabActiveBackground).Append(";}");

                // Vertical tabs use fixed light grey and dark text, not configured colours. Only
                // the border colour comes from the schema.
                sb.Append(".tabVertical .tab   {border: 1px solid ").Append(BorderColorLight).Append(";background-color:transparent;}");
                // The 23t.png and 23p.png images come from the schema folder through a relative
                // path. 23p.png is used only on hover.
                sb.Append(".tabVertical ul.tabLi li a{background: #F5F5F5 url(Images/Schema/").Append(StyleSchema).Append("/23t.png); border: 1px solid").Append(BorderColorLight).Append("; color: #25252E;}");
                // The active vertical tab gets a plain #F5F5F5 background shorthand. When the
                // class is on the link itself, this rule's (0,3,1) beats the link rule's (0,2,3),
                // so the 23t.png image is removed for the active item.
                sb.Append(".tabVertical ul.tabLi .active{background: #F5F5F5;}");
                // The hover selector li:hover a:hover has specificity (0,4,3), above both the link
                // rule and the active rule, so among these rules a hovered link shows 23p.png.
                sb.Append(".tabVertical ul.tabLi li:hover a:hover{background: #F5F5F5 url(Images/Schema/").Append(StyleSchema).Append("/23p.png);}");


                // Zony
                if (StyleSchema == GalroZaStyleSchema.VisionNavy)
                {
                    // In the VisionNavy zone rules, the tabs inside selectors are whitespace and
                    // do not change what the selectors match. Zone borders here use
                    // v4_ZonyFieBorderColor instead of BorderColor.
                    sb.Append(".dFieBasic\t\t\t{border: none 0px;}");
                    // The VisionNavy header zone takes its text, background and border from the
                    // v4_ZonyFie colours, so the header strip can be styled apart from the page
                    // borders.
                    sb.Append(".dFieBasicH {color:").Append(v4_ZonyFieTextColor).Append("; background: ").Append(v4_ZonyFieBackground).Append("; border: 1px solid ").Append(v4_ZonyFieBorderColor).Append(";}");
                    // The short label cell keeps only its right and bottom edges. The shorthand
                    // draws all four, and the two declarations after it remove top and left.
                    sb.Append(".dFieBasicShortl\t{border: solid 1px ").Append(v4_ZonyFieBorderColor).Append("; border-top:none; border-left:none;}");
                    // The rounded short label draws only a right edge, which separates it from its
                    // content without a full frame.
                    sb.Append(".dFieRoundedShortl\t{ border-right:solid 1px ").Append(v4_ZonyFieBorderColor).Append(";}");
                    // The rounded header, all-rounded and short rounded variants all get a full
                    // 1px frame in v4_ZonyFieBorderColor.
                    sb.Append(".dFieRoundedHl\t\t{border: solid 1px ").Append(v4_ZonyFieBorderColor).Append(";}");
                    sb.Append(".dFieRoundedHShortl {border: solid 1px ").Append(v4_ZonyFieBorderColor).Append(";}");
                    sb.Append(".dFieRoundedAlll\t{border: solid 1px ").Append(v4_ZonyFieBorderColor).Append(";}");
                    sb.Append(".dFieRoundedAllShortl {border: solid 1px ").Append(v4_ZonyFieBorderColor).Append(";}");
                    // Borderless label cells get 7px top and bottom padding. The matching content
                    // cells below get 4px.
                    sb.Append(".dFieBordNol\t\t{border: none 0px; padding-top:7px; padding-bottom:7px; }");
                    // The rounded borderless label gets no border and, unlike .dFieBordNol, no
                    // extra padding.
                    sb.Append(".dFieRoundedBordNol\t{border: none 0px; }");
                    // The borderless content cell is the only zone cell here with a fill,
                    // v4_ZonyFieBackgroundContent. Its 4px top and bottom padding is 3px less on
                    // each side than the 7px on borderless labels.
                    sb.Append(".dFieBordNoc\t\t\t{border: none 0px; padding-top:4px; padding-bottom:4px; background: ").Append(v4_ZonyFieBackgroundContent).Append(";}");
                    // The overlay label has no border in both branches; only the overlay content
                    // is framed.
                    sb.Append(".dFieOverlayl\t{border:none;}");
                    // The overlay border takes the zone content colour, so it blends with the
                    // content. The depth comes from the 2px shadow in BorderColor, written with
                    // the -webkit-, -moz- and standard properties.
                    sb.Append(".dFieOverlayc    {border: solid 1px ").Append(v4_ZonyFieBackgroundContent).Append("; background: ").Append(BackgroundColorWorkArea).Append("; -webkit-box-shadow: 0px 2px 2px 2px ").Append(BorderColor).Append("; -moz-box-shadow: 0px 2px 2px 2px ").Append(BorderColor).Append("; box-shadow: 0px 2px 2px 2px ").Append(BorderColor).Append(";}");
                    // These descendant selectors (0,2,1) outrank the plain input.txt and similar
                    // rules (0,1,1), so inputs inside .dFieBordNoc get a grey fill whatever the
                    // order.
                    sb.Append(".dFieBordNoc input.txt       {background:#eeeeee;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append(".dFieBordNoc input.txtw      {background:#eeeeee;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append(".dFieBordNoc select.txt      {background:#eeeeee;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append(".dFieBordNoc select.txt2     {background:#eeeeee;border:solid 1px ").Append(BorderColorLight).Append(";}");
                    sb.Append(".dFieBordNoc textarea.txt    {background:#eeeeee;border:solid 1px ").Append(BorderColorLight).Append(";}");
                }
                else
                {
                    // Every non-Navy schema draws all zone borders in BorderColor. Borderless
                    // variants get a border here too.
                    sb.Append(".dFieBasic\t\t\t{border: solid 1px ").Append(BorderColor).Append(";}");
                    // The header zone rule matches VisionNavy's, except that the border uses
                    // BorderColor instead of v4_ZonyFieBorderColor.
                    sb.Append(".dFieBasicH {color:").Append(v4_ZonyFieTextColor).Append("; background: ").Append(v4_ZonyFieBackground).Append("; border: 1px solid ").Append(BorderColor).Append(";}");
                    // As in the Navy branch, the short label keeps only its right and bottom
                    // edges: the shorthand draws all four and two declarations remove top and
                    // left.
                    sb.Append(".dFieBasicShortl\t{border: solid 1px ").Append(BorderColor).Append("; border-top:none; border-left:none;}");

                    // Only the right edge is drawn. The leading space inside the braces has no
                    // effect.
                    sb.Append(".dFieRoundedShortl\t{ border-right:solid 1px ").Append(BorderColor).Append(";}");

                    // These four rounded variants get a full BorderColor frame.
                    sb.Append(".dFieRoundedHl\t\t{border: solid 1px ").Append(BorderColor).Append(";}");
                    sb.Append(".dFieRoundedHShortl {border: solid 1px ").Append(BorderColor).Append(";}");
                    sb.Append(".dFieRoundedAlll\t{border: solid 1px ").Append(BorderColor).Append(";}");
                    sb.Append(".dFieRoundedAllShortl {border: solid 1px ").Append(BorderColor).Append(";}");
                    // Where VisionNavy removes the border from borderless label cells, other
                    // schemas frame them in BorderColor. Here .dFieBordNol and .dFieRoundedBordNol
                    // look like ordinary framed cells and get no extra padding.
                    sb.Append(".dFieBordNol\t\t{border: solid 1px ").Append(BorderColor).Append(";}");
                    sb.Append(".dFieRoundedBordNol\t{border: solid 1px ").Append(BorderColor).Append(";}");
                    // The overlay label stays borderless, as in the Navy branch.
                    sb.Append(".dFieOverlayl\t{border:none;}");
                    // Here the overlay content uses the zone content background and a visible
                    // BorderColor edge, unlike the VisionNavy variant.
                    sb.Append(".dFieOverlayc    {background: ").Append(v4_ZonyFieBackgroundContent).Append("; border: 1px solid ").Append(BorderColor).Append("; -webkit-box-shadow: 0px 2px 2px 2px ").Append(BorderColor).Append("; -moz-box-shadow: 0px 2px 2px 2px ").Append(BorderColor).Append("; box-shadow: 0px 2px 2px 2px ").Append(BorderColor).Append(";}");
                }

                // The fieldset border applies to every schema.
                sb.Append("fieldset {border:solid 1px ").Append(BorderColor).Append(";}");
                // These colour rules come after the schema zone rules but set only colour, so they
                // leave the borders above untouched.
                sb.Append(".dFieRoundedHl {color:").Append(TextRow).Append(";}");
                // Rounded short header text also uses TextRow in every schema.
                sb.Append(".dFieRoundedHShortl {color:").Append(TextRow).Append(";}");
                // .fieldBor text uses TextRow, the same colour as table rows, for every schema.
                sb.Append(".fieldBor {color:").Append(TextRow).Append(";}");
                // Fields inside .dRow get a border here. Several menu cases later add 1px side
                // margins to the same selector.
                sb.Append(".dRow .fieldBor {border:solid 1px ").Append(BorderColor).Append(";}");

                // Tabulka
                sb.Append(".GalroZaTable {border-color:").Append(v4_GridBorderColor).Append(";}");
                // This switch styles table header cells. The shared cell, .GalroZaTh and row rules
                // follow after it and apply to every schema.
                switch (StyleSchema)
                {
                    case GalroZaStyleSchema.Torladex:
                        // For Torladex, header links are always white, whatever the header text
                        // colour is.
                        sb.Append(".GalroZaTable th {background-color:").Append(GradientUnselectedEnd).Append("; color:").Append(v4_GalroZaTableThTextColor).Append(";background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        // The white header link colour is fixed and does not follow
                        // v4_GalroZaTableThTextColor, so header text and header links can differ
                        // in colour.
                        sb.Append(".GalroZaTable th a {color:white;}");
                        break;
                    case GalroZaStyleSchema.Bramero:
                        // Bramero writes the same header rules as Torladex, reading 20t.png from
                        // /Images/Schema/Bramero.
                        sb.Append(".GalroZaTable th {background-color:").Append(GradientUnselectedEnd).Append("; color:").Append(v4_GalroZaTableThTextColor).Append(";background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append(".GalroZaTable th a {color:white;}");
                        break;
                    case GalroZaStyleSchema.VisionWhite:
                        // VisionWhite writes the same header rules as well, with 20t.png from its
                        // own folder.
                        sb.Append(".GalroZaTable th {background-color:").Append(GradientUnselectedEnd).Append("; color:").Append(v4_GalroZaTableThTextColor).Append(";background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append(".GalroZaTable th a {color:white;}");
                        break;
                    case GalroZaStyleSchema.VisionGold:
                        // VisionGold fills header cells with a plain colour and uses no image.
                        sb.Append(".GalroZaTable th {background-color:").Append(GradientUnselectedEnd).Append("; color:").Append(v4_GalroZaTableThTextColor).Append("; background:").Append(GradientUnselectedEnd).Append(";}");
                        // VisionGold header links are also fixed white.
                        sb.Append(".GalroZaTable th a {color:white;}");
                        sb.Append(".GalroZaTable {border:solid 1px").Append(v4_GridBorderColor).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionRed:
                    case GalroZaStyleSchema.VisionRed2:
                        // Inside an .GalroZaT wrapper, VisionRed drops the outer table border and
                        // every cell border except the left one. The left borders alone separate
                        // the columns.
                        sb.Append(".GalroZaT .GalroZaTable {border:none 0px;}");
                        sb.Append(".GalroZaT .GalroZaTable th {padding:4px; border:none 0px; border-left: solid 1px").Append(v4_GridBorderColor).Append(";}");
                        sb.Append(".GalroZaT .GalroZaTable td {padding:4px; border:none 0px; border-left: solid 1px").Append(v4_GridBorderColor).Append(";}");
                        // Here the background shorthand carries the colour and the image together.
                        // GradientUnselectedEnd shows wherever the 20t.png strip, repeated only
                        // across, does not reach down the cell.
                        sb.Append(".GalroZaTable th {color:").Append(v4_GalroZaTableThTextColor).Append(";background: ").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append(".GalroZaTable th a {color:white;}");
                        // For these schemas, .GalroZaTh gets the button font colour. The shared .GalroZaTh
                        // rule after the switch sets only background and border, so this colour
                        // stays.
                        sb.Append(".GalroZaTh {color:").Append(ButtonFontColor).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionCoffee:
                        sb.Append(".GalroZaT .GalroZaTable {border:none 0px;}");
                        sb.Append(".GalroZaT .GalroZaTable th {padding:4px; border:none 0px; border-left: solid 1px").Append(v4_GridBorderColor).Append(";}");
                        // VisionCoffee gives body cells a full border, while header cells keep
                        // only the left border.
                        sb.Append(".GalroZaT .GalroZaTable tr td {padding:4px; border:none 0px; border: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(TextRow).Append(";}");
                        // VisionCoffee header cells get the header text colour over
                        // GradientUnselectedEnd, with the 20t.png strip from
                        // /Images/Schema/VisionCoffee.
                        sb.Append(".GalroZaTable th {color:").Append(v4_GalroZaTableThTextColor).Append(";background: ").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append(".GalroZaTable th a {color:white;}");
                        sb.Append(".GalroZaTh {color:").Append(ButtonFontColor).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionNavy:
                        sb.Append(".GalroZaT .GalroZaTable {border:none 0px;}");
                        sb.Append(".GalroZaT .GalroZaTable th {padding:4px; border:none 0px; border-left: solid 1px").Append(v4_GridBorderColor).Append(";}");
                        // VisionNavy writes the same table rules as VisionCoffee.
                        sb.Append(".GalroZaT .GalroZaTable tr td {padding:4px; border:none 0px; border: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(TextRow).Append(";}");
                        // VisionNavy header cells follow the same pattern, with the image from its
                        // own folder.
                        sb.Append(".GalroZaTable th {color:").Append(v4_GalroZaTableThTextColor).Append(";background: ").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append(".GalroZaTable th a {color:white;}");
                        sb.Append(".GalroZaTh {color:").Append(ButtonFontColor).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionGray:
                    case GalroZaStyleSchema.VisionGreen:
                    case GalroZaStyleSchema.VisionPink:
                    case GalroZaStyleSchema.VisionYellow:
                        // Gray, Green, Pink and Yellow write the same table rules as VisionCoffee
                        // and VisionNavy.
                        sb.Append(".GalroZaT .GalroZaTable {border:none 0px;}");
                        sb.Append(".GalroZaT .GalroZaTable th {padding:4px; border:none 0px; border-left: solid 1px").Append(v4_GridBorderColor).Append(";}");
                        sb.Append(".GalroZaT .GalroZaTable tr td {padding:4px; border:none 0px; border: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(TextRow).Append(";}");
                        // For these four schemas the image path follows the actual member, for
                        // example /Images/Schema/VisionPink/20t.png, so each folder needs its own
                        // 20t.png.
                        sb.Append(".GalroZaTable th {color:").Append(v4_GalroZaTableThTextColor).Append(";background: ").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append(".GalroZaTable th a {color:white;}");
                        sb.Append(".GalroZaTh {color:").Append(ButtonFontColor).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionLight:
                        // VisionLight removes the grid box's left and bottom padding. Inside the
                        // wrapper, the table takes the selected-row colours for its header and the
                        // normal row colours for its body.
                        sb.Append(".boxGrid {padding-left: 0px;\tpadding-bottom: 0px}");
                        // The table frame inside the wrapper takes BackgroundRowSelected, the same
                        // colour as the header fill, so the header row blends into the frame.
                        sb.Append(".GalroZaT .GalroZaTable {border:solid 1px ").Append(BackgroundRowSelected).Append(";}");
                        // Header cells inside the wrapper are framed in the grid colour, with
                        // selected-row text, selected-row fill and 4px padding.
                        sb.Append(".GalroZaT .GalroZaTable th {padding:4px; border: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(TextRowSelected).Append("; background: ").Append(BackgroundRowSelected).Append(";}");
                        // Body cells take BackgroundRow directly. A cell background is painted
                        // over its row background, so .GalroZaRow and .GalroZaRowAlt classes on
                        // the rows cannot tint these cells.
                        sb.Append(".GalroZaT .GalroZaTable td {padding:4px; border: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(TextRow).Append("; background: ").Append(BackgroundRow).Append(";}");
                        // Outside an .GalroZaT wrapper, VisionLight headers use a plain colour with
                        // normal weight. Header links follow the header text colour instead of
                        // white.
                        sb.Append(".GalroZaTable th {color:").Append(v4_GalroZaTableThTextColor).Append(";background: ").Append(GradientUnselectedEnd).Append("; font-weight: normal;}");
                        // Header links take the header text colour rather than white, so links and
                        // plain header text look the same.
                        sb.Append(".GalroZaTable th a {color:").Append(v4_GalroZaTableThTextColor).Append(";}");
                        // VisionLight also sets .GalroZaTh to ButtonFontColor, as the Red, Coffee,
                        // Navy and grouped cases do.
                        sb.Append(".GalroZaTh {color:").Append(ButtonFontColor).Append(";}");
                        break;
                    default:
                        // The default also covers D7i. Header links follow FontColor, and .GalroZaTh
                        // gets TextRow.
                        sb.Append(".GalroZaTable th {background-color:").Append(GradientUnselectedEnd).Append("; color:").Append(v4_GalroZaTableThTextColor).Append(";background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        // Default header links use FontColor, the page text colour, rather than a
                        // fixed white.
                        sb.Append(".GalroZaTable th a {color:").Append(FontColor).Append(";}");
                        // Default .GalroZaTh text uses TextRow. The shared .GalroZaTh rule after
                        // this switch sets no colour, so this value reaches the page.
                        sb.Append(".GalroZaTh {color:").Append(TextRow).Append(";}");
                        break;
                }

                // This rule has specificity (0,1,2), so it loses to the .GalroZaT .GalroZaTable td rules
                // (0,2,1) written in several schema cases above. Inside an .GalroZaT wrapper those
                // schema borders and padding stay, even though this rule comes later.
                sb.Append(".GalroZaTable tr td { border-color:").Append(BorderColorLight).Append("; cursor:default; padding:2px;}");
                // This rule is written whatever registerDTX says. It has the same specificity as
                // the table cell rule just above and comes after it, so calendar day cells inside
                // an GalroZaTable get zero padding instead of 2px.
                sb.Append(".ajax__calendar_days tr td {padding:0px;}");
                // The .GalroZaTh image comes from the schema folder. This rule sets no text colour, so
                // the colour from the switch above stays.
                sb.Append(".GalroZaTh {background-color:").Append(GradientUnselectedEnd).Append(";background: url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;border-color:").Append(BorderColorLight).Append(";}");
                // Plain and alternating row classes apply to every schema.
                sb.Append(".GalroZaRow {background-color:").Append(BackgroundRow).Append(";}");
                // Alternate rows use BackgroundRowAlternating. These rules set only
                // background-color on the row, so any cell rule that sets its own background
                // covers them.
                sb.Append(".GalroZaRowAlt {background-color:").Append(BackgroundRowAlternating).Append(";}");

                // Tabulka pro opakující se bloky dat
                sb.Append(".GalroZaTableRep {border:solid 1px ").Append(v4_GridBorderColor).Append(";}");
                // This switch styles repeating-block tables. Torladex, Bramero and VisionWhite get
                // identical rules here.
                switch (StyleSchema)
                {
                    case GalroZaStyleSchema.Torladex:
                        // Torladex repeating-table headers use the header text colour over
                        // GradientUnselectedEnd, with the 20t.png strip and a BorderColorLight
                        // frame.
                        sb.Append(".GalroZaTableRep th { color:").Append(v4_GalroZaTableThTextColor).Append("; background:").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:solid 1px ").Append(BorderColorLight).Append(";}");
                        // Header links use FontColor in every case of this switch, unlike the
                        // white links of the ordinary table.
                        sb.Append(".GalroZaTableRep th a {color:").Append(FontColor).Append(";}");
                        // The row carries BackgroundRow. The cell rule that follows sets no
                        // background, so the row colour shows through the cells.
                        sb.Append(".GalroZaTableRep tr {background:").Append(BackgroundRow).Append(";}");
                        sb.Append(".GalroZaTableRep tr td {border:solid 1px ").Append(BorderColorLight).Append("; color:").Append(TextRow).Append(";}");
                        // Alternate cells set their own background, which is painted over the
                        // row's BackgroundRow.
                        sb.Append(".GalroZaTableRepAlt td {background:").Append(BackgroundRowAlternating).Append("; color:").Append(TextRowAlternating).Append(";}");
                        break;
                    case GalroZaStyleSchema.Bramero:
                        // Bramero repeats the Torladex repeating-table rules, with 20t.png from
                        // its own folder.
                        sb.Append(".GalroZaTableRep th { color:").Append(v4_GalroZaTableThTextColor).Append("; background:").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:solid 1px ").Append(BorderColorLight).Append(";}");
                        sb.Append(".GalroZaTableRep th a {color:").Append(FontColor).Append(";}");
                        sb.Append(".GalroZaTableRep tr {background:").Append(BackgroundRow).Append(";}");
                        sb.Append(".GalroZaTableRep tr td {border:solid 1px ").Append(BorderColorLight).Append("; color:").Append(TextRow).Append(";}");
                        sb.Append(".GalroZaTableRepAlt td {background:").Append(BackgroundRowAlternating).Append("; color:").Append(TextRowAlternating).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionWhite:
                        // VisionWhite repeats the same repeating-table rules.
                        sb.Append(".GalroZaTableRep th { color:").Append(v4_GalroZaTableThTextColor).Append("; background:").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:solid 1px ").Append(BorderColorLight).Append(";}");
                        sb.Append(".GalroZaTableRep th a {color:").Append(FontColor).Append(";}");
                        sb.Append(".GalroZaTableRep tr {background:").Append(BackgroundRow).Append(";}");
                        sb.Append(".GalroZaTableRep tr td {border:solid 1px ").Append(BorderColorLight).Append("; color:").Append(TextRow).Append(";}");
                        sb.Append(".GalroZaTableRepAlt td {background:").Append(BackgroundRowAlternating).Append("; color:").Append(TextRowAlternating).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionGold:
                        // VisionGold again uses a plain colour, with no image, for repeating-table
                        // headers.
                        sb.Append(".GalroZaTableRep th { color:").Append(v4_GalroZaTableThTextColor).Append("; background:").Append(GradientUnselectedEnd).Append("; border:solid 1px ").Append(BorderColorLight).Append(";}");
                        sb.Append(".GalroZaTableRep th a {color:").Append(FontColor).Append(";}");
                        sb.Append(".GalroZaTableRep tr {background:").Append(BackgroundRow).Append(";}");
                        sb.Append(".GalroZaTableRep tr td {border:solid 1px ").Append(BorderColorLight).Append("; color:").Append(TextRow).Append(";}");
                        sb.Append(".GalroZaTableRepAlt td {background:").Append(BackgroundRowAlternating).Append("; color:").Append(TextRowAlternating).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionRed:
                    case GalroZaStyleSchema.VisionRed2:
                        // This rule has the same selector as the solid border written just before
                        // the switch and comes later, so for these schemas the table itself has no
                        // outer border.
                        sb.Append(".GalroZaTableRep {border:none 0px;}");
                        // Header cells lose every border except the left one, which alone
                        // separates the columns, and get 4px padding over the 20t.png strip.
                        sb.Append(".GalroZaTableRep th {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(v4_GalroZaTableThTextColor).Append("; background:").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append(".GalroZaTableRep th a {color:").Append(FontColor).Append(";}");
                        sb.Append(".GalroZaTableRep tr {background:").Append(BackgroundRow).Append(";}");
                        // Body cells follow the header pattern: left border only, 4px padding and
                        // TextRow text.
                        sb.Append(".GalroZaTableRep tr td {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(TextRow).Append(";}");
                        // Alternate-row cells repeat the padding and left border because
                        // .GalroZaTableRepAlt td is a separate rule from the .GalroZaTableRep tr td rule.
                        sb.Append(".GalroZaTableRepAlt td {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; background:").Append(BackgroundRowAlternating).Append("; color:").Append(TextRowAlternating).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionCoffee:
                        // VisionCoffee removes the outer frame as VisionRed does. Its rules in
                        // this case match VisionRed's apart from the image folder.
                        sb.Append(".GalroZaTableRep {border:none 0px;}");
                        sb.Append(".GalroZaTableRep th {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(v4_GalroZaTableThTextColor).Append("; background:").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append(".GalroZaTableRep th a {color:").Append(FontColor).Append(";}");
                        sb.Append(".GalroZaTableRep tr {background:").Append(BackgroundRow).Append(";}");
                        sb.Append(".GalroZaTableRep tr td {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(TextRow).Append(";}");
                        sb.Append(".GalroZaTableRepAlt td {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; background:").Append(BackgroundRowAlternating).Append("; color:").Append(TextRowAlternating).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionNavy:
                        // VisionNavy also removes the outer repeating-table frame and uses the
                        // same left-border cell layout.
                        sb.Append(".GalroZaTableRep {border:none 0px;}");
                        sb.Append(".GalroZaTableRep th {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(v4_GalroZaTableThTextColor).Append("; background:").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append(".GalroZaTableRep th a {color:").Append(FontColor).Append(";}");
                        sb.Append(".GalroZaTableRep tr {background:").Append(BackgroundRow).Append(";}");
                        sb.Append(".GalroZaTableRep tr td {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(TextRow).Append(";}");
                        sb.Append(".GalroZaTableRepAlt td {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; background:").Append(BackgroundRowAlternating).Append("; color:").Append(TextRowAlternating).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionGray:
                    case GalroZaStyleSchema.VisionGreen:
                    case GalroZaStyleSchema.VisionPink:
                    case GalroZaStyleSchema.VisionYellow:
                        // The grouped four schemas write the same repeating-table rules as
                        // VisionRed, VisionCoffee and VisionNavy.
                        sb.Append(".GalroZaTableRep {border:none 0px;}");
                        sb.Append(".GalroZaTableRep th {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(v4_GalroZaTableThTextColor).Append("; background:").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x;}");
                        sb.Append(".GalroZaTableRep th a {color:").Append(FontColor).Append(";}");
                        sb.Append(".GalroZaTableRep tr {background:").Append(BackgroundRow).Append(";}");
                        sb.Append(".GalroZaTableRep tr td {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; color:").Append(TextRow).Append(";}");
                        sb.Append(".GalroZaTableRepAlt td {padding:4px; border:none 0px; border-left: solid 1px ").Append(v4_GridBorderColor).Append("; background:").Append(BackgroundRowAlternating).Append("; color:").Append(TextRowAlternating).Append(";}");
                        break;
                    case GalroZaStyleSchema.VisionLight:
                        // VisionLight draws only a left border on the table. Header and body cells
                        // drop their top and bottom edges, which leaves vertical lines only.
                        sb.Append(".GalroZaTableRep {border-left: solid 1px ").Append(BackgroundRowSelected).Append(";}");
                        // border:none 0px, then the border shorthand, then two edge resets leave
                        // header cells with only left and right edges in the grid colour. Header
                        // text and fill use the selected-row colours, and the weight is set to
                        // normal.
                        sb.Append(".GalroZaTableRep th {padding:4px; border:none 0px; border: solid 1px ").Append(v4_GridBorderColor).Append("; border-top:none 0px; border-bottom:none 0px; color:").Append(TextRowSelected).Append("; background:").Append(BackgroundRowSelected).Append("; font-weight: normal;}");
                        sb.Append(".GalroZaTableRep th a {color:").Append(FontColor).Append(";}");
                        sb.Append(".GalroZaTableRep tr {background:").Append(BackgroundRow).Append(";}");
                        // Body cells use the same left-and-right edge pattern with TextRow text.
                        sb.Append(".GalroZaTableRep tr td {padding:4px; border:none 0px; border: solid 1px ").Append(v4_GridBorderColor).Append("; border-top:none 0px; border-bottom:none 0px; color:").Append(TextRow).Append(";}");
                        sb.Append(".GalroZaTableRepAlt td {padding:4px; border:none 0px; border: solid 1px ").Append(v4_GridBorderColor).Append("; border-top:none 0px; border-bottom:none 0px; background:").Append(BackgroundRowAlternating).Append("; color:").Append(TextRowAlternating).Append(";}");
                        break;
                    default:
                        // Default repeating headers take TextRow for their text, not
                        // v4_GalroZaTableThTextColor as in the named schemas.
                        sb.Append(".GalroZaTableRep th { color:").Append(TextRow).Append("; background:").Append(GradientUnselectedEnd).Append(" url(/Images/Schema/").Append(StyleSchema).Append("/20t.png) repeat-x; border:solid 1px ").Append(BorderColorLight).Append(";}");
                        sb.Append(".GalroZaTableRep th a {color:").Append(FontColor).Append(";}");
                        sb.Append(".GalroZaTableRep tr {background:").Append(BackgroundRow).Append(";}");
                        sb.Append(".GalroZaTableRep tr td {border:solid 1px ").Append(BorderColorLight).Append("; color:").Append(TextRow).Append(";}");
                        sb.Append(".GalroZaTableRepAlt td {background:").Append(BackgroundRowAlternating).Append("; color:").Append(TextRowAlternating).Append(";}");
                        break;
                }
                // The margin reset applies to VisionLight alone. Every other schema keeps whatever
                // margin .box_dCont gets from other stylesheets.
                if (StyleSchema == GalroZaStyleSchema.VisionLight)
                {
                    // VisionLight removes the margin of .box_dCont. No other schema writes this
                    // rule.
                    sb.Append(".box_dCont {margin: 0px;}");
                }

                // Patička tabulky
                sb.Append(".footerGV {color:").Append(TextRow).Append(";background-image: url(Images/Schema/").Append(StyleSchema).Append("/24t.png); background-repeat: repeat-x; border-color:").Append(BorderColorLight).Append(";} ");
                // This footer link colour applies to every schema. Several cases below override it
                // with the same selector written later.
                sb.Append(".footerGV a {color:").Append(TextRow).Append("; font-weight:normal;} ");
                // This switch writes grid footer rules after the generic .footerGV and .footerGV a
                // rules, so a case that repeats one of those selectors replaces the matching
                // declarations.
                switch (StyleSchema)
                {
                    // Torladex keeps the generic 24t.png footer strip and the TextRow link colour,
                    // and changes only the footer's table cells.
                    case GalroZaStyleSchema.Torladex:
                        // Torladex footer cells use the 14t.png strip through a relative path and
                        // lose their borders.
                        sb.Append(".footerGV table tr td {background-image: url(Images/Schema/").Append(StyleSchema).Append("/14t.png); background-repeat: repeat-x; border:none;} ");
                        break;
                    case GalroZaStyleSchema.Bramero:
                        // background:none has the same selector as the generic footer rule and
                        // comes later, so it clears the 24t.png strip for Bramero.
                        sb.Append(".footerGV {background:none;}");
                        // TABLE TR TD in capitals matches the same elements as table tr td,
                        // because HTML element names in selectors are not case-sensitive. Cells
                        // lose their background and border, so the footer looks plain.
                        sb.Append(".footerGV TABLE TR TD {background:none;border:none;}");

                        break;
                    case GalroZaStyleSchema.VisionWhite:
                        // VisionWhite clears the footer strip as Bramero does, and adds 2px
                        // vertical padding and normal weight to footer cells.
                        sb.Append(".footerGV {background:none;}");
                        sb.Append(".footerGV TABLE TR TD {background:none;border:none; padding-top: 2px; padding-bottom: 2px; font-weight:normal;}");
                        break;
                    case GalroZaStyleSchema.VisionGold:
                        // VisionGold gives the footer a light grey fill and a black top line
                        // instead of an image.
                        sb.Append(".footerGV {background:#eeeeee;border-top:solid 1px #000000;}");
                        sb.Append(".footerGV TABLE TR TD {background:#eeeeee;border:none; padding-top: 2px; padding-bottom: 2px; font-weight:normal;}");
                        break;
                    case GalroZaStyleSchema.VisionRed:
                    case GalroZaStyleSchema.VisionRed2:
                        // VisionRed and Red2 clear the 24t.png strip as Bramero does. The cell
                        // rule adds 2px vertical padding.
                        sb.Append(".footerGV {background:none;}");
                        sb.Append(".footerGV TABLE TR TD {background:none;border:none; padding-top: 2px; padding-bottom: 2px; font-weight:normal;}");
                        // This overrides the generic footer link colour with TextRowSelected and
                        // removes the underline.
                        sb.Append(".footerGV a {color:").Append(TextRowSelected).Append("; text-decoration:none;} ");
                        break;
                    case GalroZaStyleSchema.VisionCoffee:
                        sb.Append(".footerGV {background:none;}");
                        sb.Append(".footerGV TABLE TR TD {background:none;border:none; padding-top: 2px; padding-bottom: 2px; font-weight:normal;}");
                        // VisionCoffee footer links use the tab text colour instead.
                        sb.Append(".footerGV a {color:").Append(v4_TabTextColor).Append("; text-decoration:none;} ");
                        break;
                    case GalroZaStyleSchema.VisionNavy:
                        // VisionNavy footers match VisionRed's, including TextRowSelected links
                        // with no underline.
                        sb.Append(".footerGV {background:none;}");
                        sb.Append(".footerGV TABLE TR TD {background:none;border:none; padding-top: 2px; padding-bottom: 2px; font-weight:normal;}");
                        sb.Append(".footerGV a {color:").Append(TextRowSelected).Append("; text-decoration:none;} ");
                        break;
                    case GalroZaStyleSchema.VisionGray:
                    case GalroZaStyleSchema.VisionGreen:
                        // VisionGray and VisionGreen write the same footer rules as VisionRed and
                        // VisionNavy.
                        sb.Append(".footerGV {background:none;}");
                        sb.Append(".footerGV TABLE TR TD {background:none;border:none; padding-top: 2px; padding-bottom: 2px; font-weight:normal;}");
                        sb.Append(".footerGV a {color:").Append(TextRowSelected).Append("; text-decoration:none;} ");
                        break;
                    case GalroZaStyleSchema.VisionPink:
                    case GalroZaStyleSchema.VisionYellow:
                        // Pink and Yellow fill the footer with the grid border colour. Footer text
                        // takes the tab text colour.
                        sb.Append(".footerGV {background:").Append(v4_GridBorderColor).Append("; border:none; color: ").Append(v4_TabTextColor).Append("; font-weight: normal;} ");
                        // Footer cells take the same grid border colour fill and lose their
                        // borders, so footer and cells form one block.
                        sb.Append(".footerGV TABLE TR TD {background:").Append(v4_GridBorderColor).Append("; border:none;} ");
                        // This rule removes only the underline. The link colour stays TextRow from
                        // the generic .footerGV a rule, while the footer's own text uses
                        // v4_TabTextColor.
                        sb.Append(".footerGV a {text-decoration:none;} ");
                        break;
                    case GalroZaStyleSchema.VisionLight:
                        // VisionLight clears the strip and adds 5px of padding under the footer.
                        sb.Append(".footerGV {background:none; padding-bottom: 5px;}");
                        sb.Append(".footerGV TABLE TR TD {background:none;border:none; padding-top: 2px; padding-bottom: 2px; font-weight:normal;}");
                        sb.Append(".footerGV a {color:").Append(TextRowSelected).Append("; text-decoration:none;} ");
                        break;
                    default:
                        // In the default case, footer cells keep the 14t.png strip and a border in
                        // BorderColorLight.
                        sb.Append(".footerGV table tr td {background-image: url(Images/Schema/").Append(StyleSchema).Append("/14t.png); background-repeat: repeat-x; border-color:").Append(BorderColorLight).Append(";} ");
                        break;
                }

                // Menu horizontální a vertikální
                switch (StyleSchema)
                {
                    // Each case in this switch writes the whole menu family for one schema, such
                    // as the GalroZaExMenu bar, the vertical GalroZaMenu, the sm-bramero-def menu,
                    // the topMenu bar and a tab-link colour. The cases are near copies, so a
                    // change meant for several schemas has to be made in each case.
                    case GalroZaStyleSchema.Torladex:
                        {
                            // The Torladex menu bar image has a relative path and is not per
                            // schema. The 37px height matches the .menuHorizontal list height
                            // below.
                            sb.Append(".GalroZaExMenu {background:url(Images/torladexMenuCenter.png) repeat-x top; height:37px; color:").Append(v4_MenuTextColor).Append("; padding:0px; margin:0px;} ");
                            // Tables nested in the bar lose their padding and margin, and their
                            // cells lose borders too, so table spacing does not offset the bar's
                            // own layout.
                            sb.Append(".GalroZaExMenu tr td table {padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu tr td table tr td {border:0px; padding:0px; margin:0px;} ");
                            // Links in normal and visited state float side by side, with 12px
                            // vertical and 10px horizontal padding.
                            sb.Append(".GalroZaExMenu a:link, .GalroZaExMenu a:visited { color:").Append(v4_MenuTextColor).Append("; float:left; margin:0px; padding:12px 10px 12px 10px;} ");
                            // Submenus are shifted 1px left so their border lines up under the
                            // parent's border. The top edge is removed so the submenu joins the
                            // item above it.
                            sb.Append(".GalroZaExMenuSub {margin:0px 0px 0px -1px; padding:0px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none;} ");
                            // Each submenu item draws a top border, so consecutive items are
                            // separated by single lines. The first item's line closes the top of
                            // the submenu, whose own top edge is removed.
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append("; margin:0px; padding:0px; border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            // Submenu links use 7px vertical and 10px horizontal padding.
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append("; margin:0px; padding:7px 10px 7px 10px;} ");
                            // The hover class switches to the selected background, and the rule
                            // after it turns the link text to the selected colour.
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // Only Torladex writes .menuHorizontal rules in this class.
                            sb.Append(".menuHorizontal ul {background:none; color:").Append(v4_MenuTextColor).Append("; border:none; padding:0px; margin:0px; height:37px;} ");
                            // Top-level links clear their own background here. The link and
                            // visited rule that follows sets the bar image back.
                            sb.Append(".menuHorizontal li a {background:none; color:").Append(v4_MenuTextColor).Append("; padding: 12px 10px;} ");
                            // Links in normal and visited state draw the same image as the bar, so
                            // they blend into it.
                            sb.Append(".menuHorizontal li a:link, .menuHorizontal ul li a:visited {color:").Append(v4_MenuTextColor).Append("; background:url(Images/torladexMenuCenter.png) repeat-x top;} ");
                            // A selected link keeps the bar image and changes only its text
                            // colour.
                            sb.Append(".menuHorizontal li a.selected {background:url(Images/torladexMenuCenter.png) repeat-x top; color:").Append(v4_MenuTextColorSelected).Append(";} ");
                            // Hover replaces the image with the flat hover background and the
                            // selected text colour.
                            sb.Append(".menuHorizontal ul li a:hover {background:").Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The submenu list has no bottom border. Each item link below draws
                            // its own bottom line, so the last item closes the box.
                            sb.Append(".menuHorizontalSubMenu ul {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor).Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-bottom:none;} ");
                            sb.Append(".menuHorizontalSubMenu ul li a {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor).Append("; border-bottom:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".menuHorizontalSubMenu li a:link, .menuHorizontal li a:visited {color:").Append(v4_MenuTextColor).Append("; padding-top:7px; padding-bottom:7px;} ");
                            // Selected submenu links take the selected background and selected
                            // text colour.
                            sb.Append(".menuHorizontalSubMenu li a.selected {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";} ");
                            // Hovered submenu links use the hover background with the selected
                            // text colour.
                            sb.Append(".menuHorizontalSubMenu li a:hover {background:").Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";} ");
                            // The 4px top border in the menu text colour draws the down arrow. The
                            // right-arrow rule uses the left edge the same way.
                            sb.Append(".menuHorizontalDownarrowclass { border-top: 4px solid ").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".menuHorizontalRightarrowclass {border-left: 4px solid ").Append(v4_MenuTextColor).Append(";}");

                            // Top-menu items and their links use the menu text colour.
                            sb.Append(".topMenu ul li {color:").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".topMenu ul li a {color:").Append(v4_MenuTextColor).Append(";}");
                            // Links get 9px top and 8px bottom padding around a 14px height, which
                            // is 31px in all when the link is laid out as a block.
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited {padding: 9px 12px 8px 12px; height:14px; color:").Append(v4_MenuTextColor).Append(";}");
                            // Hovered links take the selected text colour and keep their
                            // background.
                            sb.Append(".topMenu ul li a:hover {color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".topMenu ul li a.selected {color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // The offsets place the top-menu arrows inside the 9px/8px link
                            // padding set above.
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_MenuTextColor).Append("; top: 13px; right:3px;} ");
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_MenuTextColor).Append("; top: 11px;} ");

                            // This selector is the same as the tab link rule written in the tab
                            // section, but it comes later. For this schema the link colour becomes
                            // ButtonFontColor instead of v4_TabTextColor, while the background and
                            // border from the earlier rule stay. Most schema cases in this switch
                            // repeat this override with their own colour.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(ButtonFontColor).Append(";}");

                            break;
                        }
                    case GalroZaStyleSchema.Bramero:
                        {
                            // Bramero has no image in the horizontal menu bar; the bar is 30px
                            // high.
                            sb.Append(".GalroZaExMenu {background:none; color:").Append(v4_MenuTextColor).Append("; padding:0px; margin:0px; height:30px; } ");
                            // Nested tables and cells in the bar are reset as in the Torladex
                            // case.
                            sb.Append(".GalroZaExMenu tr td table {padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu tr td table tr td {border:0px; padding:0px; margin:0px;} ");
                            // The right border on each top-level link draws the separators between
                            // menu items.
                            sb.Append(".GalroZaExMenu a:link, .GalroZaExMenu a:visited { color:").Append(v4_MenuTextColor).Append("; font-weight:bold; float:left; margin:0px; padding:7px 5px 7px 10px; border-right:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            // Bramero submenus use the same 1px left shift and open top edge as
                            // Torladex.
                            sb.Append(".GalroZaExMenuSub {margin:0px 0px 0px -1px; padding:0px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none;} ");
                            // Item separators and padding match the Torladex submenu rules.
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append("; margin:0px; padding:0px; border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append("; margin:0px; padding:7px 10px 7px 10px;} ");
                            // Hover colours come from v4_MenuBackgroundColorSelected and
                            // v4_MenuTextColorSelected, as in every GalroZaExMenu case of this
                            // switch.
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The vertical menu is framed in BorderColorLight, with 10px of space
                            // under its last entry.
                            sb.Append(".GalroZaMenu {border:solid 1px ").Append(BorderColorLight).Append("; padding-bottom:10px;} ");
                            // The vertical menu header image has a fixed file name under
                            // /Images/Header, not per schema. Red, Coffee, Gray, Green and
                            // VisionLight point at the same file.
                            sb.Append(".GalroZaMenu tr th {color:").Append(v4_MenuTextColor).Append("; background: url(/Images/Header/BrameroHeaderMenuBg.gif) repeat-x center;")
                                .Append("; border:solid 1px ").Append(BorderColorLight).Append(";} ");
                            // Each row of the vertical menu gets the v4MenuVerBackground fill and
                            // a BorderColorLight line underneath.
                            sb.Append(".GalroZaMenu tr td {background:")
                                .Append(v4MenuVerBackground).Append("; border-bottom:solid 1px ").Append(BorderColorLight).Append(";} ");
                            // The entry table gets 2px bottom padding, matching the 2px top margin
                            // on each entry.
                            sb.Append(".GalroZaMenu tr td table {padding-bottom: 2px;}");

                            // Each vertical menu entry is a 172px floating cell with a 2px top and
                            // left gap. The link rule below is sized to fill it.
                            sb.Append(".GalroZaMenu tr td table tr td  {float:left; background:")
                                .Append(v4MenuVerTabBackground).Append("; margin:2px 0px 0px 2px; width: 172px; border: solid 1px ")
                                .Append(v4MenuborderColor).Append("; filter:none;} ");

                            // The link width fills the 172px cell exactly: 156px content plus 8px
                            // left and 8px right padding gives 172. Changing either number without
                            // the other makes the link stop short of the cell edge or run past it.
                            sb.Append(".GalroZaMenu tr td a  {float:left; width: 156px; padding:3px 8px 3px 8px; text-decoration:none;} ");
                            // On hover the entry cell switches to the selected tab background and
                            // the selected border colour.
                            sb.Append(".GalroZaMenu tr td table tr td:hover {background:")
                                .Append(v4MenuVerTabBackgroundSelected).Append("; color:").Append(v4_MenuTextColor).Append("; border:solid 1px ")
                                .Append(v4MenuborderColorSelected).Append(";} ");

                            // On hover, both the cell and its link change colour, and the link
                            // loses its underline.
                            sb.Append(".GalroZaMenu tr td table tr td:hover a {text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The horizontal menu is 30px high with no background of its own, so
                            // the page header shows through.
                            sb.Append(".sm-bramero-def {background: none; color:").Append(v4_MenuTextColor).Append("; border: none; height: 30px;} ");
                            // The transparent top border still takes 1px of height.
                            sb.Append(".sm-bramero-def > li {border-left: 1px solid ").Append(v4_MenuBorderColor).Append("; border-top: solid 1px transparent;}");
                            // Every link state shares the same padding, so the text does not move
                            // on hover, focus or highlight.
                            sb.Append(".sm-bramero-def a, .sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active, .sm-bramero-def a.highlighted {color:")
                                .Append(v4_MenuTextColor).Append("; font-weight:bold; padding: 7px 6px 7px 6px;}");
                            // The extra right padding on items with a submenu leaves room for the
                            // sub-arrow.
                            sb.Append(".sm-bramero-def a.has-submenu {padding-right: 14px;}");
                            // Hover, focus and active links take the hover background. The
                            // selectors repeat some from the previous rule at the same
                            // specificity, and because this rule comes later, its colour replaces
                            // the menu text colour set there.
                            sb.Append(".sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active{background:")
                                .Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");

                            // The submenu box uses the menu background and text colours inside a
                            // v4_MenuBorderColor frame.
                            sb.Append(".sm-bramero-def ul {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor)
                                .Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            // Each submenu item draws a top line, so items are separated by single
                            // lines.
                            sb.Append(".sm-bramero-def ul > li {border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            // Submenu links return to normal weight. Their selectors have one more
                            // element than the top-level rules, so they win over the bold setting
                            // above.
                            sb.Append(".sm-bramero-def ul a, .sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active {font-weight:normal;}");
                            // This separate rule is needed because .sm-bramero-def a.highlighted
                            // in the bold rule has (0,2,1), which outranks .sm-bramero-def ul a at
                            // (0,1,2). Without it, a highlighted submenu link would stay bold.
                            sb.Append(".sm-bramero-def ul a.highlighted {font-weight:normal;}");

                            // The scroll buttons share the submenu background, so they read as
                            // part of the box.
                            sb.Append(".sm-bramero-def .scroll-up, .sm-bramero-def .scroll-down {background:").Append(v4_MenuBackgroundColor).Append(";}");
                            // Border colours are listed top, right, bottom, left, so colouring
                            // only the bottom edge draws an upward arrow for both scroll buttons.
                            // The next rule must follow this one: at equal specificity it turns
                            // the down button's arrow around by colouring the top edge instead.
                            sb.Append(".sm-bramero-def .scroll-up-arrow, .sm-bramero-def .scroll-down-arrow {border-color:transparent transparent ").Append(v4_MenuTextColor).Append(" transparent;}");
                            sb.Append(".sm-bramero-def .scroll-down-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");

                            // A coloured top edge gives the top-level sub-arrow a downward point.
                            // The nested rule below colours the left edge instead, so items inside
                            // a submenu show a right-pointing arrow. It has one more element in
                            // its selector and therefore wins for nested links whatever the order.
                            sb.Append(".sm-bramero-def a .sub-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            sb.Append(".sm-bramero-def ul a .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColor).Append(";}");
                            // Highlighted items use the selected colours. The sub-arrow follows
                            // the selected text colour so it stays visible.
                            sb.Append(".sm-bramero-def a.highlighted {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted .sub-arrow {border-color:").Append(v4_MenuTextColorSelected).Append(" transparent transparent transparent;}");

                            // Nested items on hover, focus or highlight use the hover background.
                            // Their arrows, pointing right, switch to the selected text colour.
                            sb.Append(".sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active, .sm-bramero-def ul a.highlighted {background:").Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // The .sm-bramero-def ul a.highlighted .sub-arrow part, at (0,3,2),
                            // beats .sm-bramero-def a.highlighted .sub-arrow at (0,3,1). Without
                            // it, a highlighted nested item would colour the top edge and its
                            // arrow would point down.
                            sb.Append(".sm-bramero-def ul a:hover .sub-arrow, .sm-bramero-def ul a:focus .sub-arrow, .sm-bramero-def ul a:active .sub-arrow, .sm-bramero-def ul a.highlighted .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColorSelected).Append(";}");

                            // The left background piece of the top menu is hidden for this schema.
                            sb.Append(".topMenuLeftBG {background:none; display:none}");
                            // Two rules share this selector. The first supplies only the border
                            // and the second only colour and background, so both apply together.
                            sb.Append(".topMenu ul li {border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none; border-left:none;}");
                            sb.Append(".topMenu ul li {color:").Append(v4_MenuTextColor).Append("; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top; margin-left:0px;}");
                            // Links clear their own background so the list item's background and
                            // hover colour show.
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited {padding: 8px 12px 5px 12px; height:14px; color:").Append(v4_MenuTextColor).Append("; background:none;}");
                            // Hovered links fill with the top-menu selected background and take
                            // the top-menu selected text colour.
                            sb.Append(".topMenu ul li a:hover  {color:").Append(v4_TopMenuTextColorSelected).Append("; background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; text-decoration:none;}");
                            // A selected link changes only its text colour, to
                            // v4_MenuTextColorSelected.
                            sb.Append(".topMenu ul li a.selected {color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // Drop-down lists are shifted 1px left to line up with the parent's
                            // border, and their top edge is removed.
                            sb.Append(".topMenu ul li ul {margin-left:-1px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top;}");
                            // .topMenu ul li ul li, at (0,1,4), outranks .topMenu ul li at
                            // (0,1,2), so nested items drop the border and margin that the two
                            // earlier rules give top-level items.
                            sb.Append(".topMenu ul li ul li {padding: 0px; margin:0px; border:none;}");
                            // Each submenu link takes 159px: 149px content plus 5px left and 5px
                            // right padding.
                            sb.Append(".topMenu ul li ul li a {background:none; padding: 8px 5px 5px 5px; margin:0px; border-top:none; width: 149px;}");
                            // Hovered submenu links take the selected background, centred rather
                            // than top-aligned, and the selected text colour. The rule has no
                            // final semicolon, which CSS accepts for the last declaration.
                            sb.Append(".topMenu ul li ul li a:hover {").Append("background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:center; border-top:none; text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append("}");
                            // The down arrow sits 13px from the top and 3px from the right. The
                            // right arrow sits 11px from the top.
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_MenuTextColor).Append("; top: 13px; right:3px;} ");
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_MenuTextColor).Append("; top: 11px;} ");

                            // Bramero tab links take ButtonFontColor, as for Torladex.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(ButtonFontColor).Append(";}");

                            break;
                        }
                    // VisionWhite uses fixed colours for the vertical menu frame and header
                    // instead of configured ones. Hover text is fixed black.
                    case GalroZaStyleSchema.VisionWhite:
                        {
                            // VisionWhite's bar rules match Bramero's: no background, a 30px
                            // height and reset nested tables.
                            sb.Append(".GalroZaExMenu {background:none; color:").Append(v4_MenuTextColor).Append("; padding:0px; margin:0px; height:30px; } ");
                            sb.Append(".GalroZaExMenu tr td table {padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu tr td table tr td {border:0px; padding:0px; margin:0px;} ");
                            // Top-level bar links are bold and have a right separator, as in
                            // Bramero.
                            sb.Append(".GalroZaExMenu a:link, .GalroZaExMenu a:visited { color:").Append(v4_MenuTextColor).Append("; font-weight:bold; float:left; margin:0px; padding:7px 5px 7px 10px; border-right:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuSub {margin:0px 0px 0px -1px; padding:0px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none;} ");
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append("; margin:0px; padding:0px; border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append("; margin:0px; padding:7px 10px 7px 10px;} ");
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            sb.Append(".GalroZaMenu {border:solid 1px ").Append("#4c6f8a").Append("; padding-bottom:10px;} ");
                            sb.Append(".GalroZaMenu tr th {color:").Append("#ffffff").Append("; background: #406582;")
                                .Append("; border:solid 1px ").Append("#4c6f8a").Append(";} ");
                            // Rows take v4MenuVerBackground, with a bottom line in the same fixed
                            // colour as the frame.
                            sb.Append(".GalroZaMenu tr td {background:")
                                .Append(v4MenuVerBackground).Append("; border-bottom:solid 1px ").Append("#4c6f8a").Append(";} ");
                            sb.Append(".GalroZaMenu tr td table {padding-bottom: 2px;}");

                            sb.Append(".GalroZaMenu tr td table tr td  {float:left; background:")
                                .Append(v4MenuVerTabBackground).Append("; margin:2px 0px 0px 2px; width: 172px; border: solid 1px ")
                                .Append(v4MenuborderColor).Append("; filter:none;} ");

                            sb.Append(".GalroZaMenu tr td a  {float:left; width: 156px; padding:3px 8px 3px 8px; text-decoration:none;} ");
                            // Hovered entries take the configured selected background and border,
                            // but a fixed black text colour.
                            sb.Append(".GalroZaMenu tr td table tr td:hover {background:")
                                .Append(v4MenuVerTabBackgroundSelected).Append("; color:").Append("#000000").Append("; border:solid 1px ")
                                .Append(v4MenuborderColorSelected).Append(";} ");

                            sb.Append(".GalroZaMenu tr td table tr td:hover a {text-decoration:none; color:").Append("#000000").Append(";} ");

                            // Unlike Bramero, this rule sets no height, so the horizontal menu
                            // takes its height from its items.
                            sb.Append(".sm-bramero-def {background: none; color:").Append(v4_MenuTextColor).Append("; border: none;} ");
                            // The transparent right border reserves the 1px that hover colours.
                            // Without it, each item would widen by 1px on hover and push its
                            // neighbours.
                            sb.Append(".sm-bramero-def > li {border-left: 1px solid #c6c6c6; border-right: 1px solid transparent;}");
                            // On hover both side borders take the menu border colour, and the
                            // right one replaces the transparent reserve.
                            sb.Append(".sm-bramero-def > li:hover {border-left:solid 1px ").Append(v4_MenuBorderColor).Append("; border-right:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def a, .sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active, .sm-bramero-def a.highlighted {color:")
                                .Append(v4_MenuTextColor).Append("; font-weight:bold; padding: 7px 7px 7px 7px;}");
                            sb.Append(".sm-bramero-def a.has-submenu {padding-right: 14px;}");
                            sb.Append(".sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active{background:")
                                .Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");

                            sb.Append(".sm-bramero-def ul {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor)
                                .Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".sm-bramero-def ul > li {border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def ul a, .sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active {font-weight:normal;}");
                            sb.Append(".sm-bramero-def ul a.highlighted {font-weight:normal;}");
                            sb.Append(".sm-bramero-def .scroll-up, .sm-bramero-def .scroll-down {background:").Append(v4_MenuBackgroundColor).Append(";}");
                            sb.Append(".sm-bramero-def .scroll-up-arrow, .sm-bramero-def .scroll-down-arrow {border-color:transparent transparent ").Append(v4_MenuTextColor).Append(" transparent;}");
                            sb.Append(".sm-bramero-def .scroll-down-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def a .sub-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            sb.Append(".sm-bramero-def ul a .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColor).Append(";}");
                            // Highlighted top-level links take the selected background and
                            // selected text colour.
                            sb.Append(".sm-bramero-def a.highlighted {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // The highlighted arrow is fixed white, not taken from configuration.
                            sb.Append(".sm-bramero-def a.highlighted .sub-arrow {border-color:#fff transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active, .sm-bramero-def ul a.highlighted {background:").Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // Nested arrows also turn fixed white on hover, focus or highlight,
                            // matching the highlighted top-level arrow.
                            sb.Append(".sm-bramero-def ul a:hover .sub-arrow, .sm-bramero-def ul a:focus .sub-arrow, .sm-bramero-def ul a:active .sub-arrow, .sm-bramero-def ul a.highlighted .sub-arrow {border-color:transparent transparent transparent #fff;}");


                            sb.Append(".topMenuLeftBG {background:none; display:none}");
                            // VisionWhite takes its top menu from the v4_TopMenu* colours, while
                            // Bramero mixes those with v4_Menu*.
                            sb.Append(".topMenu ul li {border:solid 1px ").Append(v4_TopMenuBorderColor).Append("; border-top:none; border-left:none;}");
                            // Top-menu items use the top-menu text colour on the top-menu
                            // background.
                            sb.Append(".topMenu ul li {color:").Append(v4_TopMenuTextColor).Append("; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top; margin-left:0px;}");
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited {padding: 8px 12px 5px 12px; height:14px; color:").Append(v4_TopMenuTextColor).Append("; background:none;}");
                            sb.Append(".topMenu ul li a:hover {color:").Append(v4_TopMenuTextColorSelected).Append("; background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; text-decoration:none;}");
                            // Selected links use v4_TopMenuTextColorSelected rather than the
                            // general menu colour.
                            sb.Append(".topMenu ul li a.selected {color:").Append(v4_TopMenuTextColorSelected).Append(";}");
                            // Drop-down lists are framed in the top-menu border colour and shifted
                            // 1px left.
                            sb.Append(".topMenu ul li ul {margin-left:-1px; border:solid 1px ").Append(v4_TopMenuBorderColor).Append("; border-top:none; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".topMenu ul li ul li {padding: 0px; margin:0px; border:none;}");
                            sb.Append(".topMenu ul li ul li a {background:none; padding: 8px 5px 5px 5px; margin:0px; border-top:none; width: 149px;}");
                            sb.Append(".topMenu ul li ul li a:hover {").Append("background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; border-top:none; text-decoration:none; color:").Append(v4_TopMenuTextColorSelected).Append("}");
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_TopMenuTextColor).Append("; top: 13px; right:3px;} ");
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_TopMenuTextColor).Append("; top: 11px;} ");

                            // VisionWhite tab links also take ButtonFontColor.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(ButtonFontColor).Append(";}");

                            break;
                        }
                    case GalroZaStyleSchema.VisionGold:
                        {
                            // VisionGold's bar rules match Bramero's and VisionWhite's.
                            sb.Append(".GalroZaExMenu {background:none; color:").Append(v4_MenuTextColor).Append("; padding:0px; margin:0px; height:30px; } ");
                            sb.Append(".GalroZaExMenu tr td table {padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu tr td table tr td {border:0px; padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu a:link, .GalroZaExMenu a:visited { color:").Append(v4_MenuTextColor).Append("; font-weight:bold; float:left; margin:0px; padding:7px 5px 7px 10px; border-right:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuSub {margin:0px 0px 0px -1px; padding:0px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none;} ");
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append("; margin:0px; padding:0px; border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append("; margin:0px; padding:7px 10px 7px 10px;} ");
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The VisionGold vertical menu uses the same fixed gold as the
                            // DayPilot row headers written later for this schema.
                            sb.Append(".GalroZaMenu {border:solid 1px ").Append("#e4aa25").Append("; padding-bottom:10px;} ");
                            // The vertical menu header has fixed black text on the same fixed
                            // colour as the frame.
                            sb.Append(".GalroZaMenu tr th {color:").Append("#000000").Append("; background: #e4aa25;")
                                .Append("; border:solid 1px ").Append("#e4aa25").Append(";} ");
                            sb.Append(".GalroZaMenu tr td {background:")
                                .Append(v4MenuVerBackground).Append("; border-bottom:solid 1px ").Append("#e4aa25").Append(";} ");
                            sb.Append(".GalroZaMenu tr td table {padding-bottom: 2px;}");

                            sb.Append(".GalroZaMenu tr td table tr td  {float:left; background:")
                                .Append(v4MenuVerTabBackground).Append("; margin:2px 0px 0px 2px; width: 172px; border: solid 1px ")
                                .Append(v4MenuborderColor).Append("; filter:none;} ");

                            sb.Append(".GalroZaMenu tr td a  {float:left; width: 156px; padding:3px 8px 3px 8px; text-decoration:none;} ");
                            // Hovered entries use fixed black text, as in VisionWhite.
                            sb.Append(".GalroZaMenu tr td table tr td:hover {background:")
                                .Append(v4MenuVerTabBackgroundSelected).Append("; color:").Append("#000000").Append("; border:solid 1px ")
                                .Append(v4MenuborderColorSelected).Append(";} ");

                            sb.Append(".GalroZaMenu tr td table tr td:hover a {text-decoration:none; color:").Append("#000000").Append(";} ");

                            sb.Append(".sm-bramero-def {background: none; color:").Append(v4_MenuTextColor).Append("; border: none;} ");
                            // Items have only a left separator. The hover rule that follows sets
                            // the same colour, so hover does not change the separator.
                            sb.Append(".sm-bramero-def > li {border-left: 1px solid ").Append(v4_MenuBorderColor).Append("}");
                            sb.Append(".sm-bramero-def > li:hover {border-left:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            // Top-level links have 7px padding on all sides, as in VisionWhite.
                            sb.Append(".sm-bramero-def a, .sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active, .sm-bramero-def a.highlighted {color:")
                                .Append(v4_MenuTextColor).Append("; font-weight:bold; padding: 7px 7px 7px 7px;}");
                            sb.Append(".sm-bramero-def a.has-submenu {padding-right: 14px;}");
                            sb.Append(".sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active{background:")
                                .Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");

                            sb.Append(".sm-bramero-def ul {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor)
                                .Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".sm-bramero-def ul > li {border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def ul a, .sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active {font-weight:normal;}");
                            sb.Append(".sm-bramero-def ul a.highlighted {font-weight:normal;}");
                            sb.Append(".sm-bramero-def .scroll-up, .sm-bramero-def .scroll-down {background:").Append(v4_MenuBackgroundColor).Append(";}");
                            sb.Append(".sm-bramero-def .scroll-up-arrow, .sm-bramero-def .scroll-down-arrow {border-color:transparent transparent ").Append(v4_MenuTextColor).Append(" transparent;}");
                            sb.Append(".sm-bramero-def .scroll-down-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def a .sub-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            sb.Append(".sm-bramero-def ul a .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // The highlighted arrow is fixed white, as in VisionWhite.
                            sb.Append(".sm-bramero-def a.highlighted .sub-arrow {border-color:#fff transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active, .sm-bramero-def ul a.highlighted {background:").Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def ul a:hover .sub-arrow, .sm-bramero-def ul a:focus .sub-arrow, .sm-bramero-def ul a:active .sub-arrow, .sm-bramero-def ul a.highlighted .sub-arrow {border-color:transparent transparent transparent #fff;}");

                            sb.Append(".topMenuLeftBG {background:none; display:none}");
                            // Top-menu items draw right and bottom edges in the top-menu border
                            // colour.
                            sb.Append(".topMenu ul li {border:solid 1px ").Append(v4_TopMenuBorderColor).Append("; border-top:none; border-left:none;}");
                            sb.Append(".topMenu ul li {color:").Append(v4_TopMenuTextColor).Append("; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top; margin-left:0px;}");
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited {padding: 8px 12px 5px 12px; height:14px; color:").Append(v4_TopMenuTextColor).Append("; background:none;}");
                            sb.Append(".topMenu ul li a:hover {color:").Append(v4_TopMenuTextColorSelected).Append("; background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; text-decoration:none;}");
                            sb.Append(".topMenu ul li a.selected {color:").Append(v4_TopMenuTextColorSelected).Append(";}");
                            sb.Append(".topMenu ul li ul {margin-left:-1px; border:solid 1px ").Append(v4_TopMenuBorderColor).Append("; border-top:none; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".topMenu ul li ul li {padding: 0px; margin:0px; border:none;}");
                            sb.Append(".topMenu ul li ul li a {background:none; padding: 8px 5px 5px 5px; margin:0px; border-top:none; width: 149px;}");
                            sb.Append(".topMenu ul li ul li a:hover {").Append("background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; border-top:none; text-decoration:none; color:").Append(v4_TopMenuTextColorSelected).Append("}");
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_TopMenuTextColor).Append("; top: 13px; right:3px;} ");
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_TopMenuTextColor).Append("; top: 11px;} ");

                            // VisionGold sets both tab link colour and hover colour. Both override
                            // the tab section written earlier.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(v4_TabTextColor).Append(";}");
                            // Hovered tab links take the active text colour. The shared tab hover
                            // rule written earlier sets only the background, so both apply.
                            sb.Append(".tabMain ul.tabLi li a:hover {color:").Append(v4_TabActiveTextColor).Append(";}");

                            break;
                        }
                    case GalroZaStyleSchema.VisionRed:
                    case GalroZaStyleSchema.VisionRed2:
                        {
                            // VisionRed's bar rules match Bramero's.
                            sb.Append(".GalroZaExMenu {background:none; color:").Append(v4_MenuTextColor).Append("; padding:0px; margin:0px; height:30px; } ");
                            sb.Append(".GalroZaExMenu tr td table {padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu tr td table tr td {border:0px; padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu a:link, .GalroZaExMenu a:visited { color:").Append(v4_MenuTextColor).Append("; font-weight:bold; float:left; margin:0px; padding:7px 5px 7px 10px; border-right:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuSub {margin:0px 0px 0px -1px; padding:0px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none;} ");
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append("; margin:0px; padding:0px; border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append("; margin:0px; padding:7px 10px 7px 10px;} ");
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The vertical menu frame and row lines use BorderColorLight, as in
                            // Bramero.
                            sb.Append(".GalroZaMenu {border:solid 1px ").Append(BorderColorLight).Append("; padding-bottom:10px;} ");
                            // VisionRed reuses the Bramero menu header image and layout.
                            sb.Append(".GalroZaMenu tr th {color:").Append(v4_MenuTextColor).Append("; background: url(/Images/Header/BrameroHeaderMenuBg.gif) repeat-x center;")
                                .Append("; border:solid 1px ").Append(BorderColorLight).Append(";} ");
                            sb.Append(".GalroZaMenu tr td {background:")
                                .Append(v4MenuVerBackground).Append("; border-bottom:solid 1px ").Append(BorderColorLight).Append(";} ");
                            sb.Append(".GalroZaMenu tr td table {padding-bottom: 2px;}");

                            sb.Append(".GalroZaMenu tr td table tr td  {float:left; background:")
                                .Append(v4MenuVerTabBackground).Append("; margin:2px 0px 0px 2px; width: 172px; border: solid 1px ")
                                .Append(v4MenuborderColor).Append("; filter:none;} ");

                            sb.Append(".GalroZaMenu tr td a  {float:left; width: 156px; padding:3px 8px 3px 8px; text-decoration:none;} ");
                            // Hovered entries take the configured selected colours for background
                            // and border, as in Bramero.
                            sb.Append(".GalroZaMenu tr td table tr td:hover {background:")
                                .Append(v4MenuVerTabBackgroundSelected).Append("; color:").Append(v4_MenuTextColor).Append("; border:solid 1px ")
                                .Append(v4MenuborderColorSelected).Append(";} ");

                            sb.Append(".GalroZaMenu tr td table tr td:hover a {text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The horizontal menu keeps Bramero's 30px height.
                            sb.Append(".sm-bramero-def {background: none; color:").Append(v4_MenuTextColor).Append("; border: none; height:30px;} ");
                            // As in Bramero, items carry a transparent 1px top border, which adds
                            // 1px of height without a visible line.
                            sb.Append(".sm-bramero-def > li {border-left: 1px solid ").Append(v4_MenuBorderColor).Append("; border-top: solid 1px transparent;}");
                            sb.Append(".sm-bramero-def a, .sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active, .sm-bramero-def a.highlighted {color:")
                                .Append(v4_MenuTextColor).Append("; font-weight:bold; padding: 7px 6px 7px 6px;}");
                            sb.Append(".sm-bramero-def a.has-submenu {padding-right: 14px;}");
                            sb.Append(".sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active{background:")
                                .Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");

                            sb.Append(".sm-bramero-def ul {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor)
                                .Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".sm-bramero-def ul > li {border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def ul a, .sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active {font-weight:normal;}");
                            sb.Append(".sm-bramero-def ul a.highlighted {font-weight:normal;}");
                            sb.Append(".sm-bramero-def .scroll-up, .sm-bramero-def .scroll-down {background:").Append(v4_MenuBackgroundColor).Append(";}");
                            sb.Append(".sm-bramero-def .scroll-up-arrow, .sm-bramero-def .scroll-down-arrow {border-color:transparent transparent ").Append(v4_MenuTextColor).Append(" transparent;}");
                            sb.Append(".sm-bramero-def .scroll-down-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def a .sub-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            sb.Append(".sm-bramero-def ul a .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // The highlighted arrow follows v4_MenuTextColorSelected, as in
                            // Bramero, not fixed white.
                            sb.Append(".sm-bramero-def a.highlighted .sub-arrow {border-color:").Append(v4_MenuTextColorSelected).Append(" transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active, .sm-bramero-def ul a.highlighted {background:").Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def ul a:hover .sub-arrow, .sm-bramero-def ul a:focus .sub-arrow, .sm-bramero-def ul a:active .sub-arrow, .sm-bramero-def ul a.highlighted .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColorSelected).Append(";}");


                            sb.Append(".topMenuLeftBG {background:none; display:none}");
                            // Top-menu item borders use v4_MenuBorderColor, while VisionWhite and
                            // VisionGold use v4_TopMenuBorderColor for the same rule.
                            sb.Append(".topMenu ul li {border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none; border-left:none;}");
                            sb.Append(".topMenu ul li {color:").Append(v4_MenuTextColor).Append("; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top; margin-left:0px;}");
                            // Links use the general menu text colour, with 8px top and 5px bottom
                            // padding around a 14px height, 27px in all when laid out as a block.
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited {padding: 8px 12px 5px 12px; height:14px; color:").Append(v4_MenuTextColor).Append("; background:none;}");
                            sb.Append(".topMenu ul li a:hover  {color:").Append(v4_TopMenuTextColorSelected).Append("; background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; text-decoration:none;}");
                            sb.Append(".topMenu ul li a.selected {color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".topMenu ul li ul {margin-left:-1px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".topMenu ul li ul li {padding: 0px; margin:0px; border:none;}");
                            sb.Append(".topMenu ul li ul li a {background:none; padding: 8px 5px 5px 5px; margin:0px; border-top:none; width: 149px;}");
                            sb.Append(".topMenu ul li ul li a:hover {").Append("background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:center; border-top:none; text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append("}");
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_MenuTextColor).Append("; top: 13px; right:3px;} ");
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_MenuTextColor).Append("; top: 11px;} ");

                            // VisionRed sets the tab link and hover colours from the tab settings,
                            // as VisionGold does.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(v4_TabTextColor).Append(";}");
                            sb.Append(".tabMain ul.tabLi li a:hover {color:").Append(v4_TabActiveTextColor).Append(";}");

                            // This comes after the .dRow .fieldBor border rule and adds only
                            // margins, so the 1px side gaps keep the borders intact.
                            sb.Append(".dRow .fieldBor {margin:0px 1px 0px 1px;}");
                            // The last left column loses its right margin for this schema.
                            sb.Append(".dColLeftLast   {margin-right:0px;}");

                            break;
                        }
                    case GalroZaStyleSchema.VisionCoffee:
                        {
                            // VisionCoffee's bar rules match Bramero's.
                            sb.Append(".GalroZaExMenu {background:none; color:").Append(v4_MenuTextColor).Append("; padding:0px; margin:0px; height:30px; } ");
                            sb.Append(".GalroZaExMenu tr td table {padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu tr td table tr td {border:0px; padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu a:link, .GalroZaExMenu a:visited { color:").Append(v4_MenuTextColor).Append("; font-weight:bold; float:left; margin:0px; padding:7px 5px 7px 10px; border-right:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuSub {margin:0px 0px 0px -1px; padding:0px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none;} ");
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append("; margin:0px; padding:0px; border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append("; margin:0px; padding:7px 10px 7px 10px;} ");
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The vertical menu frame uses BorderColorLight.
                            sb.Append(".GalroZaMenu {border:solid 1px ").Append(BorderColorLight).Append("; padding-bottom:10px;} ");
                            sb.Append(".GalroZaMenu tr th {color:").Append(v4_MenuTextColor).Append("; background: url(/Images/Header/BrameroHeaderMenuBg.gif) repeat-x center;")
                                .Append("; border:solid 1px ").Append(BorderColorLight).Append(";} ");
                            sb.Append(".GalroZaMenu tr td {background:")
                                .Append(v4MenuVerBackground).Append("; border-bottom:solid 1px ").Append(BorderColorLight).Append(";} ");
                            sb.Append(".GalroZaMenu tr td table {padding-bottom: 2px;}");

                            sb.Append(".GalroZaMenu tr td table tr td  {float:left; background:")
                                .Append(v4MenuVerTabBackground).Append("; margin:2px 0px 0px 2px; width: 172px; border: solid 1px ")
                                .Append(v4MenuborderColor).Append("; filter:none;} ");

                            sb.Append(".GalroZaMenu tr td a  {float:left; width: 156px; padding:3px 8px 3px 8px; text-decoration:none;} ");
                            sb.Append(".GalroZaMenu tr td table tr td:hover {background:")
                                .Append(v4MenuVerTabBackgroundSelected).Append("; color:").Append(v4_MenuTextColor).Append("; border:solid 1px ")
                                .Append(v4MenuborderColorSelected).Append(";} ");

                            sb.Append(".GalroZaMenu tr td table tr td:hover a {text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The 1px top margin plus the 28px height fills the same 29px as
                            // VisionGray's 1px plus 29px minus one. The menu sits 1px lower than
                            // the Bramero bar.
                            sb.Append(".sm-bramero-def {background: none; color:").Append(v4_MenuTextColor).Append("; border: none; margin-top:1px; height:28px;} ");
                            // Items have a left separator in v4_MenuBorderColor, which the next
                            // rule leaves unchanged on hover.
                            sb.Append(".sm-bramero-def > li {border-left: 1px solid ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def > li:hover {border-left:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def a, .sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active, .sm-bramero-def a.highlighted {color:")
                                .Append(v4_MenuTextColor).Append("; font-weight:bold; padding: 7px 6px 7px 6px;}");
                            sb.Append(".sm-bramero-def a.has-submenu {padding-right: 14px;}");
                            sb.Append(".sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active{background:")
                                .Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");

                            sb.Append(".sm-bramero-def ul {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor)
                                .Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".sm-bramero-def ul > li {border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def ul a, .sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active {font-weight:normal;}");
                            sb.Append(".sm-bramero-def ul a.highlighted {font-weight:normal;}");
                            sb.Append(".sm-bramero-def .scroll-up, .sm-bramero-def .scroll-down {background:").Append(v4_MenuBackgroundColor).Append(";}");
                            sb.Append(".sm-bramero-def .scroll-up-arrow, .sm-bramero-def .scroll-down-arrow {border-color:transparent transparent ").Append(v4_MenuTextColor).Append(" transparent;}");
                            sb.Append(".sm-bramero-def .scroll-down-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def a .sub-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            sb.Append(".sm-bramero-def ul a .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted .sub-arrow {border-color:#fff transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active, .sm-bramero-def ul a.highlighted {background:").Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def ul a:hover .sub-arrow, .sm-bramero-def ul a:focus .sub-arrow, .sm-bramero-def ul a:active .sub-arrow, .sm-bramero-def ul a.highlighted .sub-arrow {border-color:transparent transparent transparent #fff;}");


                            sb.Append(".topMenuLeftBG {background:none; display:none}");
                            // Top-menu borders use v4_TopMenuBorderColor here.
                            sb.Append(".topMenu ul li {border:solid 1px ").Append(v4_TopMenuBorderColor).Append("; border-top:none; border-left:none;}");
                            sb.Append(".topMenu ul li {color:").Append(v4_MenuTextColor).Append("; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top; margin-left:0px;}");
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited {padding: 8px 12px 5px 12px; height:14px; color:").Append(v4_MenuTextColor).Append("; background:none;}");
                            sb.Append(".topMenu ul li a:hover  {color:").Append(v4_TopMenuTextColorSelected).Append("; background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; text-decoration:none;}");
                            sb.Append(".topMenu ul li a.selected {color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // The -1px top margin pulls drop-downs up over the parent's bottom
                            // border. Items below get a top separator instead.
                            sb.Append(".topMenu ul li ul {margin-left:-1px; margin-top:-1px; border:solid 1px ").Append(v4_TopMenuBorderColor).Append("; border-top:none; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top;}");
                            // Each drop-down item draws a top line in the top-menu border colour.
                            // Within the same rule, this line replaces the border:none before it.
                            sb.Append(".topMenu ul li ul li {padding: 0px; margin:0px; border:none; border-top:solid 1px ").Append(v4_TopMenuBorderColor).Append("}");
                            // The link clears its own top border, so only the item's line shows.
                            sb.Append(".topMenu ul li ul li a {background:none; padding: 8px 5px 5px 5px; margin:0px; width: 149px; border-top:none}");
                            sb.Append(".topMenu ul li ul li a:hover {").Append("background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:center; text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append("; border-top:none}");
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_MenuTextColor).Append("; top: 13px; right:3px;} ");
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_MenuTextColor).Append("; top: 11px;} ");

                            // VisionCoffee tab links take ButtonFontColor.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(ButtonFontColor).Append(";}");

                            // The field margin and last-column rules are the same as in VisionRed.
                            sb.Append(".dRow .fieldBor {margin:0px 1px 0px 1px;}");
                            sb.Append(".dColLeftLast   {margin-right:0px;}");

                            break;
                        }
                    case GalroZaStyleSchema.VisionNavy:
                    // VisionNavy and VisionPink share this menu case, although in most other
                    // switches VisionPink is grouped with Gray, Green and Yellow. Check every
                    // switch when changing one schema.
                    case GalroZaStyleSchema.VisionPink:
                        {
                            // VisionNavy and VisionPink share Bramero's bar rules.
                            sb.Append(".GalroZaExMenu {background:none; color:").Append(v4_MenuTextColor).Append("; padding:0px; margin:0px; height:30px; } ");
                            sb.Append(".GalroZaExMenu tr td table {padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu tr td table tr td {border:0px; padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu a:link, .GalroZaExMenu a:visited { color:").Append(v4_MenuTextColor).Append("; font-weight:bold; float:left; margin:0px; padding:7px 5px 7px 10px; border-right:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuSub {margin:0px 0px 0px -1px; padding:0px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none;} ");
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append("; margin:0px; padding:0px; border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append("; margin:0px; padding:7px 10px 7px 10px;} ");
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The vertical menu has no frame and uses flat colour cells: 170px
                            // wide plus 11px side padding, with no gap between entries.
                            sb.Append(".GalroZaMenu {border:none; margin-left:4px;} ");
                            // The vertical menu header uses v4MenuVerBackgroundHeader with no
                            // border, 6px top, 8px bottom and 10px side padding.
                            sb.Append(".GalroZaMenu tr th {color:").Append(v4_MenuTextColor).Append("; background:").Append(v4MenuVerBackgroundHeader).Append("; border:none; padding:6px 10px 8px 10px;} ");
                            // Rows get v4MenuVerBackground and no border.
                            sb.Append(".GalroZaMenu tr td {background:")
                                .Append(v4MenuVerBackground).Append("; border:none 0px;} ");
                            // With entries placed edge to edge, the entry table has no bottom
                            // padding.
                            sb.Append(".GalroZaMenu tr td table {padding-bottom: 0px;}");

                            sb.Append(".GalroZaMenu tr td table tr td  {float:left; background:")
                                .Append(v4MenuVerTabBackground).Append("; margin:0px 0px 0px 0px; padding:6px 11px 8px 11px; width: 170px; border: none 0px; filter:none;} ");

                            sb.Append(".GalroZaMenu tr td a  {float:left; width: 156px; padding:3px 8px 3px 8px; text-decoration:none;} ");
                            // Hover changes only the background and keeps the borderless look.
                            sb.Append(".GalroZaMenu tr td table tr td:hover {background:")
                                .Append(v4MenuVerTabBackgroundSelected).Append("; color:").Append(v4_MenuTextColor).Append("; border:none 0px;} ");

                            // Hovered entry links turn to the selected menu text colour, with no
                            // underline.
                            sb.Append(".GalroZaMenu tr td table tr td:hover a {text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append(";} ");
                            // Menu rows marked with the BackgroundRowAlternating class get the
                            // alternate menu colour.
                            sb.Append(".GalroZaMenu tr td table tr .BackgroundRowAlternating {background:").Append(v4MenuVerTabBackgRowAlternating).Append(";} ");

                            // This horizontal menu sets no height, so it takes its height from its
                            // items.
                            sb.Append(".sm-bramero-def {background: none; color:").Append(v4_MenuTextColor).Append("; border: none;} ");
                            sb.Append(".sm-bramero-def > li {border-left: 1px solid ").Append(v4_MenuBorderColor).Append(";}");
                            // On hover, the left separator takes the hover background, so it
                            // blends into the highlighted item.
                            sb.Append(".sm-bramero-def > li:hover {border-left:solid 1px ").Append(v4_MenuBackgroundColorHover).Append(";}");
                            sb.Append(".sm-bramero-def a, .sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active, .sm-bramero-def a.highlighted {color:")
                                .Append(v4_MenuTextColor).Append("; font-weight:bold; padding: 7px 10px 7px 10px;}");
                            // The wider 20px right padding matches the sub-arrow placed 6px from
                            // the right edge below.
                            sb.Append(".sm-bramero-def a.has-submenu {padding-right: 20px;}");
                            sb.Append(".sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active{background:")
                                .Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");

                            // The submenu border uses the hover colour, not the menu border
                            // colour.
                            sb.Append(".sm-bramero-def ul {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor)
                                .Append("; border:solid 1px ").Append(v4_MenuBackgroundColorHover).Append(";} ");
                            // Submenu items keep v4_MenuBorderColor separators.
                            sb.Append(".sm-bramero-def ul > li {border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def ul a, .sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active {font-weight:normal;}");
                            sb.Append(".sm-bramero-def ul a.highlighted {font-weight:normal;}");

                            sb.Append(".sm-bramero-def .scroll-up, .sm-bramero-def .scroll-down {background:").Append(v4_MenuBackgroundColor).Append(";}");
                            sb.Append(".sm-bramero-def .scroll-up-arrow, .sm-bramero-def .scroll-down-arrow {border-color:transparent transparent ").Append(v4_MenuTextColor).Append(" transparent;}");
                            sb.Append(".sm-bramero-def .scroll-down-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");

                            // The sub-arrow sits 6px from the right edge of its link.
                            sb.Append(".sm-bramero-def a .sub-arrow {right: 6px; border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            sb.Append(".sm-bramero-def ul a .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // The highlighted arrow is fixed white here.
                            sb.Append(".sm-bramero-def a.highlighted .sub-arrow {border-color:#fff transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active, .sm-bramero-def ul a.highlighted {background:").Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def ul a:hover .sub-arrow, .sm-bramero-def ul a:focus .sub-arrow, .sm-bramero-def ul a:active .sub-arrow, .sm-bramero-def ul a.highlighted .sub-arrow {border-color:transparent transparent transparent #fff;}");


                            sb.Append(".topMenuLeftBG {background:none; display:none}");
                            // Top menu items draw only a right separator.
                            sb.Append(".topMenu ul li {border:none; border-right:solid 1px ").Append(v4_TopMenuBorderColor).Append(";}");
                            // Items use the general menu text colour over the top-menu background.
                            sb.Append(".topMenu ul li {color:").Append(v4_MenuTextColor).Append("; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top; margin-left:0px;}");
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited {padding: 8px 12px 5px 12px; height:14px; color:").Append(v4_MenuTextColor).Append("; background:none;}");
                            sb.Append(".topMenu ul li a:hover  {color:").Append(v4_TopMenuTextColorSelected).Append("; background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; text-decoration:none;}");
                            sb.Append(".topMenu ul li a.selected {color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // Drop-down lists are not shifted and are framed in
                            // v4_MenuBackgroundColor, with an open top.
                            sb.Append(".topMenu ul li ul {margin-left:0px; margin-top:0px; border:solid 1px ").Append(v4_MenuBackgroundColor).Append("; border-top:none; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top;}");
                            // Third-level lists get the same border as second-level lists.
                            sb.Append(".topMenu ul li ul li ul {margin-left:0px; margin-top:0px; border:solid 1px ").Append(v4_MenuBackgroundColor).Append(";}");
                            // Drop-down items are separated by a top line in the top-menu border
                            // colour.
                            sb.Append(".topMenu ul li ul li {padding: 0px; margin:0px; border:none; border-top:solid 1px ").Append(v4_TopMenuBorderColor).Append("}");
                            sb.Append(".topMenu ul li ul li a {background:none; padding: 8px 5px 5px 5px; margin:0px; width: 149px; border-top:none}");
                            sb.Append(".topMenu ul li ul li a:hover {").Append("background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:center; text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append("; border-top:none}");
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_MenuTextColor).Append("; top: 13px; right:3px;} ");
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_MenuTextColor).Append("; top: 11px;} ");

                            // VisionNavy and VisionPink tab links take ButtonFontColor.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(ButtonFontColor).Append(";}");
                            sb.Append(".dRow .fieldBor {margin:0px 1px 0px 1px;}");
                            sb.Append(".dColLeftLast   {margin-right:0px;}");

                            break;
                        }
                    case GalroZaStyleSchema.VisionGray:
                        {
                            // VisionGray's bar rules match Bramero's.
                            sb.Append(".GalroZaExMenu {background:none; color:").Append(v4_MenuTextColor).Append("; padding:0px; margin:0px; height:30px; } ");
                            sb.Append(".GalroZaExMenu tr td table {padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu tr td table tr td {border:0px; padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu a:link, .GalroZaExMenu a:visited { color:").Append(v4_MenuTextColor).Append("; font-weight:bold; float:left; margin:0px; padding:7px 5px 7px 10px; border-right:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuSub {margin:0px 0px 0px -1px; padding:0px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none;} ");
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append("; margin:0px; padding:0px; border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append("; margin:0px; padding:7px 10px 7px 10px;} ");
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The framed vertical menu is Bramero's, with the shared header image.
                            sb.Append(".GalroZaMenu {border:solid 1px ").Append(BorderColorLight).Append("; padding-bottom:10px;} ");
                            sb.Append(".GalroZaMenu tr th {color:").Append(v4_MenuTextColor).Append("; background: url(/Images/Header/BrameroHeaderMenuBg.gif) repeat-x center;")
                                .Append("; border:solid 1px ").Append(BorderColorLight).Append(";} ");
                            sb.Append(".GalroZaMenu tr td {background:")
                                .Append(v4MenuVerBackground).Append("; border-bottom:solid 1px ").Append(BorderColorLight).Append(";} ");
                            sb.Append(".GalroZaMenu tr td table {padding-bottom: 2px;}");

                            sb.Append(".GalroZaMenu tr td table tr td  {float:left; background:")
                                .Append(v4MenuVerTabBackground).Append("; margin:2px 0px 0px 2px; width: 172px; border: solid 1px ")
                                .Append(v4MenuborderColor).Append("; filter:none;} ");

                            sb.Append(".GalroZaMenu tr td a  {float:left; width: 156px; padding:3px 8px 3px 8px; text-decoration:none;} ");
                            sb.Append(".GalroZaMenu tr td table tr td:hover {background:")
                                .Append(v4MenuVerTabBackgroundSelected).Append("; color:").Append(v4_MenuTextColor).Append("; border:solid 1px ")
                                .Append(v4MenuborderColorSelected).Append(";} ");

                            sb.Append(".GalroZaMenu tr td table tr td:hover a {text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // VisionGray uses a 1px top margin plus 29px height, so the menu's
                            // bottom edge is 30px down, matching the 30px bar of Bramero and Red.
                            sb.Append(".sm-bramero-def {background: none; color:").Append(v4_MenuTextColor).Append("; border: none; margin-top:1px; height:29px;} ");
                            // Items have a left separator that stays the same on hover.
                            sb.Append(".sm-bramero-def > li {border-left: 1px solid ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def > li:hover {border-left:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            // Top-level links use 7px vertical and 6px side padding, and 14px
                            // right padding when they open a submenu.
                            sb.Append(".sm-bramero-def a, .sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active, .sm-bramero-def a.highlighted {color:")
                                .Append(v4_MenuTextColor).Append("; font-weight:bold; padding: 7px 6px 7px 6px;}");
                            sb.Append(".sm-bramero-def a.has-submenu {padding-right: 14px;}");
                            sb.Append(".sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active{background:")
                                .Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");

                            sb.Append(".sm-bramero-def ul {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor)
                                .Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".sm-bramero-def ul > li {border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def ul a, .sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active {font-weight:normal;}");
                            sb.Append(".sm-bramero-def ul a.highlighted {font-weight:normal;}");
                            sb.Append(".sm-bramero-def .scroll-up, .sm-bramero-def .scroll-down {background:").Append(v4_MenuBackgroundColor).Append(";}");
                            sb.Append(".sm-bramero-def .scroll-up-arrow, .sm-bramero-def .scroll-down-arrow {border-color:transparent transparent ").Append(v4_MenuTextColor).Append(" transparent;}");
                            sb.Append(".sm-bramero-def .scroll-down-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def a .sub-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            sb.Append(".sm-bramero-def ul a .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted .sub-arrow {border-color:#fff transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active, .sm-bramero-def ul a.highlighted {background:").Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def ul a:hover .sub-arrow, .sm-bramero-def ul a:focus .sub-arrow, .sm-bramero-def ul a:active .sub-arrow, .sm-bramero-def ul a.highlighted .sub-arrow {border-color:transparent transparent transparent #fff;}");


                            sb.Append(".topMenuLeftBG {background:none; display:none}");
                            // Top-menu items use v4_TopMenuBorderColor on the right and bottom
                            // edges.
                            sb.Append(".topMenu ul li {border:solid 1px ").Append(v4_TopMenuBorderColor).Append("; border-top:none; border-left:none;}");
                            sb.Append(".topMenu ul li {color:").Append(v4_MenuTextColor).Append("; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top; margin-left:0px;}");
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited {padding: 8px 12px 5px 12px; height:14px; color:").Append(v4_MenuTextColor).Append("; background:none;}");
                            sb.Append(".topMenu ul li a:hover  {color:").Append(v4_TopMenuTextColorSelected).Append("; background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; text-decoration:none;}");
                            sb.Append(".topMenu ul li a.selected {color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // Drop-downs are pulled 1px left and 1px up, as in VisionCoffee.
                            sb.Append(".topMenu ul li ul {margin-left:-1px; margin-top:-1px; border:solid 1px ").Append(v4_TopMenuBorderColor).Append("; border-top:none; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".topMenu ul li ul li {padding: 0px; margin:0px; border:none; border-top:solid 1px ").Append(v4_TopMenuBorderColor).Append("}");
                            sb.Append(".topMenu ul li ul li a {background:none; padding: 8px 5px 5px 5px; margin:0px; width: 149px; border-top:none}");
                            sb.Append(".topMenu ul li ul li a:hover {").Append("background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:center; text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append("; border-top:none}");
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_MenuTextColor).Append("; top: 13px; right:3px;} ");
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_MenuTextColor).Append("; top: 11px;} ");

                            // VisionGray tab links take ButtonFontColor.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(ButtonFontColor).Append(";}");

                            sb.Append(".dRow .fieldBor {margin:0px 1px 0px 1px;}");
                            sb.Append(".dColLeftLast   {margin-right:0px;}");
                            break;
                        }
                    case GalroZaStyleSchema.VisionGreen:
                        {
                            // VisionGreen's bar rules match Bramero's.
                            sb.Append(".GalroZaExMenu {background:none; color:").Append(v4_MenuTextColor).Append("; padding:0px; margin:0px; height:30px; } ");
                            sb.Append(".GalroZaExMenu tr td table {padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu tr td table tr td {border:0px; padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu a:link, .GalroZaExMenu a:visited { color:").Append(v4_MenuTextColor).Append("; font-weight:bold; float:left; margin:0px; padding:7px 5px 7px 10px; border-right:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuSub {margin:0px 0px 0px -1px; padding:0px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none;} ");
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append("; margin:0px; padding:0px; border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append("; margin:0px; padding:7px 10px 7px 10px;} ");
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The framed vertical menu is the same as VisionGray's.
                            sb.Append(".GalroZaMenu {border:solid 1px ").Append(BorderColorLight).Append("; padding-bottom:10px;} ");
                            sb.Append(".GalroZaMenu tr th {color:").Append(v4_MenuTextColor).Append("; background: url(/Images/Header/BrameroHeaderMenuBg.gif) repeat-x center;")
                                .Append("; border:solid 1px ").Append(BorderColorLight).Append(";} ");
                            sb.Append(".GalroZaMenu tr td {background:")
                                .Append(v4MenuVerBackground).Append("; border-bottom:solid 1px ").Append(BorderColorLight).Append(";} ");
                            sb.Append(".GalroZaMenu tr td table {padding-bottom: 2px;}");

                            sb.Append(".GalroZaMenu tr td table tr td  {float:left; background:")
                                .Append(v4MenuVerTabBackground).Append("; margin:2px 0px 0px 2px; width: 172px; border: solid 1px ")
                                .Append(v4MenuborderColor).Append("; filter:none;} ");

                            sb.Append(".GalroZaMenu tr td a  {float:left; width: 156px; padding:3px 8px 3px 8px; text-decoration:none;} ");
                            sb.Append(".GalroZaMenu tr td table tr td:hover {background:")
                                .Append(v4MenuVerTabBackgroundSelected).Append("; color:").Append(v4_MenuTextColor).Append("; border:solid 1px ")
                                .Append(v4MenuborderColorSelected).Append(";} ");

                            sb.Append(".GalroZaMenu tr td table tr td:hover a {text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // Unlike VisionGray, the horizontal menu sets no height or margin.
                            sb.Append(".sm-bramero-def {background: none; color:").Append(v4_MenuTextColor).Append("; border: none;} ");
                            sb.Append(".sm-bramero-def > li {border-left: 1px solid ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def > li:hover {border-left:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            // Top-level links use 10px side padding.
                            sb.Append(".sm-bramero-def a, .sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active, .sm-bramero-def a.highlighted {color:")
                                .Append(v4_MenuTextColor).Append("; font-weight:bold; padding: 7px 10px 7px 10px;}");
                            // VisionGreen widens top-level items and places the sub-arrow as
                            // VisionNavy does, while keeping the framed vertical menu.
                            sb.Append(".sm-bramero-def a.has-submenu {padding-right: 20px;}");
                            sb.Append(".sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active{background:")
                                .Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");

                            sb.Append(".sm-bramero-def ul {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor)
                                .Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".sm-bramero-def ul > li {border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def ul a, .sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active {font-weight:normal;}");
                            sb.Append(".sm-bramero-def ul a.highlighted {font-weight:normal;}");
                            sb.Append(".sm-bramero-def .scroll-up, .sm-bramero-def .scroll-down {background:").Append(v4_MenuBackgroundColor).Append(";}");
                            sb.Append(".sm-bramero-def .scroll-up-arrow, .sm-bramero-def .scroll-down-arrow {border-color:transparent transparent ").Append(v4_MenuTextColor).Append(" transparent;}");
                            sb.Append(".sm-bramero-def .scroll-down-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");

                            // The arrow sits 6px from the right edge, as in VisionNavy.
                            sb.Append(".sm-bramero-def a .sub-arrow {right: 6px; border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            sb.Append(".sm-bramero-def ul a .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted .sub-arrow {border-color:#fff transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active, .sm-bramero-def ul a.highlighted {background:").Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def ul a:hover .sub-arrow, .sm-bramero-def ul a:focus .sub-arrow, .sm-bramero-def ul a:active .sub-arrow, .sm-bramero-def ul a.highlighted .sub-arrow {border-color:transparent transparent transparent #fff;}");


                            sb.Append(".topMenuLeftBG {background:none; display:none}");
                            // The top-menu rules match VisionGray's.
                            sb.Append(".topMenu ul li {border:solid 1px ").Append(v4_TopMenuBorderColor).Append("; border-top:none; border-left:none;}");
                            sb.Append(".topMenu ul li {color:").Append(v4_MenuTextColor).Append("; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top; margin-left:0px;}");
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited {padding: 8px 12px 5px 12px; height:14px; color:").Append(v4_MenuTextColor).Append("; background:none;}");
                            sb.Append(".topMenu ul li a:hover  {color:").Append(v4_TopMenuTextColorSelected).Append("; background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; text-decoration:none;}");
                            sb.Append(".topMenu ul li a.selected {color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".topMenu ul li ul {margin-left:-1px; margin-top:-1px; border:solid 1px ").Append(v4_TopMenuBorderColor).Append("; border-top:none; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".topMenu ul li ul li {padding: 0px; margin:0px; border:none; border-top:solid 1px ").Append(v4_TopMenuBorderColor).Append("}");
                            sb.Append(".topMenu ul li ul li a {background:none; padding: 8px 5px 5px 5px; margin:0px; width: 149px; border-top:none}");
                            sb.Append(".topMenu ul li ul li a:hover {").Append("background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:center; text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append("; border-top:none}");
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_MenuTextColor).Append("; top: 13px; right:3px;} ");
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_MenuTextColor).Append("; top: 11px;} ");

                            // VisionGreen tab links take ButtonFontColor.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(ButtonFontColor).Append(";}");

                            sb.Append(".dRow .fieldBor {margin:0px 1px 0px 1px;}");
                            sb.Append(".dColLeftLast   {margin-right:0px;}");
                            break;
                        }
                    case GalroZaStyleSchema.VisionYellow:
                        {
                            // VisionYellow's bar rules match Bramero's.
                            sb.Append(".GalroZaExMenu {background:none; color:").Append(v4_MenuTextColor).Append("; padding:0px; margin:0px; height:30px; } ");
                            sb.Append(".GalroZaExMenu tr td table {padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu tr td table tr td {border:0px; padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu a:link, .GalroZaExMenu a:visited { color:").Append(v4_MenuTextColor).Append("; font-weight:bold; float:left; margin:0px; padding:7px 5px 7px 10px; border-right:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuSub {margin:0px 0px 0px -1px; padding:0px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none;} ");
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append("; margin:0px; padding:0px; border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append("; margin:0px; padding:7px 10px 7px 10px;} ");
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // VisionYellow shares the flat vertical menu of VisionNavy and
                            // VisionPink.
                            sb.Append(".GalroZaMenu {border:none; margin-left:4px;} ");
                            sb.Append(".GalroZaMenu tr th {color:").Append(v4_MenuTextColor).Append("; background:").Append(v4MenuVerBackgroundHeader).Append("; border:none; padding:6px 10px 8px 10px;} ");
                            sb.Append(".GalroZaMenu tr td {background:")
                                .Append(v4MenuVerBackground).Append("; border:none 0px;} ");
                            sb.Append(".GalroZaMenu tr td table {padding-bottom: 0px;}");

                            sb.Append(".GalroZaMenu tr td table tr td  {float:left; background:")
                                .Append(v4MenuVerTabBackground).Append("; margin:0px 0px 0px 0px; padding:6px 11px 8px 11px; width: 170px; border: none 0px; filter:none;} ");

                            sb.Append(".GalroZaMenu tr td a  {float:left; width: 156px; padding:3px 8px 3px 8px; text-decoration:none;} ");
                            sb.Append(".GalroZaMenu tr td table tr td:hover {background:")
                                .Append(v4MenuVerTabBackgroundSelected).Append("; color:").Append(v4_MenuTextColor).Append("; border:none 0px;} ");

                            sb.Append(".GalroZaMenu tr td table tr td:hover a {text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append(";} ");
                            // Rows marked with the BackgroundRowAlternating class take the
                            // alternate menu colour, as for VisionNavy.
                            sb.Append(".GalroZaMenu tr td table tr .BackgroundRowAlternating {background:").Append(v4MenuVerTabBackgRowAlternating).Append(";} ");

                            sb.Append(".sm-bramero-def {background: none; color:").Append(v4_MenuTextColor).Append("; border: none;} ");
                            sb.Append(".sm-bramero-def > li {border-left: 1px solid ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def > li:hover {border-left:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def a, .sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active, .sm-bramero-def a.highlighted {color:")
                                .Append(v4_MenuTextColor).Append("; font-weight:bold; padding: 7px 10px 7px 10px;}");
                            // Items with a submenu get 20px right padding, which leaves room for
                            // the arrow placed 6px from the right.
                            sb.Append(".sm-bramero-def a.has-submenu {padding-right: 20px;}");
                            sb.Append(".sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active{background:")
                                .Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");

                            // Submenus use the separate NLevel colours instead of the top-level
                            // menu colours.
                            sb.Append(".sm-bramero-def ul {background:").Append(v4_MenuNLevelBackgroundColor).Append("; color:").Append(v4_MenuTextColor)
                                .Append("; border:solid 1px ").Append(v4_MenuNLevelBackgroundColorHover).Append(";} ");
                            // Submenu item separators stay in v4_MenuBorderColor.
                            sb.Append(".sm-bramero-def ul > li {border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def ul a, .sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active {font-weight:normal;}");
                            sb.Append(".sm-bramero-def ul a.highlighted {font-weight:normal;}");
                            sb.Append(".sm-bramero-def .scroll-up, .sm-bramero-def .scroll-down {background:").Append(v4_MenuBackgroundColor).Append(";}");
                            sb.Append(".sm-bramero-def .scroll-up-arrow, .sm-bramero-def .scroll-down-arrow {border-color:transparent transparent ").Append(v4_MenuTextColor).Append(" transparent;}");
                            sb.Append(".sm-bramero-def .scroll-down-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def a .sub-arrow {right: 6px; border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            sb.Append(".sm-bramero-def ul a .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // The highlighted top-level arrow follows v4_MenuTextColorSelected.
                            sb.Append(".sm-bramero-def a.highlighted .sub-arrow {border-color:").Append(v4_MenuTextColorSelected).Append(" transparent transparent transparent;}");

                            // Nested hover and its arrow also use the NLevel colours, so submenus
                            // can differ from the top bar.
                            sb.Append(".sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active, .sm-bramero-def ul a.highlighted {background:").Append(v4_MenuNLevelBackgroundColorHover).Append("; color:").Append(v4_MenuNLevelTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def ul a:hover .sub-arrow, .sm-bramero-def ul a:focus .sub-arrow, .sm-bramero-def ul a:active .sub-arrow, .sm-bramero-def ul a.highlighted .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuNLevelTextColorSelected).Append(";}");


                            sb.Append(".topMenuLeftBG {background:none; display:none}");
                            // Top-menu items draw only a right separator, as in VisionNavy.
                            sb.Append(".topMenu ul li {border:none; border-right:solid 1px ").Append(v4_TopMenuBorderColor).Append(";}");
                            sb.Append(".topMenu ul li {color:").Append(v4_TopMenuTextColor).Append("; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top; margin-left:0px;}");
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited {padding: 8px 12px 5px 12px; height:14px; color:").Append(v4_TopMenuTextColor).Append("; background:none;}");
                            // For VisionYellow, the selected top item looks exactly like a hovered
                            // one.
                            sb.Append(".topMenu ul li a:hover, .topMenu ul li a.selected  {color:").Append(v4_TopMenuTextColorSelected).Append("; background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; text-decoration:none;}");
                            // Drop-down lists are framed in the top-menu selected background
                            // colour and are not shifted.
                            sb.Append(".topMenu ul li ul {margin-left:0px; margin-top:0px; border:solid 1px ").Append(v4_TopMenuBackgroundColorSelected).Append("; border-top:none; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".topMenu ul li ul li ul {margin-left:0px; margin-top:0px; border:solid 1px ").Append(v4_TopMenuBackgroundColorSelected).Append(";}");
                            // Submenu items have no separator lines between them.
                            sb.Append(".topMenu ul li ul li {padding: 0px; margin:0px; border:none; border-top:0px;}");
                            sb.Append(".topMenu ul li ul li a {background:none; padding: 8px 5px 5px 5px; margin:0px; width: 149px; border-top:none}");
                            sb.Append(".topMenu ul li ul li a:hover {").Append("background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:center; text-decoration:none; color:").Append(v4_TopMenuTextColorSelected).Append("; border-top:none}");
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_TopMenuTextColor).Append("; top: 13px; right:3px;} ");
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_TopMenuTextColor).Append("; top: 11px;} ");

                            // VisionYellow tab links take v4_TabTextColor.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(v4_TabTextColor).Append(";}");

                            sb.Append(".dRow .fieldBor {margin:0px 1px 0px 1px;}");
                            sb.Append(".dColLeftLast   {margin-right:0px;}");

                            break;
                        }
                    case GalroZaStyleSchema.VisionLight:
                        {
                            // VisionLight's bar rules match Bramero's.
                            sb.Append(".GalroZaExMenu {background:none; color:").Append(v4_MenuTextColor).Append("; padding:0px; margin:0px; height:30px; } ");
                            sb.Append(".GalroZaExMenu tr td table {padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu tr td table tr td {border:0px; padding:0px; margin:0px;} ");
                            sb.Append(".GalroZaExMenu a:link, .GalroZaExMenu a:visited { color:").Append(v4_MenuTextColor).Append("; font-weight:bold; float:left; margin:0px; padding:7px 5px 7px 10px; border-right:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuSub {margin:0px 0px 0px -1px; padding:0px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none;} ");
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append("; margin:0px; padding:0px; border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append("; margin:0px; padding:7px 10px 7px 10px;} ");
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // VisionLight keeps the framed vertical menu with the shared header
                            // image.
                            sb.Append(".GalroZaMenu {border:solid 1px ").Append(BorderColorLight).Append("; padding-bottom:10px;} ");
                            sb.Append(".GalroZaMenu tr th {color:").Append(v4_MenuTextColor).Append("; background: url(/Images/Header/BrameroHeaderMenuBg.gif) repeat-x center;")
                                .Append("; border:solid 1px ").Append(BorderColorLight).Append(";} ");
                            sb.Append(".GalroZaMenu tr td {background:")
                                .Append(v4MenuVerBackground).Append("; border-bottom:solid 1px ").Append(BorderColorLight).Append(";} ");
                            sb.Append(".GalroZaMenu tr td table {padding-bottom: 2px;}");

                            sb.Append(".GalroZaMenu tr td table tr td  {float:left; background:")
                                .Append(v4MenuVerTabBackground).Append("; margin:2px 0px 0px 2px; width: 172px; border: solid 1px ")
                                .Append(v4MenuborderColor).Append("; filter:none;} ");

                            sb.Append(".GalroZaMenu tr td a  {float:left; width: 156px; padding:3px 8px 3px 8px; text-decoration:none;} ");
                            sb.Append(".GalroZaMenu tr td table tr td:hover {background:")
                                .Append(v4MenuVerTabBackgroundSelected).Append("; color:").Append(v4_MenuTextColor).Append("; border:solid 1px ")
                                .Append(v4MenuborderColorSelected).Append(";} ");

                            sb.Append(".GalroZaMenu tr td table tr td:hover a {text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The horizontal menu is 29px tall, with no top margin.
                            sb.Append(".sm-bramero-def {background: none; color:").Append(v4_MenuTextColor).Append("; border: none; height:29px} ");
                            sb.Append(".sm-bramero-def > li {border-left: 1px solid ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def > li:hover {border-left:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            // VisionLight is the only schema whose top-level horizontal links are
                            // not bold.
                            sb.Append(".sm-bramero-def a, .sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active, .sm-bramero-def a.highlighted {color:")
                                .Append(v4_MenuTextColor).Append("; padding: 7px 9px 7px 9px;}");
                            // Items with a submenu get 20px right padding. The arrow below sits
                            // 8px from the right.
                            sb.Append(".sm-bramero-def a.has-submenu {padding-right: 20px;}");
                            sb.Append(".sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active{background:")
                                .Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");

                            // Submenus use the NLevel background and border colours, as in
                            // VisionYellow.
                            sb.Append(".sm-bramero-def ul {background:").Append(v4_MenuNLevelBackgroundColor).Append("; color:").Append(v4_MenuTextColor)
                                .Append("; border:solid 1px ").Append(v4_MenuNLevelBackgroundColorHover).Append(";} ");
                            sb.Append(".sm-bramero-def ul > li {border-top:solid 1px ").Append(v4_MenuBorderColor).Append(";}");
                            sb.Append(".sm-bramero-def ul a, .sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active {font-weight:normal;}");
                            sb.Append(".sm-bramero-def ul a.highlighted {font-weight:normal;}");
                            sb.Append(".sm-bramero-def .scroll-up, .sm-bramero-def .scroll-down {background:").Append(v4_MenuBackgroundColor).Append(";}");
                            sb.Append(".sm-bramero-def .scroll-up-arrow, .sm-bramero-def .scroll-down-arrow {border-color:transparent transparent ").Append(v4_MenuTextColor).Append(" transparent;}");
                            sb.Append(".sm-bramero-def .scroll-down-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");

                            // The top-level arrow sits 8px from the right edge.
                            sb.Append(".sm-bramero-def a .sub-arrow {right: 8px; border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            sb.Append(".sm-bramero-def ul a .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted .sub-arrow {border-color:").Append(v4_MenuTextColorSelected).Append(" transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active, .sm-bramero-def ul a.highlighted {background:").Append(v4_MenuNLevelBackgroundColorHover).Append("; color:").Append(v4_MenuNLevelTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def ul a:hover .sub-arrow, .sm-bramero-def ul a:focus .sub-arrow, .sm-bramero-def ul a:active .sub-arrow, .sm-bramero-def ul a.highlighted .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuNLevelTextColorSelected).Append(";}");


                            sb.Append(".topMenuLeftBG {background:none; display:none}");
                            // One rule holds the border, colour and background for top-menu items.
                            // Unlike the other schemas, it sets no background repeat or position.
                            sb.Append(".topMenu ul li {border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none; border-left:none; color:").Append(v4_MenuTextColor).Append("; background:").Append(v4_TopMenuBackgroundColor).Append("; margin-left:0px;}");
                            // Top menu links are bold and have no right margin. The submenu rule
                            // further on needs !important to undo the weight.
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited {padding: 8px 12px 5px 12px; margin-right:0px; height:14px; color:").Append(v4_MenuTextColor).Append("; background:none; font-weight: bold;}");
                            sb.Append(".topMenu ul li a:hover  {color:").Append(v4_TopMenuTextColorSelected).Append("; background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:top; text-decoration:none;}");
                            // Selected links change only their text colour.
                            sb.Append(".topMenu ul li a.selected {color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".topMenu ul li ul {margin-left:-1px; border:solid 1px ").Append(v4_MenuBorderColor).Append("; border-top:none; background:").Append(v4_TopMenuBackgroundColor).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".topMenu ul li ul li {padding: 0px; margin:0px; border:none;}");
                            // The bold weight comes from the a:link/a:visited rule above. That
                            // rule has specificity (0,2,3), while this one has (0,1,5) and would
                            // lose even though it comes later. The !important is what keeps
                            // submenu links at normal weight.
                            sb.Append(".topMenu ul li ul li a {background:none; padding: 8px 5px 5px 5px; margin:0px; border-top:none; width: 149px; font-weight: normal!important;}");
                            sb.Append(".topMenu ul li ul li a:hover {").Append("background:").Append(v4_TopMenuBackgroundColorSelected).Append("; background-repeat:repeat-x; background-position:center; border-top:none; text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append("}");
                            // The down arrow sits inline after the text instead of at a fixed
                            // offset. It has a 4px left gap and a 2px lift.
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_MenuTextColor).Append("; position: relative; float: none; top: 0px; right:0px; display: inline-block; margin-left: 4px; margin-bottom: 2px;} ");
                            // The right arrow keeps the 11px offset used by the other schemas.
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_MenuTextColor).Append("; top: 11px;} ");

                            // VisionLight tab links and their hover take the tab colours, as
                            // VisionGold and VisionRed do.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(v4_TabTextColor).Append(";}");
                            sb.Append(".tabMain ul.tabLi li a:hover {color:").Append(v4_TabActiveTextColor).Append(";}");

                            // The field margin and last-column rules are the same as in the other
                            // Vision cases.
                            sb.Append(".dRow .fieldBor {margin:0px 1px 0px 1px;}");
                            sb.Append(".dColLeftLast   {margin-right:0px;}");

                            break;
                        }
                    default:
                        {
                            // The default also covers D7i. Menus take their background, text and
                            // border colours directly from v4_Menu*, with 24t.png as the header
                            // strip.
                            sb.Append(".GalroZaMenu {border:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            // Header cells are framed in the menu border colour and read 24t.png
                            // from the schema folder, for example /Images/Schema/D7i/24t.png.
                            sb.Append(".GalroZaMenu tr th {background-color:").Append(v4_MenuBackgroundColor).Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append(";background: url(/Images/Schema/").Append(StyleSchema).Append("/24t.png) repeat-x;} ");
                            // Rows take the menu background, with a bottom line in the menu border
                            // colour.
                            sb.Append(".GalroZaMenu tr td {background-color:").Append(v4_MenuBackgroundColor).Append("; border-bottom:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".GalroZaMenu tr td a  {text-decoration:none;} ");
                            // Entries are framed in the menu border colour on the work-area
                            // background.
                            sb.Append(".GalroZaMenu tr td table tr td  {border:solid ").Append(v4_MenuBorderColor).Append(" 1px; filter:none; background-color:").Append(BackgroundColorWorkArea).Append(";} ");

                            // Unlike the named schemas, the default bar has its own background and
                            // a full frame.
                            sb.Append(".GalroZaExMenu {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor).Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            // Top links float and span the full width of their cell, so the whole
                            // cell is clickable.
                            sb.Append(".GalroZaExMenu a { color:").Append(v4_MenuTextColor).Append("; float:left; padding:0px; width:100%;} ");
                            // Submenus get 2px inner padding, a frame and the menu background.
                            sb.Append(".GalroZaExMenuSub {border:solid 1px ").Append(v4_MenuBorderColor).Append("; padding:2px; background:").Append(v4_MenuBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem {background:").Append(v4_MenuBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItem a {color:").Append(v4_MenuTextColor).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover {background:").Append(v4_MenuBackgroundColorSelected).Append(";} ");
                            sb.Append(".GalroZaExMenuItemHover a {color:").Append(v4_MenuTextColorSelected).Append(";} ");

                            // The default horizontal menu also draws its own background and frame.
                            sb.Append(".sm-bramero-def {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor).Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            sb.Append(".sm-bramero-def a, .sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active, .sm-bramero-def a.highlighted {color:").Append(v4_MenuTextColor).Append(";} ");
                            sb.Append(".sm-bramero-def a:hover, .sm-bramero-def a:focus, .sm-bramero-def a:active{background:")
                                .Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");

                            // Submenu boxes repeat the menu background, text colour and frame.
                            sb.Append(".sm-bramero-def ul {background:").Append(v4_MenuBackgroundColor).Append("; color:").Append(v4_MenuTextColor).Append("; border:solid 1px ").Append(v4_MenuBorderColor).Append(";} ");
                            // Items drop their top separators in the default menu.
                            sb.Append(".sm-bramero-def li{border-top:none;}");
                            sb.Append(".sm-bramero-def .scroll-up, .sm-bramero-def .scroll-down {background:").Append(v4_MenuBackgroundColor).Append(";}");
                            sb.Append(".sm-bramero-def .scroll-up-arrow, .sm-bramero-def .scroll-down-arrow {border-color:transparent transparent ").Append(v4_MenuTextColor).Append(" transparent;}");
                            sb.Append(".sm-bramero-def .scroll-down-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            // The top-level arrow points down in the menu text colour. The nested
                            // rule that follows makes nested arrows point right.
                            sb.Append(".sm-bramero-def a .sub-arrow {border-color:").Append(v4_MenuTextColor).Append(" transparent transparent transparent;}");
                            sb.Append(".sm-bramero-def ul a .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted {background:").Append(v4_MenuBackgroundColorSelected).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def a.highlighted .sub-arrow {border-color:").Append(v4_MenuTextColorSelected).Append(" transparent transparent transparent;}");

                            sb.Append(".sm-bramero-def ul a:hover, .sm-bramero-def ul a:focus, .sm-bramero-def ul a:active, .sm-bramero-def ul a.highlighted {background:").Append(v4_MenuBackgroundColorHover).Append("; color:").Append(v4_MenuTextColorSelected).Append(";}");
                            sb.Append(".sm-bramero-def ul a:hover .sub-arrow, .sm-bramero-def ul a:focus .sub-arrow, .sm-bramero-def ul a:active .sub-arrow, .sm-bramero-def ul a.highlighted .sub-arrow {border-color:transparent transparent transparent ").Append(v4_MenuTextColorSelected).Append(";}");

                            sb.Append(".topMenuLeftBG {background:none; display:none}");
                            // Top-menu items have no background of their own.
                            sb.Append(".topMenu ul li {color:").Append(v4_MenuTextColor).Append("; margin-left:0px; background:none;}");
                            // Top-menu links reset their height to auto.
                            sb.Append(".topMenu ul li a {background:none; height:auto; color:").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".topMenu ul li a:link, .topMenu ul li a:visited ul li a {color:").Append(v4_MenuTextColor).Append(";}");
                            // Hover changes only the text colour and removes the underline.
                            sb.Append(".topMenu ul li a:hover {color:").Append(v4_MenuTextColorSelected).Append("; text-decoration:none;}");
                            sb.Append(".topMenu ul li a.selected {color:").Append(v4_MenuTextColorSelected).Append(";}");
                            // Drop-down lists take the menu border and background.
                            sb.Append(".topMenu ul li ul {border:solid 1px ").Append(v4_MenuBorderColor).Append("; background:").Append(v4_MenuBackgroundColor).Append(";}");
                            sb.Append(".topMenu ul li ul li {padding: 0px; margin:0px;}");
                            // Each default submenu link takes 160px: 150px content plus 5px left
                            // and 5px right padding.
                            sb.Append(".topMenu ul li ul li a {background:none; padding: 4px 5px 4px 5px; margin:0px; border-top:none; width: 150px;}");
                            // Hovered submenu links take the selected background and selected text
                            // colour.
                            sb.Append(".topMenu ul li ul li a:hover {").Append("background:").Append(v4_MenuBackgroundColorSelected).Append("; border-top:none; text-decoration:none; color:").Append(v4_MenuTextColorSelected).Append("}");
                            sb.Append(".topMenuDownarrowclass { border-top: 4px solid ").Append(v4_MenuTextColor).Append(";}");
                            sb.Append(".topMenuRightarrowclass {border-left: 4px solid ").Append(v4_MenuTextColor).Append(";}");

                            // Default tab links use TextRow instead of the button or tab colour.
                            sb.Append(".tabMain ul.tabLi li a{color:").Append(TextRow).Append(";}");
                            break;
                        }
                }

                // Skladba pro zprávy
                switch (StyleSchema)
                {
                    // This switch styles message panels. Torladex header cells get a fixed orange
                    // background.
                    case GalroZaStyleSchema.Torladex:
                        {
                            // The Torladex panel frame uses BorderColor.
                            sb.Append(".GalroZaPnlHeader   {border:solid 1px ").Append(BorderColor).Append(";} ");
                            sb.Append(".GalroZaPnlHeader th{background:orange;} ");
                            // The panel header cell uses GradientUnselectedEnd with 24t.png read
                            // relative to the page, for example Images/Schema/Torladex/24t.png.
                            sb.Append(".GalroZaPnlHeaderTh {background-color:").Append(GradientUnselectedEnd).Append("; border:solid 1px ").Append(BorderColor).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/24t.png);} ");
                            // Panel data cells are transparent, so the panel behind them shows.
                            sb.Append(".GalroZaPnlHeaderTd {background:transparent;} ");
                            break;
                        }
                    case GalroZaStyleSchema.Bramero:
                        {
                            sb.Append(".GalroZaPnlHeader   {border:solid 1px ").Append(BorderColor).Append(";} ");
                            // Bramero panel header text is white.
                            sb.Append(".GalroZaPnlHeader th{color:white;} ");
                            sb.Append(".GalroZaPnlHeaderTh {background-color:").Append(GradientUnselectedEnd).Append("; border:solid 1px ").Append(BorderColor).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/24t.png);} ");
                            sb.Append(".GalroZaPnlHeaderTd {background:transparent;} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionWhite:
                        {
                            // VisionWhite repeats the Bramero panel rules.
                            sb.Append(".GalroZaPnlHeader   {border:solid 1px ").Append(BorderColor).Append(";} ");
                            sb.Append(".GalroZaPnlHeader th{color:white;} ");
                            sb.Append(".GalroZaPnlHeaderTh {background-color:").Append(GradientUnselectedEnd).Append("; border:solid 1px ").Append(BorderColor).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/24t.png);} ");
                            sb.Append(".GalroZaPnlHeaderTd {background:transparent;} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionGold:
                        {
                            // VisionGold frames panels in BorderColor, with white header text.
                            sb.Append(".GalroZaPnlHeader   {border:solid 1px ").Append(BorderColor).Append(";} ");
                            sb.Append(".GalroZaPnlHeader th{color:white;} ");
                            // VisionGold again uses a plain colour instead of the 24t.png strip.
                            sb.Append(".GalroZaPnlHeaderTh {background-color:").Append(GradientUnselectedEnd).Append("; border:solid 1px ").Append(BorderColor).Append("; background:").Append(GradientUnselectedEnd).Append(";} ");
                            sb.Append(".GalroZaPnlHeaderTd {background:transparent;} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionRed:
                    case GalroZaStyleSchema.VisionRed2:
                        {
                            // From here on, panels sit on the work-area background.
                            sb.Append(".GalroZaPnlHeader   {border:solid 1px ").Append(BorderColor).Append("; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaPnlHeader th{color:white;} ");
                            sb.Append(".GalroZaPnlHeaderTh {background-color:").Append(GradientUnselectedEnd).Append("; border:solid 1px ").Append(BorderColor).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/24t.png);} ");
                            sb.Append(".GalroZaPnlHeaderTd {background:transparent;} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionCoffee:
                        {
                            // VisionCoffee's panel rules match VisionRed's.
                            sb.Append(".GalroZaPnlHeader   {border:solid 1px ").Append(BorderColor).Append("; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaPnlHeader th{color:white;} ");
                            sb.Append(".GalroZaPnlHeaderTh {background-color:").Append(GradientUnselectedEnd).Append("; border:solid 1px ").Append(BorderColor).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/24t.png);} ");
                            sb.Append(".GalroZaPnlHeaderTd {background:transparent;} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionNavy:
                        {
                            // VisionNavy's panel rules begin the same way as VisionRed's.
                            sb.Append(".GalroZaPnlHeader   {border:solid 1px ").Append(BorderColor).Append("; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaPnlHeader th{color:white;} ");
                            sb.Append(".GalroZaPnlHeaderTh {background-color:").Append(GradientUnselectedEnd).Append("; border:solid 1px ").Append(BorderColor).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/24t.png);} ");
                            sb.Append(".GalroZaPnlHeaderTd {background:transparent;} ");
                            // Only VisionNavy writes the .pnlLogin rules: a 100px top offset and
                            // centred, white inputs.
                            sb.Append(".pnlLogin {margin-top:100px;} ");
                            // Login inputs are white, framed in FontColor, with centred text and
                            // 3px of space above each.
                            sb.Append(".pnlLogin input.txt       {background:white; border:solid 1px ").Append(FontColor).Append("; text-align:center; margin-top:3px;}");
                            // .pnlLogin input.btn (0,2,1) outranks input.btn (0,1,1), so the login
                            // button loses the schema image and shows the tab background colour
                            // instead.
                            sb.Append(".pnlLogin input.btn       {background-image:none; background-color:").Append(v4_TabBackground).Append("; margin-top:3px;}");
                            break;
                        }
                    case GalroZaStyleSchema.VisionGray:
                    case GalroZaStyleSchema.VisionGreen:
                    case GalroZaStyleSchema.VisionPink:
                    case GalroZaStyleSchema.VisionYellow:
                        {
                            // The grouped four schemas write VisionRed's panel rules.
                            sb.Append(".GalroZaPnlHeader   {border:solid 1px ").Append(BorderColor).Append("; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaPnlHeader th{color:white;} ");
                            sb.Append(".GalroZaPnlHeaderTh {background-color:").Append(GradientUnselectedEnd).Append("; border:solid 1px ").Append(BorderColor).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/24t.png);} ");
                            sb.Append(".GalroZaPnlHeaderTd {background:transparent;} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionLight:
                        {
                            // VisionLight frames panels in BorderColor on the work-area
                            // background.
                            sb.Append(".GalroZaPnlHeader   {border:solid 1px ").Append(BorderColor).Append("; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaPnlHeader th{color:white;} ");
                            // VisionLight panel headers use the tab background, and data cells use
                            // FontColor.
                            sb.Append(".GalroZaPnlHeaderTh {background-color:").Append(v4_TabBackground).Append("; border:solid 1px ").Append(BorderColor).Append(";} ");
                            sb.Append(".GalroZaPnlHeaderTd {background:transparent; color:").Append(FontColor).Append(";}");
                            break;
                        }
                    default:
                        {
                            // The default case writes no header-text rule for panels.
                            sb.Append(".GalroZaPnlHeader {border:solid 1px ").Append(BorderColor).Append(";} ");
                            // Default header cells use GradientUnselectedEnd with the 24t.png
                            // strip.
                            sb.Append(".GalroZaPnlHeaderTh {background-color:").Append(GradientUnselectedEnd).Append("; border:solid 1px ").Append(BorderColor).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/24t.png);} ");
                            // In the default case, panel cells take the start gradient colour
                            // instead of being transparent.
                            sb.Append(".GalroZaPnlHeaderTd {background-color:").Append(GradientUnselectedStart).Append(";} ");
                            break;
                        }
                }

                // Ostatní prvky
                if (registerTLine)
                {
                    // These rules are written only when registerTLine is set. Each header row
                    // clears the previous float so the rows stack, while the cells inside float
                    // side by side.
                    sb.Append(".GalroZaTimeLine .dHeader {text-align:left; border:solid 1px ").Append(BorderColor).Append("; font-weight:bold;}");
                    // Each header row type clears floats, so the rows stack.
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderDecade {clear:both;}");
                    // The decade row is fixed at 28px. The other rows take their height from
                    // content.
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderDecade div {clear:none; height:28px; text-align:center; background:").Append(GradientUnselectedEnd).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/15t.png); background-repeat: repeat-x;; border-right:solid 1px ").Append(BorderColor).Append(";}");
                    // The year row follows the decade pattern but takes its height from its
                    // content.
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderY {clear:both;}");
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderY div {clear:none; text-align:center; background:").Append(GradientUnselectedEnd).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/15t.png); background-repeat: repeat-x;; border-right:solid 1px ").Append(BorderColor).Append(";}");
                    // Month cells add a top border, which decade and year cells do not have.
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderM {clear:both;}");
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderM div {clear:none; text-align:center; background:").Append(GradientUnselectedEnd).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/15t.png); background-repeat: repeat-x;; border-right:solid 1px ").Append(BorderColor).Append("; border-top:solid 1px ").Append(BorderColor).Append(";}");
                    // Week cells use the month layout.
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderW {clear:both;}");
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderW div {clear:none; text-align:center; background:").Append(GradientUnselectedEnd).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/15t.png); background-repeat: repeat-x;; border-right:solid 1px ").Append(BorderColor).Append("; border-top:solid 1px ").Append(BorderColor).Append(";}");
                    // Day cells use the same layout. The sunday and saturday classes below change
                    // their strip and text colour.
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderD {clear:both;}");
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderD div {clear:none; text-align:center; background:").Append(GradientUnselectedEnd).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/15t.png); background-repeat: repeat-x;; border-right:solid 1px ").Append(BorderColor).Append("; border-top:solid 1px ").Append(BorderColor).Append(";}");
                    // Weekend day headers get the 15b.png strip and red text.
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderD div.sunday {background:").Append(GradientUnselectedEnd).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/15b.png); background-repeat: repeat-x;; color:red;}");
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderD div.saturday {background:").Append(GradientUnselectedEnd).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/15b.png); background-repeat: repeat-x;; color:red;}");
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderH {clear:both;}");
                    // The hour row uses the shorter 10t.png strip instead of 15t.png.
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderH div {clear:none; text-align:center; background:").Append(GradientUnselectedEnd).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/10t.png); background-repeat: repeat-x;; border-right:solid 1px ").Append(BorderColor).Append("; border-top:solid 1px ").Append(BorderColor).Append(";}");
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderQ {clear:both;}");
                    // Quarter cells follow the day layout with 15t.png.
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderQ div {clear:none; text-align:center; background:").Append(GradientUnselectedEnd).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/15t.png); background-repeat: repeat-x;; border-right:solid 1px ").Append(BorderColor).Append("; border-top:solid 1px ").Append(BorderColor).Append(";}");
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderMin {clear:both;}");
                    sb.Append(".GalroZaTimeLine .dHeader .dHeaderMin div {clear:none; text-align:center; background:").Append(GradientUnselectedEnd).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/15t.png); background-repeat: repeat-x;); border-right:solid 1px ").Append(BorderColor).Append("; border-top:solid 1px ").Append(BorderColor).Append(";}");

                    // The task header is framed in BorderColor.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineTaskHeader {border:solid 1px ").Append(BorderColor).Append(";}");
                    // Task header cells use the tall 41t.png strip over the start gradient colour.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineTaskHeader th {border:none 0px; background:").Append(GradientUnselectedStart).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/41t.png); background-repeat: repeat-x; border-right:solid 1px ").Append(BorderColor).Append(";}");

                    // The task list draws left and bottom edges.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineTasks {border-left:solid 1px ").Append(BorderColor).Append("; border-bottom:solid 1px ").Append(BorderColor).Append(";}");
                    // Tables inside the task list have no border.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineTasks table {border:none 0px;}");
                    // Rows with class "a" take the alternate background in both the task list and
                    // the item grid.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineTasks tr td {border:none 0px; background:").Append(BackgroundRow).Append(";}");
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineTasks tr.a td {border:none 0px; background:").Append(BackgroundRowAlternating).Append(";}");

                    // The item grid draws left, right and bottom edges.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineItems {border-left:solid 1px ").Append(BorderColor).Append("; border-right:solid 1px ").Append(BorderColor).Append("; border-bottom:solid 1px ").Append(BorderColor).Append(";}");
                    // Item cells use BackgroundRow and no border.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineItems tr td {border:none 0px; background:").Append(BackgroundRow).Append(";}");
                    // Item rows with class a use the alternate background.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineItems tr.a td {border:none 0px; background:").Append(BackgroundRowAlternating).Append(";}");
                    // Bars are positioned absolutely above the grid at z-index 1. Each bar is 13px
                    // tall plus 1px top and bottom borders, 15px in all.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineItems .dLine  {position:absolute; z-index:1; height:13px; border:none 0px; border-top:solid 1px ").Append(BorderColor).Append("; border-bottom:solid 1px ").Append(BorderColor).Append("; text-align:center; background:").Append(GradientUnselectedEnd).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/24t.png); background-repeat: repeat-x;;}");
                    // The 3px left and right ends show the e-resize cursor to mark them as resize
                    // handles. The filter gradient is read only by older Internet Explorer; other
                    // browsers show the solid BorderColor.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineItems .dLineL {border:none 0px; cursor:e-resize; width:3px; height:13px; float:left; background:").Append(BorderColor).Append("; filter:progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='").Append(GradientUnselectedEnd).Append("', EndColorStr='").Append(BorderColor).Append("');}");
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineItems .dLineR {border:none 0px; cursor:e-resize; width:3px; height:13px; float:right; background:").Append(BorderColor).Append("; filter:progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='").Append(GradientUnselectedEnd).Append("', EndColorStr='").Append(BorderColor).Append("');}");
                    // The centre shows the move cursor. overflow:hidden clips labels to the bar's
                    // width.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineItems .dLineC {float:left; cursor:move; overflow:hidden; height:13px; }");
                    // The Lr, Rr and Cr variants have the same shapes without the resize and move
                    // cursors.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineItems .dLineLr {border:none 0px; width:3px; height:13px; float:left; background:").Append(BorderColor).Append("; filter:progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='").Append(GradientUnselectedEnd).Append("', EndColorStr='").Append(BorderColor).Append("');}");
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineItems .dLineRr {border:none 0px; width:3px; height:13px; float:right; background:").Append(BorderColor).Append("; filter:progid:DXImageTransform.Microsoft.Gradient(GradientType=0, StartColorStr='").Append(GradientUnselectedEnd).Append("', EndColorStr='").Append(BorderColor).Append("');}");
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineItems .dLineCr {float:left; overflow:hidden; height:13px; }");
                    // Icons inside a bar are 10x10 and float left with a 3px gap.
                    sb.Append(".GalroZaTimeLine .GalroZaTimeLineItems .dLine img {float:left; cursor:pointer; margin-right:3px; width:10px; height:10px;}");


                }

                // Tree view cells use no padding and an 11px font for every schema.
                sb.Append(".GalroZaTreeView table tr td {padding:0px; font-size:11px;}");

                // Each optional colour is written only when non-empty, so an unset value produces
                // no rule at all.
                if (!string.IsNullOrEmpty(v4_PopupBgColor))
                {
                    // The popup background rule appears only when v4_PopupBgColor holds text.
                    sb.Append(".popupBgColor {background:").Append(v4_PopupBgColor).Append(";}");
                }
                if (!string.IsNullOrEmpty(v4_PopupFileBgColor))
                {
                    // The popup file background follows the same rule for v4_PopupFileBgColor.
                    sb.Append(".popupFileBgColor {background:").Append(v4_PopupFileBgColor).Append(";}");
                }
                if (!string.IsNullOrEmpty(bodyLoginBg))
                {
                    // The login background rule is written only when bodyLoginBg holds text.
                    sb.Append(".bodyLoginBg {background:").Append(bodyLoginBg).Append(";}");
                }

                // Pro Schéma nemají společné prvky a tak musí být duplikovány
                switch (StyleSchema)
                {
                    // D7i has a case only in this switch. Every earlier switch gives it the
                    // default rules. Its tab images have fixed relative paths and are not per
                    // schema.
                    case GalroZaStyleSchema.D7i:
                        {
                            // A 3px-wide, 21px-tall separator opens the D7i tab row.
                            sb.Append(".GalroZaTabStartSeparator{height:21px; float:left; width:3px;}");
                            // Each D7i tab uses GalroZaTabBg.gif tiled across, 21px tall.
                            sb.Append(".GalroZaTab         {background:url(Images/GalroZaTabBg.gif) repeat-x; height:21px; float:left; font-size:10px; position:relative;}");
                            // The left cap is GalroZaTabBgLeft.gif, shown once at the left edge.
                            sb.Append(".GalroZaTabL        {background:url(Images/GalroZaTabBgLeft.gif) no-repeat left; height:21px; float:left;}");
                            // The right cap holds the label with 9px side padding over
                            // GalroZaTabBgRight.gif.
                            sb.Append(".GalroZaTabR        {background:url(Images/GalroZaTabBgRight.gif) no-repeat right; height:21px; padding-left:9px; padding-right:9px; float:left;}");
                            // The 5px offset moves the label down into the 21px tab.
                            sb.Append(".GalroZaTabR a      {font-weight:bold; color:#ffffff; text-decoration:none; position:relative; top:5px;}");
                            // Active tabs use the GalroZaTabActive images with the same sizes.
                            sb.Append(".GalroZaTabActive   {background:url(Images/GalroZaTabActiveBg.gif) repeat-x; height:21px; float:left; font-size:10px; position:relative;}");
                            sb.Append(".GalroZaTabActiveL  {background:url(Images/GalroZaTabActiveBgLeft.gif) no-repeat left; height:21px; float:left;}");
                            sb.Append(".GalroZaTabActiveR  {background:url(Images/GalroZaTabActiveBgRight.gif) no-repeat right; height:21px; padding-left:9px; padding-right:9px; float:left;}");
                            // Active labels are bold black.
                            sb.Append(".GalroZaTabActiveR a{font-weight:bold; color:#000000; text-decoration:none; position:relative; top:5px;}");

                            // The tab panel clears the floating tabs and takes the work-area
                            // background.
                            sb.Append(".GalroZaTabPanel            {clear:both; background:").Append(BackgroundColorWorkArea).Append(";}");
                            // Panel edges tile their images along the edge, while the corner rules
                            // below show each corner image once.
                            sb.Append(".GalroZaTabPanelLeft        {background:url(Images/GalroZaPanelBgLeft.gif) repeat-y left;}");
                            sb.Append(".GalroZaTabPanelRight       {background:url(Images/GalroZaPanelBgRight.gif) repeat-y right;}");
                            sb.Append(".GalroZaTabPanelTop         {background:url(Images/GalroZaPanelBgTop.gif) repeat-x top;}");
                            sb.Append(".GalroZaTabPanelBottom      {background:url(Images/GalroZaPanelBgBottom.gif) repeat-x bottom;}");
                            sb.Append(".GalroZaTabPanelTopLeft     {background:url(Images/GalroZaPanelBgTopLeft.gif) no-repeat top left;}");
                            sb.Append(".GalroZaTabPanelTopRight    {background:url(Images/GalroZaPanelBgTopRight.gif) no-repeat top right;}");
                            sb.Append(".GalroZaTabPanelBottomLeft  {background:url(Images/GalroZaPanelBgBottomLeft.gif) no-repeat bottom left;}");
                            sb.Append(".GalroZaTabPanelBottomRight {background:url(Images/GalroZaPanelBgBottomRight.gif) no-repeat bottom right;}");
                            // The content fills the panel height inside 10px padding.
                            sb.Append(".GalroZaTabPanelContent     {padding:10px; height:100%;}");
                            break;
                        }
                    case GalroZaStyleSchema.Torladex:
                        {
                            // The start separator has zero size, so it takes no space for
                            // Torladex.
                            sb.Append(".GalroZaTabStartSeparator {height:0px; float:left; width:0px;}");
                            // Torladex tabs are 30px tall, shifted 4px down with a -2px top
                            // margin, and 1px apart.
                            sb.Append(".GalroZaTab         {float:left; height:30px; font-size:10px; position:relative; top:4px; margin-top:-2px; padding:0px 0px 2px 0px; margin-left: 1px; color:").Append(v4_TabTextColor).Append(";}");
                            // The tab widths are appended as text, so they must include a unit.
                            sb.Append(".GalroZaTabL        {float:left; background:").Append(v4_TabBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:30px; width:").Append(v4_TabLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabR        {float:left; background:").Append(v4_TabBackgroundRight).Append("; background-repeat:x; background-position:right top; height:30px; width:").Append(v4_TabLeftRightWidth).Append(";}");
                            // The centre part only floats; its link sets the size.
                            sb.Append(".GalroZaTabC        {float:left;}");
                            // The link height matches the 30px tab: 8px top padding plus 22px
                            // height is 30.
                            sb.Append(".GalroZaTabC a      {float:left; margin:0px; padding:8px 6px 0px 4px; height:22px; font-weight:bold; font-family:Tahoma; font-size:11px; text-decoration:none; color:").Append(v4_TabTextColor).Append("; background:").Append(v4_TabBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            // Active tabs use the same box as ordinary tabs, with the active text
                            // colour.
                            sb.Append(".GalroZaTabActive   {float:left; height:30px; font-size:10px; position:relative; top:4px; margin-top:-2px; padding:0px 0px 2px 0px; margin-left: 1px; color:").Append(v4_TabActiveTextColor).Append(";}");
                            sb.Append(".GalroZaTabActiveL  {float:left; background:").Append(v4_TabActiveBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:30px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveR  {float:left; background:").Append(v4_TabActiveBackgroundRight).Append("; background-repeat:x; background-position:right top; height:30px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveC  {float:left;}");
                            // The active link has 5px left padding, against 4px on ordinary links.
                            sb.Append(".GalroZaTabActiveC a{float:left; margin:0px; padding:8px 6px 0px 5px; height:22px; font-weight:bold; font-family:Tahoma; font-size:11px; text-decoration:none; color:").Append(v4_TabActiveTextColor).Append("; background:").Append(v4_TabActiveBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            // The panel takes the work-area border and background, with no padding
                            // or margin.
                            sb.Append(".GalroZaTabPanel {border:solid ").Append(v4_WorkAreaBorderColor).Append(" 1px; background:").Append(v4_WorkAreaBackgroundColor).Append("; padding: 0px; margin:0px;} ");
                            // Panel content has no margin or padding.
                            sb.Append(".GalroZaTabPanelContent     {margin:0px; padding:0px;}");
                            // The filter uses the v4_Filtr colours for its frame, fill and text.
                            sb.Append(".GalroZaFilter         {border:solid ").Append(v4_FiltrBorderColor).Append(" 1px; background:").Append(v4_FiltrfBackground).Append("; color:").Append(v4_FiltrfFontColor).Append(";} ");
                            break;
                        }
                    case GalroZaStyleSchema.Bramero:
                        {
                            // Bramero tab parts are 23px tall, and the link's 5px padding plus
                            // 18px height is also 23.
                            sb.Append(".GalroZaTab         {float:left; top:2px; border:solid ").Append(v4_TabBorderColor).Append(" 1px; padding: 0px; margin-left:0px; margin-right:1px; color:").Append(v4_TabTextColor).Append(";}");
                            // Bramero tab caps are 23px tall, with widths from
                            // v4_TabLeftRightWidth.
                            sb.Append(".GalroZaTabL        {float:left; background:").Append(v4_TabBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:23px; width:").Append(v4_TabLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabR        {float:left; background:").Append(v4_TabBackgroundRight).Append("; background-repeat:x; background-position:right top; height:23px; width:").Append(v4_TabLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabC        {float:left;}");
                            sb.Append(".GalroZaTabC a      {float:left; margin:0px; padding:5px 0px 0px 0px; height:18px; color:").Append(v4_TabTextColor).Append(";text-decoration:none; background:").Append(v4_TabBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            // The active tab has no bottom border, so it opens into the panel
                            // below.
                            sb.Append(".GalroZaTabActive   {float:left; top:2px; border:solid ").Append(v4_TabActiveBorderColor).Append(" 1px; background:none; border-bottom:none; padding: 0px; margin-left:0px; margin-right:1px; color:").Append(v4_TabActiveTextColor).Append(";}");
                            sb.Append(".GalroZaTabActiveL  {float:left;background:").Append(v4_TabActiveBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:23px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveR  {float:left;background:").Append(v4_TabActiveBackgroundRight).Append("; background-repeat:x; background-position:right top; height:23px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveC   {float:left;}");
                            sb.Append(".GalroZaTabActiveC a {float:left; margin:0px; padding:5px 0px 0px 0px; height:18px; text-decoration:none; color:").Append(v4_TabActiveTextColor).Append("; background:").Append(v4_TabActiveBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            // The panel frame and fill come from the work-area colours.
                            sb.Append(".GalroZaTabPanel {border:solid ").Append(v4_WorkAreaBorderColor).Append(" 1px; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            // Panels with the MaTo2 class lose their top margin.
                            sb.Append(".GalroZaTabPanelMaTo2 {margin-top:0px;} ");
                            // The filter uses the v4_Filtr colours.
                            sb.Append(".GalroZaFilter         {border:solid ").Append(v4_FiltrBorderColor).Append(" 1px; background:").Append(v4_FiltrfBackground).Append("; color:").Append(v4_FiltrfFontColor).Append(";} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionWhite:
                        {
                            // VisionWhite tabs have no frame and 2px bottom padding.
                            sb.Append(".GalroZaTab         {float:left; border:none; padding: 0px; padding-bottom:2px; margin-left:0px; margin-right:1px; color:").Append(v4_TabTextColor).Append(";}");
                            // The outer heights match. Each side part is 26px plus a 1px top
                            // border, 27px in all. The centre has a 1px top border plus 7px
                            // padding plus 19px height, also 27px.
                            sb.Append(".GalroZaTabL        {float:left; background:").Append(v4_TabBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-left:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabR        {float:left; background:").Append(v4_TabBackgroundRight).Append("; background-repeat:x; background-position:right top; height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-right:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            // The centre part draws only its top border.
                            sb.Append(".GalroZaTabC        {float:left; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabC a      {float:left; margin:0px; padding:7px 0px 0px 0px; height:19px; color:").Append(v4_TabTextColor).Append(";text-decoration:none; background:").Append(v4_TabBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            // The active tab has a full 1px border and no background of its own.
                            // Its parts are 26px, matching 7px plus 19px in the link.
                            sb.Append(".GalroZaTabActive   {float:left; border:solid ").Append(v4_TabActiveBorderColor).Append(" 1px; background:none; padding: 0px; margin-left:0px; margin-right:1px; color:").Append(v4_TabActiveTextColor).Append(";}");
                            sb.Append(".GalroZaTabActiveL  {float:left;background:").Append(v4_TabActiveBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveR  {float:left;background:").Append(v4_TabActiveBackgroundRight).Append("; background-repeat:x; background-position:right top; height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveC   {float:left;}");
                            sb.Append(".GalroZaTabActiveC a {float:left; margin:0px; padding:7px 0px 0px 0px; height:19px; text-decoration:none; color:").Append(v4_TabActiveTextColor).Append("; background:").Append(v4_TabActiveBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            // The panel is framed in the work-area border colour.
                            sb.Append(".GalroZaTabPanel {border:solid ").Append(v4_WorkAreaBorderColor).Append(" 1px; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaTabPanelMaTo2 {margin-top:0px;} ");
                            sb.Append(".GalroZaFilter         {border:solid ").Append(v4_FiltrBorderColor).Append(" 1px; background:").Append(v4_FiltrfBackground).Append("; color:").Append(v4_FiltrfFontColor).Append(";} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionGold:
                        {
                            // VisionGold tabs repeat VisionWhite's sizes and borders.
                            sb.Append(".GalroZaTab         {float:left; border:none; padding: 0px; padding-bottom:2px; margin-left:0px; margin-right:1px; color:").Append(v4_TabTextColor).Append(";}");
                            sb.Append(".GalroZaTabL        {float:left; background:").Append(v4_TabBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-left:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabR        {float:left; background:").Append(v4_TabBackgroundRight).Append("; background-repeat:x; background-position:right top; height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-right:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabC        {float:left; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabC a      {float:left; margin:0px; padding:7px 0px 0px 0px; height:19px; color:").Append(v4_TabTextColor).Append(";text-decoration:none; background:").Append(v4_TabBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabActive   {float:left; border:solid ").Append(v4_TabActiveBorderColor).Append(" 1px; background:none; padding: 0px; margin-left:0px; margin-right:1px; color:").Append(v4_TabActiveTextColor).Append(";}");
                            sb.Append(".GalroZaTabActiveL  {float:left;background:").Append(v4_TabActiveBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveR  {float:left;background:").Append(v4_TabActiveBackgroundRight).Append("; background-repeat:x; background-position:right top; height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveC   {float:left;}");
                            sb.Append(".GalroZaTabActiveC a {float:left; margin:0px; padding:7px 0px 0px 0px; height:19px; text-decoration:none; color:").Append(v4_TabActiveTextColor).Append("; background:").Append(v4_TabActiveBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            // For VisionGold, the border width and style are written before the
                            // colour.
                            sb.Append(".GalroZaTabPanel {border:solid  1px ").Append(v4_WorkAreaBorderColor).Append("; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaTabPanelMaTo2 {margin-top:0px;} ");
                            // The filter uses the v4_Filtr colours.
                            sb.Append(".GalroZaFilter         {border:solid ").Append(v4_FiltrBorderColor).Append(" 1px; background:").Append(v4_FiltrfBackground).Append("; color:").Append(v4_FiltrfFontColor).Append(";} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionRed:
                    case GalroZaStyleSchema.VisionRed2:
                        {
                            // VisionRed tabs repeat VisionWhite's sizes.
                            sb.Append(".GalroZaTab         {float:left; border:none; padding: 0px; padding-bottom:2px; margin-left:0px; margin-right:1px; color:").Append(v4_TabTextColor).Append(";}");
                            sb.Append(".GalroZaTabL        {float:left; background:").Append(v4_TabBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-left:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabR        {float:left; background:").Append(v4_TabBackgroundRight).Append("; background-repeat:x; background-position:right top; height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-right:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabC        {float:left; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabC a      {float:left; margin:0px; padding:7px 0px 0px 0px; height:19px; color:").Append(v4_TabTextColor).Append(";text-decoration:none; background:").Append(v4_TabBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabActive   {float:left; border:solid ").Append(v4_TabActiveBorderColor).Append(" 1px; background:none; padding: 0px; margin-left:0px; margin-right:1px; color:").Append(v4_TabActiveTextColor).Append(";}");
                            sb.Append(".GalroZaTabActiveL  {float:left;background:").Append(v4_TabActiveBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveR  {float:left;background:").Append(v4_TabActiveBackgroundRight).Append("; background-repeat:x; background-position:right top; height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveC   {float:left;}");
                            sb.Append(".GalroZaTabActiveC a {float:left; margin:0px; padding:7px 0px 0px 0px; height:19px; text-decoration:none; color:").Append(v4_TabActiveTextColor).Append("; background:").Append(v4_TabActiveBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabPanel {border:solid ").Append(v4_WorkAreaBorderColor).Append(" 1px; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaTabPanelMaTo2 {margin-top:0px;} ");
                            sb.Append(".GalroZaFilter         {border:solid ").Append(v4_FiltrBorderColor).Append(" 1px; background:").Append(v4_FiltrfBackground).Append("; color:").Append(v4_FiltrfFontColor).Append(";} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionCoffee:
                        {
                            // VisionCoffee tabs repeat VisionWhite's sizes.
                            sb.Append(".GalroZaTab         {float:left; border:none; padding: 0px; padding-bottom:2px; margin-left:0px; margin-right:1px; color:").Append(v4_TabTextColor).Append(";}");
                            sb.Append(".GalroZaTabL        {float:left; background:").Append(v4_TabBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-left:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabR        {float:left; background:").Append(v4_TabBackgroundRight).Append("; background-repeat:x; background-position:right top; height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-right:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabC        {float:left; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabC a      {float:left; margin:0px; padding:7px 0px 0px 0px; height:19px; color:").Append(v4_TabTextColor).Append(";text-decoration:none; background:").Append(v4_TabBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabActive   {float:left; border:solid ").Append(v4_TabActiveBorderColor).Append(" 1px; background:none; padding: 0px; margin-left:0px; margin-right:1px; color:").Append(v4_TabActiveTextColor).Append(";}");
                            sb.Append(".GalroZaTabActiveL  {float:left;background:").Append(v4_TabActiveBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveR  {float:left;background:").Append(v4_TabActiveBackgroundRight).Append("; background-repeat:x; background-position:right top; height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveC   {float:left;}");
                            sb.Append(".GalroZaTabActiveC a {float:left; margin:0px; padding:7px 0px 0px 0px; height:19px; text-decoration:none; color:").Append(v4_TabActiveTextColor).Append("; background:").Append(v4_TabActiveBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabPanel {border:solid ").Append(v4_WorkAreaBorderColor).Append(" 1px; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaTabPanelMaTo2 {margin-top:0px;} ");
                            sb.Append(".GalroZaFilter         {border:solid ").Append(v4_FiltrBorderColor).Append(" 1px; background:").Append(v4_FiltrfBackground).Append("; color:").Append(v4_FiltrfFontColor).Append(";} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionNavy:
                        {
                            // VisionNavy tabs sit 2px lower with 1px bottom padding, and centre
                            // labels are bold.
                            sb.Append(".GalroZaTab         {float:left; border:none; padding: 0px; padding-bottom:1px; margin-left:0px; margin-right:1px; color:").Append(v4_TabTextColor).Append("; margin-top:2px;}");
                            // VisionNavy caps are 25px tall plus a 1px top border.
                            sb.Append(".GalroZaTabL        {float:left; background:").Append(v4_TabBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:25px; width:").Append(v4_TabLeftRightWidth).Append("; border-left:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabR        {float:left; background:").Append(v4_TabBackgroundRight).Append("; background-repeat:x; background-position:right top; height:25px; width:").Append(v4_TabLeftRightWidth).Append("; border-right:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabC        {float:left; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px; font-weight:bold;}");
                            // The link has 6px top padding, a 19px height and a 1px bottom margin.
                            sb.Append(".GalroZaTabC a      {float:left; margin:0 0 1px; padding:6px 0px 0px 0px; height:19px; color:").Append(v4_TabTextColor).Append(";text-decoration:none; background:").Append(v4_TabBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabActive   {float:left; border:solid ").Append(v4_TabActiveBorderColor).Append(" 1px; background:none; padding: 0px; margin-left:0px; margin-right:1px; color:").Append(v4_TabActiveTextColor).Append(";}");
                            // VisionNavy active parts are 27px tall, matching the link's 7px
                            // padding plus 20px height.
                            sb.Append(".GalroZaTabActiveL  {float:left;background:").Append(v4_TabActiveBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:27px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveR  {float:left;background:").Append(v4_TabActiveBackgroundRight).Append("; background-repeat:x; background-position:right top; height:27px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveC   {float:left;}");
                            sb.Append(".GalroZaTabActiveC a {float:left; margin:0px; padding:7px 0px 0px 0px; height:20px; text-decoration:none; color:").Append(v4_TabActiveTextColor).Append("; background:").Append(v4_TabActiveBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabPanel {border:solid ").Append(v4_WorkAreaBorderColor).Append(" 1px; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaTabPanelMaTo2 {margin-top:0px;} ");
                            // Only VisionNavy adds a 2px gap under the filter.
                            sb.Append(".GalroZaFilter         {border:solid ").Append(v4_FiltrBorderColor).Append(" 1px; background:").Append(v4_FiltrfBackground).Append("; margin-bottom:2px; color:").Append(v4_FiltrfFontColor).Append(";} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionGray:
                    // VisionGray and VisionGreen share VisionWhite's tab sizes.
                    case GalroZaStyleSchema.VisionGreen:
                        {
                            // VisionGray and VisionGreen tabs use 26px caps and 7px link padding.
                            sb.Append(".GalroZaTab         {float:left; border:none; padding: 0px; padding-bottom:2px; margin-left:0px; margin-right:1px; color:").Append(v4_TabTextColor).Append(";}");
                            sb.Append(".GalroZaTabL        {float:left; background:").Append(v4_TabBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-left:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabR        {float:left; background:").Append(v4_TabBackgroundRight).Append("; background-repeat:x; background-position:right top; height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-right:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabC        {float:left; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabC a      {float:left; margin:0px; padding:7px 0px 0px 0px; height:19px; color:").Append(v4_TabTextColor).Append(";text-decoration:none; background:").Append(v4_TabBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabActive   {float:left; border:solid ").Append(v4_TabActiveBorderColor).Append(" 1px; background:none; padding: 0px; margin-left:0px; margin-right:1px; color:").Append(v4_TabActiveTextColor).Append(";}");
                            sb.Append(".GalroZaTabActiveL  {float:left;background:").Append(v4_TabActiveBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveR  {float:left;background:").Append(v4_TabActiveBackgroundRight).Append("; background-repeat:x; background-position:right top; height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveC   {float:left;}");
                            sb.Append(".GalroZaTabActiveC a {float:left; margin:0px; padding:7px 0px 0px 0px; height:19px; text-decoration:none; color:").Append(v4_TabActiveTextColor).Append("; background:").Append(v4_TabActiveBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabPanel {border:solid ").Append(v4_WorkAreaBorderColor).Append(" 1px; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaTabPanelMaTo2 {margin-top:0px;} ");
                            sb.Append(".GalroZaFilter         {border:solid ").Append(v4_FiltrBorderColor).Append(" 1px; background:").Append(v4_FiltrfBackground).Append("; color:").Append(v4_FiltrfFontColor).Append(";} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionPink:
                    // VisionPink and VisionYellow share VisionNavy's tab sizes and bold labels.
                    case GalroZaStyleSchema.VisionYellow:
                        {
                            // Tabs sit 2px lower, with 1px bottom padding.
                            sb.Append(".GalroZaTab         {float:left; border:none; padding: 0px; padding-bottom:1px; margin-left:0px; margin-right:1px; color:").Append(v4_TabTextColor).Append("; margin-top:2px;}");
                            sb.Append(".GalroZaTabL        {float:left; background:").Append(v4_TabBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:25px; width:").Append(v4_TabLeftRightWidth).Append("; border-left:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabR        {float:left; background:").Append(v4_TabBackgroundRight).Append("; background-repeat:x; background-position:right top; height:25px; width:").Append(v4_TabLeftRightWidth).Append("; border-right:solid ").Append(v4_TabBorderColor).Append(" 1px; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px;}");
                            sb.Append(".GalroZaTabC        {float:left; border-top:solid ").Append(v4_TabBorderColor).Append(" 1px; font-weight:bold;}");
                            sb.Append(".GalroZaTabC a      {float:left; margin:0 0 1px; padding:6px 0px 0px 0px; height:19px; color:").Append(v4_TabTextColor).Append(";text-decoration:none; background:").Append(v4_TabBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabActive   {float:left; border:solid ").Append(v4_TabActiveBorderColor).Append(" 1px; background:none; padding: 0px; margin-left:0px; margin-right:1px; color:").Append(v4_TabActiveTextColor).Append(";}");
                            sb.Append(".GalroZaTabActiveL  {float:left;background:").Append(v4_TabActiveBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:27px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveR  {float:left;background:").Append(v4_TabActiveBackgroundRight).Append("; background-repeat:x; background-position:right top; height:27px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveC   {float:left;}");
                            sb.Append(".GalroZaTabActiveC a {float:left; margin:0px; padding:7px 0px 0px 0px; height:20px; text-decoration:none; color:").Append(v4_TabActiveTextColor).Append("; background:").Append(v4_TabActiveBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabPanel {border:solid ").Append(v4_WorkAreaBorderColor).Append(" 1px; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaTabPanelMaTo2 {margin-top:0px;} ");
                            sb.Append(".GalroZaFilter         {border:solid ").Append(v4_FiltrBorderColor).Append(" 1px; background:").Append(v4_FiltrfBackground).Append("; color:").Append(v4_FiltrfFontColor).Append(";} ");
                            break;
                        }
                    case GalroZaStyleSchema.VisionLight:
                        {
                            // box-sizing:border-box keeps the strip at 100% width including its
                            // 10px side padding. Without it, the strip would be 20px wider than
                            // its container.
                            sb.Append(".pnlTab         {width: 100%; background:").Append(v4_MenuBackgroundColor).Append("; border-top: solid 1px ").Append(v4_MenuBorderColor).Append("; border-bottom: solid 1px ").Append(v4_MenuBorderColor).Append("; padding: 0px 10px; box-sizing: border-box;}");
                            // VisionLight tabs have no frame and sit at top:0.
                            sb.Append(".GalroZaTab         {float:left; border:none; padding: 0px; margin:0px; color:").Append(v4_TabTextColor).Append("; top:0px;}");
                            // The transparent 1px side borders match the active tab's 1px border,
                            // so switching tabs does not shift the row.
                            sb.Append(".GalroZaTabL        {float:left; background:").Append(v4_TabBackgroundLeft).Append("; min-height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-left:solid 1px transparent; border-bottom:none;}");
                            sb.Append(".GalroZaTabR        {float:left; background:").Append(v4_TabBackgroundRight).Append("; min-height:26px; width:").Append(v4_TabLeftRightWidth).Append("; border-right:solid 1px transparent; border-bottom:none;}");
                            sb.Append(".GalroZaTabC        {float:left;}");
                            // The link sets only its colour and background, with no repeat
                            // settings.
                            sb.Append(".GalroZaTabC a      {float:left; margin:0px; padding:7px 0px 0px 0px; min-height:19px; color:").Append(v4_TabTextColor).Append(";text-decoration:none; background:").Append(v4_TabBackground).Append("; }");

                            // The active tab is raised 1px, and the -2px bottom margin lets it
                            // overlap the strip's bottom border.
                            sb.Append(".GalroZaTabActive   {float:left; background:").Append(v4_TabActiveBackgroundLeft).Append("; border:solid ").Append(v4_TabActiveBorderColor).Append(" 1px; border-bottom: none 0px; padding: 0px; margin:0px; color:").Append(v4_TabActiveTextColor).Append("; font-weight: normal; top:-1px; margin-bottom: -2px;}");
                            sb.Append(".GalroZaTabActiveL  {float:left; background:").Append(v4_TabActiveBackgroundLeft).Append("; min-height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveR  {float:left;background:").Append(v4_TabActiveBackgroundRight).Append("; min-height:26px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveC   {float:left;}");
                            // The active label's 8px padding plus 19px minimum height is 27px, 1px
                            // more than the 26px side parts.
                            sb.Append(".GalroZaTabActiveC a {float:left; margin:0px; padding:8px 0px 0px 0px; min-height:19px; text-decoration:none; color:").Append(v4_TabActiveTextColor).Append("; background:").Append(v4_TabActiveBackground).Append(";}");

                            // VisionLight panels have no frame, only the work-area fill.
                            sb.Append(".GalroZaTabPanel {border:none; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            sb.Append(".GalroZaTabPanelMaTo2 {margin-top:0px;} ");
                            // The filter has no frame and 5px side margins.
                            sb.Append(".GalroZaFilter  {border:none 0px; background:").Append(v4_FiltrfBackground).Append("; color:").Append(v4_FiltrfFontColor).Append("; margin-left:5px; margin-right:5px;} ");
                            // These radius-0 rules outrank the plain input.txt rules by one class.
                            // Filter controls stay square even when RoundControl is set.
                            sb.Append(".GalroZaFilter input.txt{-webkit-border-radius:0;-khtml-border-radius:0;-moz-border-radius:0;border-radius:0;}");
                            sb.Append(".GalroZaFilter input.txtw{-webkit-border-radius:0;-khtml-border-radius:0;-moz-border-radius:0;border-radius:0;}");
                            sb.Append(".GalroZaFilter select.txt{-webkit-border-radius:0;-khtml-border-radius:0;-moz-border-radius:0;border-radius:0;}");
                            sb.Append(".GalroZaFilter select.txt2{-webkit-border-radius:0;-khtml-border-radius:0;-moz-border-radius:0;border-radius:0;}");
                            sb.Append(".GalroZaFilter textarea.txt{-webkit-border-radius:0;-khtml-border-radius:0;-moz-border-radius:0;border-radius:0;}");
                            break;
                        }
                    default:
                        {
                            // Default tabs are spaced 10px apart. Their parts repeat horizontally.
                            sb.Append(".GalroZaTab         {float:left; top:2px; border:solid ").Append(v4_TabBorderColor).Append(" 1px; padding: 0px; margin-left: 10px; color:").Append(v4_TabTextColor).Append(";}");
                            sb.Append(".GalroZaTabL        {float:left; background:").Append(v4_TabBackgroundLeft).Append("; background-repeat:repeat-x; background-position:left top; height:23px; width:").Append(v4_TabLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabR        {float:left; background:").Append(v4_TabBackgroundRight).Append("; background-repeat:repeat-x; background-position:right top; height:23px; width:").Append(v4_TabLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabC        {float:left;}");
                            sb.Append(".GalroZaTabC a      {float:left; margin:0px; padding:5px 0px 0px 0px; height:18px;text-decoration:none; color:").Append(v4_TabTextColor).Append("; background:").Append(v4_TabBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            // Active default tabs have no bottom border.
                            sb.Append(".GalroZaTabActive    {float:left; top:2px; border:solid ").Append(v4_TabActiveBorderColor).Append(" 1px; background:none; border-bottom:none; padding: 0px; margin-left: 10px; color:").Append(v4_TabActiveTextColor).Append(";}");
                            sb.Append(".GalroZaTabActiveL   {float:left; background:").Append(v4_TabActiveBackgroundLeft).Append("; background-repeat:x; background-position:left top; height:23px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveR   {float:left; background:").Append(v4_TabActiveBackgroundRight).Append("; background-repeat:x; background-position:right top; height:23px; width:").Append(v4_TabActiveLeftRightWidth).Append(";}");
                            sb.Append(".GalroZaTabActiveC   {float:left;}");
                            sb.Append(".GalroZaTabActiveC a {float:left; margin:0px; padding:5px 0px 0px 0px; height:18px; text-decoration:none; color:").Append(v4_TabActiveTextColor).Append("; background:").Append(v4_TabActiveBackground).Append("; background-repeat:repeat-x; background-position:top;}");
                            sb.Append(".GalroZaTabPanel {border:solid ").Append(v4_WorkAreaBorderColor).Append(" 1px; background:").Append(v4_WorkAreaBackgroundColor).Append(";} ");
                            // Default filters set no text colour.
                            sb.Append(".GalroZaFilter         {border:solid ").Append(v4_FiltrBorderColor).Append(" 1px; background:").Append(v4_FiltrfBackground).Append(";} ");
                            break;
                        }
                }

                // Autocomplete
                sb.Append(".autocomplete_highlightedListItem{ background-color:").Append(GradientUnselectedStart).Append(";}");

                // Kalendář AjaxToolkit pokud je nutný
                if (registerDTX)
                {
                    // The verbatim string keeps its line breaks in the output, and the two Append
                    // calls splice in values between its parts. This calendar block is written
                    // only when registerDTX is set. The day-cell padding rule above is written in
                    // all cases.
                    sb.Append(@"
.ajax__calendar_title {background-image: url(Images/Schema/").Append(StyleSchema).Append("/15t.png)").Append(";color:").Append(v4_GalroZaTableThTextColor)
                    .Append(@";}
.ajax__calendar .ajax__calendar_container {border:1px solid ").Append(BorderColor).Append(@";}
.ajax__calendar .ajax__calendar_active .ajax__calendar_day {background-color:").Append(BackgroundRowAlternating).Append(";border-color:")
                        .Append(BorderColor).Append(";color:").Append(TextRow).Append(@";}
.ajax__calendar .ajax__calendar_active .ajax__calendar_month {background-color:").Append(BackgroundRowAlternating).Append(";border-color:")
                        .Append(BorderColor).Append(";color:").Append(TextRow).Append(@";}
.ajax__calendar .ajax__calendar_active .ajax__calendar_year {background-color:").Append(BackgroundRowAlternating).Append(";border-color:")
                        .Append(BorderColor).Append(";color:").Append(TextRow).Append(@";}
.ajax__calendar .ajax__calendar_hover .ajax__calendar_day {background-color:").Append(BackgroundColor).Append(";border-color:")
                        .Append(BorderColor).Append(";color:").Append(TextRow).Append(@";}
.ajax__calendar .ajax__calendar_hover .ajax__calendar_month {background-color:").Append(BackgroundColor).Append(";border-color:")
                        .Append(BorderColor).Append(";color:").Append(TextRow).Append(@";}
.ajax__calendar .ajax__calendar_hover .ajax__calendar_year {background-color:").Append(BackgroundColor).Append(";border-color:")
                        .Append(BorderColor).Append(";color:").Append(TextRow).Append(@";}

.ajax__calendar .ajax__calendar_hover .ajax__calendar_title {color:").Append(v4_GalroZaTableThTextColor).Append(@";}
.ajax__calendar .ajax__calendar_hover .ajax__calendar_today {color:").Append(GradientUnselectedEnd).Append(@";}");
                }

                // Time line DayPilot pokud je nutný
                if (registerDayPilotCal)
                {
                    // The DayPilot calendar rules are written only when registerDayPilotCal is
                    // set. VisionLight uses !important, so its tab colours win over any
                    // non-important rule for these classes regardless of order.
                    if (StyleSchema == GalroZaStyleSchema.VisionLight)
                    {
                        // VisionLight DayPilot headers use the tab background and tab text colour.
                        sb.Append(".ARxtimeheadergroup, .ARxcorner, .ARxtimeheadercol {background:").Append(v4_TabBackground).Append(" !important; color:").Append(v4_TabTextColor).Append(" !important;}");
                        sb.Append(".ARxrowheader{background:").Append(v4_TabBackground).Append(" !important; color:").Append(v4_TabTextColor).Append(" !important;}");
                        // Day cells use the alternate row colour; weekends use the work-area
                        // colour.
                        sb.Append(".GalroZaMon_day {background-color: ").Append(BackgroundRowAlternating).Append(";}");
                        sb.Append(".GalroZaMon_dayweekend {background-color: ").Append(BackgroundColorWorkArea).Append(";}");
                        // Selected cells use BackgroundRowSelected.
                        sb.Append(".GalroZaMon_select { background-color: ").Append(BackgroundRowSelected).Append(";}");
                        // Month titles use the tab colours with !important.
                        sb.Append(".GalroZaMon_title, .GalroZaMon_titleleft, .GalroZaMon_titleright {background:").Append(v4_TabBackground).Append(" !important; color:").Append(v4_TabTextColor).Append(" !important;}");
                    }
                    else
                    {
                        // VisionGold gets its own header image.
                        if (StyleSchema == GalroZaStyleSchema.VisionGold)
                        {
                            // VisionGold uses its BG.png strip. Row headers use the same fixed
                            // gold as its vertical menu.
                            sb.Append(".ARxtimeheadergroup, .ARxcorner, .ARxtimeheadercol{\tbackground-image: url(Images/Schema/").Append(StyleSchema).Append("/BG.png);}");
                            sb.Append(".ARxrowheader{background-color:#e4aa25; background:#e4aa25;}");
                        }
                        else
                        {
                            // Other schemas use the 20t.png strip for the column headers and
                            // 20b.png over the start gradient colour for the row headers.
                            sb.Append(".ARxtimeheadergroup, .ARxcorner, .ARxtimeheadercol{\tbackground-image: url(Images/Schema/").Append(StyleSchema).Append("/20t.png);}");
                            sb.Append(".ARxrowheader{background-color:").Append(GradientUnselectedStart).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/20b.png);}");

                        }
                        // The day, weekend and selection colours match the VisionLight case.
                        sb.Append(".GalroZaMon_day {background-color: ").Append(BackgroundRowAlternating).Append(";}");
                        sb.Append(".GalroZaMon_dayweekend {background-color: ").Append(BackgroundColorWorkArea).Append(";}");
                        sb.Append(".GalroZaMon_select { background-color: ").Append(BackgroundRowSelected).Append(";}");
                        // Month titles use the 20t.png strip. The quoted URL resolves the same way
                        // as the unquoted ones.
                        sb.Append(".GalroZaMon_title, .GalroZaMon_titleleft, .GalroZaMon_titleright {background-image: url('Images/Schema/").Append(StyleSchema).Append("/20t.png');}");
                    }
                }
                // If both DayPilot flags are set, these rules come after the calendar block and
                // override it for the shared selectors, .ARxtimeheadergroup, .ARxrowheader and
                // .GalroZaMon_*. The VisionLight !important declarations appear in both blocks, so for
                // that schema the later block also decides.
                if (registerDayPilotTLine)
                {
                    // This switch has three cases: VisionGold, VisionLight and all other schemas.
                    switch (StyleSchema)
                    {
                        // VisionGold timeline headers use BG.png and the fixed row-header colour.
                        case GalroZaStyleSchema.VisionGold:
                            {
                                // The VisionGold timeline repeats the calendar rules but fills the
                                // month titles with fixed gold instead of an image.
                                sb.Append(".ARxtimeheadergroup, .ARxcorner, .ARxtimeheadercol {\tbackground-image: url(Images/Schema/").Append(StyleSchema).Append("/BG.png);}");
                                sb.Append(".ARxrowheader {background:#e4aa25;}");
                                sb.Append(".GalroZaMon_day {background-color: ").Append(BackgroundRowAlternating).Append(";}");
                                sb.Append(".GalroZaMon_dayweekend {background-color: ").Append(BackgroundColorWorkArea).Append(";}");
                                sb.Append(".GalroZaMon_select { background-color: ").Append(BackgroundRowSelected).Append(";}");
                                sb.Append(".GalroZaMon_title, .GalroZaMon_titleleft, .GalroZaMon_titleright {background:#e4aa25;}");
                                break;
                            }
                        // The VisionLight timeline repeats its calendar rules, with !important.
                        case GalroZaStyleSchema.VisionLight:
                            {
                                sb.Append(".ARxtimeheadergroup, .ARxcorner, .ARxtimeheadercol {background:").Append(v4_TabBackground).Append(" !important; color:").Append(v4_TabTextColor).Append(" !important;}");
                                sb.Append(".ARxrowheader {background:").Append(v4_TabBackground).Append(" !important; color:").Append(v4_TabTextColor).Append(" !important;}");
                                // This is the shorthand background, not background-color as in the
                                // other cases. It also clears any image on day cells.
                                sb.Append(".GalroZaMon_day {background: ").Append(BackgroundRowAlternating).Append(";}");
                                sb.Append(".GalroZaMon_dayweekend {background-color: ").Append(BackgroundColorWorkArea).Append(";}");
                                sb.Append(".GalroZaMon_select { background-color: ").Append(BackgroundRowSelected).Append(";}");
                                sb.Append(".GalroZaMon_title, .GalroZaMon_titleleft, .GalroZaMon_titleright {background:").Append(v4_TabBackground).Append(" !important; color:").Append(v4_TabTextColor).Append(" !important;}");
                                break;
                            }
                        default:
                            {
                                // The default timeline rules match the non-Gold calendar rules
                                // exactly.
                                sb.Append(".ARxtimeheadergroup, .ARxcorner, .ARxtimeheadercol {\tbackground-image: url(Images/Schema/").Append(StyleSchema).Append("/20t.png);}");
                                // Row headers use GradientUnselectedStart with the 20b.png strip.
                                sb.Append(".ARxrowheader {background-color:").Append(GradientUnselectedStart).Append("; background-image: url(Images/Schema/").Append(StyleSchema).Append("/20b.png);}");
                                sb.Append(".GalroZaMon_day {background-color: ").Append(BackgroundRowAlternating).Append(";}");
                                sb.Append(".GalroZaMon_dayweekend {background-color: ").Append(BackgroundColorWorkArea).Append(";}");
                                sb.Append(".GalroZaMon_select { background-color: ").Append(BackgroundRowSelected).Append(";}");
                                sb.Append(".GalroZaMon_title, .GalroZaMon_titleleft, .GalroZaMon_titleright {background-image: url('Images/Schema/").Append(StyleSchema).Append("/20t.png');}");
                                break;
                            }
                    }
                }

                // The context menu rules are written for every schema and flag. Calling ToString
                // gives the same member name as appending the enum directly.
                sb.Append(@"/*  Context menu NG */

.menu_main
{
	background-image: url('Images/Schema/").Append(StyleSchema.ToString()).Append(@"/60b.png');
}

.menu_main a:hover {
	background-image: url('Images/Schema/").Append(StyleSchema.ToString()).Append(@"/20t.png');
}

.menu_main a:hover span {
	background-image: url('Images/Schema/").Append(StyleSchema.ToString()).Append(@"/20t.png');
}
");

                if (registerDayPilotCal)
                {
                    // The DayPilot calendar column, corner and row header images are written only
                    // together with the calendar flag checked above.
                    sb.Append(@".GalroZaCal_colheader
{
	background-image: url(Images/Schema/").Append(StyleSchema).Append(@"/21t.png);
}
.GalroZaCal_corner 
{
	background-image: url(Images/Schema/").Append(StyleSchema).Append(@"/42t.png);
}
.GalroZaCal_rowheader 
{
	background-image: url(Images/Schema/").Append(StyleSchema).Append(@"/45r.png);
}
");
                }
                var tooltipNG = Configure.JQUERY_TIP;
                // The tooltip body and frame use the alternate row colour. !important puts the
                // border and inner colour ahead of any non-important rule.
                sb.Append(@".cluetip-default {background-color:").Append(BackgroundRowAlternating).Append(@";border: solid 1px ").Append(BorderColor).Append(@" !important;}
					.cluetip-default #cluetip-outer, .cluetip-default .cluetip-outer {background-color:").Append(BackgroundRowAlternating).Append(@" !important;}");
                // Contains is an ordinal, case-sensitive match, so a value written as URL(...)
                // takes the plain branch without the repeat and position settings.
                // v4_TabBackground must not be null here, or this call throws before the tooltip
                // and popup rules are written.
                if (v4_TabBackground.Contains("url"))
                {
                    // An image value would otherwise tile in both directions from the top. These
                    // settings repeat it across and anchor it at the bottom.
                    sb.Append(@".cluetip-default h3#cluetip-title, .cluetip-default h3.cluetip-title, .cluetip-default .cluetip-outer .ui-widget-header {background:")
                        .Append(v4_TabBackground).Append(" !important; background-repeat: repeat-x !important; background-position: bottom !important; color:").Append(v4_TabTextColor).Append(" !important;}");
                }
                else
                {
                    // A plain colour value needs no repeat or position settings, so this branch
                    // sets only background and text colour.
                    sb.Append(@".cluetip-default h3#cluetip-title, .cluetip-default h3.cluetip-title, .cluetip-default .cluetip-outer .ui-widget-header {background:")
                        .Append(v4_TabBackground).Append(" !important;color:").Append(v4_TabTextColor).Append(" !important;}");
                }

                // The modal popup header uses the 18t.png strip. The body uses the alternate row
                // colour.
                sb.Append(@"
.modalPopup {
	background-color:").Append(BackgroundRowAlternating).Append(@";
}
.modalPopupHeader {
    background-image:url(Images/Schema/").Append(StyleSchema).Append(@"/18t.png);
}");
                // The time picker header uses the 24t.png strip from the schema folder.
                sb.Append(@".ui-timepicker-div .ui-widget-header{background-image:url(Images/Schema/").Append(StyleSchema).Append(@"/24t.png);}");

                // The slider background uses BackgroundRowAlternating.
                sb.Append("#slider{\tbackground:").Append(BackgroundRowAlternating).Append(@";}");
                // VisionLight widget headers use the tab background.
                if (StyleSchema == GalroZaStyleSchema.VisionLight)
                {
                    // VisionLight fills widget headers with the tab background. Other schemas use
                    // the 27t.png strip. Both keep the !important border and weight.
                    sb.Append(@".ui-widget-header { border: solid 1px " + BorderColor + " !important; background:" + v4_TabBackground + " !important; font-weight: bold !important; } ");
                }
                else
                {
                    // Other schemas use the 27t.png strip across widget headers. Because these
                    // declarations are !important, they win over jQuery UI theme rules that lack
                    // !important.
                    sb.Append(@".ui-widget-header { border: solid 1px " + BorderColor + " !important; background: url(/Images/Schema/" + StyleSchema.ToString() + "/27t.png) repeat-x !important; font-weight: bold !important; } ");
                }

                // buttony v Jquery UI
                switch (StyleSchema)
                {
                    // VisionWhite and VisionLight share these jQuery UI button rules, so the
                    // VisionLight folder must also hold btn.png and btnHover.png. Its own button
                    // rules use no image.
                    case GalroZaStyleSchema.VisionWhite:
                    // VisionWhite and VisionLight share these jQuery UI button rules.
                    case GalroZaStyleSchema.VisionLight:
                        // The image path comes from the schema, for example
                        // /Images/Schema/VisionLight/btn.png.
                        sb.Append(@".ui-widget BUTTON, .ui-datepicker .ui-datepicker-buttonpane button {background: url(/Images/Schema/").Append(StyleSchema)
                                    .Append(@"/btn.png) repeat-x top !important; border:0px;color:").Append(ButtonFontColor).Append(@" !important;}");
                        // Hover uses btnHover.png and ButtonFontColorSelect.
                        sb.Append(@".ui-widget BUTTON:hover, .ui-datepicker .ui-datepicker-buttonpane button:hover {background: url(/Images/Schema/").Append(StyleSchema)
                                    .Append(@"/btnHover.png) repeat-x top !important; border:0px; color:").Append(ButtonFontColorSelect).Append(@" !important;}");
                        break;
                    default:
                        // The default keeps the 27t.png strip for jQuery UI buttons and 20t.png
                        // for date picker buttons.
                        sb.Append(@".ui-widget BUTTON {background: url(/Images/Schema/").Append(StyleSchema).Append(@"/27t.png) repeat-x !important;}");
                        // Hover uses btnHover.png, with text in ButtonFontColorSelect.
                        sb.Append(@".ui-widget BUTTON:hover {background: url(/Images/Schema/").Append(StyleSchema).Append(@"/btnHover.png) repeat-x !important; color:").Append(ButtonFontColorSelect).Append(@" !important;}");
                        // Date picker buttons use 20t.png, with text in ButtonFontColor.
                        sb.Append(@".ui-datepicker .ui-datepicker-buttonpane button {background: url(/Images/Schema/").Append(StyleSchema).Append(@"/20t.png) repeat-x !important; color:").Append(ButtonFontColor).Append(@" !important;}");
                        break;
                }

                // jQuery select2
                sb.Append(@".select2-container.select2-container-disabled .select2-choice {border:1px solid ").Append(BorderColorLight).Append(" !important;}");
                // Every select2 border in any state uses BorderColorLight with !important, to
                // match the other inputs.
                sb.Append(@".select2-container-multi.select2-container-disabled .select2-choices {border:1px solid ").Append(BorderColorLight).Append(" !important;}");
                // Disabled multi-select choices also get the BorderColorLight frame.
                sb.Append(@".select2-container-multi.select2-container-disabled .select2-choices .select2-search-choice {border:1px solid ").Append(BorderColorLight).Append(" !important;}");
                // The single-select box uses the same frame in every state.
                sb.Append(@".select2-container .select2-choice {border:1px solid ").Append(BorderColorLight).Append(" !important;}");
                // Open drop-down lists share that frame.
                sb.Append(@".select2-drop {border:1px solid ").Append(BorderColorLight).Append(" !important;}");
                // The search box inside the drop-down gets the same border.
                sb.Append(@".select2-search input {border:1px solid ").Append(BorderColorLight).Append(" !important;}");
                sb.Append(@".select2-container-multi .select2-choices {border:1px solid ").Append(BorderColorLight).Append("!important;}");
                sb.Append(@".select2-container-multi.select2-container-active .select2-choices  {border:1px solid ").Append(BorderColorLight).Append("!important;}");
                sb.Append(@".select2-drop-active {border:1px solid ").Append(BorderColorLight).Append("!important;}");
                sb.Append(@".select2-drop.select2-drop-above.select2-drop-active  {border:1px solid ").Append(BorderColorLight).Append("!important;}");
                sb.Append(@".select2-container-active .select2-choice, .select2-container-active .select2-choices  {border:1px solid ").Append(BorderColorLight).Append("!important;}");
                sb.Append(@".select2-dropdown-open.select2-drop-above .select2-choice, .select2-dropdown-open.select2-drop-above .select2-choices  {border:1px solid ").Append(BorderColorLight).Append(" !important;}");




                // The validator container at the top uses the work-area background.
                sb.Append(".containerValidatorTop {background-color:").Append(v4_WorkAreaBackgroundColor).Append(";}");
                // The login info text uses the same colour as the header title.
                sb.Append(".vhLogInfo {color:").Append(v4_LoggedAsTextColor).Append(";}");

                // Appended last so that custom rules override every generated rule with the same
                // selector and specificity. Anything appended after this line would win over the
                // custom text instead.
                sb.Append(CustomStyle);
                // Returns the complete stylesheet text. A new string is built on every read.
                return sb.ToString();
            }
        }
    }
}
