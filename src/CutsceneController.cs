using System.Threading.Tasks;
using Godot;

/// <summary>
/// This iteration of cutscene controllers resemble black boxes.
/// You can only start the cutscene, and cannot end them early.
/// If a cutscene needs to be skipped at any point, then that
/// point becomes the start of a new cutscene.
///
/// This approach, however, naturally controls for the state
/// of the map.
/// </summary>

public abstract class CutsceneController
{
    protected readonly GameWorld GameWorld;

    /// <summary>
    /// The default is 0.25 s. A subclass may set it anywhere in Play, because Complete reads it
    /// only after Play has returned.
    /// </summary>
    protected float CameraResetDuration;

    protected CutsceneController(GameWorld gameWorld)
    {
        GameWorld = gameWorld;
        CameraResetDuration = .25f;
    }
    
    /// <summary>
    /// This method will sandbox the cutscene controller to prevent
    /// player input and block progress at the 'cutscene' level.
    /// </summary>
    public async Task<bool> Display()
    {
        // Input is blocked and the UI hidden before the camera is freed, so nothing the player
        // does reaches the scene.
        GameWorld.Player.CurrentFocusState = Player.FocusState.Cutscene;
        GameWorld.MinimapLayer?.Hide();
        GameWorld.UserInterface.IgnoreInputs = true;
        GameWorld.UserInterface.Hide();
        GameWorld.PlayerCamera.FollowPlayer = false;

        // A cutscene cannot be cut short. Complete always follows Play and undoes these steps in
        // reverse, so inputs return last, after the camera reset.
        await Play();
        await Complete();
        return true;
    }

    protected async Task Delay(double delay)
    {
        var timer = GameWorld.GetTree().CreateTimer(delay);
        await timer.ToSignal(timer, SceneTreeTimer.SignalName.Timeout);
    }

    protected void RestoreAudio()
    {
        GameWorld.BackgroundMusic?.FadeInCurrentTrack(5.0f);
        GameWorld.AmbientAudioPlayer?.PlayMapAmbience(GameWorld.MapIdentifier, true);
    }
    
    private async Task Complete()
    {
        GameWorld.Player.CurrentFocusState = Player.FocusState.None;
        await GameWorld.PlayerCamera.Reset(CameraResetDuration);
        GameWorld.MinimapLayer?.Show();
        GameWorld.UserInterface.Show();
        GameWorld.UserInterface.IgnoreInputs = false;
    }

    protected abstract Task Play();
    
    /// <summary>
    /// This stays true until Settings has the scene marked as viewed. Nothing in this class marks
    /// it.
    /// </summary>
    public static bool ShouldShowCutscene(Cutscene cutscene) => !Settings.GetCutsceneViewed(cutscene);
}
