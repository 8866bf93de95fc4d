/*
 * Maps an animal's behaviour onto its Animator. The setters pick an AnimState, and UpdateAnimator
 * pushes it to the integer "State" parameter. Walk speed and the idle "RandomMove" variant are
 * eased over SMOOTH_ANIM frames by UniRx per-frame subscriptions, each starting from the
 * parameter's current value. The Animator is looked up lazily on first use, and SetDie cancels
 * pending random-move blends and cross-fades straight to the death clip.
 */
using Common;
using UnityEngine;
using System;
using UniRx;

public class AnimalAnimator : MonoBehaviour
{
    /// <summary>
    /// The flag, not a null check, guards the lookup, so GetComponent runs once even if it found no
    /// Animator.
    /// </summary>
    bool animIsInit = false;
    Animator _animator;
    Animator animator
    {
        get
        {
            if (!animIsInit)
            {
                animIsInit = true;
                _animator = GetComponent<Animator>();
            }
            return _animator;
        }
    }

    int _randomMoveHash = Animator.StringToHash("RandomMove");
    float _randomMoveStartValue = 0f;
    int _walkSpeedHash = Animator.StringToHash("WalkSpeed");
    float _walkStartValue = 0f;
    float rotatY;

    const int SMOOTH_ANIM = 8;
    const int SAMPLE_FRAME_ANIM = 1;

    public bool inDanger = false;
    public bool prevInDanger = false;
    public float walkAngle;

    public enum AnimState
    {
        IDLE,
        SLEEP,
        EAT,
        WALK,
        FIND_TARGET,
        ATTACK,
        DIE,
    }
    public AnimState animState = AnimState.IDLE;

    CompositeDisposable _disposable = new CompositeDisposable();
    CompositeDisposable _walkSpeedUpdateDisposable = new CompositeDisposable();

    private void FixedUpdate()
    {
    }

    public void UpdateAnimator()
    {
        // The parameter is written only when the chosen state differs from the one already set.
        if (animator.GetInteger("State") != (int)animState)
        {
            animator.SetInteger("State", (int)animState);
        }
    }

    public void SetWalkAngle(float angle)
    {
        // Wraps the angle into -180..180 so the blend turns the short way, e.g. 270 becomes -90.
        // The lerp factor is twice the frame time, so at 60 fps walkAngle moves about 3% of the
        // way per call, and the Animator damps it further over 0.1 s.
        if (angle > 180)
            angle -= 360;
        if (angle < -180)
            angle += 360;
        var dt = Time.deltaTime * 2f;
        walkAngle = Mathf.Lerp(walkAngle, angle, dt);
        animator.SetFloat("WalkAngle", walkAngle, 0.1f, dt);
    }

    public void AnimPlaySpeed(float speed)
    {
        animator.speed = speed;
    }

    void WalkAnimBlendSmooth(float res)
    {
        // EveryUpdate emits 0..7 here, so frame x writes start + coef*(x+1) and the eighth write
        // lands exactly on res. Going from 0 to 2, coef is 0.25 and the values run 0.25, 0.5 … 2.
        float coef = (res - _walkStartValue) / SMOOTH_ANIM / SAMPLE_FRAME_ANIM;

        Observable.EveryUpdate().Take(SMOOTH_ANIM).Subscribe(x =>
            {
                // Unity's null check stops writes once the Animator is destroyed while a blend is
                // still running.
                if (animator == null)
                    return;
                animator.SetFloat(_walkSpeedHash, _walkStartValue + coef * (x + 1));
            });
    }

    void RandomMoveAnimBlendSmooth(float res)
    {
        float coef = (res - _randomMoveStartValue) / SMOOTH_ANIM / SAMPLE_FRAME_ANIM;

        // Added to _disposable so SetDie can cancel a random-move blend in progress.
        Observable.EveryUpdate().Take(SMOOTH_ANIM).Subscribe(x =>
            {
                if (animator == null)
                    return;
                animator.SetFloat(_randomMoveHash, _randomMoveStartValue + coef * (x + 1));
            }).AddTo(_disposable);
    }

    /// <summary>
    /// The target speed is 2 while inDanger and 1 otherwise. SetWalking runs the same blend without
    /// changing animState, to re-evaluate speed mid-walk.
    /// </summary>
    public void SetWalk()
    {
        animState = AnimState.WALK;
        _walkStartValue = animator.GetFloat(_walkSpeedHash);
        WalkAnimBlendSmooth(inDanger ? 2 : 1);
    }

    public void SetWalking()
    {
        _walkStartValue = animator.GetFloat(_walkSpeedHash);
        WalkAnimBlendSmooth(inDanger ? 2 : 1);
    }

    public void SetSleep()
    {
        animState = AnimState.SLEEP;
    }

    public void SetEat()
    {
        animState = AnimState.EAT;
    }

    /// <summary>
    /// Eases walk speed to 0 and picks idle variant 0, 1 or 2, since the integer Random.Range
    /// excludes its upper bound. The overload below takes the variant from the caller.
    /// </summary>
    public void SetIdle()
    {
        animState = AnimState.IDLE;
        _walkStartValue = animator.GetFloat(_walkSpeedHash);
        WalkAnimBlendSmooth(0);
        _randomMoveStartValue = animator.GetFloat(_randomMoveHash);
        RandomMoveAnimBlendSmooth(UnityEngine.Random.Range(0, 3));
    }

    public void SetIdle(int random)
    {
        animState = AnimState.IDLE;
        _walkStartValue = animator.GetFloat(_walkSpeedHash);
        WalkAnimBlendSmooth(0);
        _randomMoveStartValue = animator.GetFloat(_randomMoveHash);
        RandomMoveAnimBlendSmooth(random);
    }

    public void SetFindTarget()
    {
        animState = AnimState.FIND_TARGET;
    }

    public void SetAttack()
    {
        animState = AnimState.ATTACK;
        // The integer Range(0, 2) yields 0 or 1.
        animator.SetFloat("AttackType", UnityEngine.Random.Range(0, 2));
    }

    public void SetDie()
    {
        // Stops pending random-move blends so they cannot overwrite the parameter during the death
        // clip.
        _disposable.Clear();
        animState = AnimState.DIE;
        animator.CrossFade("Die", 0.2f);
    }

    public void SetFly(bool value)
    {
        animator.SetBool("Fly", value);
    }

    /// <summary>
    /// Reads the next clip on layer 0, which exists only during a transition. With none, the array
    /// is empty and indexing it throws.
    /// </summary>
    public float GetClipLenght()
    {
        AnimatorClipInfo[] clipInfo = animator.GetNextAnimatorClipInfo(0);
        return clipInfo[0].clip.length;
    }
}
