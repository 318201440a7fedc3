/*
 * Runs a model through four waypoints in order, turning to face each and looping the Run clip.
 * counter selects the waypoint. The arrival checks after the moves advance it once the position
 * equals a waypoint exactly, and at 5 no branch moves the model, so it stops at RunTarget4.
 */
using UnityEngine;

public class MooseRun : MonoBehaviour {
	public Transform RunTarget;
	public Transform RunTarget2;
	public Transform RunTarget3;
	public Transform RunTarget4;
	public float speed;
	/// <summary>
	/// 1 to 4 pick the current waypoint; 5 means finished.
	/// </summary>
	private int counter = 1;
	public AnimationClip Run ;
	public Transform model;
	Transform _me;
	
	void Start () {
		counter = 1; 
		model.GetComponent<Animation>()[Run.name].wrapMode = WrapMode.Loop;
		
		if (!_me) {
			_me = transform;
		}
	}
	
	void Update() {
		if (counter==1) {
			// The step scales with frame time: speed 5 at 0.02 s per frame moves 0.1 units, so a
			// waypoint 1 unit away is reached in 10 frames.
			float moveSpeed = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, RunTarget.position, moveSpeed);
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(RunTarget.position - _me.position), Time.deltaTime * 9f);
			GetComponent<Animation>().Play(Run.name);
		}
		if(counter==2)
		{
			float moveSpeed = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, RunTarget2.position, moveSpeed);
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(RunTarget2.position - _me.position), Time.deltaTime * 9f);
			GetComponent<Animation>().Play(Run.name);
		}
		if(counter==3)
		{
			float moveSpeed = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, RunTarget3.position, moveSpeed);
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(RunTarget3.position - _me.position), Time.deltaTime * 9f);
			GetComponent<Animation>().Play(Run.name);
		}
		if(counter==4)
		{
			float moveSpeed = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, RunTarget4.position, moveSpeed);
			_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(RunTarget4.position - _me.position), Time.deltaTime * 9f);
			GetComponent<Animation>().Play(Run.name);
		}
		// These checks run after the moves, so a new waypoint is steered toward from the next
		// frame. They run in order, so reaching a later waypoint sets the higher stage.
		if(transform.position==RunTarget.position)
		{
			counter=2;
		}
		if(transform.position==RunTarget2.position)
		{
			counter=3;
		}
		if(transform.position==RunTarget3.position)
		{
			counter=4;
		}
		if(transform.position==RunTarget4.position)
		{
			counter=5;
		}
	}
}
