/*
 * Wires a jQuery UI autocomplete widget to an existing input element on the client. During
 * pre-render it builds a script from the ViewState-backed settings and registers it as a startup
 * script. The script posts each typed term as JSON to a service method, hands the d member of the
 * reply to the widget, and routes selection, menu and item rendering to page-level JavaScript
 * functions. OnPreRender reads the settings once to build the script text, so they must be set
 * before pre-render.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bramero.Base.Controls_v4
{
    [ToolboxData("<{0}:v4AutoComplete runat=server />")]
    public class v4AutoComplete : WebControl
    {
        protected override void OnPreRender(EventArgs e)
        {
            // Property values are spliced into the script as literal text. Booleans go through
            // ToLower because bool.ToString gives "True" while JavaScript needs true. Each request
            // sends prefixText, count and contextKey, and success passes on data.d, the member
            // that ASP.NET JSON services wrap results in. select parses ui.item.value as JSON, so
            // every suggestion value must be a JSON string. select and focus return false so the
            // widget does not write that value into the input. _resizeMenu clears the width and
            // takes min(natural + 100, input width): a 180px menu under a 250px input gets
            // min(280, 250) = 250.
            string sCode = @"
                $('#" + TargetControlID + @"').autocomplete({
                    source: function( request, response ) {
                        $.ajax({
                            url: '" + ServicePath + "/" + ServiceMethod + @"',
                            type: 'POST',
                            dataType: 'json',
                            contentType: 'application/json',
                            data: JSON.stringify({
                            prefixText: request.term,
                            count: " + this.CompletionSetCount.ToString() + @",
                            contextKey: '" + ContextKey + @"'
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
                
                " + this.GetOnFocus() + @"

                $('#" + TargetControlID + @"').autocomplete('instance')._renderMenu = function( ul, items ) {
                    AutoCompleteRenderMenu(this, ul, items);
                };

                $('#" + TargetControlID + @"').autocomplete('instance')._renderItem = function( ul, item ) {
                    return AutoCompleteRenderItem(this, ul, item);
                };

                $('#" + TargetControlID + @"').autocomplete('instance')._resizeMenu = function() {
					var ul = this.menu.element;
					ul.outerWidth( Math.min(
						ul.width( '' ).outerWidth() + 100,
						this.element.outerWidth()
					));
                };

                //$('#" + TargetControlID + @"').autocomplete('instance')._resizeMenu = function() {
                //    /*debugger;*/
                //    if (this.menu.element.attr('data-width')) {
                //        this.menu.element.css('width', this.menu.element.attr('data-width'));
                //    } else {
                //        this.menu.element.outerWidth(500);
                //    }
                //};
            ";

            // The key is TargetControlID plus a fixed suffix, so a second registration with the
            // same type and key during one request is ignored. The final true makes ScriptManager
            // wrap the code in script tags.
            ScriptManager.RegisterStartupScript(this, typeof(v4AutoComplete), TargetControlID + "_AutoComplete", sCode, true);
        }

        /// <summary>
        /// Returns an empty string unless TriggerSearchOnFocus is set. Otherwise it returns a focus
        /// handler that calls search with the current input text. The widget still checks that text
        /// against minLength, so with the default of 2 an empty field opens nothing.
        /// </summary>
        private string GetOnFocus()
        {
            if (!TriggerSearchOnFocus)
                return String.Empty;

            return "$('#" + TargetControlID + @"').focus(function () {
                    $(this).autocomplete('search');
                })";
        }

        /// <summary>
        /// Used verbatim as the element id in every jQuery selector and in the script key. Reads
        /// back empty when never set.
        /// </summary>
        public string TargetControlID
        {
            get
            {
                string s = (string)ViewState["TargetControlID"];
                if (s != null)
                    return s;
                return string.Empty;
            }

            set
            {
                ViewState["TargetControlID"] = value;
            }
        }

        public string ServicePath
        {
            get
            {
                string s = (string)ViewState["ServicePath"];
                if (s != null)
                    return s;
                return string.Empty;
            }

            set
            {
                ViewState["ServicePath"] = value;
            }
        }

        public string ServiceMethod
        {
            get
            {
                string s = (string)ViewState["ServiceMethod"];
                if (s != null)
                    return s;
                return string.Empty;
            }

            set
            {
                ViewState["ServiceMethod"] = value;
            }
        }

        /// <summary>
        /// Sent to the service as count. Defaults to 20 when never set.
        /// </summary>
        public int CompletionSetCount
        {
            get
            {
                object o = ViewState["CompletionSetCount"];
                if (o != null)
                {
                    return (int)o;
                }
                return 20;
            }

            set
            {
                ViewState["CompletionSetCount"] = value;
            }
        }

        /// <summary>
        /// Sent unchanged inside single quotes as contextKey in the request body.
        /// </summary>
        public string ContextKey
        {
            get
            {
                string s = (string)ViewState["ContextKey"];
                if (s != null)
                    return s;
                return string.Empty;
            }

            set
            {
                ViewState["ContextKey"] = value;
            }
        }

        /// <summary>
        /// Becomes the widget's minLength. Defaults to 2 when never set.
        /// </summary>
        public int MinimumPrefixLength
        {
            get
            {
                object o = ViewState["MinimumPrefixLength"];
                if (o != null)
                {
                    return (int)o;
                }
                return 2;
            }

            set
            {
                ViewState["MinimumPrefixLength"] = value;
            }
        }

        public bool FirstRowSelected
        {
            get
            {
                object o = ViewState["FirstRowSelected"];
                return (o != null) ? (bool)o : false;
            }

            set
            {
                ViewState["FirstRowSelected"] = value;
            }
        }

        public bool TriggerSearchOnFocus
        {
            get
            {
                object o = ViewState["TriggerSearchOnFocus"];
                return (o != null) ? (bool)o : false;
            }

            set
            {
                ViewState["TriggerSearchOnFocus"] = value;
            }
        }
    }
}
