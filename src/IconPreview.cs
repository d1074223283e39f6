/*
 * Awake builds one child UI Image per sprite in icons, named "icon" plus its index; IconParent
 * keeps only the last one made.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconPreview : MonoBehaviour
{
	public Sprite[] icons;

	private GameObject IconParent;

	private void Awake()
	{
		for (int i = 0; i < icons.Length; i++)
		{
			IconParent = new GameObject("icon" + i);
			IconParent.transform.SetParent(transform);
			IconParent.AddComponent<RectTransform>();
			IconParent.AddComponent<Image>();
			IconParent.GetComponent<Image>().sprite = icons[i];
		}
	}

	private void Update()
	{
	}
}
