/*
 * Animator state behaviour that destroys the animator's whole GameObject when the state it's
 * attached to exits.
 */
using UnityEngine;

namespace CalsaLio.Utils.Animators
{
    public class DestroyOnFinishState : StateMachineBehaviour
    {
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            Destroy(animator.gameObject);
        }
    }
}
