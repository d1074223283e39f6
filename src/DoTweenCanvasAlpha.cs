/*
 * Fades the assigned CanvasGroup to full opacity over one second at start.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Serialization;

public class DoTweenCanvasAlpha : MonoBehaviour
{
    /// <summary>
    /// The attribute keeps inspector values saved under the old field name.
    /// </summary>
    [FormerlySerializedAs("ctk")] public CanvasGroup canvasGroup;
    void Start() {
        canvasGroup.DOFade(1f, 1f);
        canvasGroup.DOPlay();
    }
}
