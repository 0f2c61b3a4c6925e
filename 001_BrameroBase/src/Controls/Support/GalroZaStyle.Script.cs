using System.Globalization;
using System.Text;
using System.Web;

namespace Bramero.Base.Controls.Support
{
    /// <summary>
    /// Element type of GalroZaStyle.RPR2List. No control in this library fills that list or sets
    /// registerRPR2, so there are no fields to carry and getJScript writes nothing for it.
    /// </summary>
    public class RP2Data
    {
    }

    public partial class GalroZaStyle
    {
        /// <summary>
        /// Client script for the controls that registered themselves on this style, without
        /// &lt;script&gt; tags (GalroZaLookAndFeel and GalroZaButtonStd register it with
        /// addScriptTags true). Function definitions come first, then the Scripts entries as they
        /// are, then one jQuery ready handler for everything that needs the rendered elements.
        /// Only the parts that rely on a jQuery plugin (pickers, uploadFile, Chart.js) need that
        /// plugin on the page; with only the default button flag the output uses no jQuery at all.
        /// registerDTX, registerDayPilot*, registerTLine and miniStyle only change the CSS of
        /// TextStyleToHTML. No control sets gridID1 or gridID2 or fills RPR2List, so they add
        /// nothing here.
        /// </summary>
        public string getJScript()
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder ready = new StringBuilder();

            // Buttony: over/out/press are called from onmousemove/onmouseout/onmousedown of every
            // GalroZaButton*, GalroZaPanel close button and GalroZaDropDownListAJAX; overI/outI/pressI
            // from GalroZaImageButton, GalroZaImageButtonHTML and GalroZaImagePopup.
            if (registerButtonScripts)
            {
                bool cssHover;
                switch (StyleSchema)
                {
                    // These schemas write input.btn:hover and button.btn:hover rules in
                    // TextStyleToHTML. An inline background would override those images, so the
                    // functions stay empty, as GalroZaMenu's m_over/m_out/m_press do for the Vision
                    // schemas.
                    case GalroZaStyleSchema.Torladex:
                    case GalroZaStyleSchema.Bramero:
                    case GalroZaStyleSchema.VisionWhite:
                    case GalroZaStyleSchema.VisionGold:
                    case GalroZaStyleSchema.VisionRed:
                    case GalroZaStyleSchema.VisionRed2:
                    case GalroZaStyleSchema.VisionCoffee:
                    case GalroZaStyleSchema.VisionNavy:
                    case GalroZaStyleSchema.VisionGray:
                    case GalroZaStyleSchema.VisionGreen:
                    case GalroZaStyleSchema.VisionPink:
                    case GalroZaStyleSchema.VisionYellow:
                    case GalroZaStyleSchema.VisionLight:
                        cssHover = true;
                        break;
                    default:
                        cssHover = false;
                        break;
                }

                if (cssHover)
                {
                    sb.Append("function over(obj) {}\nfunction out(obj) {}\nfunction press(obj) {}\n");
                }
                else
                {
                    // The other schemas have no hover rule, so the gradients GalroZaGrid writes as
                    // IE filters are set as a background image. The first call keeps the inline
                    // border colour and image, and out() puts them back, so an inline style of the
                    // control survives the hover.
                    sb.Append("function galrozaBtnLook(obj, border, start, end) {if (obj.disabled) return; if (obj.galrozaLook === undefined) obj.galrozaLook = [obj.style.borderColor, obj.style.backgroundImage]; obj.style.borderColor = border; obj.style.backgroundImage = 'linear-gradient(' + start + ', ' + end + ')';}\n");
                    sb.Append("function over(obj) {galrozaBtnLook(obj, ").Append(jsString(BorderColorLight)).Append(", ").Append(jsString(GradientSelectedStart)).Append(", ").Append(jsString(GradientSelectedEnd)).Append(");}\n");
                    sb.Append("function out(obj) {if (obj.galrozaLook !== undefined) {obj.style.borderColor = obj.galrozaLook[0]; obj.style.backgroundImage = obj.galrozaLook[1];}}\n");
                    sb.Append("function press(obj) {galrozaBtnLook(obj, ").Append(jsString(BorderColorLight)).Append(", ").Append(jsString(GradientPressedStart)).Append(", ").Append(jsString(GradientPresserEnd)).Append(");}\n");
                }

                // Image buttons (class ibtn) carry a 1px border in the work-area colour, so it is
                // invisible until these recolour it; outI hands it back to the style sheet.
                sb.Append("function overI(obj) {obj.style.borderColor = ").Append(jsString(BorderColorLight)).Append(";}\n");
                sb.Append("function outI(obj) {obj.style.borderColor = '';}\n");
                sb.Append("function pressI(obj) {obj.style.borderColor = ").Append(jsString(GradientPressedStart)).Append(";}\n");
            }

