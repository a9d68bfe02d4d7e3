/*
 * At startup, puts this object's renderer on the Inspector-set sorting layer and order.
 */
using UnityEngine;

public class OrderText : MonoBehaviour {

	public int sortingOrder;
	public string layername = "item";
	// Use this for initialization
	void Start () {
		GetComponent<Renderer> ().sortingLayerName = layername;
		GetComponent<Renderer> ().sortingOrder = sortingOrder;
	}
}
