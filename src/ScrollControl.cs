/*
 * Drives a horizontal character carousel: every frame each listed transform is scaled by how far
 * it sits horizontally from a reference object, and a coroutine eases the scroll content until a
 * chosen character sits at the centre. Starting a drag stops any running ease. Ending a drag eases
 * toward the enlarged free cell. Start-up and ScrollToSelectedChar ease toward the last played
 * character instead. FindCenterCharPosition picks the centred cell by reading the scales that
 * ChangeSize writes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ScrollControl : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
	private Coroutine dragCoroutine;
	public static ScrollControl instance;

	public List<Transform> charList; //The list of transforms to check, in scene

	public GameObject referenceObj; // center reference object
	public float affectOffset = 120;  // it is object width / it is an effectcontrol offset value

	public ScrollRect scrollV2;
	public float speed = 5f;
	public ShopManager shopManager;

	/// <summary>
	/// Tolerance on the content's local x at which the easing coroutine stops.
	/// </summary>
	public float distanceForStartMoving;

	void Awake()
	{
		ChangeSize();
		instance = this;
	}

	private IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.5f);
		int selectedChar = GlobalManager.instance.varManager.LastPlayed;
		// Find returns null when no cell has that id, so the coroutine falls back to the centred
		// cell.
		CharacterCell cell = shopManager.charactersInMenu.Find(c => c.id == selectedChar);
		dragCoroutine = StartCoroutine(ChangePosByCharCoroutine(cell));
		shopManager.ShowCharacterName(cell);
	}

	private void Update()
	{
		ChangeSize();
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if (dragCoroutine != null)
		{
			// Stops every coroutine on this component so an ease in progress does not fight the
			// user's drag.
			StopAllCoroutines();
			StopCoroutine(dragCoroutine);
		}
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		dragCoroutine = StartCoroutine(ChangePosByCharCoroutine(null));
	}

	private Vector3 FindCenterCharPosition()
	{
		CharacterCell toReturn = new CharacterCell();
		CharacterCell freeCell = new CharacterCell();
		foreach (CharacterCell cell in shopManager.charactersInMenu)
		{
			if (!cell.isBlocked && cell.isFree) freeCell = cell;
			// A scale above 1.1 means the cell is nearer than 0.45 × affectOffset to the
			// reference, because ChangeSize's smallest doubled scale is exactly 1.1.
			if (cell.charTransform.localScale.x > 1.1f && cell.isFree)
			{
				toReturn = cell;
				toReturn.animator.SetBool("Select", true);
				shopManager.ShowCharacterName(cell);
				return cell.charTransform.localPosition;
			}
		}
		// With no enlarged free cell, the last free, unblocked cell seen is the fallback target.
		if (toReturn.isBlocked) return freeCell.charTransform.localPosition;
		return toReturn.charTransform.localPosition;
	}

	public void ScrollToSelectedChar()
	{
		StopCoroutine(dragCoroutine);
		StopAllCoroutines();
		int selectedChar = GlobalManager.instance.varManager.LastPlayed;
		CharacterCell cell = shopManager.charactersInMenu.Find(c => c.id == selectedChar);
		dragCoroutine = StartCoroutine(ChangePosByCharCoroutine(cell));
		shopManager.ShowCharacterName(cell);
	}
	#region Coroutines
	IEnumerator ChangePosByCharCoroutine(CharacterCell cell = null)
	{
		bool allowed = true;
		if (cell == null) yield return new WaitForSeconds(0.001f);
		Vector3 target = cell != null ? cell.charTransform.localPosition : FindCenterCharPosition();
		if (target == Vector3.zero) allowed = true;
		// Setting the content's x to the negated target x brings that character to the centre, and
		// the content's y is kept so the scroll stays horizontal.
		Vector3 viewpos = new Vector3(-target.x, scrollV2.content.transform.localPosition.y, target.z);
		while (allowed)
		{
			// Each frame closes a fixed share of the remaining gap, so at speed 5 and 60 fps about
			// 8% is covered per frame and motion slows near the target.
			scrollV2.content.transform.localPosition = Vector3.Lerp(scrollV2.content.transform.localPosition, viewpos, Time.deltaTime * speed);
			yield return null;
			// The loop ends once the content is within distanceForStartMoving of its target.
			if (IsReached(viewpos.x, scrollV2.content.transform.localPosition.x, distanceForStartMoving)) break;
		}
	}
	#endregion
	// SCROLL CHANGES
	private void ChangeSize()
	{
		for (int i = 0; i < charList.Count; i++)
		{
			// Only the world x is converted into the reference's local space, so vertical offset
			// does not change the scale.
			float distance = Mathf.Abs(referenceObj.transform.InverseTransformPoint(charList[i].position.x, 0, 0).x);
			// With affectOffset 120, a distance of 0 gives 1 (doubled to 2), 30 gives 0.75 (1.5),
			// and 54 or more clamps to 0.55 (1.1).
			float scale = Mathf.Clamp(1 - distance / affectOffset, 0.55f, 1);
			charList[i].localScale = new Vector3(scale * 2, scale * 2, scale * 2); //  2,2,2
			//it changes scale for object if it's not too in the middle
		}
	}
	// HELPERS
	private bool IsReached(float target, float current, float distance)
	{
		// The comparison is inclusive, so a tolerance of 0 stops only on an exact match.
		if (Mathf.Abs(current - target) <= distance) return true;
		return false;
	}
}
