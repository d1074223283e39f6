using UnityEngine;

public class Restart : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        // Ends the run only while playing and while comboCount is below 3.
        if (other.tag == "Player" && !PlayerController.instance.PlayerDead && LevelGeneration.instance.comboCount < 3)
        {
            CameraController.instance.CameraShake();
            // Disabling this object stops further enters from repeating the death sequence.
            this.gameObject.SetActive(false);
            PlayerController.instance.Death();
            GameUI.instance.ShowEndGameUI();
            PlayerController.instance.PlayerDead = true;
        }
    }
}
