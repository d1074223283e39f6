using UnityEngine;

/// <summary>
/// A fixed ring of inactive copies of one prefab; NextObject hands them out in turn.
/// </summary>
public class ObjectPool
{
	private GameObject[] objects;

	private int next;

	public ObjectPool(GameObject prefab, int count, Transform parent)
	{
		objects = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			objects[i] = Object.Instantiate(prefab);
			objects[i].SetActive(false);
			objects[i].transform.SetParent(parent);
		}
	}

	public UITweener NextObject()
	{
		GameObject obj = objects[next];
		next = (next + 1) % objects.Length;
		obj.SetActive(true);
		return obj.GetComponent<UITweener>();
	}
}
