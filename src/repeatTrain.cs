using UnityEngine;

public class repeatTrain : MonoBehaviour {
	public GameObject dummyTrain;
	public float XPos;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.name == "AIFront") {
			// Only X is reset; Y and Z are kept so the dummy stays on its track.
			dummyTrain.transform.position = new Vector3(XPos, dummyTrain.transform.position.y, dummyTrain.transform.position.z);
			
		}
	}
}
