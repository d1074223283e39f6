/*
 * Gives C# code access to a Java load-player-stats result held as a JNI object handle. The
 * constructor passes that handle to the JavaObjWrapper base. Every accessor then makes one
 * InvokeCall on the base, reads the outcome as a System.IntPtr and wraps it in a new Status or
 * PlayerStatsObject. The class keeps no per-instance state of its own, only a class-name constant,
 * so nothing in it requires the accessors to be called in a set order. getStatus and
 * getPlayerStats pair a Java method name with its JNI signature, and the other accessors repeat
 * that call-and-wrap shape with other string pairs, some adding a one-element argument array.
 */
using System;

/// <summary>
/// Wraps a native Java result object by its JNI handle; each public method calls a Java method on
/// it and wraps the returned handle, either as Status or as PlayerStatsObject exposed through the
/// PlayerStats interface.
/// </summary>
public class LoadPlayerStatsResultObject : Google.Developers.JavaObjWrapper, LoadPlayerStatsResult, Result
{
	/// <summary>
	/// Java class name in JNI form: slashes separate the package parts and the dollar sign marks
	/// LoadPlayerStatsResult as a type nested inside Stats, which is the form JNI class lookups
	/// expect rather than the dotted source name.
	/// </summary>
	private const string LoadPlayerStatsResultClassName = "com/google/android/gms/games/stats/Stats$LoadPlayerStatsResult";

	/// <summary>
	/// Methods that return PlayerStats hand back the concrete PlayerStatsObject wrapper, so callers
	/// see only that interface and not the wrapper type.
	/// </summary>
	public PlayerStats __n4d739d267627337881007b75()
	{
		// The handle is not inspected before it is wrapped. Whatever InvokeCall returns, including
		// IntPtr.Zero, goes straight into the PlayerStatsObject constructor, so any failure
		// handling lies with the base call or that constructor.
		var o = InvokeCall<System.IntPtr>("Music", "(Landroid/os/Parcel;I)V");
		return new PlayerStatsObject(o);
	}

	public Status __n35a29bcaa486f5000be5e3aa()
	{
		// The third argument is an array holding one null element, not a null reference. It has
		// length 1, and that is the difference between this call shape and the two-string form
		// that getStatus uses.
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/common/api/Status", "NETWORK_ERROR", new object[] { null });
		return new Status(o);
	}

	public Status __ne4ebdb2e4e6c0856e99cad60()
	{
		// Two-string form with no argument array, the same shape as getStatus and getPlayerStats;
		// the result is read as a handle and wrapped as a Status.
		var o = InvokeCall<System.IntPtr>("Renderer", "getChurnProbability");
		return new Status(o);
	}

	public Status ʧ̩̃ˌ͖()
	{
		var o = InvokeCall<System.IntPtr>("SHOW BANNER VIEW", "CONTENTS_FILE_DESCRIPTOR", new object[] { null });
		return new Status(o);
	}

