using Godot;

public partial class ToadTongue : AnimatedSprite2D, IEnemyAnimatable
{
    /// <summary>
    /// Starts hidden; only the AttackOne case shows it, and OnAnimationFinished hides it again.
    /// </summary>
    public override void _EnterTree() => Hide();

    public void PlayAnimation(EnemyAnimation animation)
    {
        switch (animation)
        {
            case EnemyAnimation.AttackOne:
                Show();
                Play(EnemyData.GetAnimationName(animation));
                break;
        }
    }

    private void OnAnimationFinished() => Hide();
}
