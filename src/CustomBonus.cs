using UnityEngine;

/// <summary>
/// Holds bonus settings. CallBack only logs the amount.
/// </summary>
public class CustomBonus : MonoBehaviour {
    public GameObject prefabRef;
    public int[] arr;
    public int availableCoins;
	// Use this for initialization
	void Start () {
	
	}
	
	
	/// <summary>
	/// OnAwake is not a Unity message name, so nothing calls it.
	/// </summary>
	void OnAwake() {

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void CallBack( int receivedBonus ) {

		Debug.Log ("Call back Received with Bonus : " + receivedBonus);
	}
}
