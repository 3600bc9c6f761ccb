// Stand-in for PlayerPrefsX, the add-on script that keeps more types in PlayerPrefs: GetColor
// reads a colour saved as "r,g,b,a" under its key; a missing or unreadable key gives clear black.
using System.Globalization;
using UnityEngine;

public class PlayerPrefsX {
	public static Color GetColor (string key) {
		string[] parts = PlayerPrefs.GetString (key).Split (',');
		var values = new float[4];
		for (int i = 0; i < 4; i++) {
			if (parts.Length != 4 || !float.TryParse (parts [i], NumberStyles.Float, CultureInfo.InvariantCulture, out values [i])) {
				return new Color (0, 0, 0, 0);
			}
		}
		return new Color (values [0], values [1], values [2], values [3]);
	}
}
