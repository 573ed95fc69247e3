using UnityEngine;

/// <summary>
/// Enabled by EnableMiniMapOffsetCsharp once the Player exists. Keeps this object (the map camera)
/// at the offset from the Player that it had when enabled.
/// </summary>
public class MiniMapOffset : MonoBehaviour {

	private Transform player;
	private Vector3 offset;
	
	void OnEnable(){
	player = GameObject.FindWithTag("Player").transform;
	offset = transform.position - player.position;
	}
	
	void LateUpdate(){
	transform.position = player.position + offset;
	}
}
