/*
 * When the player enters, notifies the UI, checks tight-count achievements and then deactivates
 * itself so further entries are not counted.
 */
using UnityEngine;

public class TightTrigger : MonoBehaviour
{

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            GameUI.instance.VeryTightly();
            GlobalManager.instance.achievementManager.CheckAllTightCount();
            this.gameObject.SetActive(false);
        }
        
    }
}