            // GalroZaDateTimeEdit renders its input with class ddj, ttj or dtj (none when
            // read-only). Formats follow its GalroZaFormat defaults: yyyy-MM-dd, HH:mm and
            // yyyy-MM-dd HH:mm. datepicker is jQuery UI, timepicker/datetimepicker the jQuery UI
            // Timepicker addon whose .ui-timepicker-div the CSS styles.
            if (registerDTJ)
                ready.Append("$('input.dtj').datetimepicker({dateFormat: 'yy-mm-dd', timeFormat: 'HH:mm'});\n");
            if (registerDDJ)
                ready.Append("$('input.ddj').datepicker({dateFormat: 'yy-mm-dd'});\n");
            if (registerTTJ)
                ready.Append("$('input.ttj').timepicker({timeFormat: 'HH:mm'});\n");

            // GalroZaFile3: its file input (id ClientID, name "file") calls fu_setOpts(ClientID) on
            // click. The chosen file is posted to the form's action (the control makes that form
            // multipart); the reply is read like FileMan's replies in the v4 file controls, a JSON
            // array whose first item has id and name. The file then takes the place of the upload
            // div, in the same row the control renders for a stored file.
            if (registerFI3)
            {
                sb.Append("function fu_setOpts(id) {$('#' + id).off('change.fu').on('change.fu', function () {if (!this.files || this.files.length == 0) return; var input = this, fd = new FormData(); fd.append(input.name, input.files[0]); ");
                sb.Append("$.ajax({url: $(input.form).attr('action'), type: 'POST', data: fd, processData: false, contentType: false, dataType: 'json', success: function (data) {var f = data[0]; input.value = ''; if (f == null || f.id == null) return; ");
                sb.Append("$('#' + id + '_h').val(f.id); $('#' + id + '_filediv').hide(); ");
                sb.Append("var a = $('<a href=\"javascript:void(0);\"></a>').attr('title', f.name).text(f.name).click(function () {window.open('FileMan.aspx?O=G&P=&ID=' + encodeURIComponent(f.id), '', 'top=300 left=300 width=650 height=400,scrollbars=yes,menubar=no,resizable=yes');}); ");
                sb.Append("$('#' + id + '_files').append($('<tr></tr>').attr({'upload-div': id + '_filediv', 'value-field': id + '_h', 'data-id': f.id}).append($('<td></td>').append(a).append('<button class=\"ui-state-default ui-corner-all file_download_delete\" title=\"Delete\"><span class=\"ui-icon ui-icon-trash\"></span></button>')));}});});}\n");
                // The delete button of a file row clears the hidden id field and shows the upload
                // div again, both named by the row's attributes. It is a submit button, so the
                // postback is stopped.
                ready.Append("$(document).on('click', '.file_download_delete', function () {var r = $(this).closest('tr'); $('#' + r.attr('value-field')).val(''); $('#' + r.attr('upload-div')).show(); r.remove(); return false;});\n");
            }

