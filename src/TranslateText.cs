/*
 * Fills the sibling Text with its key's text from the scene's TranslationsManager, with the first
 * letter capitalized when so set, then passes it through each visitor in the order added. The text
 * is rebuilt on enable, on every AddVisitor and on ForceRefresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Common.Managers;

/// <summary>
/// Shows the translation of its key on the Text beside it, transformed, then passed through each
/// visitor in turn.
/// </summary>
[RequireComponent(typeof(Text))]
public class TranslateText : MonoBehaviour
{
    public enum TransformationMode { NONE, FIRST_LETTER_UPPER }

    public string translationKey;
    public string defaultText = "";
    public TransformationMode transformation;

    /// <summary>
    /// Visitors are kept across refreshes, so each refresh reapplies all of them to freshly fetched
    /// text, not to the last output.
    /// </summary>
    private List<Func<string, string>> visitors = new List<Func<string, string>>();

    private void OnEnable()
    {
        ForceRefresh();
    }

    public void AddVisitor(Func<string, string> visitor)
    {
        visitors.Add(visitor);
        ForceRefresh();
    }

    public void ForceRefresh()
    {
        string text = Manager.Get<TranslationsManager>().GetText(translationKey, defaultText);
        if (transformation == TransformationMode.FIRST_LETTER_UPPER)
            text = text.FirstLetterUpper();
        foreach (Func<string, string> visitor in visitors)
            text = visitor(text);
        GetComponent<Text>().text = text;
    }
}
