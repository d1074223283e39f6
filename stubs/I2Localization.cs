// Stand-in for I2 Localization (I2.Loc): small working replacement written from what src/ calls.
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		public static string CurrentLanguage = "English";

		internal static void Reset() => CurrentLanguage = "English";
	}

	// No translation tables ship with the game, so a term's text is the term itself.
	public class Localize : MonoBehaviour
	{
		string term;

		public void SetTerm(string term)
		{
			this.term = term;
		}

		public void OnLocalize(bool Force = false)
		{
			GetComponent<Text>().text = term;
		}
	}
}
