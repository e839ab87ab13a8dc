/*
 * Fades AudioTrain's volume by diffVolume/3 per frame, about 0.0033 with the default. When this
 * object is more than distanceFromMark left of MarkPosition, the volume falls; when it is more
 * than that to the right, the volume rises toward StartVolume, which is read in Start. In between,
 * the volume holds.
 */
using UnityEngine;

public class TrainVolume : MonoBehaviour {
	public GameObject AudioTrain;
	public GameObject MarkPosition;
	public float StartVolume;
	public float distanceFromMark;

	public float diffVolume=0.01f;
	public float endVolumePosition=8f;
	//----------------------
	private LevelCreate levelCreate;
	public GameObject Ship;
	//------------------------
	void Awake(){
		levelCreate = GameObject.Find ("Level").GetComponent<LevelCreate> ();
	}
	void Start () {
		StartVolume = AudioTrain.GetComponent<AudioSource> ().volume;
	}
	
	void Update () {
	
		if (levelCreate.Takeoff) {
			if (this.Ship.transform.position.x < this.gameObject.transform.position.x + endVolumePosition) {
				if (AudioTrain.GetComponent<AudioSource> ().volume <= StartVolume) {
					AudioTrain.GetComponent<AudioSource> ().volume += diffVolume/3;
				}
				// After takeoff, while Ship is left of this object's x plus endVolumePosition,
				// this return skips the mark rules, so the volume can only rise.
				return;
			}

		}
		if (this.gameObject.transform.position.x < (MarkPosition.transform.position.x -distanceFromMark)) {
			// The checks happen before the step, so the volume can rise one step above StartVolume;
			// AudioSource keeps it from going below 0.
			if (AudioTrain.GetComponent<AudioSource> ().volume >= 0) {
				AudioTrain.GetComponent<AudioSource> ().volume -= diffVolume/3;
			}
		} else if (this.gameObject.transform.position.x > (MarkPosition.transform.position.x + distanceFromMark)) {
			if (AudioTrain.GetComponent<AudioSource> ().volume <= StartVolume) {
				AudioTrain.GetComponent<AudioSource> ().volume += diffVolume/3;
			}
		} 
	}
}
