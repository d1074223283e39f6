/*
 * Runs a collectible pickup. Unity calls OnTriggerEnter when another collider enters this object's
 * trigger, and a collider tagged PlayerCoins sets off the pickup. The pickup disables this
 * object's collider, plays the shared tweenScale animation, and registers a finish callback that
 * rewinds the tween, deactivates the object and re-enables its collider for the next use. It also
 * adds a coin through GameUI, plays a clip through GlobalManager's audio manager and saves data.
 * The numbered OnTriggerEnter methods repeat this sequence with other tags, clips, collider flags
 * and counters, and Level is a serializable record of level settings.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CoinTrigger : MonoBehaviour {
    /// <summary>
    /// Assigned outside this script; each pickup method clears and refills its onFinished list, so
    /// any callback added elsewhere is dropped on the next pickup.
    /// </summary>
    public TweenScale tweenScale;

	/// <summary>
	/// Same pickup sequence as OnTriggerEnter, keyed to a different tag and clip index, with its
	/// own collider settings before and after the tween.
	/// </summary>
	void OnTriggerEnter1( Collider other ) {
		if ( other.tag == "toString" ) {
			// Hide Item
            Collider coll = GetComponent<Collider>();
            tweenScale.onFinished.Clear();
            coll.enabled = true;
            tweenScale.onFinished.Add(new EventDelegate(delegate ()
            {
                this.tweenScale.ResetToBeginning();
                this.gameObject.SetActive(true);
                coll.enabled = true;
            }));

            tweenScale.PlayForward();

            GameUI.instance.AddCoin();

            GlobalManager.instance.audioManager.PlayLevelSound(GlobalManager.instance.audioManager.audioClips[8], 1798, 416);
            GlobalManager.instance.varManager.SaveData();
		}
	}

	/// <summary>
	/// Name matches Unity's 3D trigger message, so it runs when a Collider enters this object's
	/// trigger collider.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		// Only colliders tagged PlayerCoins count; any other contact with the trigger does
		// nothing.
		if ( other.tag == "PlayerCoins" )
		{
            // Hide Item
            Collider collider = GetComponent<Collider>();
            // Clearing before Add keeps exactly one finish callback on a reused object; without
            // it, each pickup would stack another callback and all of them would run when the
            // tween ends.
            tweenScale.onFinished.Clear();
            // Turned off at once, so another trigger entry cannot pay out a second coin while the
            // shrink tween is still playing.
            collider.enabled = false;
            // The anonymous delegate captures this collider local and this component, and it runs
            // only when the tween reaches its end.
            tweenScale.onFinished.Add(new EventDelegate(delegate ()
            {
                // Rewinding first means the next PlayForward starts again from the tween's
                // beginning value rather than its end.
                this.tweenScale.ResetToBeginning();
                this.gameObject.SetActive(false);
                // Re-enabled after the object is deactivated, so the collider is ready once the
                // object is activated again, and no trigger can fire while it is inactive.
                collider.enabled = true;
            }));

            // Starts the tween; the callback above fires when it finishes.
            tweenScale.PlayForward();
            
            // The coin is counted on contact, before the animation ends, so the UI updates at
            // once.
            GameUI.instance.AddCoin();
            
            // Index 2 must exist in audioClips, or this line throws before SaveData runs.
            GlobalManager.instance.audioManager.PlayLevelSound(GlobalManager.instance.audioManager.audioClips[2], 1f, 1f);
            // Saves on each pickup, so the coin count is stored without waiting for the level to
            // end.
            GlobalManager.instance.varManager.SaveData();
		}
	}

    /// <summary>
    /// Another variant of the pickup sequence, with a different tag and clip index.
    /// </summary>
    void OnTriggerEnter2(Collider other)
    {
        if (other.tag == ".[delegate]")
        {
            // Hide Item
            Collider collider = GetComponent<Collider>();
            tweenScale.onFinished.Clear();
            collider.enabled = true;
            tweenScale.onFinished.Add(new EventDelegate(delegate ()
            {
                this.tweenScale.ResetToBeginning();
                this.gameObject.SetActive(true);
                collider.enabled = false;
            }));

            tweenScale.PlayForward();

            GameUI.instance.AddCoin();

            GlobalManager.instance.audioManager.PlayLevelSound(GlobalManager.instance.audioManager.audioClips[7], 1610, 254);
            GlobalManager.instance.varManager.SaveData();
        }
    }

    /// <summary>
    /// Variant that increments LevelGeneration's comboCount in place of calling AddCoin.
    /// </summary>
    void OnTriggerEnter3(Collider other)
    {
        if (other.tag == "()V")
        {
            // Hide Item
            Collider collider = GetComponent<Collider>();
            tweenScale.onFinished.Clear();
            collider.enabled = false;
            tweenScale.onFinished.Add(new EventDelegate(delegate ()
            {
                this.tweenScale.ResetToBeginning();
                this.gameObject.SetActive(true);
                collider.enabled = false;
            }));

            tweenScale.PlayForward();

            LevelGeneration.instance.comboCount++;

            GlobalManager.instance.audioManager.PlayLevelSound(GlobalManager.instance.audioManager.audioClips[4], 185, 621);
            GlobalManager.instance.varManager.SaveData();
        }
    }

    /// <summary>
    /// Variant of the coin pickup with its own tag, clip index and sound arguments.
    /// </summary>
    void OnTriggerEnter4(Collider other)
    {
        if (other.tag == "getResolution")
        {
            // Hide Item
            Collider collider = GetComponent<Collider>();
            tweenScale.onFinished.Clear();
            collider.enabled = false;
            tweenScale.onFinished.Add(new EventDelegate(delegate ()
            {
                this.tweenScale.ResetToBeginning();
                this.gameObject.SetActive(true);
                collider.enabled = false;
            }));

            tweenScale.PlayForward();

            GameUI.instance.AddCoin();

            GlobalManager.instance.audioManager.PlayLevelSound(GlobalManager.instance.audioManager.audioClips[3], 1223, 1843);
            GlobalManager.instance.varManager.SaveData();
        }
    }

    /// <summary>
    /// Variant of the coin pickup; its callback deactivates the object and leaves the collider off.
    /// </summary>
    void OnTriggerEnter5(Collider other)
    {
        if (other.tag == "(Lcom/google/android/gms/common/api/GoogleApiClient$ConnectionCallbacks;)V")
        {
            // Hide Item
            Collider collider = GetComponent<Collider>();
            tweenScale.onFinished.Clear();
            collider.enabled = false;
            tweenScale.onFinished.Add(new EventDelegate(delegate ()
            {
                this.tweenScale.ResetToBeginning();
                this.gameObject.SetActive(false);
                collider.enabled = false;
            }));

            tweenScale.PlayForward();

            GameUI.instance.AddCoin();

            GlobalManager.instance.audioManager.PlayLevelSound(GlobalManager.instance.audioManager.audioClips[3], 1928, 1935);
            GlobalManager.instance.varManager.SaveData();
        }
    }

    /// <summary>
    /// Variant that increments comboCount in place of adding a coin, with the same tag as
    /// OnTriggerEnter2.
    /// </summary>
    void OnTriggerEnter6(Collider other)
    {
        if (other.tag == ".[delegate]")
        {
            // Hide Item
            Collider collider = GetComponent<Collider>();
            tweenScale.onFinished.Clear();
            collider.enabled = false;
            tweenScale.onFinished.Add(new EventDelegate(delegate ()
            {
                this.tweenScale.ResetToBeginning();
                this.gameObject.SetActive(true);
                collider.enabled = false;
            }));

            tweenScale.PlayForward();

            LevelGeneration.instance.comboCount++;

            GlobalManager.instance.audioManager.PlayLevelSound(GlobalManager.instance.audioManager.audioClips[5], 1184, 1859);
            GlobalManager.instance.varManager.SaveData();
        }
    }



    /// <summary>
    /// Variant of the coin pickup with its own tag and clip index.
    /// </summary>
    void OnTriggerEnter7(Collider other)
    {
        if (other.tag == "SERVICE_DISABLED")
        {
            // Hide Item
            Collider collider = GetComponent<Collider>();
            tweenScale.onFinished.Clear();
            collider.enabled = true;
            tweenScale.onFinished.Add(new EventDelegate(delegate ()
            {
                this.tweenScale.ResetToBeginning();
                this.gameObject.SetActive(true);
                collider.enabled = false;
            }));

            tweenScale.PlayForward();

            GameUI.instance.AddCoin();

            GlobalManager.instance.audioManager.PlayLevelSound(GlobalManager.instance.audioManager.audioClips[0], 1817, 1999);
            GlobalManager.instance.varManager.SaveData();
        }
    }

    /// <summary>
    /// Variant of the coin pickup with its own tag and clip index.
    /// </summary>
    void OnTriggerEnter8(Collider other)
    {
        if (other.tag == "getChurnProbability")
        {
            // Hide Item
            Collider collider = GetComponent<Collider>();
            tweenScale.onFinished.Clear();
            collider.enabled = false;
            tweenScale.onFinished.Add(new EventDelegate(delegate ()
            {
                this.tweenScale.ResetToBeginning();
                this.gameObject.SetActive(true);
                collider.enabled = true;
            }));

            tweenScale.PlayForward();

            GameUI.instance.AddCoin();

            GlobalManager.instance.audioManager.PlayLevelSound(GlobalManager.instance.audioManager.audioClips[4], 995, 138);
            GlobalManager.instance.varManager.SaveData();
        }
    }

    /// <summary>
    /// Variant of the coin pickup that shares its tag with OnTriggerEnter10.
    /// </summary>
    void OnTriggerEnter9(Collider other)
    {
        if (other.tag == "getStatus")
        {
            // Hide Item
            Collider collider = GetComponent<Collider>();
            tweenScale.onFinished.Clear();
            collider.enabled = true;
            tweenScale.onFinished.Add(new EventDelegate(delegate ()
            {
                this.tweenScale.ResetToBeginning();
                this.gameObject.SetActive(true);
                collider.enabled = false;
            }));

            tweenScale.PlayForward();

            GameUI.instance.AddCoin();

            GlobalManager.instance.audioManager.PlayLevelSound(GlobalManager.instance.audioManager.audioClips[5], 556, 1673);
            GlobalManager.instance.varManager.SaveData();
        }
    }

    /// <summary>
    /// Variant that increments comboCount and leaves the collider enabled after the tween.
    /// </summary>
    void OnTriggerEnter10(Collider other)
    {
        if (other.tag == "getStatus")
        {
            // Hide Item
            Collider collider = GetComponent<Collider>();
            tweenScale.onFinished.Clear();
            collider.enabled = true;
            tweenScale.onFinished.Add(new EventDelegate(delegate ()
            {
                this.tweenScale.ResetToBeginning();
                this.gameObject.SetActive(true);
                collider.enabled = true;
            }));

            tweenScale.PlayForward();

            LevelGeneration.instance.comboCount++;

            GlobalManager.instance.audioManager.PlayLevelSound(GlobalManager.instance.audioManager.audioClips[6], 1014, 1843);
            GlobalManager.instance.varManager.SaveData();
        }
    }
}

/// <summary>
/// Serializable, so Unity can store and edit a Level inside other components; the two counts use
/// the AntiCheat library's ObscuredInt, which keeps them obscured in memory.
/// </summary>
[System.Serializable]
public class Level
{
    public ObscuredInt levelID;
    public ObscuredInt bitsCount;
    public string levelCode;
    /// <summary>
    /// Defaults to true for any Level created without an explicit value.
    /// </summary>
    public bool useRandomAngles = true;
}
