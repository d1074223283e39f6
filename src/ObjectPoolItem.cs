/*
 * Serializable settings that pair a GameObject with a pool count and an expand flag.
 */
using UnityEngine;

[System.Serializable]
public class ObjectPoolItem
{
    public GameObject objectToPool;
    public int amountToPool;
    public bool shouldExpand = true;
    public ObjectPoolItem(GameObject pooledObject, int amount,bool expand = true)
    {
        objectToPool = pooledObject;
        // Only this constructor clamps the count: values below two become two, so 0 gives 2.
        amountToPool = Mathf.Max(amount, 2);
        shouldExpand = expand;
    }
}
