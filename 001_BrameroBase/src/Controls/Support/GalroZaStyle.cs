/*
 * Holds a theme for page controls: many color strings, rounding and 3D flags, register switches
 * and lists that collect control IDs, keyboard shortcuts and ready scripts while a page is built.
 * Setting StyleSchema stores the schema and then calls reconfigureColors. The constructor assigns
 * OfficeBlue through that property, so the call runs once for each new instance. The lists start
 * empty, keep duplicates and keep the order in which entries were added.
 */
using System.Collections.Generic;

namespace Bramero.Base.Controls.Support
{
    public partial class GalroZaStyle
    {
        public List<string> Ctr = new List<string>();
        /// <summary>
        /// Each entry is one string made by AddShort from three values joined with "|".
        /// </summary>
        public List<string> Short = new List<string>();
        /// <summary>
        /// Filled by AddScriptToReady in call order, with no check for repeated scripts.
        /// </summary>
        public List<string> ScriptToReady = new List<string>();
        public List<RP2Data> RPR2List = new List<RP2Data>();
        public List<GalrozaFileMultiData> FIMList = new List<GalrozaFileMultiData>();
        public List<GalrozaCharJsData> CharJsData = new List<GalrozaCharJsData>();
        public List<string> Scripts = new List<string>();
        /// <summary>
        /// Backing field for StyleSchema. Assigning it directly skips the reconfigureColors call
        /// made by the property setter.
        /// </summary>
        private GalroZaStyleSchema pStyleSchema;
        public bool registerDTJ;
        public bool registerDDJ;
        public bool registerTTJ;
        public bool registerDayPilotCal;
        public bool registerDayPilotTLine;
        public bool registerDayPilotGantt;
        public bool registerDTX;
        public bool registerTLine;
        public bool miniStyle;
        public bool registerFI3;
        public bool registerRPR2;
        public bool registerFIC;
        public bool registerFIM;
        /// <summary>
        /// This is the only register flag given an initial value. It starts true, while every other
        /// flag starts false by default.
        /// </summary>
        internal bool registerButtonScripts = true;



        public string gridID1 = "";
        public string gridID2 = "";


        /// <summary>
        /// Assigning through the property rather than the field makes reconfigureColors run before
        /// the constructor returns.
        /// </summary>
        public GalroZaStyle()
        {
            StyleSchema = GalroZaStyleSchema.OfficeBlue;
        }

        public string BackgroundRowSelected;
        public string BackgroundRow;
        public string BackgroundRowAlternating;
        public string TextRowSelected;
        public string TextRow;
        public string TextRowAlternating;
        public string GradientUnselectedStart;
        public string GradientSelectedStart;
        public string GradientUnselectedEnd;
        public string GradientSelectedEnd;
        public string GradientPressedStart;
        public string GradientPresserEnd;
        public string BorderColorLight;
        public string BorderColor;
        public string BackgroundColor;
        public string BackgroundColorWorkArea;

        public string MenuBackground;
        public string FontColor;
        /// <summary>
        /// These two button colors start as "black". Most other color fields here start null until
        /// they are set.
        /// </summary>
        public string ButtonFontColor = "black";
        public string ButtonFontColorSelect = "black";
        public string GradientUnselectedStart2;
        public string GradientUnselectedEnd2;

        public string NotificationPanelBackground;

        public string CustomStyle = "";
        public bool RoundControl;
        public bool RoundButton;
        /// <summary>
        /// Radius values are stored as CSS length strings, "4px" by default, rather than as
        /// numbers.
        /// </summary>
        public string RoundControlPX = "4px";
        public string RoundButtonPX = "4px";
        public bool Control3D;
        public bool Button3D;

        public string v4_MenuNLevelBorderColor;
        public string v4_MenuNLevelTextColor;
        public string v4_MenuNLevelTextColorSelected;
        public string v4_MenuNLevelBackgroundColor;
        public string v4_MenuNLevelBackgroundColorHover;
        public string v4_MenuNLevelBackgroundColorSelected;


