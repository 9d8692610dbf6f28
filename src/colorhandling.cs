using UnityEngine;

public class colorhandling : MonoBehaviour {

	public Material myMat;
	// Use this for initialization
	void Start () {
		// Read once at start; later weather brightness changes are not applied.
		if(ChangingWeather.brightnessHigh)
		{
			myMat.color = new Color(1f, 1f, 1f, 1f);
		}
		else
		{
			myMat.color = new Color(0.4f, 0.4f, 0.4f, 1f);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
