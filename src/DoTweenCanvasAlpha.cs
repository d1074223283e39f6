using UnityEngine;
using DG.Tweening;

public class DoTweenCanvasAlpha : MonoBehaviour
{
    public CanvasGroup ctk;
    /// <summary>
    /// Fades from the group's current alpha, so start it at zero.
    /// </summary>
    void Start() {
        (ctk).DOFade(1f, 1f);
        ShortcutExtensions.DOPlay(ctk);
    }
}
