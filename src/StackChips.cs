/*
 * Lets the player drag new chips off a chip stack. A press whose ray hits this stack's own
 * StackChips collider sets mbTouch. While the button is held, the first drag frame makes a chip
 * from Prefabs/ChipPrefab with this stack's texture and _iChipsId as its value, and later frames
 * move it under the pointer while the chip placing manager shows the hover. On release the chip
 * goes to PlaceChip, then it is kept if a forward ray from it hits a collider and destroyed if
 * not. Clearing mbRayCastHit turns all of this input off.
 */
using UnityEngine;
using System.Collections;

public class StackChips : MonoBehaviour {
    /// <summary>
    /// Becomes the new chip's value and part of its name; for example, 25 gives Chip25.
    /// </summary>
    public int _iChipsId;
    public bool mbTouch;
    /// <summary>
    /// Set once a chip exists for the current press, so each press makes at most one chip; release
    /// clears it.
    /// </summary>
    public bool mbCraeteChip;
    /// <summary>
    /// The chip being dragged, which is set to null once CheckPlacement keeps it.
    /// </summary>
    private GameObject chipsObj;
    public bool mbRayCastHit = true;

    private GamePlayManager m_currentGamePlaymanager;
    private Vector3 touchBegin = Vector3.zero;
    private Vector3 touchMoved = Vector3.zero;
    // Use this for initialization
    void Start () {
        m_currentGamePlaymanager = GameObject.Find("GamePlayManager").GetComponent<GamePlayManager>();
        mbRayCastHit = true;
	}
    private void CrateChips() {
        Vector3 pos = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
        GameObject prefab = (GameObject)Resources.Load("Prefabs/ChipPrefab");
        // The chip takes the pointer's x and y with z fixed at -0.8.
        chipsObj = Instantiate(prefab, new Vector3(pos.x, pos.y, -0.8f), Quaternion.identity) as GameObject;

        Texture chips = (Texture)Resources.Load("Textures/GameScene/chip1_" + _iChipsId.ToString());
        chipsObj.transform.renderer.material.mainTexture = this.renderer.material.mainTexture;
        chipsObj.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        chipsObj.GetComponent<Chips>().SetIsRemove(true);
        chipsObj.GetComponent<Chips>()._value = _iChipsId;
        chipsObj.name = "Chip" + _iChipsId.ToString();
        // Layer 2 is Unity's Ignore Raycast layer, so rays pass through the chip while it is
        // dragged.
        chipsObj.layer = 2;
        chipsObj.GetComponent<Chips>().mbIsFirstTouch = true;
        chipsObj.GetComponent<Chips>()._currentGamePlayManager = m_currentGamePlaymanager;
    }
    //for external settings...
    public void SetRayCastHit(bool hit)
    {
        mbRayCastHit = hit;
    }
    public bool GetRayCastHit()
    {
        return mbRayCastHit;
    }


    void Update(){
        if (mbRayCastHit)
        {
            HandleTouches();
        }

    }
    /// <summary>
    /// Down starts a touch only when the ray hits this stack's "StackChips" collider, and dragging
    /// follows only while mbTouch is set.
    /// </summary>
    private void HandleTouches() {
        // All three checks run in the same frame, in order: press, hold, release.
        if (Input.GetMouseButtonDown(0))
        {
            touchBegin = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            CheckForRayCast(Input.mousePosition, GameHelper.TouchState.Began);
        }
        if (Input.GetMouseButton(0) && mbTouch)
        {
            OnMouseDrag();
        }
        if (Input.GetMouseButtonUp(0))
        {
            CheckForRayCast(Input.mousePosition, GameHelper.TouchState.Ended);
            OnMouseUp();
        }

    }

    private void OnMouseDrag() {

        touchMoved = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // The stack also goes onto Ignore Raycast during the drag; release puts it back on layer
        // 0.
        this.gameObject.layer = 2;

        if (!mbCraeteChip && mbRayCastHit)
        {
            CrateChips();
            mbCraeteChip = true;
        }
        // Distance is measured from the press point, so the chip follows only while the pointer is
        // at least 0.1 world units away from it.
        float distance = Vector3.Distance(touchBegin, touchMoved);

        if (chipsObj && distance >= 0.1f && mbRayCastHit)
        {
            Vector2 cameraPos = chipsObj.transform.position;
            // && binds before ||, so the chip is destroyed in the top-left region (x below 2.65
            // and y above 2.7) or anywhere at y -1.0 or lower; for example, both (1, 3) and (5,
            // -1.2) destroy it. mbCraeteChip stays set, so no new chip appears until release.
            if (cameraPos.x < 2.65 && cameraPos.y > 2.7f || cameraPos.y <= -1.0) {
                Destroy(chipsObj);
                return;
            }

            // Keeps the chip's own depth so only x and y follow the pointer.
            touchMoved.z = chipsObj.transform.position.z;

            chipsObj.transform.position = touchMoved;
            chipsObj.layer=2;

			this.m_currentGamePlaymanager._chipPlacingmanagerSCR.SettingHover(chipsObj);
        }
        

    }
    void OnMouseUp()
    {
        // Runs on every release, even one that did not start on this stack; with no chip it only
        // resets the layer and flags.
        this.gameObject.layer = 0;
        mbCraeteChip = false;
        mbTouch = false;
        touchMoved = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // A chip destroyed during the drag also compares equal to null here, so it is not placed.
        if (chipsObj != null)
        {
          this.m_currentGamePlaymanager._chipPlacingmanagerSCR.PlaceChip(chipsObj);
          CheckPlacement(chipsObj);
		}
        
    }

    void CheckPlacement(GameObject gameObs) {
        // Casts up to 50 units along +z from the chip; a hit keeps the chip, puts it back on layer
        // 0, plays the put sound and lets go of it, while a miss destroys it. The three hover
        // highlights are turned off in both cases.
        Ray ray = new Ray(gameObs.transform.position, Vector3.forward);
        RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 50.0f))
        {
            Debug.Log("Putting Object On " + hit.transform.name);
             chipsObj.GetComponent<Chips>().SetIsRemove(false);
            chipsObj.layer = 0;
            AudioManager.sharedAudioManager.PutAChipSound();
            chipsObj = null;
            m_currentGamePlaymanager.EnableBankerHover(false);
            m_currentGamePlaymanager.EnableTieHover(false);
            m_currentGamePlaymanager.EnablePlayerHover(false);
        }
        else {
            Debug.Log("Destroyed  On Wrong Placing ------>  ");
            Destroy(gameObs);
            m_currentGamePlaymanager.EnableBankerHover(false);
            m_currentGamePlaymanager.EnableTieHover(false);
            m_currentGamePlaymanager.EnablePlayerHover(false);
        }
       
    }
    private void CheckForRayCast(Vector2 position, GameHelper.TouchState p_state ) {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(position);
        // Only counts a hit within 2 world units whose collider belongs to this very stack;
        // HandleTouches passes only Began and Ended.
        if (Physics.Raycast(ray, out hit, 2.0f) && hit.collider.tag == "StackChips" && hit.collider.gameObject == gameObject) {
            Debug.Log("Stack Ray Cast Hello");

            if (p_state == GameHelper.TouchState.Began)
            {
                mbTouch = true;
            }
            if (p_state == GameHelper.TouchState.Ended)
            {
                mbTouch = false;
                this.gameObject.layer = 0;
            }
            if (p_state == GameHelper.TouchState.Canceled)
            {
                mbTouch = false;
            }
        }
    }
}
