/*
 * Resolves the GalroZaStyle other controls should use by finding a GalroZaLookAndFeel control and
 * taking its StyleShema. The Page and UserControl overloads rely solely on FindControl, a
 * recursive depth-first search for a control of a given type with the ID GalroZaLookAndFeel1, and
 * return null when there is none. The WebControl overload tries the same search first, then
 * matches controls by type name among the page's direct children and among the direct children of
 * up to fifteen ancestors of the control, and otherwise falls back to a freshly constructed
 * GalroZaStyle.
 */
using System;

namespace Bramero.Base.Controls.Support
{
    /// <summary>
    /// Holds only static helpers and keeps no state between calls.
    /// </summary>
    public class Support
    {
          #region Styles
        /// <summary>
        /// Zwraca aktualna konfiguracje GalroZaStyle. Jezeli nie jest zdefiniowane LookAndFeel
        /// to zwraca domyślną konfigurację.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static GalroZaStyle getGalroZaStyle(System.Web.UI.Page p)
        {
            // Searches the page's whole control tree for a GalroZaLookAndFeel with ID
            // GalroZaLookAndFeel1, compared ignoring case; a look-and-feel control with any other
            // ID is not found here. No default style is created: the result is null when the
            // control is missing, and also when its StyleShema is null.
            GalroZaLookAndFeel myGalroZaLookAndFeel = FindControl<GalroZaLookAndFeel>(p, "GalroZaLookAndFeel1");
            if (myGalroZaLookAndFeel != null)
                return myGalroZaLookAndFeel.StyleShema;
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup started from the user control's page, so the user control must already
        /// belong to a page; no fallback search or default style is used.
        /// </summary>
        public static GalroZaStyle getGalroZaStyle(System.Web.UI.UserControl u)
        {
            GalroZaLookAndFeel myGalroZaLookAndFeel = FindControl<GalroZaLookAndFeel>(u.Page, "GalroZaLookAndFeel1");
            if (myGalroZaLookAndFeel != null)
                return myGalroZaLookAndFeel.StyleShema;
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Stage one is the ID-based FindControl search; stages two and three match by type name,
        /// first in the page's top-level controls, then in the direct children of each ancestor in
        /// turn; the last stage creates a default GalroZaStyle.
        /// </summary>
        public static GalroZaStyle getGalroZaStyle(System.Web.UI.WebControls.WebControl c)
        {
            // Set once a type-name match is made; every later stage checks it, so the climb stops
            // at the first level that matched.
            bool find = false;
            // A control not yet added to a page has a null Page, so the ID search is skipped and,
            // since the scans below also need Page, such a control always gets a default style.
            GalroZaLookAndFeel myGalroZaLookAndFeel = c.Page != null ? FindControl<GalroZaLookAndFeel>(c.Page, "GalroZaLookAndFeel1") : null;
            // A match by ID returns its StyleShema directly, even when that is null; only the
            // later stages fall back to a default.
            if (myGalroZaLookAndFeel != null)
                return myGalroZaLookAndFeel.StyleShema;
            // Holds the style from a type-name match; stays null when nothing matches.
            GalroZaStyle a = null;
            if (c.Page != null)
            {
                // Top-level scan: only the page's direct children are compared, by the simple name
                // of their runtime type ignoring case, so the control is found whatever its ID is,
                // but a subclass with another type name is not.
                foreach (System.Web.UI.Control ctrl in c.Page.Controls)
                {
                    if (ctrl.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                    {
                        // The cast assumes that any control whose type is named GalroZaLookAndFeel
                        // is this class.
                        a = ((GalroZaLookAndFeel)ctrl).StyleShema;
                        find = true;
                        break;
                    }
                }
                // Ancestor climb: each further level looks one Parent higher, starting at c.Parent
                // and going at most fifteen levels up, and stops when a match is found or when the
                // next ancestor is null at the top of the tree.
                if (find == false)
                    if (c.Parent != null)
                    {
                        // Level one: the direct children of c's parent, which include c itself and
                        // its siblings.
                        foreach (System.Web.UI.Control ctrl in c.Parent.Controls)
                        {
                            if (ctrl.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                            {
                                a = ((GalroZaLookAndFeel)ctrl).StyleShema;
                                find = true;
                                break;
                            }
                            // The next level up runs only while nothing has matched and the
                            // grandparent exists.
                            if (find == false)
                                if (c.Parent.Parent != null)
                                {
                                    // Level two: the grandparent's direct children, that is c's
                                    // parent and its siblings; descendants of those siblings are
                                    // never examined by this climb.
                                    foreach (System.Web.UI.Control ctrl1 in c.Parent.Parent.Controls)
                                    {
                                        if (ctrl1.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                        {
                                            a = ((GalroZaLookAndFeel)ctrl1).StyleShema;
                                            find = true;
                                            break;
                                        }
                                    }
                                    // Every level repeats the same pattern: skip if already found,
                                    // skip if the ancestor is null, otherwise scan that ancestor's
                                    // direct children by type name.
                                    if (find == false)
                                        if (c.Parent.Parent.Parent != null)
                                        {
                                            // Level three. With c inside a panel inside a form on
                                            // the page, c.Parent.Parent.Parent is the page itself,
                                            // so this scan covers the same controls as the
                                            // top-level scan.
                                            foreach (System.Web.UI.Control ctrl2 in c.Parent.Parent.Parent.Controls)
                                            {
                                                if (ctrl2.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                {
                                                    a = ((GalroZaLookAndFeel)ctrl2).StyleShema;
                                                    find = true;
                                                    break;
                                                }
                                            }
                                            // In that same example the page's Parent is null, so
                                            // the climb ends here without further scans.
                                            if (find == false)
                                                if (c.Parent.Parent.Parent.Parent != null)
                                                {
                                                    // Level four: the children of the fourth ancestor,
                                                    // reached only in trees nested deeper than the
                                                    // example above.
                                                    foreach (System.Web.UI.Control ctrl3 in c.Parent.Parent.Parent.Parent.Controls)
                                                    {
                                                        if (ctrl3.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                        {
                                                            a = ((GalroZaLookAndFeel)ctrl3).StyleShema;
                                                            find = true;
                                                            break;
                                                        }
                                                    }
                                                    // Each ancestor expression walks Parent from c
                                                    // again, so reaching level n reads n Parent
                                                    // properties for each use of it.
                                                    if (find == false)
                                                        if (c.Parent.Parent.Parent.Parent.Parent != null)
                                                        {
                                                            // Level five. Deeper levels are reached only when
                                                            // every nearer level had no match, so the nearest
                                                            // ancestor level holding a look-and-feel control
                                                            // wins.
                                                            foreach (System.Web.UI.Control ctrl4 in c.Parent.Parent.Parent.Parent.Parent.Controls)
                                                            {
                                                                if (ctrl4.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                                {
                                                                    a = ((GalroZaLookAndFeel)ctrl4).StyleShema;
                                                                    find = true;
                                                                    break;
                                                                }
                                                            }
                                                            if (find == false)
                                                                if (c.Parent.Parent.Parent.Parent.Parent.Parent != null)
                                                                {
                                                                    // Level six: only the first matching child in
                                                                    // collection order is used, because the loop breaks
                                                                    // on it.
                                                                    foreach (System.Web.UI.Control ctrl5 in c.Parent.Parent.Parent.Parent.Parent.Parent.Controls)
                                                                    {
                                                                        if (ctrl5.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                                        {
                                                                            a = ((GalroZaLookAndFeel)ctrl5).StyleShema;
                                                                            find = true;
                                                                            break;
                                                                        }
                                                                    }
                                                                    if (find == false)
                                                                        if (c.Parent.Parent.Parent.Parent.Parent.Parent.Parent != null)
                                                                        {
                                                                            // Level seven. The break leaves only this inner
                                                                            // loop; the set find flag is what keeps the
                                                                            // enclosing levels from climbing further.
                                                                            foreach (System.Web.UI.Control ctrl6 in c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls)
                                                                            {
                                                                                if (ctrl6.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                                                {
                                                                                    a = ((GalroZaLookAndFeel)ctrl6).StyleShema;
                                                                                    find = true;
                                                                                    break;
                                                                                }
                                                                            }
                                                                            if (find == false)
                                                                                if (c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent != null)
                                                                                {
                                                                                    // Level eight. A null ancestor here means the tree
                                                                                    // ends fewer than eight levels above c, and nothing
                                                                                    // beyond is checked.
                                                                                    foreach (System.Web.UI.Control ctrl7 in c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls)
                                                                                    {
                                                                                        if (ctrl7.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                                                        {
                                                                                            a = ((GalroZaLookAndFeel)ctrl7).StyleShema;
                                                                                            find = true;
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                    if (find == false)
                                                                                        if (c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent != null)
                                                                                        {
                                                                                            // Level nine: children of the ninth ancestor, again
                                                                                            // compared by lower-cased type name against the
                                                                                            // lower-cased literal.
                                                                                            foreach (System.Web.UI.Control ctrl8 in c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls)
                                                                                            {
                                                                                                if (ctrl8.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                                                                {
                                                                                                    a = ((GalroZaLookAndFeel)ctrl8).StyleShema;
                                                                                                    find = true;
                                                                                                    break;
                                                                                                }
                                                                                            }
                                                                                            if (find == false)
                                                                                                if (c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent != null)
                                                                                                {
                                                                                                    // Level ten. ToLower uses the current culture on
                                                                                                    // both sides of the comparison.
                                                                                                    foreach (System.Web.UI.Control ctrl9 in c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls)
                                                                                                    {
                                                                                                        if (ctrl9.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                                                                        {
                                                                                                            a = ((GalroZaLookAndFeel)ctrl9).StyleShema;
                                                                                                            find = true;
                                                                                                            break;
                                                                                                        }
                                                                                                    }
                                                                                                    if (find == false)
                                                                                                        if (c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent != null)
                                                                                                        {
                                                                                                            // Level eleven: children of the eleventh ancestor,
                                                                                                            // scanned as the collection stands at the time of
                                                                                                            // the call.
                                                                                                            foreach (System.Web.UI.Control ctrl10 in c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls)
                                                                                                            {
                                                                                                                if (ctrl10.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                                                                                {
                                                                                                                    a = ((GalroZaLookAndFeel)ctrl10).StyleShema;
                                                                                                                    find = true;
                                                                                                                    break;
                                                                                                                }
                                                                                                            }
                                                                                                            if (find == false)
                                                                                                                if (c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent != null)
                                                                                                                {
                                                                                                                    // Level twelve, reached only after the page's
                                                                                                                    // top-level controls and all eleven nearer levels
                                                                                                                    // had no match.
                                                                                                                    foreach (System.Web.UI.Control ctrl11 in c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls)
                                                                                                                    {
                                                                                                                        if (ctrl11.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                                                                                        {
                                                                                                                            a = ((GalroZaLookAndFeel)ctrl11).StyleShema;
                                                                                                                            find = true;
                                                                                                                            break;
                                                                                                                        }
                                                                                                                    }
                                                                                                                    if (find == false)
                                                                                                                        if (c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent != null)
                                                                                                                        {
                                                                                                                            // Level thirteen: children of the thirteenth
                                                                                                                            // ancestor.
                                                                                                                            foreach (System.Web.UI.Control ctrl12 in c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls)
                                                                                                                            {
                                                                                                                                if (ctrl12.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                                                                                                {
                                                                                                                                    a = ((GalroZaLookAndFeel)ctrl12).StyleShema;
                                                                                                                                    find = true;
                                                                                                                                    break;
                                                                                                                                }
                                                                                                                            }
                                                                                                                            if (find == false)
                                                                                                                                if (c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent != null)
                                                                                                                                {
                                                                                                                                    // Level fourteen: children of the fourteenth
                                                                                                                                    // ancestor, still guarded by the same null check and
                                                                                                                                    // found flag.
                                                                                                                                    foreach (System.Web.UI.Control ctrl13 in c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls)
                                                                                                                                    {
                                                                                                                                        if (ctrl13.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                                                                                                        {
                                                                                                                                            a = ((GalroZaLookAndFeel)ctrl13).StyleShema;
                                                                                                                                            find = true;
                                                                                                                                            break;
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                    if (find == false)
                                                                                                                                        if (c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent != null)
                                                                                                                                        {
                                                                                                                                            // Level fifteen is the last: its children are
                                                                                                                                            // scanned but nothing above it is, so a
                                                                                                                                            // look-and-feel control placed only higher than that
                                                                                                                                            // is never found by name.
                                                                                                                                            foreach (System.Web.UI.Control ctrl14 in c.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Controls)
                                                                                                                                            {
                                                                                                                                                if (ctrl14.GetType().Name.ToString().ToLower() == "GalroZaLookAndFeel".ToLower())
                                                                                                                                                {
                                                                                                                                                    a = ((GalroZaLookAndFeel)ctrl14).StyleShema;
                                                                                                                                                    find = true;
                                                                                                                                                    break;
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                }
                                                                                                                        }
                                                                                                                }
                                                                                                        }
                                                                                                }
                                                                                        }
                                                                                }
                                                                        }
                                                                }
                                                        }
                                                }
                                        }
                                }
                        }
                    }
            }
            // If no stage found a style, or the name-matched control's StyleShema was null, a
            // newly constructed GalroZaStyle is returned instead.
            if (a == null)
                a = new GalroZaStyle();
            return a;
        }

        /// <summary>
        /// Wyszukiwanie kontrolki na stronie
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="startingControl"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static T FindControl<T>(System.Web.UI.Control startingControl, string id) where T : System.Web.UI.Control
        {
            // Depth-first, pre-order search of startingControl's descendants, not including
            // startingControl itself. A child that is a T is returned only when its ID equals id
            // ignoring case; a T with a different or null ID is skipped along with everything
            // inside it, and any other child is searched recursively. The first match in tree
            // order wins; with no children or no match the result is null.
            T found = default(T);

            // Example: page, then form, then panel, then a look-and-feel with ID
            // GalroZaLookAndFeel1. The form is not a T, so the search recurses into it, then into
            // the panel, and the match is handed back up through each level's break.
            foreach (System.Web.UI.Control activeControl in startingControl.Controls)
            {
                found = activeControl as T;
                // A null here means the child is not a T, so its subtree is searched; a T whose ID
                // differs is reset to null, so the loop moves on to the next sibling without
                // searching inside it.
                if (found == null)
                    found = FindControl<T>(activeControl, id);
                else if (String.Compare(id, found.ID, true) != 0)
                    found = default(T);

                // Stops at the first non-null result, whether it came from this child or from its
                // subtree.
                if (found != null) break;
            }
            return found;
        }
        #endregion
    }
}
