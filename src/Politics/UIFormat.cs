/*
 * Lays out a sentence as rows of text and image elements. Set splits on whitespace and turns
 * tokens starting with $ into icons or the supplied value. It starts a new row whenever the
 * running width reaches the container width. Texts collects the created word and value elements so
 * SetFont can restyle them. Remove and Split are static helpers that strip or isolate the same $
 * tokens.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using System;

namespace Politics
{
	public class UIFormat : MonoBehaviour
	{
		public RectTransform Vertical;
		public GameObject Line, Text, Image;
		public RectOffset LinePadding;
		public Text ExampleText;

		[NonSerialized] private string[] words;
		[NonSerialized] private List<Text> Texts;

		internal void Set ( string text )
		{
			Set(text, string.Empty);
		}

		internal void Set ( string text, string value )
		{
			// Texts is recreated before Reset clears it. Unity destroys the old rows only at the
			// end of the frame.
			Texts = new List<Text>();
			Reset();
			words = Regex.Split(text, "\\s");
			GameObject g = null;
			float totalWidth = 0, currentWidth = 0;
			string spaceCorrect = string.Empty;
			float width = Vertical.sizeDelta.x;
			float hSpacing = Line.GetComponent<HorizontalLayoutGroup>().spacing;
			RectTransform currentLine = Instantiate(Line, Vertical, false).GetComponent<RectTransform>();
			foreach (string word in words) {
				GameObject icon = null;
				// Markup: $c is the country territory, $iA.B is sprite B of icon group A, $p
				// followed by digits is a party's sprite by ID, and $x is the value argument. Any
				// other letter gives the default icon.
				if (word.Length > 0 && word[0] == '$' && word.Length > 1) {
					int space = 2;
					string number = string.Empty;
					string second = string.Empty;
					switch (word[1]) {
					case 'c':
						g = Instantiate(Image, currentLine, false);
						g.GetComponent<Image>().sprite = Instance.Country.Data.Territory;
						currentWidth = 50 + hSpacing * 2;
						break;
					case 'i':
						// For "$i12.3," the digits before the dot give number "12" and those after
						// give second "3", so the sprite is UI.Sprite(12, 3).
						while (word.Length > space) {
							if (char.IsDigit(word[space])) {
								number += word[space];
								space ++;
							}
							else {
								break;
							}
						}
						if (word[space] == '.') {
							space ++;
							while (word.Length > space) {
								if (char.IsDigit(word[space])) {
									second += word[space];
									space ++;
								}
								else {
									break;
								}
							}
						}
						g = Instantiate(Image, currentLine, false);
						g.GetComponent<Image>().sprite = UI.Sprite(int.Parse(number), int.Parse(second));
						currentWidth = 50 + hSpacing * 2;
						// A trailing comma adds a separate ", " text. The icon is kept in icon so
						// that a wrap moves both to the next row.
						if (word.Last() == ',') {
							icon = g;
							g = Instantiate(Text, currentLine, false);
							g.GetComponent<Text>().text = ", ";
							if (ExampleText != null) {
								ReplaceStyle(g.GetComponent<Text>());
							}
							currentWidth += hSpacing + 5;
						}
						break;
					case 'p':
						// Every digit after the second character is collected, wherever it sits.
						// For example, "$p4," yields "4".
						while (word.Length > space) {
							if (char.IsDigit(word[space])) {
								second +=  word[space];
							}
							space ++;
						}
						g = Instantiate(Image, currentLine, false);
						if (Instance.Country.Parties.Any(x => x.ID == int.Parse(second))) {
							g.GetComponent<Image>().sprite = Instance.Country.Parties.Find(x => x.ID == int.Parse(second)).ColorData.Party;
						}
						else {
							g.GetComponent<Image>().sprite = UI.Sprite(0, 0);
						}
						currentWidth = 50 + hSpacing * 2;
						break;
					case 'x':
						g = Instantiate(Text, currentLine, false);
						g.GetComponent<Text>().text = value;
						Texts.Add(g.GetComponent<Text>());
						if (ExampleText != null) {
							ReplaceStyle(g.GetComponent<Text>());
						}
						currentWidth = g.GetComponent<Text>().preferredWidth + hSpacing;
						break;
					default:
						g = Instantiate(Image, currentLine, false);
						g.GetComponent<Image>().sprite = UI.Sprite(0, 0);
						currentWidth = 50 + hSpacing * 2;
						break;
					}
				}
				else {
					g = Instantiate(Text, currentLine, false);
					g.GetComponent<Text>().text = spaceCorrect + word;
					Texts.Add(g.GetComponent<Text>());
					if (ExampleText != null) {
						ReplaceStyle(g.GetComponent<Text>());
					}
					currentWidth = g.GetComponent<Text>().preferredWidth + hSpacing;
				}
				// Image elements count as 50 plus two spacings. For example, with width 300, words
				// of 120 and 150 sum to 270 and stay on the row. A third word of 60 reaches 330,
				// opens a new row and restarts the total at 60.
				totalWidth += currentWidth;
				if (totalWidth >= width) {
					currentLine = Instantiate(Line, Vertical, false).GetComponent<RectTransform>();
					currentLine.GetComponent<HorizontalLayoutGroup>().padding.top = LinePadding.top;
					currentLine.GetComponent<HorizontalLayoutGroup>().padding.bottom = LinePadding.bottom;
					// The overflowing element, with the icon before its comma, is reparented, so the
					// previous row never exceeds the width by more than it.
					if (icon != null) { icon.transform.SetParent(currentLine); }
					g.transform.SetParent(currentLine);
					totalWidth = currentWidth;
				}
			}
		}

		internal void SetFont ()
		{
			foreach (Text text in Texts) {
				// Only elements added to Texts change, so the ", " pieces after icons keep their
				// font.
				text.font = Language.Bold;
			}
		}

		internal void Reset ()
		{
			Texts.Clear();
			foreach (Transform line in Vertical) {
				Destroy(line.gameObject);
			}
		}

		internal void ReplaceStyle ( Text a )
		{
			a.font = ExampleText.font;
			a.fontSize = ExampleText.fontSize;
			a.color = ExampleText.color;
		}

		internal static string Remove ( string text )
		{
			// For example, "Vote $p3 now" becomes "Vote now ", with a trailing space.
			string[] words = Regex.Split(text, "\\s");
			string removed = string.Empty;
			foreach (string word in words) {
				if (word.Length > 0 && word[0] != '$') {
					removed += word + " ";
				}
			}
			return removed;
		}

		internal static string[] Split ( string text )
		{
			// Consecutive plain words are joined with trailing spaces and each $ token stands
			// alone. For example, "Vote for $p3 today" gives "Vote for ", "$p3", "today ".
			string[] words = Regex.Split(text, "\\s");
			List<string> parts = new List<string>();
			string plain = string.Empty;
			foreach (string word in words) {
				if (word.Length == 0) {
					continue;
				}
				if (word[0] == '$') {
					if (plain != string.Empty) {
						parts.Add(plain);
						plain = string.Empty;
					}
					parts.Add(word);
				}
				else {
					plain += word + " ";
				}
			}
			if (plain != string.Empty) {
				parts.Add(plain);
			}
			return parts.ToArray();
		}
	}

	public static class FormatExtension
	{
		internal static void Format ( this Text text, string a )
		{
			// A $ prefix and the next character are stripped. a selects bold, b selects italic,
			// and any other letter only strips. Plain strings leave the current fontStyle
			// unchanged.
			if (a[0] == '$') {
				if (a[1] == 'a') {
					text.fontStyle = FontStyle.Bold;
				}
				if (a[1] == 'b') {
					text.fontStyle = FontStyle.Italic;
				}
				a = a.Remove(0, 2);
			}
			text.text = a;
		}
	}
}
