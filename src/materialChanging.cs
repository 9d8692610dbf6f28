/*
 * Swaps the MeshRenderer's main texture between two textures, first after 0.2 seconds and then
 * every 0.3 seconds, as two methods reschedule each other by name.
 */
using UnityEngine;

public class materialChanging : MonoBehaviour
{
    public Texture texture1;
    public Texture texture2;

	// Use this for initialization
	void Start ()
    {
        Invoke("changeTexture1", 0.2f);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void changeTexture1()
    {
        gameObject.GetComponent<MeshRenderer>().material.mainTexture = this.texture1;
        // Invoke finds the method by its string name, so renaming either method breaks this loop
        // at runtime rather than at compile time.
        Invoke("changeTexture2", 0.3f);

    }
    void changeTexture2()
    {
        gameObject.GetComponent<MeshRenderer>().material.mainTexture = this.texture2;
        Invoke("changeTexture1", 0.3f);
    }
}
