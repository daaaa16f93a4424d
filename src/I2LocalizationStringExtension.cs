/*
 * Fills Text components with translated terms, substituting {[NAME]} placeholders. All overloads
 * end in the dictionary form.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// Sets texts to translated terms, with each {[NAME]} replaced by its parameter value.
/// </summary>
public static class I2LocalizationStringExtension
{
    public static string GetLocalizedString(string term) => LocalizationManager.GetTranslation(term);

    public static void SetLocalizedTerm(this Text text, string term)
    {
        text.SetLocalizedTerm(term, new Dictionary<string, object>());
    }

    public static void SetLocalizedTerm(this Text text, string term, string name, object value)
    {
        text.SetLocalizedTerm(term, new Dictionary<string, object> { { name, value } });
    }

    public static void SetLocalizedTerm(this Text text, string term, Dictionary<string, object> parameters)
    {
        string s = GetLocalizedString(term);
        foreach (var p in parameters)
        {
            // Each value is turned into text with ToString, so a null value throws. An unknown
            // term gives a null translation, which throws here or leaves the text null when there
            // are no parameters.
            s = s.Replace("{[" + p.Key + "]}", p.Value.ToString());
        }
        text.text = s;
    }
}
