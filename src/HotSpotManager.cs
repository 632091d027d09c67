/*
 * Shows and hides the icon panels of hotspots. Each hotspot is a "HotSpot"-tagged object whose
 * parent is the scene object it belongs to. Its child 0 is the panel, and the panel's children 1
 * and 2 are the take icon and a second icon. ShowSingleHotSpot turns a panel on while its object
 * is hovered. SwitchOffHotSpot turns it off again once a check after a delay finds the mouse
 * elsewhere.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HotSpotManager : CommonBehaviour
{
    /// <summary>
    /// Filled in Start from ManagedObjectsCollection. Start relies on that collection having filled
    /// its table, which holds when this component starts disabled and is enabled by the
    /// collection's Start.
    /// </summary>
    private GameObject[] hotspotObjects;

    private SelectedObjectController soc;

    private TakeIconVisibleContainer tivc;

    public GameObject gameFlowLogic;

    /// <summary>
    /// Only the most recently shown single hotspot is tracked, so
    /// InventoryController.CloseInventory can hide it.
    /// </summary>
    private GameObject currentActiveSingleHotSpot;

    public void DisableCurrentActiveSingleHotSpot()
    {
        if(currentActiveSingleHotSpot != null) {
            // Acts only while the panel is still on; it hides the panel and both icons, then drops
            // the tracking.
            if(currentActiveSingleHotSpot.transform.GetChild(0).gameObject.activeSelf) {
                currentActiveSingleHotSpot.transform.GetChild(0).gameObject.SetActive(false);
                currentActiveSingleHotSpot.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
                currentActiveSingleHotSpot.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
                currentActiveSingleHotSpot = null;                
            }
        }
    }
    void Start()
    {
        CommonStart();
        hotspotObjects = mco.GetObjectsByTag("HotSpot");
        soc = gameFlowLogic.GetComponent<SelectedObjectController>();
        tivc = gameFlowLogic.GetComponent<TakeIconVisibleContainer>();
    }

    public void ShowSingleHotSpot(string goName, HotSpotChecker sender)
    {
        GameObject gameObjectToSwitch = null;
        foreach (GameObject hotspotGameObject in hotspotObjects)
        {
            // Matches on the parent's name, so the first hotspot under an object of that name
            // wins. With no match, nothing changes.
            if(hotspotGameObject.transform.parent.name == goName) {
                gameObjectToSwitch = hotspotGameObject;
                break;
            }
        }
        if(gameObjectToSwitch != null) {
            currentActiveSingleHotSpot = gameObjectToSwitch;
            gameObjectToSwitch.transform.GetChild(0).gameObject.SetActive(true);
            // While an item is held as the cursor, only the bare panel is shown, without either
            // icon.
            if(!soc.HasObjectPicked()) {
                if(tivc.TakeIconVisibleList.Contains(goName)) {
                    gameObjectToSwitch.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                }
                gameObjectToSwitch.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
            }
            // HotSpotChecker calls this on every frame the object is hovered, and each call starts
            // another switch-off coroutine. Each of these waits one second before its check.
            StartCoroutine(SwitchOffHotSpot(gameObjectToSwitch.transform.GetChild(0).gameObject, gameObjectToSwitch.transform.parent.gameObject, 1f));            
        }
    }

    public void ShowAllHotSpots(float fadeStart, float fadeEnd)
    {
        foreach (GameObject hotspotGameObject in hotspotObjects)
        {
            hotspotGameObject.transform.GetChild(0).gameObject.SetActive(true);
            // Every panel is shown and gets its own switch-off check after three seconds.
            StartCoroutine(SwitchOffHotSpot(hotspotGameObject.transform.GetChild(0).gameObject, hotspotGameObject.transform.parent.gameObject, 3f));
        }
    }

    public void ShowCertainHotSpots(string[] names, float fadeStart, float fadeEnd)
    {
        foreach (GameObject hotspotGameObject in hotspotObjects)
        {
            string hostspotCollisionName = hotspotGameObject.transform.parent.name;
            foreach(string n in names) {
                if(n == hostspotCollisionName) {
                    // As in ShowAllHotSpots, each matching panel is shown and gets its own
                    // switch-off check after three seconds.
                    hotspotGameObject.transform.GetChild(0).gameObject.SetActive(true);
                    StartCoroutine(SwitchOffHotSpot(hotspotGameObject.transform.GetChild(0).gameObject, hotspotGameObject.transform.parent.gameObject, 3f));
                    break;
                }
            }

        }    
    }

    // Update is called once per frame
    void Update()
    {

    }

    public IEnumerator SwitchOffHotSpot(GameObject hotSpot, GameObject parentObject, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        RaycastHit hit;

        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
        {
            // If the mouse still rests on the scene object, the panel, or a child of the panel,
            // the same check is repeated after another delay and awaited. The panel therefore
            // stays visible until the pointer leaves.
            if (hit.transform.gameObject == parentObject || hit.transform.gameObject == hotSpot || (hit.transform.parent != null && hit.transform.parent.gameObject == hotSpot)) {
                yield return StartCoroutine(SwitchOffHotSpot(hotSpot, parentObject, seconds));
            }
        }
        currentActiveSingleHotSpot = null;
        hotSpot.SetActive(false);
        hotSpot.transform.GetChild(1).gameObject.SetActive(false);
        hotSpot.transform.GetChild(2).gameObject.SetActive(false);
    }
}
