/*
 * Looks up translated text for WinForms controls in an ordered list of resource managers and
 * writes it onto labels, buttons, tab pages, tool strip items and tooltips. GetTranslationWithNull
 * does the lookup. For each registered manager in turn, it tries the exact key, then a "lbl" form
 * of a prefixed name, then a prefix-free key in StaticResources. If nothing is found, it retries
 * without a trailing digit. The Translate methods call it for each control. On a hit they set the
 * text; on a miss they report it to an ITranslationRoot, which keeps TranslationErrorItem entries.
 * GetTranslationErrors gathers those entries from a control tree, and ShowTranslationErrors turns
 * them into resx entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Localizations
{
    public class LocalizationSource
    {
        #region Constants

        /// <summary>
        /// Suffix added to a control name to form its tooltip key, e.g. "lblName" becomes
        /// "lblName_ToolTip". GetPrefix and GetNameWithoutPrefix return null for any code that
        /// contains an underscore, so such keys get no prefix-based fallback.
        /// </summary>
        public const string ToolTipPrefix = "_ToolTip";

        /// <summary>
        /// Button text that marks a browse button; CanTranslateControl turns away any button whose
        /// text is exactly this.
        /// </summary>
        protected const string BrowseText = "...";

        private const string SpaceValue = " ";

        #endregion

        #region Fields

        /// <summary>
        /// Searched in registration order, and the first non-empty hit wins.
        /// RegisterResourceManager skips an instance that is already present, and ForceOverride
        /// replaces the whole list.
        /// </summary>
        private readonly List<ResourceManager> resources = new List<ResourceManager>();

        private ResourceManager forceOverride;

        #endregion

        #region Properties

        /// <summary>
        /// Read anew on each access, so it follows later changes to the thread culture; it is the
        /// default culture for the overloads that take no culture.
        /// </summary>
        public static CultureInfo CurrentCulture => CultureInfo.CurrentCulture;

        public static LocalizationSource Default { get; set; }

        /// <summary>
        /// Gates ShowTranslationErrors; while false, that method returns without building or
        /// showing anything.
        /// </summary>
        public static bool IsDevelopmentComputer { get; set; }

        public static string Space => SpaceValue;

        public ResourceManager ForceOverride
        {
            get => this.forceOverride;
            // Replaces every registered manager with this one, so lookups search only it until
            // RegisterResourceManager appends more.
            set
            {
                this.forceOverride = value;
                this.resources.Clear();
                this.resources.Add(this.forceOverride);
            }
        }

        /// <summary>
        /// Returns a new array, so changing it does not change the search order.
        /// </summary>
        public ResourceManager[] Resources => this.resources.ToArray();

        #endregion

        #region Methods

        /// <summary>
        /// Strips a known control-type prefix: the three-letter prefixes lbl, but, mnu, col, chk
        /// and pnl, or the two-letter prefixes gb, tp and rb. For example, "butSave" gives "Save"
        /// and "gbOptions" gives "Options". It returns null for a code with an underscore or with
        /// no known prefix. Matching is ordinal, so case must match exactly.
        /// </summary>
        public static string GetNameWithoutPrefix(string code)
        {
            if (code.Contains('_'))
            {
                return null;
            }

            if (code.StartsWith("lbl", StringComparison.Ordinal) || code.StartsWith("but", StringComparison.Ordinal) ||
                code.StartsWith("mnu", StringComparison.Ordinal) || code.StartsWith("col", StringComparison.Ordinal) ||
                code.StartsWith("chk", StringComparison.Ordinal) || code.StartsWith("pnl", StringComparison.Ordinal))
            {
                return code[3..];
            }

            if (code.StartsWith("gb", StringComparison.Ordinal) || code.StartsWith("tp", StringComparison.Ordinal) || code.StartsWith("rb", StringComparison.Ordinal))
            {
                return code[2..];
            }
            
            return null;
        }

        /// <summary>
        /// Uses the same rules as GetNameWithoutPrefix but also returns the prefix itself. For
        /// example, "rbFast" returns "rb" and sets nameWithoutPrefix to "Fast". Both results are
        /// null when the code has an underscore or no known prefix.
        /// </summary>
        public static string GetPrefix(string code, out string nameWithoutPrefix)
        {
            if (code.Contains('_'))
            {
                nameWithoutPrefix = null;
                return null;
            }

            if (code.StartsWith("lbl", StringComparison.Ordinal) || code.StartsWith("but", StringComparison.Ordinal) ||
                code.StartsWith("mnu", StringComparison.Ordinal) || code.StartsWith("col", StringComparison.Ordinal) ||
                code.StartsWith("chk", StringComparison.Ordinal) || code.StartsWith("pnl", StringComparison.Ordinal))
            {
                nameWithoutPrefix = code[3..];
                return code[..3];
            }

            if (code.StartsWith("gb", StringComparison.Ordinal) || code.StartsWith("tp", StringComparison.Ordinal) || code.StartsWith("rb", StringComparison.Ordinal))
            {
                nameWithoutPrefix = code[2..];
                return code[..2];
            }

            nameWithoutPrefix = null;
            return null;
        }

        /// <summary>
        /// Walks the tree below control depth-first, without checking control itself. It appends
        /// the errors of every ITranslationRoot it meets and keeps descending into each root's
        /// children, so nested roots add their errors too.
        /// </summary>
        public static void GetTranslationErrors(Control control, List<TranslationErrorItem> result)
        {
            if (control == null)
            {
                return;
            }

            foreach (Control c in control.Controls)
            {
                if (c is ITranslationRoot root && root.TranslationErrors.Length > 0)
                {
                    result.AddRange(root.TranslationErrors);
                }

                GetTranslationErrors(c, result);
            }
        }

        /// <summary>
        /// Reads UIResources directly for the current culture, bypassing the registered managers
        /// and every fallback.
        /// </summary>
        public static string GetTranslationWithNullInBusinessResources(string code)
        {
            return UIResources.ResourceManager.GetString(code, CurrentCulture);
        }

        /// <summary>
        /// Returns at once unless this is a development computer and there is at least one item.
        /// The report lists entries that keep existing text first, then, after a dashed separator,
        /// placeholder entries whose value is the key itself. It is copied to the clipboard and
        /// shown in a message box.
        /// </summary>
        public static void ShowTranslationErrors(TranslationErrorItem[] translationErrorItems)
        {
            if (!IsDevelopmentComputer || ArrayUtils.IsNullOrEmpty<TranslationErrorItem>(translationErrorItems))
            {
                return;
            }

            // TranslationErrorItem does not override Equals, so Distinct here and below only drops
            // repeated references to the same object.
            translationErrorItems = translationErrorItems.Distinct().ToArray();

            // Renames each prefixed item to its "lbl" form, e.g. "butSave" becomes "lblSave". One
            // resource entry then serves the control through the "lbl" fallback in
            // GetTranslationWithNull. This changes the caller's item objects.
            foreach (TranslationErrorItem item in translationErrorItems)
            {
                string nameWithoutPrefix = GetNameWithoutPrefix(item.ControlName);
                if (!string.IsNullOrEmpty(nameWithoutPrefix))
                {
                    item.ControlName = "lbl" + nameWithoutPrefix;
                }
            }

            translationErrorItems = translationErrorItems.Distinct().ToArray();

            StringBuilder builder = new StringBuilder();

            // First section: items whose text differs from their name, written with their current
            // text as the value.
            foreach (TranslationErrorItem item in translationErrorItems)
            {
                if (item.ControlName != item.DefaultText)
                {
                    builder.AppendLine(item.ToString());
                }
            }

            bool separatorAdded = false;

            // Second section: items whose text equals their name, including items created with
            // empty text, since the constructor puts the name in its place. A single separator
            // goes before the first of these.
            foreach (TranslationErrorItem item in translationErrorItems)
            {
                if (item.ControlName == item.DefaultText)
                {
                    string line = string.Format("  <data name=\"{0}\" xml:space=\"preserve\">\r\n    <value>{1}</value>\r\n  </data>", item.ControlName, item.ControlName);

                    if (!separatorAdded)
                    {
                        builder.AppendLine("-------------------");
                        separatorAdded = true;
                    }

                    builder.AppendLine(line);
                }
            }

            // Any exception from the clipboard is ignored, so the report is still shown.
            try
            {
                Clipboard.SetText(builder.ToString());
            }
            catch
            {
            }

            MessageBox.Show(builder.ToString());
        }

        /// <summary>
        /// The base CanTranslateControl accepts a combo box only when it implements
        /// ITranslateControl. Combo boxes that get this far never receive text. Excluded ones are
        /// skipped; otherwise a placeholder error is recorded, or a message box is shown when there
        /// is no root.
        /// </summary>
        public void ApplyControlTranslation(ITranslationRoot root, string translation, Control control)
        {
            if (!this.CanTranslateControlText(control))
            {
                return;
            }

            if (control is ComboBox)
            {
                if (IsExcluded(control))
                {
                    return;
                }

                if (root == null)
                {
                    MessageBox.Show("Unable to translate " + control.Name);
                    return;
                }

                root.AddTranslationErrorItem(control.Name, "?????????????");
                return;
            }

            // A null translation leaves the text alone, and is recorded only when there is a root
            // and the control shows text.
            if (translation == null && root != null && !string.IsNullOrEmpty(control.Text))
            {
                root.AddTranslationErrorItem(control.Name, control.Text);
                return;
            }

            // An empty-string translation is not null, so it replaces existing text with an empty
            // string.
            if (control.Text != translation && translation != null)
            {
                control.Text = translation;
            }
        }

        /// <summary>
        /// Leaves the forceOverride field as it was, so ForceOverride still returns that manager
        /// even though nothing is searched.
        /// </summary>
        public void ClearResourceManagers()
        {
            this.resources.Clear();
        }

        /// <summary>
        /// Returns string.Empty rather than null when the control is not eligible or has no name;
        /// otherwise it looks up the control name.
        /// </summary>
        public string GetControlTranslation(Control control)
        {
            if (!this.CanTranslateControl(control) || string.IsNullOrEmpty(control.Name))
            {
                return string.Empty;
            }

            return this.GetTranslationWithNull(control.Name);
        }

        /// <summary>
        /// Falls back to the code itself, e.g. an unknown "lblFoo" returns "lblFoo".
        /// GetTranslationWithNull never returns an empty string, so the result is empty only when
        /// the code is.
        /// </summary>
        public string GetTranslation(string code, CultureInfo cultureInfo)
        {
            string translation = this.GetTranslationWithNull(code, cultureInfo);

            if (translation == null)
            {
                return code;
            }

            return translation;
        }

        public string GetTranslation(string code)
        {
            return this.GetTranslation(code, CurrentCulture);
        }

        /// <summary>
        /// Get a string from resources.
        /// </summary>
        /// <param name="code">Normally the control name. In case of tooltip, control name + tooltip prefix.</param>
        public virtual string GetTranslationWithNull(string code, CultureInfo cultureInfo)
        {
            // Codes starting with "cb" are never looked up.
            if (string.IsNullOrEmpty(code) || IsExcludedControlPrefix(code))
            {
                return null;
            }

            string nameWithoutPrefix;
            string namePrefix = GetPrefix(code, out nameWithoutPrefix);

            // Changes only the prefix-free part: "butusername" falls back to "lblUserName" and to
            // the StaticResources key "UserName".
            nameWithoutPrefix = TransformNameCasingForExceptions(nameWithoutPrefix);

            // For the but, gb, chk, mnu, tp, pnl, col and rb prefixes, the exact key is skipped.
            // Such controls are found only through the "lbl" form or the prefix-free key.
            bool isAutomaticFallbackControl = IsAutomaticFallbackControlPrefix(code);

            // Each manager gets all its steps before the next one is tried. With managers A and B,
            // "butSave" tries A "lblSave", then StaticResources "Save", then B "lblSave".
            // StaticResources can therefore win over later managers, and an empty list never
            // reaches it.
            foreach (ResourceManager resource in this.resources)
            {
                string res;

                if (!isAutomaticFallbackControl)
                {
                    res = resource.GetString(code, cultureInfo);

                    if (!string.IsNullOrEmpty(res))
                    {
                        return res;
                    }
                }

                if (!string.IsNullOrEmpty(namePrefix) && !string.IsNullOrEmpty(nameWithoutPrefix) && namePrefix != "lbl")
                {
                    res = resource.GetString("lbl" + nameWithoutPrefix, cultureInfo);

                    if (!string.IsNullOrEmpty(res))
                    {
                        return res;
                    }
                }

                if (!string.IsNullOrEmpty(nameWithoutPrefix))
                {
                    // No culture is passed here, so ResourceManager uses the current UI culture,
                    // not cultureInfo.
                    res = StaticResources.ResourceManager.GetString(nameWithoutPrefix);
                    if (!string.IsNullOrEmpty(res))
                    {
                        return res;
                    }
                }
            }

            // Drops one trailing digit and repeats the whole search: "lblName12" tries "lblName1"
            // and then "lblName". It stops when no trailing digit remains or one character is
            // left.
            if (code.Length > 1 && char.IsNumber(code[^1]))
            {
                code = code[..^1];
                return this.GetTranslationWithNull(code, cultureInfo);
            }
            
            return null;
        }
        public string GetTranslationWithNull(string code)
        {
            return this.GetTranslationWithNull(code, CurrentCulture);
        }

        /// <summary>
        /// Appends the manager at the end of the search order. An instance already in the list is
        /// not added again.
        /// </summary>
        public void RegisterResourceManager(ResourceManager resourceManager)
        {
            if (this.resources.IndexOf(resourceManager) > -1)
            {
                return;
            }

            this.resources.Add(resourceManager);
        }
    /// <summary>
        /// Translate a control.
        /// </summary>
        public virtual void TranslateControl(ITranslationRoot root, Control control)
        {
            // Controls that implement ITranslateControl translate themselves with root. Other
            // eligible controls get their name looked up and applied. Child controls are not
            // visited here.
            if (control is ITranslateControl customControl)
            {
                customControl.Translate(root);
            }
            else if (this.CanTranslateControl(control))
            {
                string translation = this.GetControlTranslation(control);
                this.ApplyControlTranslation(root, translation, control);
            }
        }

        /// <summary>
        /// Looks up the given code in place of the control name and applies no eligibility test. A
        /// miss records the control's current text under that code, or shows a message box when
        /// root is null.
        /// </summary>
        public void TranslateControlCustom(ITranslationRoot root, string code, Control control)
        {
            string text = this.GetTranslationWithNull(code);

            if (string.IsNullOrEmpty(text))
            {
                AddTranslationErrorItem(root, code, control.Text);
            }
            else
            {
                control.Text = text;
            }
        }

        /// <summary>
        /// Only the tab pages are translated; the tab control's own text is left alone.
        /// </summary>
        public void TranslateTabControl(ITranslationRoot root, TabControl tabControl)
        {
            if (tabControl == null)
            {
                return;
            }

            foreach (TabPage item in tabControl.TabPages)
            {
                this.TranslateTabPage(root, item);
            }
        }
        /// <summary>
        /// Handles the top-level items; menu items recurse into their drop-downs in
        /// TranslateToolStripItem.
        /// </summary>
        public void TranslateToolStrip(ITranslationRoot root, ToolStrip toolStrip)
        {
            if (toolStrip == null)
            {
                return;
            }

            foreach (ToolStripItem item in toolStrip.Items)
            {
                this.TranslateToolStripItem(root, item);
            }
        }

        public void TranslateToolTip(ITranslationRoot root, ToolTip toolTip)
        {
            // A "[Value]" tag on the tooltip component skips every control it covers.
            if (IsValueTag(toolTip.Tag as string))
            {
                return;
            }

            // The tooltip component keeps its controls in a non-public "tools" or "_tools" field, read here by
            // reflection; if the field is absent nothing is translated.
            IDictionary tools = (ReadFieldValue(toolTip, "tools", true) ?? ReadFieldValue(toolTip, "_tools", true)) as IDictionary;

            if (tools == null)
            {
                return;
            }

            // Get keys to a variable to not have a "collection modified while enumerating" exception.
            foreach (object key in ToArray(tools.Keys))
            {
                // Skips keys that are not controls, controls without a name and controls tagged
                // "[Value]". A miss records the tooltip's current text as the default.
                if (key is Control c && !string.IsNullOrEmpty(c.Name) && !IsValueTag(c.Tag as string))
                {
                    string nameWithTooltipExtension = c.Name + ToolTipPrefix;
                    string translation = this.GetTranslationWithNull(nameWithTooltipExtension);

                    if (string.IsNullOrEmpty(translation))
                    {
                        AddTranslationError(root, nameWithTooltipExtension, toolTip.GetToolTip(c));
                    }
                    else
                    {
                        toolTip.SetToolTip(c, translation);
                    }
                }
            }
        }

        /// <summary>
        /// Translates one control the same way as TranslateControl, as its own virtual method that
        /// subclasses can override separately.
        /// </summary>
        public virtual void TranslateUserControlControl(ITranslationRoot root, UserControl parentUserControl, Control control)
        {
            if (control is ITranslateControl customControl)
            {
                customControl.Translate(root);
            }
            else if (this.CanTranslateControl(control))
            {
                string translation = this.GetControlTranslation(control);
                this.ApplyControlTranslation(root, translation, control);
            }
        }

        #region Protected and Internal methods

        /// <summary>
        /// Excludes null, unnamed and "[Value]"-tagged controls. It also excludes a label whose
        /// only data binding is on Text, since that text comes from data.
        /// </summary>
        internal static bool IsExcluded(Control control)
        {
            return
                control == null ||
                IsValueTag(control.Tag as string) ||
                string.IsNullOrEmpty(control.Name) ||
                (control is Label && control.DataBindings.Count == 1 && control.DataBindings[0].PropertyName == "Text");
        }

        /// <summary>
        /// With a null root the error is dropped silently, whereas AddTranslationErrorItem shows a
        /// message box in that case.
        /// </summary>
        protected static void AddTranslationError(ITranslationRoot root, string controlName, string defaultText)
        {
            root?.AddTranslationErrorItem(controlName, defaultText);
        }

        protected static void AddTranslationErrorItem(ITranslationRoot root, string name, string text)
        {
            if (root != null)
            {
                root.AddTranslationErrorItem(name, text);
            }
            else
            {
                MessageBox.Show(string.Format("Unable to translate: {0}/{1}", name, text));
            }
        }

        /// <summary>
        /// Exact "[Value]", ignoring case, marks a control whose text is data and must not be
        /// translated.
        /// </summary>
        protected static bool IsValueTag(string tag)
        {
            return tag != null && string.Equals(tag, "[Value]", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// ITranslateControl controls always qualify. Otherwise only named labels, buttons, check
        /// boxes, radio buttons, tab controls, group boxes and tab pages qualify. Buttons showing
        /// "..." or no text are turned away.
        /// </summary>
        protected virtual bool CanTranslateControl(Control control)
        {
            if (control is ITranslateControl)
            {
                return true;
            }

            if (control is FlowLayoutPanel || string.IsNullOrEmpty(control.Name))
            {
                return false;
            }

            if (control is Button button)
            {
                if (button.Text == BrowseText || string.IsNullOrEmpty(button.Text))
                {
                    return false;
                }
            }

            return control is Label ||
                control is Button ||
                control is CheckBox ||
                control is RadioButton ||
                control is TabControl || 
                control is GroupBox ||
                control is TabPage;
        }

        /// <summary>
        /// ApplyControlTranslation consults this method, so overriding it changes which controls
        /// get text written without changing which are looked up.
        /// </summary>
        protected virtual bool CanTranslateControlText(Control control)
        {
            return this.CanTranslateControl(control);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Same prefixes as GetPrefix except "lbl"; codes with these prefixes skip the exact-key
        /// lookup.
        /// </summary>
        private static bool IsAutomaticFallbackControlPrefix(string code)
        {
            return code.StartsWith("but", StringComparison.Ordinal)
                   || code.StartsWith("gb", StringComparison.Ordinal)
                   || code.StartsWith("chk", StringComparison.Ordinal)
                   || code.StartsWith("mnu", StringComparison.Ordinal)
                   || code.StartsWith("tp", StringComparison.Ordinal)
                   || code.StartsWith("pnl", StringComparison.Ordinal)
                   || code.StartsWith("col", StringComparison.Ordinal)
                   || code.StartsWith("rb", StringComparison.Ordinal);
        }

        /// <summary>
        /// Ordinal prefix test, so any name beginning "cb" is excluded, whatever follows.
        /// </summary>
        private static bool IsExcludedControlPrefix(string code)
        {
            return code.StartsWith("cb", StringComparison.Ordinal);
        }

        /// <summary>
        /// GetField with these flags finds public or non-public instance fields of the runtime
        /// type. A private field declared only on a base class is not found. When the field is
        /// missing, allowNull decides between returning null and throwing.
        /// </summary>
        private static object ReadFieldValue(object obj, string fieldName, bool allowNull)
        {
            ArgumentNullException.ThrowIfNull(obj);
            ArgumentNullException.ThrowIfNull(fieldName);

            Type type = obj.GetType();
            FieldInfo field = type.GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field == null)
            {
                if (allowNull)
                {
                    return null;
                }

                throw new ArgumentNullException($"Field '{fieldName}' does not exist in type '{type.Name}'");
            }

            return field.GetValue(obj);
        }

        /// <summary>
        /// Copies the keys into a new array, so the dictionary can change while the copy is
        /// enumerated; null gives an empty array.
        /// </summary>
        private static object[] ToArray(ICollection keys)
        {
            if (keys == null)
            {
                return Array.Empty<object>();
            }

            object[] array = new object[keys.Count];
            keys.CopyTo(array, 0);

            return array;
        }

        #endregion

        /// <summary>
        /// Replaces every occurrence of the exact lowercase "username", e.g. "usernameHint" becomes
        /// "UserNameHint"; other casings are left as they are.
        /// </summary>
        private static string TransformNameCasingForExceptions(string nameNoPrefix)
        {
            if (!string.IsNullOrEmpty(nameNoPrefix) && nameNoPrefix.Contains("username", StringComparison.Ordinal))
            {
                nameNoPrefix = nameNoPrefix.Replace("username", "UserName");
            }

            return nameNoPrefix;
        }

        /// <summary>
        /// Skips null, unnamed and "[Value]"-tagged pages; a miss records the page's current text.
        /// </summary>
        private void TranslateTabPage(ITranslationRoot root, TabPage item)
        {
            if (item == null || string.IsNullOrEmpty(item.Name) || IsValueTag(item.Tag as string))
            {
                return;
            }

            string text = this.GetTranslationWithNull(item.Name);
            if (string.IsNullOrEmpty(text))
            {
                AddTranslationError(root, item.Name, item.Text);
            }
            else
            {
                item.Text = text;
            }
        }

        private void TranslateToolStripItem(ITranslationRoot root, ToolStripItem item)
        {
            if (item is ToolStripSeparator ||
                string.IsNullOrEmpty(item.Name) ||
                IsValueTag(item.Tag as string))
            {
                return;
            }

            // An image-only button with text has that text looked up under its tooltip key and
            // written back to Text. If its Text is empty, nothing is looked up.
            if (item is ToolStripButton button)
            {
                if (button.DisplayStyle == ToolStripItemDisplayStyle.Image)
                {
                    if (!string.IsNullOrEmpty(button.Text))
                    {
                        string name = item.Name + ToolTipPrefix;
                        string translation = this.GetTranslationWithNull(name);

                        if (translation == null)
                        {
                            AddTranslationErrorItem(root, name, item.Text);
                        }
                        else
                        {
                            item.Text = translation;
                        }
                    }
                }
                else
                {
                    // Other buttons are looked up by name for Text.
                    string translation = this.GetTranslationWithNull(item.Name);

                    if (translation == null)
                    {
                        AddTranslationErrorItem(root, item.Name, item.Text);
                    }
                    else
                    {
                        item.Text = translation;
                    }

                    // The tooltip key is tried only when ToolTipText differs from the text
                    // translation, so a tooltip that already equals it is left as is.
                    if (item.ToolTipText != translation)
                    {
                        string toolTipTranslation = this.GetTranslationWithNull(item.Name + ToolTipPrefix);

                        if (toolTipTranslation == null)
                        {
                            AddTranslationErrorItem(root, item.Name + ToolTipPrefix, item.ToolTipText);
                        }
                        else
                        {
                            item.ToolTipText = toolTipTranslation;
                        }
                    }
                }
            }

            // Menu items get their own text and then recurse into every drop-down item. Tool strip
            // item types other than buttons and menu items are not translated.
            if (item is ToolStripMenuItem toolStripMenuItem)
            {
                string translation = this.GetTranslationWithNull(item.Name);

                if (translation == null)
                {
                    AddTranslationErrorItem(root, item.Name, item.Text);
                }
                else
                {
                    item.Text = translation;
                }

                foreach (ToolStripItem i in toolStripMenuItem.DropDownItems)
                {
                    this.TranslateToolStripItem(root, i);
                }
            }
        }

        #endregion
    }
}
