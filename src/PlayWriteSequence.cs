/*
 * Passes playback commands to the first WriteSequenceWithStructrue found among its children. On
 * enable, it also hands the parent window's Character to the child Write through InitRect, so that
 * Write gets its input rectangle.
 */
using UnityEngine;

public class PlayWriteSequence : MonoBehaviour {

	// Use this for initialization
	void OnEnable() {
		// InitRect is sent only when a child Write, a parent StructureCardWindowContral and its
		// Character all exist.
		if(GetComponentInChildren<Write>()!=null&&GetComponentInParent<StructureCardWindowContral>()!=null
		   &&GetComponentInParent<StructureCardWindowContral>().Character!=null){
			GetComponentInChildren<Write>().gameObject.SendMessage("InitRect",GetComponentInParent<StructureCardWindowContral>().Character);
		}
	}

	void Start () {
	
	}
	public void PlayAllChild(){
		GetComponentInChildren<WriteSequenceWithStructrue>().PlayAll();
	}

	public void PlayCombosChild(){
		GetComponentInChildren<WriteSequenceWithStructrue>().PlayCombos();
	}

	public void PlayCombosToEndChild(){
		// Without a child WriteSequenceWithStructrue these calls throw a NullReferenceException; a
		// child that lacks the method just ignores the message.
		GetComponentInChildren<WriteSequenceWithStructrue>().gameObject.SendMessage("PlayAllCombosWithoutStruct",SendMessageOptions.DontRequireReceiver);
	}

	public void PlayCombosStartChild(){
		GetComponentInChildren<WriteSequenceWithStructrue>().PlayCombosStart();
	}

	public void PlayCombosStartToChild(){
		GetComponentInChildren<WriteSequenceWithStructrue>().gameObject.SendMessage("PlayCombosToStart",SendMessageOptions.DontRequireReceiver);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
