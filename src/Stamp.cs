using Godot;
/// <summary>
/// 邮票显示组件，负责显示和处理邮票的各种状态表现
/// 管理邮票的视觉状态切换、动画播放和用户交互响应
/// 提供邮票的禁用、盖章和重置功能，通过信号通知外部状态变化
/// </summary>
public partial class Stamp : Control
{
    /// <summary> 是否禁用邮票交互 </summary>
    private bool _disabled;
    
    /// <summary> 邮票是否已盖章 </summary>
    private bool _stamped;

    /// <summary> 动画播放器引用，用于控制邮票的各种动画效果 </summary>
    [Export]
    private AnimationPlayer _animationPlayer;

    /// <summary> "准备就绪"动画名称常量 </summary>
    private static readonly StringName _readyAnimationName = new StringName("Ready");
    
    /// <summary> "盖章"动画名称常量 </summary>
    private static readonly StringName _stampAnimationName = new StringName("Stamp");

    /// <summary> 邮票开始盖章事件，在玩家点击邮票开始盖章时触发 </summary>
    public event StampInitiatedEventHandler StampInitiated;
    
    /// <summary> 邮票盖章完成事件，在邮票盖章动画播放完成时触发 </summary>
    public event StampCompletedEventHandler StampCompleted;

    /// <summary>
    /// 重置邮票到初始状态
    /// 清除禁用和盖章状态，恢复白色显示，播放准备就绪动画
    /// </summary>
    public void Reset()
    {
        _disabled = false;
        _stamped = false;

        // SetDisabled may have left the stamp transparent, so the color must be restored here.
        SetModulate(Colors.White);

        _animationPlayer?.Play(_readyAnimationName);
    }

    /// <summary>
    /// 禁用邮票交互，可选择是否重置邮票到初始状态
    /// 如果当前未盖章则将显示为透明状态
    /// </summary>
    /// <param name="reset">是否重置邮票到初始状态</param>
    public void SetDisabled(bool reset)
    {
        _disabled = true;

        if (reset)
        {
            _stamped = false;
            _animationPlayer?.Play(_readyAnimationName);
        }

        // Without a reset, an already stamped stamp stays visibly white while ignoring input; only
        // an unstamped one fades to transparent.
        if (!_stamped) SetModulate(Global.Transparent);
    }

    /// <summary>
    /// 将邮票设置为已盖章状态
    /// 显示为白色并播放盖章动画
    /// </summary>
    public void SetStamped()
    {
        SetModulate(Colors.White);
        _animationPlayer?.Play(_stampAnimationName);
        // This path never raises StampInitiated, but it still blocks later clicks because the
        // stamp counts as stamped.
        _stamped = true;
    }

    /// <summary>
    /// GUI输入事件处理回调，当玩家点击邮票区域时触发
    /// 执行盖章动画和相关状态变更，触发开始盖章事件
    /// </summary>
    /// <param name="inputEvent">输入事件数据</param>
    private void OnGuiInput(InputEvent inputEvent)
    {
        if (!_disabled && !_stamped && inputEvent is InputEventMouseButton { ButtonIndex: MouseButton.Left })
        {
            // Marking as stamped before the animation and event means any later click, even during
            // the animation, fails the check above and is ignored.
            _stamped = true;
            
            _animationPlayer?.Play(_stampAnimationName);

            StampInitiated?.Invoke();
        }
    }

    /// <summary>
    /// 动画播放完成回调，当动画播放完毕时触发
    /// 在盖章动画完成时执行相应的完成逻辑
    /// </summary>
    /// <param name="animationName">播放完成的动画名称</param>
    private void OnAnimationPlayerAnimationFinished(StringName animationName)
    {
        // This fires for any finished Stamp animation, including one started by SetStamped, not
        // only after a click.
        if (animationName == _stampAnimationName)
        {
            StampCompleted?.Invoke();
        }
    }
}
