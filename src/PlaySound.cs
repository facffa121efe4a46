/*
 * Animator state behaviour that plays a clip while its state is active. The first entry adds an
 * AudioSource to the animated object, updates play it once WaitTIme has passed, and exit pauses
 * it.
 */
using UnityEngine;

public class PlaySound : StateMachineBehaviour {
    public float WaitTIme = 0f;
    public AudioClip clip;
    AudioSource _audioSource;
    private float time_ = 0; 
    private float animLength_; 
	// Use this for initialization
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (_audioSource == null)
        {
            _audioSource = animator.gameObject.AddComponent<AudioSource>();
        }
        _audioSource.clip = clip;
        animLength_ = stateInfo.length;
        _audioSource.priority = 256;
        _audioSource.playOnAwake = false;
    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        time_ += Time.deltaTime;
        if (time_ > WaitTIme)
        {
            _audioSource.Play();
            // Setting the timer to minus the state length makes the clip repeat after state length
            // plus WaitTIme. With a 2 s state and a WaitTIme of 0.5, it plays again 2.5 s later.
            time_ = -animLength_;
        }

    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        if (_audioSource == null)
            return; 
        _audioSource.Pause();
        time_ = 0; 
    }
}
