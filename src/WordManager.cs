using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by key, read from the words resource: a header line, then one line per text,
/// its key and its text separated by a tab. A key with no text gives the key itself.
/// </summary>
public class WordManager
{
	public const string RES_TEXT_WORDS = "words";

	private Dictionary<string, string> words = new Dictionary<string, string> ();

	public WordManager ()
	{
		TextAsset text = Resources.Load (RES_TEXT_WORDS, typeof(TextAsset)) as TextAsset;
		string[] lineArray = text.text.Split ('\n');
		for (int i = 1; i < lineArray.Length; i++) {
			string[] contentArray = lineArray [i].TrimEnd ('\r').Split ('\t');
			if (contentArray.Length >= 2) {
				words [contentArray [0]] = contentArray [1];
			}
		}
	}

	public string GetWord (string key)
	{
		string word;
		if (words.TryGetValue (key, out word)) {
			return word;
		}
		return key;
	}
}
