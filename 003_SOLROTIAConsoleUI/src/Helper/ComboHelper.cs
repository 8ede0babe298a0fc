/*
 * Fills DevExpress ComboBoxEdit controls with typed values by wrapping each one in a pair whose
 * ToString is the display text. GetValue and SetValue unwrap and locate those pairs, and the enum
 * helpers build the items from every enum member minus exclusions. An AllValue entry can be
 * inserted at the top and reads back as default through GetValue.
 */
using SOLROTIA.Console.Common.Business.Helper;
using DevExpress.XtraEditors;
using SOLROTIA.Console.UI.Models.ComboBox;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLROTIA.Console.UI.Helper;

public static class ComboHelper
{

    /// <summary>
    /// Equality and hashing use only Value, so two items with different text but the same value are
    /// treated as equal.
    /// </summary>
    private class ComboKeyValuePair<T>
    {
        public ComboKeyValuePair(string text, T value)
        {
            Text = text;
            Value = value;
        }

        public T Value { get; }
        private string Text { get; }

        public override bool Equals(object obj)
        {
            // A bare T is also accepted, compared with Value.Equals.
            if (obj is T)
            {
                return Value.Equals(obj);
            }

            if (obj is ComboKeyValuePair<T> pair)
            {
                return EqualityComparer<T>.Default.Equals(Value, pair.Value);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The constant offset keeps the hash consistent with Equals, since both depend only on
            // Value.
            return -1937169414 + EqualityComparer<T>.Default.GetHashCode(Value);
        }

        public override string ToString()
        {
            return Text;
        }
    }

    // KeyValuePairs are not shown in XtraEditors
    public static void FillCombo<T>(this ComboBoxEdit combo, params (T, string)[] values)
    {
        // The params array is forwarded as a sequence so that both overloads share one
        // implementation.
        FillCombo(combo, (IEnumerable<(T, string)>)values);
    }

    public static void FillCombo<T>(this ComboBoxEdit combo, IEnumerable<(T, string)> values)
    {
        // Items are appended after any that are already present; the list is not cleared first.
        combo.Properties.Items.AddRange(
            values.Select(v => new ComboKeyValuePair<T>(v.Item2, v.Item1)).ToArray()
            );
    }

    public static void FillEnumCombo<T>(this ComboBoxEdit combo, T defaultValue = default, params T[] excludedValues) where T : Enum
    {
        // Passing no exclusions gives an empty array, so every member of the enum is kept.
        T[] values = FilterValues(excludedValues);

        InternalFillEnumCombo(combo, values);
        // The raw enum value is assigned, not a wrapped pair.
        combo.SelectedItem = defaultValue;
    }

    public static void AddAllValue(ComboBoxEdit combo, object allValue = null)
    {
        // Index 0 puts the All entry ahead of all existing items.
        combo.Properties.Items.Insert(0, new AllValue(allValue));
    }

    public static T GetValue<T>(this ComboBoxEdit combo)
    {
        // Returns default(T) when the edit value is an AllValue, free text or a pair of a
        // different type.
        if (combo.EditValue is ComboKeyValuePair<T> pair)
        {
            return pair.Value;
        }

        return default;
    }

    public static void SetValue<T>(this ComboBoxEdit combo, T value)
    {
        for (var i = 0; i < combo.Properties.Items.Count; i++)
        {
            // The first item whose value matches wins, and its index becomes the selection.
            if (combo.Properties.Items[i] is ComboKeyValuePair<T> pair && EqualityComparer<T>.Default.Equals(pair.Value, value))
            {
                combo.SelectedIndex = i;
                return;
            }
        }

        // With no match, a raw value is written only when the editor allows typing; otherwise the
        // selection stays unchanged.
        if (combo.Properties.TextEditStyle == DevExpress.XtraEditors.Controls.TextEditStyles.Standard)
            combo.EditValue = value;
    }

    private static T[] FilterValues<T>(T[] excludedValues = null) where T : Enum
    {
        // Enum.GetValues lists one entry per name, so aliases that share a number appear more than
        // once here.
        return ((T[])Enum.GetValues(typeof(T)))
            .Where(v => excludedValues == null || !excludedValues.Any(e => EqualityComparer<T>.Default.Equals(e, v)))
            .ToArray();
    }

    private static void InternalFillEnumCombo<T>(ComboBoxEdit combo, T[] values) where T : Enum
    {
        combo.Properties.Items.AddRange(
            values
            .Distinct()
            .Select(value => new ComboKeyValuePair<T>(GetDescription(value), value))
            .ToList()
        );

        static string GetDescription(T value)
        {
            var description = TranslationHelper.GetEnumText(value);

            // Falls back to the member name when the translation is null, empty or whitespace.
            if (!string.IsNullOrWhiteSpace(description))
            {
                return description;
            }

            return value.ToString();
        }
    }
}