        public string v4_MenuBorderColor;
        public string v4_MenuTextColor;
        public string v4_MenuTextColorSelected;
        public string v4_MenuBackgroundColor;
        public string v4_MenuBackgroundColorHover;
        public string v4_MenuBackgroundColorSelected;

        public string v4_TopMenuBorderColor;
        public string v4_TopMenuTextColor;
        public string v4_TopMenuTextColorSelected;
        public string v4_TopMenuBackgroundColor;
        public string v4_TopMenuBackgroundColorSelected;



        public string v4_WorkAreaBackgroundColor;
        public string v4_WorkAreaBorderColor;

        public string v4_TabBackground;
        public string v4_TabBackgroundLeft;
        public string v4_TabBackgroundRight;
        public string v4_TabBorderColor;
        public string v4_TabActiveBackground;
        public string v4_TabActiveBackgroundLeft;
        public string v4_TabActiveBackgroundRight;
        public string v4_TabActiveBorderColor;
        public string v4_TabTextColor;
        public string v4_TabActiveTextColor;

        public string v4_TabLeftRightWidth;
        public string v4_TabActiveLeftRightWidth;

        public string v4_GridBorderColor;
        public string v4_GridBorderColorHorizontal;
        public string v4_GridBorderColorSelected;
        public string v4_GridHeaderColor;
        public string v4_GridHeaderBackground;

        public string v4_FiltrBorderColor;
        public string v4_FiltrfBackground;

        public string v4_FiltrfFontColor;
        public string v4_ZonyFieTextColor;
        public string v4_ZonyFieBackground;
        public string v4_ZonyFieBackgroundContent;
        public string v4_ZonyFieBorderColor;
        public string v4_GalroZaTableThTextColor;

        public string v4MenuVerBackground;
        public string v4MenuVerTabBackground;
        public string v4MenuVerTabBackgroundSelected;
        public string v4MenuVerBackgroundHeader;
        public string v4MenuVerTabBackgRowAlternating;
        public string v4MenuborderColor;
        public string v4MenuborderColorSelected;
        public string DayPilotARxcornerBackground;
        public string v4_LoggedAsTextColor;

        public string v4_LogOffInfoTextColor;
        public string v4_PopupBgColor;
        public string v4_PopupFileBgColor;

        public string bodyLoginBg;

        public string headerPathTextColor;
        public string v4_PageIndexBackground;
        public string v4_PageIndexTextColor;


        /// <summary>
        /// Writes to ctrlHighlight, not Ctr, so it has the same effect as AddCtrlHighlight.
        /// </summary>
        public void AddControl(string c)
        {
            ctrlHighlight.Add(c);
        }
        /// <summary>
        /// Joins the three values in a fixed order. For example, ClientID "btn1", event "click" and
        /// shortcut "ctrl+s" give "btn1|click|ctrl+s". The values are not escaped.
        /// </summary>
        public void AddShort(string ClientID, string eventName, string ShortCut)
        {
            Short.Add(ClientID + "|" + eventName + "|" + ShortCut);
        }

        public void AddScriptToReady(string script)
        {
            ScriptToReady.Add(script);
        }

        /// <summary>
        /// This field is declared after AddControl, but field initializers run before the
        /// constructor body wherever they appear. The list therefore exists before AddControl or
        /// AddCtrlHighlight can be called.
        /// </summary>
        public List<string> ctrlHighlight = new List<string>();
        public void AddCtrlHighlight(string c)
        {
            ctrlHighlight.Add(c);
        }


        /// <summary>
        /// Every set calls reconfigureColors, even when the value is the same as before. The getter
        /// only returns the stored schema.
        /// </summary>
        public GalroZaStyleSchema StyleSchema
        {
            get { return pStyleSchema; }
            set
            {
                pStyleSchema = value;
                reconfigureColors();
            }
        }
    }
}
