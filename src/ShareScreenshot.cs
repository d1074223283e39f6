/*
 * Captures the whole screen once the current frame has rendered, saves it as a PNG in the app's
 * temporary cache folder and passes that file, a fixed subject and a chosen body text to
 * NativeShare. Each public entry method follows the same two steps. It compares I2 Localization's
 * CurrentLanguage with one fixed string, storing englishText on a match and defaultText otherwise
 * into shareText, then starts the TakeScreenshotAndShare coroutine. shareText is the only state
 * passed from caller to coroutine. It is read only after the end-of-frame wait, so two entry calls
 * in the same frame both share whichever text was stored last.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System;
using System.IO;
using System.Collections;


public class ShareScreenshot : MonoBehaviour
{
	/// <summary>
	/// FormerlySerializedAs lets Unity load inspector values saved under the field names ema and
	/// emb, so renaming did not lose them; Multiline makes the inspector show a multi-line text
	/// box.
	/// </summary>
	[Multiline, FormerlySerializedAs("ema")]
	public string defaultText;
	[Multiline, FormerlySerializedAs("emb")]
	public string englishText;

	/// <summary>
	/// Written by every public entry method just before the coroutine starts, and read by
	/// TakeScreenshotAndShare when it calls SetText after its frame-end wait.
	/// </summary>
	private string shareText;

	/// <summary>
	/// shareText must be set before the coroutine starts; the coroutine reads the field rather than
	/// receiving a copy, so whatever value it holds at the end of the frame is shared.
	/// </summary>
	public void eme ()
	{

		// The match is an exact ordinal string comparison against the language name; no other
		// language maps to englishText here.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "icon")
			shareText = englishText;
		
		else
			shareText = defaultText;
		
		// StartCoroutine returns at the coroutine's first yield, so this method finishes before
		// any pixels are read; capture, file write and share all happen at the end of the current
		// frame.
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void emg ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "BitCollider") {

			// The assignment copies whatever the inspector holds, so an empty or null englishText
			// is passed on to SetText unchanged; nothing here falls back to defaultText.
			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void ʩʑˀʔʘ ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Interstitial clicked")
			shareText = englishText;
		
		else
			shareText = defaultText;
		
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void emh ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Show") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void emj ()
	{

		// eml and eod compare against this same literal, so the three methods pick the same text
		// for any current language.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "com/google/android/gms/common/ConnectionResult") {

			shareText = englishText;

		} else {

			shareText = defaultText;

		}

		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void emk ()
	{

		// eoz uses the identical comparison string, so emk and eoz always store the same value in
		// shareText.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "FPSMin") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void ʱ̷ʶ͚̾ ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Interstitial failed to load")
			shareText = englishText;
		else
			shareText = defaultText;
		
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eml ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "com/google/android/gms/common/ConnectionResult")
			shareText = englishText;
		else
			shareText = defaultText;
		
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void emn ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Interstitial loaded") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void emp ()
	{

		// ˀ̙ʭ̔͟ compares against the same string, so both methods give identical results.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "hashCode") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void emq ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == " MB") {

			shareText = englishText;

		} else {

			shareText = defaultText;
		}

		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void ems ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "SOCIAL_LINKS") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void emt ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "CACHE INTERSTITIAL") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void emv ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "isCanceled") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void ˉͷͽ̈́ʲ ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Death") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void emw ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "dump") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void ˀ̙ʭ̔͟ ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "hashCode") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void ena ()
	{

		// ʷ̷ͭͰͱ checks this same literal and otherwise does the same thing.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "()F") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	private IEnumerator TakeScreenshotAndShare ()
	{
		// ReadPixels copies from the current render target, and only after WaitForEndOfFrame does
		// it hold the finished frame, including UI. Reading earlier in the frame could capture a
		// partly drawn image.
		yield return new WaitForEndOfFrame ();

		// The texture matches the screen size in pixels, with no alpha channel (RGB24) and no
		// mipmaps (false). For example, a 1080×1920 screen gives a texture of 1080×1920 three-byte
		// pixels.
		var texture = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);

		// The source rectangle starts at 0,0 and spans the whole screen, and it is written at 0,0
		// in the texture. Because the sizes match, every pixel is filled and none are cut off.
		texture.ReadPixels (new UnityEngine.Rect (0, 0, Screen.width, Screen.height), 0, 0);
		texture.Apply ();

		// With integer arguments, Random.Range excludes the upper bound, so filerandom runs from 0
		// to 1499. Drawing the same number again overwrites an earlier file of that name.
		int filerandom = UnityEngine.Random.Range (0, 1500);

		// For example, filerandom 42 gives a file named sharedimg42.png in temporaryCachePath.
		// Nothing in this class deletes these files, so at most 1500 distinct names can pile up
		// there.
		string path = Path.Combine (Application.temporaryCachePath, "sharedimg" + filerandom + ".png");
		// The PNG is encoded and written synchronously on the main thread. If the write throws,
		// the coroutine stops here, and both the texture destroy and the share call are skipped.
		File.WriteAllBytes (path, texture.EncodeToPNG ());
		// The texture is destroyed once its bytes are on disk, because Texture2D holds native
		// memory that garbage collection does not free. The share call needs only the path.
		Destroy (texture);
		// The subject is a fixed literal and not localized; only the body text follows the
		// language chosen by the caller.
		new NativeShare ().AddFile (path).SetSubject ("Subject goes here").SetText (shareText).Share ();
	}

	public void ʖ͌͢ʔʜ ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "0.00") {

			shareText = englishText;

		} else {

			shareText = defaultText;
		}

		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void ʝ̹̬ʻ͝ ()
	{

		// Έʘ͖͒̔ compares against the same literal, so the two methods are interchangeable.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "()Z") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void ʠ̯̠ʋ̺ ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "X6") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eni ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "()I") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void enj ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "API") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void enl ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == ":") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void enn ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Ads") {

			shareText = englishText;

		} else {

			shareText = defaultText;
		}

		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eno ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Username") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void enp ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "RATE_US") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void ʮ̲͓͂ˍ ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "com/google/android/gms/games/Games") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void enr ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "CONTENTS_FILE_DESCRIPTOR") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void Έʘ͖͒̔ ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "()Z") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void ʣͮ́ˑ̜ ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "SHARE_GAME_MENU") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void enw ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Combo") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void enx ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "(Lcom/google/android/gms/common/api/GoogleApiClient;)Lcom/google/android/gms/common/api/PendingResult;") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eob ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Rewarded Video loaded") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eoc ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "HIDE BANNER") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eod ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "com/google/android/gms/common/ConnectionResult") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	/// <summary>
	/// Picks englishText when the interface language is named "English", defaultText for any other
	/// language. The comparison is exact and case-sensitive, so a differently spelled language name
	/// falls to defaultText.
	/// </summary>
	public void Screenshot ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "English") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		// The coroutine starts whichever branch ran; the language check affects only the body
		// text, never whether a screenshot is taken.
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eof ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "isConnectionFailedListenerRegistered") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eog ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "getResolution") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eol ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "{0} :: This tween's target and TO target are not of the same type. Please reassign the values") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eon ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Lcom/google/android/gms/games/Notifications;") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eop ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "Lcom/google/android/gms/games/GamesMetadata;") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eos ()
	{

		// This comparison string is the same literal that TakeScreenshotAndShare passes to
		// SetSubject.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "Subject goes here") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eot ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "getConnectionResult") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void ʷ̷ͭͰͱ ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "()F") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eow ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "cancel") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eox ()
	{

		if (I2.Loc.LocalizationManager.CurrentLanguage == "getSpendPercentile") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}

	public void eoz ()
	{

		// Same comparison as emk, so this method sets shareText exactly as emk does before
		// starting the coroutine.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "FPSMin") {

			shareText = englishText;
		} else {

			shareText = defaultText;
		}
		StartCoroutine (TakeScreenshotAndShare ());
	}
}
