/*
 * Extends the AjaxControlToolkit script manager with public flags and three public string lists.
 * Callers fill the lists through the Add methods. Nothing in this class reads the flags or lists,
 * so using them is left to other code.
 */
using Microsoft.Xades;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace teltaVik.Controls
{
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:eVToolkitScriptManager runat=server></{0}:eVToolkitScriptManager>")]
    public class eVToolkitScriptManager : AjaxControlToolkit.ToolkitScriptManager
    {
        public bool registerDTJ;
        public bool registerDDJ;
        public bool registerTTJ;
        public bool registerDayPilotCal;
        public bool registerDayPilotTLine;
        public bool registerDTX;
        public bool registerTLine;
        public bool registerFI3;

        public List<string> Ctr = new List<string>();
        public List<string> Short = new List<string>();
        public List<string> ScriptToReady = new List<string>();

        public eVToolkitScriptManager()
            : base()
        {
            // Turns off the base class's script combining for every instance created through this
            // constructor.
            this.CombineScripts = false;
        }



        public void AddControl(string c)
        {
            this.Ctr.Add(c);
        }

        public void AddShort(string ClientID, string eventName, string ShortCut)
        {
            // Stores each shortcut as one string joined by "|". For example, ("btnSave", "click",
            // "ctrl+s") becomes "btnSave|click|ctrl+s".
            this.Short.Add(ClientID + "|" + eventName + "|" + ShortCut);
        }

        public void AddScriptToReady(string script)
        {
            this.ScriptToReady.Add(script);
        }


    }
}
