/*
 * Breaks a ring when the player touches its trigger, then restores it half a second later for
 * reuse. BreakCirkle counts the break, hides the HideOnBreak objects, disables the collider, plays
 * the break tweens, asks LevelGeneration for a new level piece, and updates the combo, sound pitch
 * and UI progress. The SetGround coroutine undoes the hiding and the tweens, re-enables the
 * collider and deactivates Ring. Coins are regenerated each time the object is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class CircleTrigger : MonoBehaviour
{
    [FormerlySerializedAs("Mapthor")] public GameObject Ring;
    [FormerlySerializedAs("Whereonearth")] public List<UITweener> BreakTweens;
    [FormerlySerializedAs("DeSertThis")] public GameObject[] HideOnBreak;
    public Collider Colliderr;
    public TweenScale FlipTween;
    public CoinGen CoinGenerator;
    private AudioManager _audioManager;

    // Use this for initialization
    void Start()
    {
   		_audioManager = GlobalManager.instance.audioManager;
    }

    public void ResetObject()
    {
    }

    /// <summary>
    /// Only the trigger path passes true, so a call with false breaks the ring without raising
    /// comboCount.
    /// </summary>
    public void BreakCirkle(bool isAddLevel)
    {
        GlobalManager.instance.varManager.allLevelDistSum++;
        CameraController.instance.isPlaying = true;
        foreach (GameObject go in HideOnBreak)
        {
            go.SetActive(false);
        }
        // Turning the collider off stops further OnTriggerEnter calls until SetGround turns it
        // back on.
        Colliderr.enabled = false;
        foreach (var un in BreakTweens)
        {
            un.PlayForward();
        }
        LevelGeneration.instance.AddNewLevelBit();
        if (isAddLevel)
        {
            LevelGeneration.instance.comboCount++;
        }
        // Combo counts 0 and 1 reset pitch to 1; from 2 upward each break raises it by 0.1, e.g.
        // the third break after a reset plays at 1.1.
        if (LevelGeneration.instance.comboCount < 2)
        {
            _audioManager.pitch = 1f;
            _audioManager.PlayLevelSound(_audioManager.LevelUpSounds[1], _audioManager.pitch, 1f);
        }
        else
        {
            _audioManager.pitch += 0.1f;
            // At exactly 4 the "Combo" flag is set, and from 5 up the "Ccombo" flag is set.
            if (LevelGeneration.instance.comboCount == 4)
            {
                GameUI.instance.AdAnimator.SetBool("Combo", true);
            }
            if (LevelGeneration.instance.comboCount >= 5)
            {
                GameUI.instance.AdAnimator.SetBool("Ccombo", true);
            }
            _audioManager.PlayLevelSound(_audioManager.LevelUpSounds[1], _audioManager.pitch, 1f);
        }
        // Progress grows with the combo, so a comboCount of 3 adds 21.
        GameUI.instance.AddProgress(7 * LevelGeneration.instance.comboCount, true);
        StartCoroutine(SetGround());
        // In OneTry mode the player's Fall is zeroed and the flip visual stays hidden until
        // SetGround shows it again.
        if (GlobalManager.instance.varManager.GameType == VariableManager._GameType.OneTry)
        {
            PlayerController.instance.Fall = 0;
            FlipTween.gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            BreakCirkle(true);
            PlayerController.instance.CheckGround();
        }
    }

    IEnumerator SetGround()
    {
        yield return new WaitForSeconds(0.5f);
        PlayerController.instance.goingUp = false;
        foreach (GameObject go in HideOnBreak)
        {
            go.SetActive(true);
        }
        foreach (var un in BreakTweens)
        {
            // The tweens are rewound and disabled so they stay still until the next PlayForward.
            un.ResetToBeginning();
            un.enabled = false;
        }
        Colliderr.enabled = true;
        Ring.transform.localPosition = Vector3.zero;
        Ring.SetActive(false);
        if (FlipTween != null)
        {
            FlipTween.gameObject.SetActive(true);
            FlipTween.ResetToBeginning();
        }
    }

    void OnEnable()
    {
        if (CoinGenerator != null)
            CoinGenerator.GenerateCoins();
    }
}