            // Shortcuts stored by AddShort as "ClientID|eventName|ShortCut", e.g.
            // "btn1|click|ctrl+s": the last part of ShortCut is compared with KeyboardEvent.key,
            // the others name the modifiers (ctrl, alt, shift) that must be held.
            if (Short.Count > 0)
            {
                sb.Append("function galrozaShortcut(id, eventName, shortCut) {var k = shortCut.toLowerCase().split('+'); $(document).keydown(function (e) {if ((e.key || '').toLowerCase() == k[k.length - 1] && e.ctrlKey == ($.inArray('ctrl', k) >= 0) && e.altKey == ($.inArray('alt', k) >= 0) && e.shiftKey == ($.inArray('shift', k) >= 0)) {e.preventDefault(); $('#' + id).trigger(eventName);}});}\n");
                foreach (string s in Short)
                {
                    string[] p = s.Split(new char[] { '|' }, 3);
                    if (p.Length == 3)
                        ready.Append("galrozaShortcut(").Append(jsString(p[0])).Append(", ").Append(jsString(p[1])).Append(", ").Append(jsString(p[2])).Append(");\n");
                }
            }

            // GalroZaFileMulti: the same jQuery uploadFile set-up as v4FileMulti, on the "_d"
            // container, with the "_title" text and the hidden "_bu" send button. URL is a
            // JavaScript expression containing "Type=U", turned into Type=G to list the stored
            // files and Type=D to delete one. Each entry runs in its own function so that every
            // send button starts its own uploader.
            foreach (GalrozaFileMultiData fim in FIMList)
            {
                GalroZaFileMultiOptions o = fim.options;
                string id = "#" + fim.fileMultiID;
                ready.Append("(function () {$(").Append(jsString(id + "_title")).Append(").html(").Append(jsString(o.Title)).Append("); $(").Append(jsString(id + "_bu")).Append(").hide(); ");
                ready.Append("var uf = $(").Append(jsString(id + "_d")).Append(").uploadFile({url: ").Append(fim.URL).Append(", returnType: 'json'");
                ready.Append(", dragdropWidth: ").Append(o.dragDropWidth.ToString(CultureInfo.InvariantCulture));
                ready.Append(", allowedFiles: ").Append(jsString(o.allowedFiles));
                ready.Append(", allowedTypes: ").Append(jsString(o.allowedTypes));
                ready.Append(", maxFileSize: ").Append(o.maxFileSize.ToString(CultureInfo.InvariantCulture));
                ready.Append(", maxFileCount: ").Append(o.maxFileCount.ToString(CultureInfo.InvariantCulture));
                ready.Append(", multiple: ").Append(o.multiple.ToString().ToLower());
                ready.Append(", dragDrop: ").Append(o.dragDrop.ToString().ToLower());
                ready.Append(", allowDuplicates: ").Append(o.allowDuplicates.ToString().ToLower());
                ready.Append(", autoSubmit: ").Append(o.autoSubmit.ToString().ToLower());
                ready.Append(", showCancel: ").Append(o.showCancel.ToString().ToLower());
                ready.Append(", showAbort: ").Append(o.showAbort.ToString().ToLower());
                ready.Append(", showDone: ").Append(o.showDone.ToString().ToLower());
                // A read-only control never offers delete.
                ready.Append(", showDelete: ").Append((o.showDelete && !fim.ReadOnly).ToString().ToLower());
                ready.Append(", showDownload: ").Append(o.showDownload.ToString().ToLower());
                ready.Append(", showError: ").Append(o.showError.ToString().ToLower());
                ready.Append(", showStatusAfterSuccess: ").Append(o.showStatusAfterSuccess.ToString().ToLower());
                ready.Append(", showStatusAfterError: ").Append(o.showStatusAfterError.ToString().ToLower());
                ready.Append(", showFileCounter: ").Append(o.showFileCounter.ToString().ToLower());
                ready.Append(", fileCounterStyle: ").Append(jsString(o.fileCounterStyle));
                ready.Append(", dragDropStr: ").Append(jsString(o.dragDropStr));
                ready.Append(", uploadStr: ").Append(jsString(o.uploadStr));
                ready.Append(", abortStr: ").Append(jsString(o.abortStr));
                ready.Append(", cancelStr: ").Append(jsString(o.cancelStr));
                ready.Append(", deleteStr: ").Append(jsString(o.deleteStr));
                ready.Append(", doneStr: ").Append(jsString(o.doneStr));
                ready.Append(", multiDragErrorStr: ").Append(jsString(o.multiDragErrorStr));
                ready.Append(", extErrorStr: ").Append(jsString(o.extErrorStr));
                ready.Append(", duplicateErrorStr: ").Append(jsString(o.duplicateErrorStr));
                ready.Append(", sizeErrorStr: ").Append(jsString(o.sizeErrorStr));
                ready.Append(", uploadErrorStr: ").Append(jsString(o.uploadErrorStr));
                ready.Append(", maxFileCountErrorStr: ").Append(jsString(o.maxFileCountErrorStr));
                ready.Append(", downloadStr: ").Append(jsString(o.downloadStr));
                ready.Append(", customErrorKeyStr: ").Append(jsString(o.customErrorKeyStr));
                ready.Append(", deleteConfirmStr: ").Append(jsString(o.deleteConfirmStr));
                ready.Append(", deleteConfirmTitleStr: ").Append(jsString(o.deleteConfirmTitleStr));
                ready.Append(", deleteConfirmBtnOkStr: ").Append(jsString(o.deleteConfirmBtnOkStr));
                ready.Append(", deleteConfirmBtnCancelStr: ").Append(jsString(o.deleteConfirmBtnCancelStr));
                ready.Append(", deleteConfirmCancelStr: ").Append(jsString(o.deleteConfirmCancelStr));
                ready.Append(", onLoad: function (obj) {$.ajax({cache: false, url: ").Append(fim.URL.Replace("Type=U", "Type=G")).Append(", dataType: 'json', success: function (data) {for (var i = 0; i < data.length; i++) obj.createProgress(data[i]['name'], data[i]['path'], data[i]['size'], data[i]['id']);}});}");
                ready.Append(", deleteCallback: function (data, pd) {$.post(").Append(fim.URL.Replace("Type=U", "Type=D")).Append(", {id: data[0]['id']}); pd.statusbar.hide();}");
                ready.Append(", downloadCallback: function (data, pd) {if (data[0]['id'] != undefined && data[0]['id'] != null) location.href = 'FileMan.aspx?O=G&ID=' + data[0]['id'];}");
                ready.Append("}); $(").Append(jsString(id + "_bu")).Append(").click(function () {uf.startUpload();});})();\n");
            }

