/*
 * Holds settings describing one client-side control (its IDs, name, type, form, option and
 * validation strings, placeholder and autopostback flag) as plain properties with no logic.
 */
using Bramero.Base.BaseClass;
using System;
using System.Web;

namespace Bramero.Base.Controls_v4
{
    public class v4ControlOptions
    {
        public string ControlID { get; set; }
        public string FieldID { get; set; }
        public string ControlName { get; set; }
        public string Options { get; set; }
        public string FormID { get; set; }
        public string ValidRules { get; set; }
        public string ValidMessages { get; set; }
        public string ControlType { get; set; }
        public string WaterText { get; set; }
        public Boolean Autopostback { get; set; }

    }
}
