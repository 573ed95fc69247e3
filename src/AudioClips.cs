/*
 * Holds an inspector-assigned array of audio clips for other components.
 */
using UnityEngine;

public class AudioClips : MonoBehaviour {

	public AudioClip[] audioclips;

}
