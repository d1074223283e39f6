/*
 * Spawns pooled balls around the player from keyboard input. Start registers objectToPool with the
 * shared pooler, asking for 3 instances, and keeps the returned index. Update then activates a
 * ball from pool index counter each frame Space is held, and one from the added index on each
 * Control press.
 */
using System;
using UnityEngine;

public class MakeBall : MonoBehaviour
{
    [Header("The ball was already present in the object pooler")]
    public int counter;
    [Header("This ball will be added to the object pooler when the game begins")]
    public GameObject objectToPool;
    int addedBallIndex;
    ObjectPooler objectPooler;
    public Transform player;

    void Start()
    {

        objectPooler = ObjectPooler.SharedInstance;
        addedBallIndex = objectPooler.AddObject(objectToPool, 3, true);
        // Seeds from the current tick count, so the offsets differ between runs.
        UnityEngine.Random.InitState((int)System.DateTime.Now.Ticks);
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            GameObject obj = objectPooler.GetPooledObject(counter);
            obj.transform.rotation = player.transform.rotation;
            float randomX = UnityEngine.Random.Range(-5f, 5f);
            float randomZ = UnityEngine.Random.Range(-5f, 5f);
            // Offsets use world axes, not the player's facing: randomX 2 and randomZ -3 place the
            // ball 2 units along world X and 3 back along world Z, at the player's height.
            obj.transform.position = player.transform.position + randomX * Vector3.right + randomZ * Vector3.forward;
            obj.SetActive(true);
        }
        if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl))
        {
            GameObject obj = objectPooler.GetPooledObject(addedBallIndex);
            obj.transform.rotation = player.transform.rotation;
            float randomX = UnityEngine.Random.Range(-5f, 5f);
            float randomZ = UnityEngine.Random.Range(-5f, 5f);
            obj.transform.position = player.transform.position + randomX * Vector3.right + randomZ * Vector3.forward;
            obj.SetActive(true);
        }
    }
}