	public PlayerStats __n21af69547d3fb7d06ce2cbdc()
	{
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/common/api/Status", "sharedimg", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public PlayerStats getPlayerStats()
	{
		// In the descriptor, the empty parentheses mean the Java method takes no arguments, and
		// the L...; part names the object type it returns. The result therefore arrives as an
		// object reference, which the IntPtr type argument carries as a raw handle.
		var o = InvokeCall<System.IntPtr>("getPlayerStats", "()Lcom/google/android/gms/games/stats/PlayerStats;");
		// A new PlayerStatsObject is made on each call, so results of two separate calls are never
		// the same C# object by reference, even when the Java side hands back the same stats
		// object.
		return new PlayerStatsObject(o);
	}

	public Status __n9236cb15cfe9c19c3819f4ed()
	{
		var o = InvokeCall<System.IntPtr>("AdditionalShare", "getSpendPercentile", new object[] { null });
		return new Status(o);
	}

	public Status __nbda2999be5ac0856a8a9b84b()
	{
		var o = InvokeCall<System.IntPtr>("getAppId", "DIE_INFO");
		return new Status(o);
	}

	public Status ʎˑ̴ͩ͡()
	{
		var o = InvokeCall<System.IntPtr>("getStatusCode", "CANCELED", new object[] { null });
		return new Status(o);
	}

	public Status __n7069345be3fff5952e29dbc9()
	{
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/games/Games", "com/google/android/gms/common/api/Status", new object[] { null });
		return new Status(o);
	}

	public Status __n1523aa1ef8df7b4e999c3f10()
	{
		var o = InvokeCall<System.IntPtr>("Music", "registerConnectionCallbacks", new object[] { null });
		return new Status(o);
	}

	public PlayerStats __nc00bd6b406610c55a307e7d1()
	{
		var o = InvokeCall<System.IntPtr>("GET_MONEY", "()V", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public PlayerStats __nf512ae28053a56d787dbbc1e()
	{
		var o = InvokeCall<System.IntPtr>("Lcom/google/android/gms/games/GamesMetadata;", "com/google/android/gms/common/api/ResultCallback", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public Status getStatus()
	{
		// The descriptor names a no-argument Java method returning the Status class of the common
		// api package. Its handle is wrapped in the C# Status type, which shares that class's
		// simple name.
		var o = InvokeCall<System.IntPtr>("getStatus", "()Lcom/google/android/gms/common/api/Status;");
		return new Status(o);
	}

	public PlayerStats __nf7024283fd80fabeb341ebe2()
	{
		var o = InvokeCall<System.IntPtr>("{0},{1},{2},{3}, {4}, {5}, {6}, {7}", "(Lcom/google/android/gms/common/api/GoogleApiClient;I)V");
		return new PlayerStatsObject(o);
	}

	public Status __nb35e91e973e1738c8489fc2a()
	{
		// Status results in this class are built only from the handle InvokeCall returns; no
		// status code or message is read on the C# side before wrapping.
		var o = InvokeCall<System.IntPtr>("BIT_NUMBER", "INTERRUPTED", new object[] { null });
		return new Status(o);
	}

	public Status __n5615b7c5aa99ebdaf23f796f()
	{
		var o = InvokeCall<System.IntPtr>("CREATOR", "Player");
		return new Status(o);
	}

	public Status __n0b7690575e696917c99d8e40()
	{
		var o = InvokeCall<System.IntPtr>("isConnectionCallbacksRegistered", "Lcom/google/android/gms/games/snapshot/Snapshots;");
		return new Status(o);
	}

	public Status __n6ea54d3d705f644a2ad6e1d5()
	{
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/common/ConnectionResult", "{0} :: This tween's TO target should be a RectTransform, a Vector3 of (0,0,0) will be used instead", new object[] { null });
		return new Status(o);
	}

	public PlayerStats __n7cbdb2020c53a1e1fb116a31()
	{
		var o = InvokeCall<System.IntPtr>("(Landroid/app/Activity;I)V", "Death", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public PlayerStats __ne8372ae5fd9e775d74737b53()
	{
		var o = InvokeCall<System.IntPtr>("getSettingsIntent", "registerConnectionCallbacks", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public Status __n0782eb283f0bf7e10691d96f()
	{
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/games/Games", "NonSkippable Video opened");
		return new Status(o);
	}

	public PlayerStats ˑ̷̠͠ː()
	{
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/common/ConnectionResult", "com/google/android/gms/common/api/Status", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public Status __n538c9bfc0adb1db2fe48c14d()
	{
		var o = InvokeCall<System.IntPtr>("(Lcom/google/android/gms/common/api/GoogleApiClient;Landroid/view/View;)V", "INVALID_ACCOUNT", new object[] { null });
		return new Status(o);
	}

	public PlayerStats __n1546ef01a36f5f14344a7593()
	{
		var o = InvokeCall<System.IntPtr>("()F", "getResolution");
		return new PlayerStatsObject(o);
	}

	public PlayerStats ʧʱʽʼ͎()
	{
		var o = InvokeCall<System.IntPtr>("setResultCallback", "Combo");
		return new PlayerStatsObject(o);
	}

	/// <summary>
	/// The handle is passed to the base unchanged, and this class sets it nowhere else. Every
	/// accessor reaches the Java object only through the base's InvokeCall, so the handle given
	/// here decides which Java result all of them read.
	/// </summary>
	public LoadPlayerStatsResultObject(System.IntPtr jobj) : base(jobj)
	{
	}

	public PlayerStats __n1981dcb13762f47c19f1c01c()
	{
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/common/ConnectionResult", "()Lcom/google/android/gms/common/api/Status;", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public Status __n48677383fe0f4341f285eb18()
	{
		var o = InvokeCall<System.IntPtr>("hashCode", "Interstitial opened");
		return new Status(o);
	}

	public PlayerStats __nf2b5577bd349e33cb018770b()
	{
		var o = InvokeCall<System.IntPtr>("getStatusMessage", "getLooper");
		return new PlayerStatsObject(o);
	}

	public PlayerStats __naf84295500f9e18af8f57581()
	{
		var o = InvokeCall<System.IntPtr>("Leaderboards", "registerConnectionFailedListener", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public PlayerStats __nf4f26c34fafe8de4b26f72e9()
	{
		var o = InvokeCall<System.IntPtr>("isCanceled", "com/google/android/gms/common/ConnectionResult");
		return new PlayerStatsObject(o);
	}

	public PlayerStats __n91df21f1743ec11dc22b3f62()
	{
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/common/api/Status", "Lcom/google/android/gms/games/Notifications;", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public Status ʹʛͧʹ̲()
	{
		// Like every accessor here, this makes exactly one InvokeCall and one wrapper allocation.
		// Nothing is cached, so repeated calls repeat the call into Java.
		var o = InvokeCall<System.IntPtr>("()F", "com/google/android/gms/common/ConnectionResult", new object[] { null });
		return new Status(o);
	}

	public PlayerStats __n603ea8067b797f4d206c6b75()
	{
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/common/api/Status", "()Z");
		return new PlayerStatsObject(o);
	}

	public PlayerStats __n9e405b977d3ca7400bb42b73()
	{
		var o = InvokeCall<System.IntPtr>("sharedimg", "com/google/android/gms/common/ConnectionResult");
		return new PlayerStatsObject(o);
	}

	public PlayerStats __nb18c8011a3c1d75894faf605()
	{
		var o = InvokeCall<System.IntPtr>("()Z", "TweenVolume needs an AudioSource to work with");
		return new PlayerStatsObject(o);
	}

	public Status __n42dbf2f6211aae573e74444b()
	{
		var o = InvokeCall<System.IntPtr>("(Lcom/google/android/gms/common/api/GoogleApiClient;)Ljava/lang/String;", "(Landroid/os/Parcel;I)V", new object[] { null });
		return new Status(o);
	}

	public Status __n9c482ee281767e0d4acd2265()
	{
		var o = InvokeCall<System.IntPtr>("Lcom/google/android/gms/common/api/Api;", "reconnect");
		return new Status(o);
	}

	public Status __ne349457e4acafeca25d9afa3()
	{
		var o = InvokeCall<System.IntPtr>("SOCIAL_LINKS", "getConnectionResult", new object[] { null });
		return new Status(o);
	}

	public PlayerStats __n1248644b23ba371dddc78216()
	{
		var o = InvokeCall<System.IntPtr>(" MB", "LICENSE_CHECK_FAILED");
		return new PlayerStatsObject(o);
	}

	public PlayerStats __nf92e5f0907ffde039b9ea5bc()
	{
		var o = InvokeCall<System.IntPtr>("isSuccess", "com.google.android.gms.common.api.PendingResult");
		return new PlayerStatsObject(o);
	}

	public PlayerStats __n241c0a68002bad716b9fc511()
	{
		var o = InvokeCall<System.IntPtr>("hasResolution", "com/google/android/gms/common/ConnectionResult");
		return new PlayerStatsObject(o);
	}

	public PlayerStats ˍʚʨʌ͙()
	{
		var o = InvokeCall<System.IntPtr>("NonSkippable Video loaded", "Landroid/os/Parcelable$Creator;");
		return new PlayerStatsObject(o);
	}

	public Status __nae0677ad57048f4b507445f0()
	{
		var o = InvokeCall<System.IntPtr>("()Ljava/lang/String;", "LEVEL_NUMBER");
		return new Status(o);
	}

	public PlayerStats __n999d562fbf5e22316fb883af()
	{
		var o = InvokeCall<System.IntPtr>("SHOW BANNER", "com/google/android/gms/common/ConnectionResult", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public PlayerStats __n5215ef5008bc9693908ff076()
	{
		var o = InvokeCall<System.IntPtr>("HIDE BANNER VIEW", "()F", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public PlayerStats __n4e0c642afa267c18d5f476de()
	{
		// The one-element array is built fresh on each call, so no argument array is shared
		// between calls or threads.
		var o = InvokeCall<System.IntPtr>("Interstitial failed", " ", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public Status __nd0ef952b38a2a40964dfc172()
	{
		var o = InvokeCall<System.IntPtr>("SOCIAL", "setResultCallback");
		return new Status(o);
	}

	public PlayerStats __ncf988f85f2e98a9fa8a4204d()
	{
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/games/Games", "()V");
		return new PlayerStatsObject(o);
	}

	public PlayerStats ʟʕ͔͊͢()
	{
		var o = InvokeCall<System.IntPtr>("hashCode", "Interstitial failed to load", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public Status __n5010655f3ad06a6a629e7553()
	{
		// The result is wrapped as Status; as elsewhere, a zero handle is not filtered out here
		// and reaches the Status constructor unchanged.
		var o = InvokeCall<System.IntPtr>("()F", "disconnect", new object[] { null });
		return new Status(o);
	}

	public Status __n1597f331cb3e771bb8585c81()
	{
		var o = InvokeCall<System.IntPtr>("(Ljava/lang/Object;)Z", "()V", new object[] { null });
		return new Status(o);
	}

	public Status __nc54d45dfd4b0d55353383081()
	{
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/common/api/Status", "disconnect", new object[] { null });
		return new Status(o);
	}

	public PlayerStats __nc8cfae0edee5ea62d39c87d8()
	{
		var o = InvokeCall<System.IntPtr>("newInt", "com/google/android/gms/games/Games$BaseGamesApiMethodImpl", new object[] { null });
		return new PlayerStatsObject(o);
	}

	public Status __nd9c4c4f00d63b67814d82fc4()
	{
		var o = InvokeCall<System.IntPtr>("Notifications", "SOCIAL_LINKS", new object[] { null });
		return new Status(o);
	}

	public Status __n90118a0695775c4e35f91b8f()
	{
		var o = InvokeCall<System.IntPtr>("com/google/android/gms/common/api/Status", "GAME_TYPE", new object[] { null });
		// Each call builds its own Status around the returned handle, so a caller that keeps
		// several results holds several wrappers, one per call.
		return new Status(o);
	}
}
