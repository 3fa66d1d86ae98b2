using UnityEngine;

[AddComponentMenu("ToC/Controller/In-App-Purchase")]
public class PurchaseController : MonoBehaviour {
	// Use this for initialization
	void Start () {	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
