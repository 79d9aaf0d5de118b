/// <summary>
/// Which animation an entity's model is playing. Nothing is drawn here, so it only remembers the clip that was asked for
/// last (empty when every animation is stopped).
/// </summary>
public class AnimationController
{
    /// <summary>
    /// The clip names that the Play methods store in currentAnimation; compare against these to
    /// tell which clip was asked for.
    /// </summary>
    public const string ANIM_IDLE = "idle";
    public const string ANIM_WALK = "walk";
    public const string ANIM_RUN = "run";
    public const string ANIM_EAT = "eat";
    public const string ANIM_ATTACK = "attack";
    public const string ANIM_ADDITION_ATTACK = "additionAttack";
    public const string ANIM_JUMP = "jump";
    public const string ANIM_FLY = "fly";
    public const string ANIM_GLIDE = "glide";
    public const string ANIM_DIE = "die";

    /// <summary>
    /// Starts empty, the same state StopAllAnimation leaves, so a fresh controller counts as
    /// playing nothing.
    /// </summary>
    public string currentAnimation = string.Empty;

    /// <summary>
    /// Each Play method only overwrites currentAnimation: there is no queue or blend, and asking
    /// for the same clip twice changes nothing.
    /// </summary>
    public void PlayAnimIdle()
    {
        currentAnimation = ANIM_IDLE;
    }

    public void PlayAnimWalk()
    {
        currentAnimation = ANIM_WALK;
    }

    public void PlayAnimRun()
    {
        currentAnimation = ANIM_RUN;
    }

    public void PlayAnimEat()
    {
        currentAnimation = ANIM_EAT;
    }

    public void PlayAnimAttack()
    {
        currentAnimation = ANIM_ATTACK;
    }

    public void PlayAnimAdditionAttack()
    {
        currentAnimation = ANIM_ADDITION_ATTACK;
    }

    public void PlayAnimJump()
    {
        currentAnimation = ANIM_JUMP;
    }

    public void PlayAnimFly()
    {
        currentAnimation = ANIM_FLY;
    }

    public void PlayAnimGlide()
    {
        currentAnimation = ANIM_GLIDE;
    }

    /// <summary>
    /// Unlike the other Play methods, this one is named PlayDieAnim rather than PlayAnimDie, though
    /// it works the same way.
    /// </summary>
    public void PlayDieAnim()
    {
        currentAnimation = ANIM_DIE;
    }

    /// <summary>
    /// Clears the name rather than choosing idle, so an empty string means no clip at all.
    /// </summary>
    public void StopAllAnimation()
    {
        currentAnimation = string.Empty;
    }
}
