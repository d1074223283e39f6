/*
 * Keeps pools of inactive copies of prefabs, one list per prefab in pooledObjectsList, with
 * pooledIndex holding each pool's last handed-out slot. PoolObjects must run before
 * GetPooledObject. It resets the lists, builds pool 0 from the first item, and collects numeric
 * keys from the current level's code, or 1 to 17 in Infinite mode. It then builds a pool for each
 * later item whose prefab name equals a key. GetPooledObject finds a pool by that name and returns
 * a free copy, adding one when the item allows expansion.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler : MonoBehaviour
{
    public static ObjectPooler SharedInstance;
    public List<ObjectPoolItem> itemsToPool;
    public List<List<GameObject>> pooledObjectsList;
    public List<GameObject> pooledObjects;
    public List<int> pooledIndex;

    /// <summary>
    /// PoolObjects adds keys here without clearing it first.
    /// </summary>
    public List<int> keyIndex = new List<int>();

    //-----

    void Awake()
    {
        if (SharedInstance != null)
        {
            // Removes the earlier pooler component at once, so the static reference ends up on the
            // newest instance.
            DestroyImmediate(SharedInstance);

        }
        //This is called so that every time we refinish our level, our new objectPooller is assigned our shared instance             
        SharedInstance = this;
    } // end of Awake
    //-----

    public GameObject GetPooledObject(int objectIndex)
    {
        int index = 0;

        // A key of 0 always means pool 0. Otherwise pools are matched by the name of their first
        // object, e.g. pools named A, "3", "5" with key 5 give index 2.
        if (objectIndex != 0)
        {
            for (int i = 0; i < pooledObjectsList.Count; i++)
            {
                if (pooledObjectsList[i][0].name != objectIndex.ToString()) index++; else break;

            }
        }

        int count = pooledObjectsList[index].Count;
        // Searches round-robin from the slot after the last one returned, wrapping with modulo.
        // With count 3 and last slot 1 it checks slots 2 and 0. A free object must be inactive and
        // have local x equal to 0.
        for (int i = pooledIndex[index] + 1; i < pooledIndex[index] + pooledObjectsList[index].Count; i++)
        {
            if (!pooledObjectsList[index][i % count].activeInHierarchy)
            {
                if (pooledObjectsList[index][i % count].transform.localPosition.x == 0)
                {
                    pooledIndex[index] = i % count;
                    return pooledObjectsList[index][i % count];
                }
            }
        }

        // Copies the pool's first object and gives it the same name, so later name lookups still
        // find this pool.
        if (itemsToPool.Find(item => item.objectToPool.name == pooledObjectsList[index][0].name).shouldExpand)
        {
            GameObject obj = Instantiate(pooledObjectsList[index][0]);
            obj.SetActive(false);
            obj.transform.parent = transform;
            obj.name = pooledObjectsList[index][0].name;
            pooledObjectsList[index].Add(obj);

            return obj;
        }

        return null;
    }
    //-----

    public List<GameObject> GetAllPooledObjects(int index)
    {
        return pooledObjectsList[index];
    }
    //-----

    public int AddObject(GameObject objToPool, int amount = 3, bool shouldExpand = true)
    {
        // Returns the new item's position in itemsToPool. AddPoolObject then looks up the item by
        // a name equal to that position.
        ObjectPoolItem item = new ObjectPoolItem(objToPool, amount, shouldExpand);
        int count = itemsToPool.Count;
        itemsToPool.Add(item);


        AddPoolObject(count);

        return count;
    }
    //-----

    void AddPoolObject(int i)
    {
        ObjectPoolItem itemToPool;

        // Pool 0 takes the first item directly. Other keys find their item by prefab name.
        if (i == 0)
        {
            itemToPool = itemsToPool[i];

        }
        else
        {
            // Looks up the item whose prefab name is the key; if none matches, itemToPool is null.
            itemToPool = itemsToPool.Find(item => item.objectToPool.name == i.ToString());
        }
        //-------
        pooledObjects = new List<GameObject>();

        for (int n = 0; n < itemToPool.amountToPool; n++)
        {
            GameObject obj = Instantiate(itemToPool.objectToPool);
            obj.SetActive(false);
            obj.transform.parent = transform;

            obj.name = itemToPool.objectToPool.name;


            pooledObjects.Add(obj);
        }
        //-------
        pooledObjectsList.Add(pooledObjects);
        // The cursor starts at 0, so the first search begins at slot 1.
        pooledIndex.Add(0);
    } // end of AddPoolObject
    //-----

    public void PoolObjects()
    {
        pooledObjectsList = new List<List<GameObject>>();
        pooledObjects = new List<GameObject>();
        pooledIndex = new List<int>();




        AddPoolObject(0);
        //-----

        if (GlobalManager.instance.varManager.GameType != VariableManager._GameType.Infinite)
        {


            // With random angles the level code is a plain comma-separated list of integers.
            if (LevelGeneration.instance.levels[LevelGeneration.instance.currentCommunity].useRandomAngles)
            {
                string[] numbers = LevelGeneration.instance.levels[LevelGeneration.instance.currentCommunity].levelCode.Split(',');
                for (int i = 0; i < numbers.Length; i++)
                {
                    if (!keyIndex.Contains(int.Parse(numbers[i])))
                        keyIndex.Add(int.Parse(numbers[i]));
                }

            }
            else
            {
                string[] tiles = LevelGeneration.instance.levels[LevelGeneration.instance.currentCommunity].levelCode.Split(',');
                foreach (string tile in tiles)
                {
                    // Only the part before the colon is the key, so "4:90,7:0" gives keys 4 and 7.
                    string number = tile.Split(':')[0];
                    if (!keyIndex.Contains(int.Parse(number)))
                        keyIndex.Add(int.Parse(number));
                }
            }
        }
        else
        {
            for (int i = 1; i < 18; i++)
            {
                keyIndex.Add(i);
            }
        }


       
        // Starts at 1 because item 0 is already pooled. Pools are added in itemsToPool order, once
        // for each matching key.
        for (int i = 1; i < itemsToPool.Count; i++)
        {
            for (int j = 0; j < keyIndex.Count; j++)
            {
                if (keyIndex[j].ToString() == itemsToPool[i].objectToPool.name)
                {
                    AddPoolObject(keyIndex[j]);
                }

            }

        }

        //-----

    }   //end of PoolObjects
}
