/*
 * Drives a bouncing player ball. Each landing on a "BitCollider" surface resets its velocity to a
 * straight upward jump, and the combo count in LevelGeneration decides whether the struck circle
 * breaks. Awake picks the active character from allPlayers, and Start publishes the static
 * instance and gives the first jump. Death and PlayDab stop the rigidbody by making it kinematic,
 * and Resurrection undoes that. The retry flag carries a strong break from BreakCircle over to a
 * later landing, which consumes it.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerController : MonoBehaviour
{
    public float                playerJumpForce = 1f;
    public static PlayerController instance;
    public Rigidbody rb;
    public bool goingUp;
    public float vel = 0f;
    public CameraController cameraController;
    public float speed;
    public bool getStaticField = true;
    public Vector3 startPos = Vector3.zero;

    [SerializeField] public List<Player>   allPlayers;
    [SerializeField] public Player         currentPlayer;
    public bool           PlayerDead;
    public byte           Fall = 0;

    private AudioManager            audioManager;
    private bool retry = false;

    #region Player things    
    private void Awake()
    {
            // Find returns null when no entry has the LastPlayed ID, so allPlayers must contain
            // that ID or the next line throws.
            currentPlayer = allPlayers.Find((Player p) => p.playerID == GlobalManager.instance.varManager.LastPlayed);
            currentPlayer.playerGO.SetActive(true);
        audioManager = GlobalManager.instance.audioManager;
    }
    private void Start()
    {
        // The instance is assigned in Start rather than Awake, so other scripts' Awake calls still
        // see it unset.
        instance = this;
        rb.velocity = new Vector3(0f, playerJumpForce, 0f);
    }
    public void Death()
    {
        currentPlayer.animator.SetBool("Death", true);
        CameraController.instance.isPlaying = false;
        audioManager.PlayPlayerSound(currentPlayer.dieClip, currentPlayer.clipPitch, 2f);
        rb.velocity = Vector3.zero;
        rb.useGravity = false;
        rb.isKinematic = true;
    }
    public void Resurrection()
    {
        // Velocity is not restored here; the body simply falls under gravity again until the next
        // landing bounces it.
        PlayerController.instance.PlayerDead = false;
        currentPlayer.animator.SetBool("Death", false);        
        rb.useGravity = true;
        rb.isKinematic = false;
    }
    public void PlayDab()
    {
        currentPlayer.animator.SetBool("Dab", true);
        cameraController.isPlaying = false;
        cameraController.comboTrigger.GetComponent<Collider>().enabled = false;
        GlobalManager.instance.achievementManager.CheckAllComboCount();
        audioManager.PlayPlayerSound(currentPlayer.dabClip, currentPlayer.clipPitch, 2f);
        rb.velocity = Vector3.zero;
        rb.useGravity = false;
        rb.isKinematic = true;
    }

    #endregion

    public void CheckGround()
    {
        currentPlayer.animator.SetBool("Fall", true);
        RaycastHit hit;
        if (Physics.Raycast(this.transform.position, -Vector3.up, out hit, 20f) && hit.collider.name == "bublik_celiy")
        {
            currentPlayer.animator.SetBool("Fall", true);
        }
    }
    private void Update()
    {
        // Caps falling speed and drops any sideways drift: at a y velocity of -5.6 the velocity
        // becomes (0, -6, 0), and it stays at -6 on later frames.
        if (rb.velocity.y < -5.5f)
        {
            rb.velocity = new Vector3(0, -6f, 0);
        }
    }
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "BitCollider" && !PlayerDead)
        {
            currentPlayer.animator.SetBool("Fall", false);
            startPos = transform.position;
            rb.velocity = new Vector3(0f, playerJumpForce, 0f);
            if (cameraController != null)
            {
                // Despite its name, this keeps the lowest landing height: landings at 10 and then
                // 7 store 7, while a later landing at 12 leaves it unchanged.
                if (cameraController.highestValue > transform.position.y)
                {
                    cameraController.highestValue = transform.position.y;
                }
            }
            // With a combo of three or more the circle breaks, unless a pending retry blocks it.
            if (LevelGeneration.instance.comboCount >= 3 && !retry)
            {
                goingUp = true;
                BreakCircle(collision);
            }
            else if (!goingUp)
            {
                LevelGeneration.instance.comboCount = 0;
                // A pending retry plays the dance only outside OneTry mode; either way this
                // landing clears it, so later combos break rings again.
                if (retry && GlobalManager.instance.varManager.GameType != VariableManager._GameType.OneTry)
                {
                    PlayDab();
                }
                else if (!audioManager.playerSource.isPlaying)
                {
                    audioManager.PlayPlayerSound(audioManager.jumpClips[0], 1f, 1f);
                    if (GlobalManager.instance.varManager.GameType == VariableManager._GameType.OneTry)
                    {
                        GameUI.instance.AdAnimator.SetBool("Combo", false);
                        GameUI.instance.AdAnimator.SetBool("Ccombo", false);
                    }
                }
                retry = false;
            }
            // In OneTry mode with CircleAnimation nonzero, each bounce flips the circle, whether
            // or not it broke, so the hit object needs a LinkToCircleTrigger.
            if (GlobalManager.instance.varManager.GameType == VariableManager._GameType.OneTry && GlobalManager.instance.varManager.CircleAnimation != 0)
            {
                collision.transform.GetComponent<LinkToCircleTrigger>().circle.FlipTween.PlayForward();
            }
        }
        // A BitCollider landing also has a tag other than "BitTrigger", so every landing,
        // including one that just broke a circle, resets the combo to 0.
        if (collision.collider.tag != "BitTrigger")
        {
            LevelGeneration.instance.comboCount = 0;
        }
    }
    private void BreakCircle(Collision collision)
    {
        if (collision.transform.GetComponent<LinkToCircleTrigger>() == null)
        {
            // Debug.Break only pauses the editor, and execution still continues to the next line.
            Debug.Break();
        }
        collision.transform.GetComponent<LinkToCircleTrigger>().circle.BreakCirkle(false);
        // A combo of four or more arms retry, so the next three-plus combo bounces instead of
        // breaking.
        if (LevelGeneration.instance.comboCount >= 4)
        {
            retry = true;
        }
    }
}
