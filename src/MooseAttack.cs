/*
 * Moves a model along a three-stage path: run to RunTarget, then to Attacktarget while turning
 * toward Player, then toward Escapetarget while the attack clip plays and drains
 * GameManager.PlayerHealth. counter holds the stage and advances only when the position equals a
 * target exactly. That happens because Vector3.MoveTowards lands on the target once the remaining
 * distance is within one step. Escape, scheduled from stage 3, clears Attackbool so Run replaces
 * Attack. Movement and stage changes halt while GameManager.isPause is set.
 */
using UnityEngine;

public class MooseAttack : MonoBehaviour {
	
	
	public Transform RunTarget;
	public Transform Attacktarget;
	public Transform Escapetarget;

	public float speed;
	/// <summary>
	/// Stage: 1 runs to RunTarget, 2 approaches Attacktarget, 3 attacks and escapes; there is no
	/// branch past 3.
	/// </summary>
	private int counter = 1;
	public AnimationClip Run ;
	public AnimationClip Attack;
	public Transform model;
	private bool Attackbool = true ;
	Transform _me;
	public Transform Player;
	private bool Healthfall;

	
	
	void Start () {
		counter = 1; 
		model.GetComponent<Animation>()[Run.name].wrapMode = WrapMode.Loop;
		model.GetComponent<Animation>()[Attack.name].wrapMode = WrapMode.Loop;
		
		if (!_me) {
			_me = transform;
		}
	}
	
	void Update() {

		// Consumed before the pause check; a paused frame's zero deltaTime takes nothing. It is set
		// on each frame of the attack clip, taking 108 per second whatever the frame rate.
		if(Healthfall)
		{
			GameManager.PlayerHealth-=108f*Time.deltaTime;
			Healthfall=false;
		}

		if (!GameManager.isPause) {
						if (!Attackbool) {
								GetComponent<Animation> ().Stop (Attack.name);
								GetComponent<Animation> ().Play (Run.name);
						}
						if (counter==1) {
								float moveSpeed = speed * Time.deltaTime;
								transform.position = Vector3.MoveTowards (transform.position, RunTarget.position, moveSpeed);
								_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (RunTarget.position - _me.position), Time.deltaTime * 9f);
								GetComponent<Animation> ().Play (Run.name);
						}
						// The checks follow the moves in one pass, so the frame that reaches a
						// target also runs the next stage's move.
						if (transform.position == RunTarget.position) {
								counter = 2;
						}
						if (counter == 2) {
								float moveSpeed = speed * Time.deltaTime;
								transform.position = Vector3.MoveTowards (transform.position, Attacktarget.position, moveSpeed);
								// Unlike the other stages, the turn faces Player rather than the
								// destination. At 60 fps the Slerp fraction is 9/60, 0.15 of the
								// remaining angle each frame.
								_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (Player.position - _me.position), Time.deltaTime * 9f);
						GetComponent<Animation>().Play(Run.name);	
						}
						if (transform.position == Attacktarget.position) {
								counter = 3;
						}
						if (counter == 3) {
								if (Attackbool) {
										Healthfall=true;
										GetComponent<Animation> ().Stop (Run.name);
										GetComponent<Animation> ().Play (Attack.name);
								}
								float moveSpeed = speed * Time.deltaTime;
								transform.position = Vector3.MoveTowards (transform.position, Escapetarget.position, moveSpeed);
						_me.rotation = Quaternion.Slerp (_me.rotation, Quaternion.LookRotation (Escapetarget.position - _me.position), Time.deltaTime * 9f);
						
								// Scheduled again on every stage-3 frame; the first call lands 0.8
								// s after stage 3 begins and ends the attack.
								Invoke ("Escape", 0.8f);
						}
				}
		}

	void Escape(){
		Attackbool = false;
	}
	
	
	
}
