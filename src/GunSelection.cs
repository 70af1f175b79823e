using UnityEngine;

/// <summary>
/// Holds gun references only; it has no behaviour of its own.
/// </summary>
public class GunSelection : MonoBehaviour {
	public GameObject ShortGun;
	public GameObject PM5;
	public GameObject AK47;
	public GameObject Sniper;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
