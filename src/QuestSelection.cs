/*
 * A button for one quest choice. Configure copies the template's identifier, visual helpers and
 * title, and picks the initiation or completion messages and icon from the quest state.
 * GetInitialDialog and GetNextDialog then walk that message list. Pressing the button reports the
 * quest index and state through Events, and hover, focus and click play sounds.
 */
using Godot;
using System.Collections.Generic;

public partial class QuestSelection : Button
{
	public QuestIdentifier QuestIdentifier;
    public QuestState QuestState;
    public VisualHelper? InitiationVisualHelper;
    public VisualHelper? CompletionVisualHelper;

    private int _dialogIndex;
	private int _index;

    private static readonly Texture2D _questAvailableIcon = ResourceLoader.Load<Texture2D>("res://assets/user_interface/dialog_panel/quest_available_icon.png");
    private static readonly Texture2D _questCompletableIcon = ResourceLoader.Load<Texture2D>("res://assets/user_interface/dialog_panel/quest_completable_icon.png");
    /// <summary>
    /// The list starts empty, so dialog calls made before Configure return null rather than
    /// failing.
    /// </summary>
    private List<NpcDialogMessage> _dialog = new();

    /// <summary>
    /// This player is shared by every instance. The first instance to become ready looks up the
    /// node, and later instances reuse it.
    /// </summary>
    private static SoundEffectPlayer _soundEffectPlayer;

    public override void _Ready()
    {
        _soundEffectPlayer ??= GetNode<SoundEffectPlayer>(NodePaths.SoundEffectPlayer);
    }

    public void Configure(QuestTemplate questTemplate, QuestState questState, int questIndex)
	{
        QuestIdentifier = questTemplate.Identifier;
		QuestState = questState;
		InitiationVisualHelper = questTemplate.InitiationVisualHelper;
		CompletionVisualHelper = questTemplate.CompletionVisualHelper;
		// Any state other than Available shows the completion messages and the completable icon.
		_dialog = questState switch
		{
			QuestState.Available => questTemplate.InitiationMessages,
			_ => questTemplate.CompletionMessages
        };
        _index = questIndex;

		Text = questTemplate.DisplayName;
        SetButtonIcon(questState switch
        {
            QuestState.Available => _questAvailableIcon,
            _ => _questCompletableIcon
        });
    }

	public NpcDialogMessage? GetInitialDialog()
	{
		if(_dialog.Count == 0)
		{
			return null;
		}

		_dialogIndex = 0;
		return _dialog[_dialogIndex];

    }

	public NpcDialogMessage? GetNextDialog()
	{
		if(!HasNextDialog)
		{
			return null;
		}

		return _dialog[++_dialogIndex];
    }

	/// <summary>
	/// For example, with three messages, once index 2 has been returned, 2 &lt; 2 is false and
	/// GetNextDialog returns null.
	/// </summary>
	public bool HasNextDialog => _dialogIndex < _dialog.Count - 1;
    private void OnMouseEntered() => _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonHover);
    private void OnFocusEntered() => _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonHover);
    private void OnPressed()
    {
        _soundEffectPlayer?.PlayEffect(SoundEffectPlayer.EffectName.ButtonClick);
		Events.InvokeQuestSelected(_index, QuestState);
    }
}
