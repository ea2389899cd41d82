using DG.Tweening;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Подсказки для 1го, 2го и 3го уровня
public class TutorialScript : MonoBehaviour
{
	public SpriteRenderer[] images;
	public List<Text> texts;

	public GameObject[] tutorialsPref;
	public SkeletonAnimation[] skeletons;

	// Use this for initialization
	void Awake () {
		foreach (SpriteRenderer sp in images)
		{
			sp.color = GLOBAL.transparent;
		}
		foreach (Text sp in texts)
		{
			sp.color = GLOBAL.transparent;
		}
	}

	void Start()
	{
		// Only levels 0-2 get hints. tutorialsPref is indexed by level, so it needs an entry for
		// each of them.
		int curLevel = LEVELS_GLOBAL.getCurrentLevel();
		if (curLevel > 2)
		{
			Destroy(gameObject);
			return;
		}

		// Создаем подсказки для текущего уровня
		GameObject tutorialPref = Instantiate<GameObject>(tutorialsPref[curLevel],
		                                                  new Vector3(-1917f, 294f, 0),
		                                                  Quaternion.identity,
		                                                  gameObject.transform);

		// This local shadows the field. The texts found are appended to this.texts so that show
		// and hide reach them.
		Text[] texts = tutorialPref.GetComponentsInChildren<Text>();
		skeletons = tutorialPref.GetComponentsInChildren<SkeletonAnimation>();

		// Скрываем
		foreach (Text sp in texts)
		{
			sp.color = GLOBAL.transparent;
			this.texts.Add(sp);
		}
		foreach (SkeletonAnimation sa in skeletons)
			sa.gameObject.GetComponent<MeshRenderer>().enabled = false;
		
		// Показываем
		Invoke("show", 1);
	}

	/// <summary>
	/// Texts fade to the inactive text colour, not to their authored colour. Skeletons are only
	/// re-enabled here, never hidden again by hide.
	/// </summary>
	public void show() {
		foreach (SpriteRenderer sp in images)
		{	
			sp.DOColor(GLOBAL.opaque,0.25f);
		}
		foreach (Text sp in texts)
		{	
			sp.DOColor(GLOBAL.inactiveTxt,0.25f);
		}
		foreach (SkeletonAnimation sa in skeletons)
			sa.gameObject.GetComponent<MeshRenderer>().enabled = true;
	}

	public void hide() {
		foreach (SpriteRenderer sp in images)
		{	
			sp.DOColor(GLOBAL.transparent,0.25f);
		}
		foreach (Text sp in texts)
		{	
			sp.DOColor(GLOBAL.transparent,0.25f);
		}
	}
}
