/*
 * Runs the same three-stage path as MooseAttack: RunTarget, then Attacktarget while turning to
 * Player, then Escapetarget with the attack clip. There is no pause check and no health damage.
 * counter holds the stage and advances only on exact arrival, which MoveTowards gives by landing
 * on the target once within one step. Escape clears Attackbool so the Run clip replaces Attack.
 */
using UnityEngine;

public class MooseAttack2 : MonoBehaviour {
	
	
	public Transform RunTarget;
	public Transform Attacktarget;
	public Transform Escapetarget;
	public float speed;
	/// <summary>
	/// Stage: 1 running, 2 approaching, 3 attacking while moving to Escapetarget.
	/// </summary>
	private int counter = 1;
	public AnimationClip Run ;
	public AnimationClip Attack;
	public Transform model;
	private bool Attackbool = true ;
	Transform _me;
	public Transform Player;
	
	
	void Start () {
		counter = 1; 
		model.GetComponent<Animation>()[Run.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[Attack.name].wrapMode = WrapMode.Loop;
		
		if (!_me) {
			_me = transform;
		}
	}
	
	void Update() {

				// Once Escape has run, this switches the clip back to Run on every frame,
				// including stage 3.
				if (!Attackbool) {
						GetComponent<Animation> ().Stop (Attack.name);
						GetComponent<Animation> ().Play (Run.name);
				}

		if (counter==1) {
			float moveSpeed = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, RunTarget.position, moveSpeed);
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(RunTarget.position - _me.position), Time.deltaTime * 9f);
			GetComponent<Animation>().Play(Run.name);
		}
		// Exact equality works because MoveTowards sets the position to the target itself on the
		// final step.
		if(transform.position==RunTarget.position)
		{
			counter=2;
		}
		if (counter == 2) {
			float moveSpeed = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, Attacktarget.position, moveSpeed);
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(Player.position - _me.position), Time.deltaTime * 9f);
			GetComponent<Animation>().Play(Run.name);	
		}
		if(transform.position==Attacktarget.position)
		{
			counter=3;
		}
		if (counter == 3) {

			if (Attackbool) {
				GetComponent<Animation>().Stop (Run.name);
				GetComponent<Animation>().Play(Attack.name);
			}
			float moveSpeed = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, Escapetarget.position, moveSpeed);
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(Escapetarget.position - _me.position), Time.deltaTime * 9f);

			// Queued on every stage-3 frame; the first call fires 0.8 s in and later calls only
			// repeat the same assignment.
			Invoke("Escape",0.8f);
		}
	}
	
	void Escape(){
		Attackbool=false;
	}
	
	
	
}
