/*
 * Attaches a jQuery UI autocomplete to an input that already exists on the page, found by
 * TargetControlID; it renders no input of its own. During prerender it builds a script that posts
 * the typed prefix, CompletionSetCount and ContextKey as JSON to ServicePath/ServiceMethod and
 * passes the reply's d member to the widget. Selecting an item, drawing the menu and drawing each
 * item are handed to the page functions AutoCompleteSelectItem, AutoCompleteRenderMenu and
 * AutoCompleteRenderItem. Every setting is kept in ViewState, so it survives postbacks and falls
 * back to a default when never set.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// Ogólna kontrolka umożliwiająca ustawnienie podpowiedzi do wybranej kontrolki tekstowej
    /// </summary>
    [ToolboxData("<{0}:GalroZaAutoComplete runat=server />")]
    public class GalroZaAutoComplete : WebControl 
    {
        /// <summary>
        /// The script is built here, so a value assigned to a property after PreRender does not
        /// reach the browser.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            // With default settings the script sends count: 20 and sets minLength: 2 and
            // autoFocus: false. ContextKey goes through JavaScriptStringEncode because it sits
            // inside single quotes. The select handler parses ui.item.value as JSON, so each
            // suggestion's value from the service has to be a JSON string. Returning false from
            // select and focus stops the widget from writing that value into the input. The
            // instance overrides come after the widget is created, because
            // autocomplete('instance') needs it to exist. The menu width comes from its data-width
            // attribute, or is 500 px when that attribute is absent.
            string sScript = @" 
                $('#" + this.TargetControlID + @"').autocomplete({
                    source: function( request, response ) {
                        $.ajax({
                            url: '" + this.ServicePath + @"/" + this.ServiceMethod + @"',
                            type: 'POST',
                            dataType: 'json',
                            contentType: 'application/json',
                            data: JSON.stringify({
                            prefixText: request.term,
                            count: " + this.CompletionSetCount.ToString() + @",
                            contextKey: '" + HttpUtility.JavaScriptStringEncode(this.ContextKey) + @"'
                            }),
                            success: function( data ) {
                            response( data.d );
                            }
                        });
                    },
                    autoFocus: " + this.FirstRowSelected.ToString().ToLower() + @",
                    position: { collision : 'flip' },
                    minLength: " + this.MinimumPrefixLength.ToString() + @",
                    select: function( event, ui ) {
                        /*debugger;*/
                        var item = $.parseJSON(ui.item.value);
                        AutoCompleteSelectItem(this, item);

                        return false;
                    },
                    focus: function (event, ui) {
                        /*debugger;*/
                    
                        return false;
                    },
                });
                
                " + GetOnFocus() + @"

                $('#" + this.TargetControlID + @"').autocomplete('instance')._renderMenu = function( ul, items ) {
                    AutoCompleteRenderMenu(this, ul, items);
                };

                $('#" + this.TargetControlID + @"').autocomplete('instance')._renderItem = function( ul, item ) {
                    return AutoCompleteRenderItem(this, ul, item);
                };

                $('#" + this.TargetControlID + @"').autocomplete('instance')._resizeMenu = function() {
                    /*debugger;*/
                    if (this.menu.element.attr('data-width')) {
                        this.menu.element.css('width', this.menu.element.attr('data-width'));
                    } else {
                        this.menu.element.outerWidth(500);
                    }
                };
            ";

            // Keyed by TargetControlID plus "_AutoComplete", so for this type a second
            // registration for the same target is ignored.
            ScriptManager.RegisterStartupScript(this, typeof(GalroZaAutoComplete), this.TargetControlID + "_AutoComplete", sScript, true);
        }

        /// <summary>
        /// Returns a focus handler that starts a search, so suggestions open when the user enters
        /// the field. The main script inserts it right after creating the widget.
        /// </summary>
        private string GetOnFocus()
        {
            // When the flag is off, the empty string leaves only a blank line in the script and
            // binds no handler.
            if (!this.TriggerSearchOnFocus) return string.Empty;

            return @"$('#" + this.TargetControlID + @"').focus(function () {
                    $(this).autocomplete('search');
                })";
        }

        /// <summary>
        /// W polu należy wstawić ID kontrolki TextBox
        /// </summary>
        public string TargetControlID
        {
            get
            {
                // The value goes as it is into the '#' jQuery selector, so it has to be the
                // element's id as rendered in the browser.
                string result = (string)ViewState["TargetControlID"];

                if (result != null)
                {
                    return result;
                }
                return string.Empty;
            }
            set
            {
                ViewState["TargetControlID"] = value;
            }
        }

        /// <summary>
        /// W polu należy wstawić adres webserwisu
        /// </summary>
        public string ServicePath
        {
            get
            {
                // Joined with a slash before ServiceMethod to form the url; for example "Svc.asmx"
                // and "GetCities" give Svc.asmx/GetCities.
                string result = (string)ViewState["ServicePath"];

                if (result != null)
                {
                    return result;
                }
                return string.Empty;
            }
            set
            {
                ViewState["ServicePath"] = value;
            }
        }

        /// <summary>
        /// W polu należy wstawić nazwę metody
        /// </summary>
        public string ServiceMethod
        {
            get
            {
                string result = (string)ViewState["ServiceMethod"];

                if (result != null)
                {
                    return result;
                }
                return string.Empty;
            }
            set
            {
                ViewState["ServiceMethod"] = value;
            }
        }

        /// <summary>
        /// W polu należy wstawić maksymalną liczbe podpowiedzi
        /// </summary>
        public int CompletionSetCount
        {
            get
            {
                // Stored as a boxed int; reads as 20 when never set.
                object result = ViewState["CompletionSetCount"];

                if (result != null)
                {
                    return (int)result;
                }
                return 20;
            }
            set
            {
                ViewState["CompletionSetCount"] = value;
            }
        }

        /// <summary>
        /// W polu należy okreslić warunek podpowiedzi
        /// </summary>
        public string ContextKey
        {
            get
            {
                string result = (string)ViewState["ContextKey"];

                if (result != null)
                {
                    return result;
                }
                return string.Empty;
            }
            set
            {
                ViewState["ContextKey"] = value;
            }
        }

        /// <summary>
        /// W polu należy ustawić liczbe wpisanych znaków niezbędnych do pokazania podpowiedzi
        /// </summary>
        public int MinimumPrefixLength
        {
            get
            {
                // Defaults to 2, so no request is made until two characters are typed.
                object result = ViewState["MinimumPrefixLength"];

                if (result != null)
                {
                    return (int)result;
                }
                return 2;
            }
            set
            {
                ViewState["MinimumPrefixLength"] = value;
            }
        }

        /// <summary>
        /// W polu należy ustawić czy fokus podpowiedzi ma by na pierwszym wierszu
        /// </summary>
        public bool FirstRowSelected
        {
            get
            {
                object result = ViewState["FirstRowSelected"];

                // Unset reads as false. bool.ToString gives "True" or "False", which the script
                // lowercases into JavaScript literals.
                return result != null && (bool)result;
            }
            set
            {
                ViewState["FirstRowSelected"] = value;
            }
        }

        /// <summary>
        /// W polu należy ustawić czy podpowiedzi mają się pokazywać po wejściu w pole
        /// </summary>
        public bool TriggerSearchOnFocus
        {
            get
            {
                object result = ViewState["TriggerSearchOnFocus"];

                // Unset reads as false, and then GetOnFocus contributes nothing.
                return result != null && (bool)result;
            }
            set
            {
                ViewState["TriggerSearchOnFocus"] = value;
            }
        }
    }
}
