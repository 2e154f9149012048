/*
 * A button that shows an NPC prompt's title. GetInitialDialog resets to the prompt's first
 * message, and GetNextDialog then advances one message at a time.
 */
using Godot;

public partial class NpcPromptDisplay : Button
{
	private int _dialogIndex;

	private int _index;

	private NpcPrompt? _prompt;

	public void Configure(NpcPrompt npcPrompt, int promptIndex)
	{
		_index = promptIndex;
		_prompt = npcPrompt;

		Text = npcPrompt.Title;
	}

	/// <summary>
	/// With no prompt configured, the comparison against a null length is false, so there is no
	/// next dialog.
	/// </summary>
	public bool HasNextDialog() => _dialogIndex < _prompt?.Dialog.Length - 1;

	public NpcDialogMessage? GetInitialDialog()
	{
		if(_prompt?.Dialog.Length == 0)
		{
			return null;
		}

		_dialogIndex = 0;
		return _prompt?.Dialog[_dialogIndex];
	}

	public NpcDialogMessage? GetNextDialog()
	{
		if(!HasNextDialog())
		{
			return null;
		}
		return _prompt?.Dialog[++_dialogIndex];
	}

	private void OnPressed() => Events.InvokeNpcPromptSelected(_index);
}
