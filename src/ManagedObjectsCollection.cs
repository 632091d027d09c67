/*
 * Caches scene objects by tag. Start runs FindGameObjectsWithTag once for each configured tag. It
 * then enables every CommonBehaviour on the same object, so their Start methods run after this
 * cache is filled.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManagedObjectsCollection : MonoBehaviour
{
    public string[] objectsToManage;

    private Dictionary<string, GameObject[]> managedObjects = new Dictionary<string, GameObject[]>();

    void Start()
    {
        foreach (string s in objectsToManage)
        {
            managedObjects.Add(s, GameObject.FindGameObjectsWithTag(s));
        }

        foreach (CommonBehaviour cBehaviour in GetComponents<CommonBehaviour>())
        {
            cBehaviour.enabled = true;
        }
    }

    public GameObject[] GetObjectsByTag(string objectTag)
    {
        GameObject[] retObjects;
        // A tag that was not configured yields null rather than an empty array.
        managedObjects.TryGetValue(objectTag, out retObjects);
        return retObjects;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
