/*
 * A minimal dialog component: Start stores a static instance, and LoadOne only logs the requested
 * name.
 */
using UnityEngine;
using UnityEngine.Video;

public class SimpleDialog : MonoBehaviour
{
    public static SimpleDialog instance;

    void Start()
    {
        instance = this;
    }

    public void LoadOne(string name)
    {
        Debug.Log(name);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
