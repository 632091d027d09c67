/*
 * Base for the manager components. CommonStart caches the ManagedObjectsCollection on the same
 * object and must run before mco is read.
 */
using UnityEngine;

public class CommonBehaviour : MonoBehaviour
{
    public ManagedObjectsCollection mco;

    public void CommonStart()
    {
        mco = GetComponent<ManagedObjectsCollection>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
