/*
 * Scales the object uniformly with its height: at y = 0.2 the scale is 1 + 0.4 / 2 = 1.2.
 */
using UnityEngine;

public class testScale : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		var scale=1+((this.transform.position.y+0.2f)/2f);
		this.transform.localScale=new Vector3(scale,scale,scale);

	}
}
