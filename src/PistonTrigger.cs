/*
 * On a physical collision with the player, shakes the camera, plays the piston-fall tween, moves
 * the player back to startPos, calls Death and shows the end-game screen.
 */
using UnityEngine;

public class PistonTrigger : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Player")
        {
            CameraController.instance.CameraShake();

            PlayerController.instance.currentPlayer.playerFallByPiston.DOPlay();

            PlayerController.instance.transform.position = PlayerController.instance.startPos;
            PlayerController.instance.Death();

            GameUI.instance.ShowEndGame();
        }
    }
}
