/*
 * On start, chains a DOTween sequence that raises, turns and flattens the target while sliding it
 * sideways, then plays it back and forth four times.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start() {

        Sequence mySequence = DOTween.Sequence();

        mySequence.Append( target.DOMoveY(2f, 1f));
        mySequence.Join( target.DORotate(new Vector3{x= 0f, y = 135f, z = 0f}, 1f));
        mySequence.Append( target.DOScaleY(0.2f, 1f));
        // Duration() is 2 seconds here because Join adds no time, so this relative X move starts
        // at zero and spans both appended steps.
        mySequence.Insert(0f, target.DOMoveX(4f, mySequence.Duration()).SetRelative(true));
        mySequence.SetLoops(4, LoopType.Yoyo);

    }

}
