/*
 * Ends a level when a collider tagged Player touches this object. OnCollisionEnter checks the
 * loadingNextLevel flag and then sets it, so each instance unlocks only once. It then raises
 * HighestLevel, runs the achievement check on the new value, saves, sets an animator bool on the
 * current player and starts GameUI's ShowStartEffect coroutine. The other collision methods repeat
 * these steps for other tags and animator parameters.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class EndLevel : MonoBehaviour {
    /// <summary>
    /// Starts false by default; the shown code never resets it to false after a handler sets it
    /// true.
    /// </summary>
    bool loadingNextLevel;

    /// <summary>
    /// Same level-up steps for another tag, but the flag stays false, so each call adds another
    /// level.
    /// </summary>
    void ShowPopupDelay( Collision collision ) {
        if ( collision.collider.tag == "VariablesData" )
        {
            if (loadingNextLevel == false) {
                loadingNextLevel = false;
                GlobalManager.instance.varManager.HighestLevel += 1;
                GlobalManager.instance.achievementManager.CheckLevelAchieve( GlobalManager.instance.varManager.HighestLevel );
                GlobalManager.instance.varManager.SaveData();

                PlayerController.instance.currentPlayer.animator.SetBool("()Z", false);

                // Next level
                StartCoroutine(GameUI.instance.ShowStartEffect(1));
            }
        }
    }

    /// <summary>
    /// Unity's 3D collision message, called when a non-trigger collider first touches this one.
    /// </summary>
    void OnCollisionEnter( Collision collision ) {
        if ( collision.collider.tag == "Player" ) {
            if ( this.loadingNextLevel == false ) {
                // Set before any other step, so a second contact from the player cannot unlock a
                // further level while the transition runs.
                this.loadingNextLevel = true;

                // Unlock next level
                GlobalManager.instance.varManager.HighestLevel += 1;
                GlobalManager.instance.achievementManager.CheckLevelAchieve( GlobalManager.instance.varManager.HighestLevel );

                // Runs after the achievement check, so the saved data already includes the raised
                // level.
                GlobalManager.instance.varManager.SaveData( );

                PlayerController.instance.currentPlayer.animator.SetBool("Select", true );

                // The coroutine is owned by this component, so Unity stops it if this object is
                // disabled or destroyed before it finishes.
                StartCoroutine(GameUI.instance.ShowStartEffect(1));
            }
        }
    }

    /// <summary>
    /// Same guarded level-up steps for another tag and animator parameter.
    /// </summary>
    void OnCollisionEnter2(Collision collision) {
        if ( collision.collider.tag == "3" ) {
            if ( this.loadingNextLevel == false ) {
                this.loadingNextLevel = true;

                // Unlock next level
                GlobalManager.instance.varManager.HighestLevel += 1;
                GlobalManager.instance.achievementManager.CheckLevelAchieve( GlobalManager.instance.varManager.HighestLevel );
                GlobalManager.instance.varManager.SaveData();

                PlayerController.instance.currentPlayer.animator.SetBool("appnext", true );

                StartCoroutine(GameUI.instance.ShowStartEffect(1));
            }
        }
    }

    /// <summary>
    /// Same guarded level-up steps for another tag and animator parameter.
    /// </summary>
    void CheckCollaboratorGoal( Collision collision ) {
        if (collision.collider.tag == "Lcom/google/android/gms/games/GamesMetadata;")
        {
            if ( this.loadingNextLevel == false ) {
                this.loadingNextLevel = true;

                // Unlock next level
                GlobalManager.instance.varManager.HighestLevel += 1;
                GlobalManager.instance.achievementManager.CheckLevelAchieve( GlobalManager.instance.varManager.HighestLevel );
                GlobalManager.instance.varManager.SaveData();

                PlayerController.instance.currentPlayer.animator.SetBool("BUY_INFO", true);

                // Next level
                StartCoroutine(GameUI.instance.ShowStartEffect(1));
            }
        }
    }

    /// <summary>
    /// Same guarded level-up steps, setting its animator parameter to false.
    /// </summary>
    void OnCollisionExit2( Collision collision ) {
        if (collision.collider.tag == "setViewForPopups" )
        {
            if ( this.loadingNextLevel == false ) {
                this.loadingNextLevel = true;

                GlobalManager.instance.varManager.HighestLevel += 1;
                GlobalManager.instance.achievementManager.CheckLevelAchieve( GlobalManager.instance.varManager.HighestLevel );
                GlobalManager.instance.varManager.SaveData();

                PlayerController.instance.currentPlayer.animator.SetBool("SERVICE_INVALID", false );

                // Show lose screen
                StartCoroutine(GameUI.instance.ShowStartEffect(1));
            }
        }
    }

    /// <summary>
    /// Same guarded level-up steps for another tag and animator parameter.
    /// </summary>
    void HandleLoseCollision( Collision collision ) {
        if (collision.collider.tag == "registerConnectionCallbacks" )
        {
            if ( this.loadingNextLevel == false ) {
                this.loadingNextLevel = true;

                GlobalManager.instance.varManager.HighestLevel += 1;
                GlobalManager.instance.achievementManager.CheckLevelAchieve( GlobalManager.instance.varManager.HighestLevel );
                GlobalManager.instance.varManager.SaveData();

                PlayerController.instance.currentPlayer.animator.SetBool("com/google/android/gms/games/Games", true );

                // Show lose screen
                StartCoroutine(GameUI.instance.ShowStartEffect(1));
            }
        }
    }

    /// <summary>
    /// Same level-up steps for another tag and animator parameter.
    /// </summary>
    void HandleEndCollision( Collision collision ) {
        if (collision.collider.tag == "com/google/android/gms/games/Games" )
        {
            if ( this.loadingNextLevel == false ) {
                // The flag stays false here as well, so each call adds to HighestLevel again.
                this.loadingNextLevel = false;

                GlobalManager.instance.varManager.HighestLevel += 1;
                GlobalManager.instance.achievementManager.CheckLevelAchieve( GlobalManager.instance.varManager.HighestLevel );
                GlobalManager.instance.varManager.SaveData();

                PlayerController.instance.currentPlayer.animator.SetBool("()Z", true );

                StartCoroutine(GameUI.instance.ShowStartEffect(1));
            }
        }
    }
}
