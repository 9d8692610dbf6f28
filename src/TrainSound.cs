/*
 * Plays train audio from two AudioSource components on this GameObject: Sources[1] is the moving
 * sound, playing only between StartMovingSound and StopMovingSound, while StopMovingSound restarts
 * Sources[0]; Awake publishes the static instance.
 */
using UnityEngine;

public class TrainSound : MonoBehaviour
{
    Rigidbody rb;
    public AudioSource[] Sources;

    public static TrainSound instance;

    public AudioClip trainWithRain;
    public void changeTrainSound()
    {
        Sources[1].clip = trainWithRain;
    }

    void Awake(){
        instance = this;
        // Replaces any Inspector assignment; needs at least two AudioSource components or the
        // Sources[1] lines fail.
        Sources = GetComponents<AudioSource>();
        Sources[1].Stop();
        Sources[0].volume = 0.3f;
        Sources[1].pitch = 0.3f;
        Sources[1].volume = 0.3f;
    }

    public void StartMovingSound(){
        Sources[0].volume = 0.3f;
        Sources[1].spatialBlend = 0.5f;      
		Sources[1].Play();
		// Awake left pitch at 0.3, so moving raises it to 1.
		Sources[1].pitch = 1f;
	}
    public void StopMovingSound(){
		Sources[1].Stop();
		Sources[0].Play();
        Sources[0].volume = 0.3f;
    }

	// Update is called once per frame
	void Update () {
	}
}
