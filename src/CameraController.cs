using UnityEngine;

public class CameraController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the last CameraController to wake is the one other code reaches
    /// through this field.
    /// </summary>
    public static CameraController instance;

    public bool isPlaying;

    public Transform levelRotator;

    public PlayerController player;
    public LevelRotateController levelRotateController;
    public DG.Tweening.DOTweenAnimation inGame;
    public float highestValue;
    public float limit;
    public GameObject comboTrigger;

    void Awake()
    {
        instance = this;
        // Start keeps the lower of this and the player's height at that point, so the cap only
        // moves down.
        highestValue = player.transform.position.y;
    }

    void Start()
    {
        if (highestValue > player.transform.position.y)
        {
            highestValue = player.transform.position.y;
        }
    }

    void Update()
    {
        if (isPlaying)
        {
            // The player's height is capped at highestValue, then offset: with a cap of 5, a
            // player at 7 gives 6.701 and a player at 3 gives 4.701.
            transform.position = new Vector3(transform.position.x, Mathf.Min(highestValue, player.transform.position.y) + 1.701f, transform.position.z);
            // The field of view eases 3% per frame toward 80, but only while under 49.9, so it
            // stops just past 49.9; the tilt eases only in those same frames.
            if (Camera.main.fieldOfView < 49.9)
            {
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 80, .03f);
                transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, new Vector3(28.55f, 0, 0), .03f);
            }
        }
        else
        {
            // The field of view eases toward 20 while above 13, so from 50 the first frame gives
            // 49.1.
            if (Camera.main.fieldOfView > 13)
            {
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 20, .03f);
                transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, new Vector3(21.49f, 0, 0), .03f);
            }
        }
    }

    public void CameraShake()
    {
        CameraShakeScript.Instance.ShakeCamera();
    }
}