            // GalroZaChartJs renders "<ID>_loading" and the canvas "<ID>_can". The chart's control
            // source goes to URL (a JavaScript expression, as for the file controls), whose JSON
            // reply is the Chart.js configuration.
            foreach (GalrozaCharJsData chart in CharJsData)
            {
                ready.Append("$.ajax({url: ").Append(chart.URL).Append(", type: 'POST', data: {data: ").Append(jsString(chart.options.data)).Append("}, dataType: 'json', cache: false");
                ready.Append(", success: function (config) {new Chart(document.getElementById(").Append(jsString(chart.chartJsID + "_can")).Append("), config);}");
                ready.Append(", complete: function () {$(").Append(jsString("#" + chart.chartJsID + "_loading")).Append(").hide();}});\n");
            }

            // Controls added by AddCtrlHighlight/AddControl get the selected colour while they have
            // the focus; the inline background they had (read-only or required colour) comes back
            // on blur.
            if (ctrlHighlight.Count > 0)
            {
                ready.Append("$(").Append(jsString("#" + string.Join(", #", ctrlHighlight))).Append(").focus(function () {this.galrozaBg = this.style.backgroundColor; this.style.backgroundColor = ")
                    .Append(jsString(GradientSelectedStart)).Append(";}).blur(function () {this.style.backgroundColor = this.galrozaBg;});\n");
            }

            // Page scripts: Scripts as they are, ScriptToReady once the document is ready, both in
            // the order they were added. Each ends with a line break so that a closing comment or
            // missing semicolon cannot swallow the next one.
            foreach (string s in Scripts)
                sb.Append(s).Append("\n");
            foreach (string s in ScriptToReady)
                ready.Append(s).Append("\n");

            if (ready.Length > 0)
                sb.Append("$(document).ready(function () {\n").Append(ready).Append("});\n");

            return sb.ToString();
        }

        /// <summary>
        /// Quoted JavaScript string literal; null gives "". Quotes, line breaks and &lt; &gt; are
        /// escaped, so the text cannot end the string or the script block.
        /// </summary>
        private static string jsString(string s)
        {
            return HttpUtility.JavaScriptStringEncode(s, true);
        }
    }
}
