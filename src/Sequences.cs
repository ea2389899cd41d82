/*
 * Builds a sequence that rises to y 2 while rotating, then squashes scale y to 0.2, while a +4 x
 * move spans the full two seconds; it plays four times, yoyoing.
 */
using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour {

    public Transform target;

	// Use this for initialization
	void Start () {
        Sequence seq = DOTween.Sequence();

        seq.Append(target.DOMoveY(2, 1));
        seq.Join(target.DORotate(new Vector3(0, 135, 0), 1));

        seq.Append(target.DOScaleY(0.2f, 1));

        seq.Insert(0, target.DOMoveX(4, seq.Duration()).SetRelative());

        seq.SetLoops(4, LoopType.Yoyo);
	}


}
